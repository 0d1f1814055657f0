using UnityEngine;

/// <summary>
/// Icons: item[] by item ID, skill[] by hero-list content ID.
/// </summary>
public class SkillTounokakeraGraMan : MonoBehaviour
{
    public Sprite[] item;
    public Sprite[] skill;
}
