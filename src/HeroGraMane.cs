using UnityEngine;

public class HeroGraMane : MonoBehaviour
{
    /// <summary>
    /// The soldier's sprite at that animation frame.
    /// </summary>
    public Sprite getSoldier(int soldierID, int frame) {
        return Resources.Load<Sprite>("Soldier/" + soldierID + "_" + frame);
    }
}
