using TMPro;
using UnityEngine;

/// <summary>
/// A soldier-skill slot of the detail window.
/// </summary>
public class InfoItem : MonoBehaviour
{
    public TextMeshProUGUI lv;
}
