using UnityEngine;

public class EnemyFloorMana : MonoBehaviour
{
    /// <summary>
    /// The enemies of floors 1, 11, 21 and so on drop a gold box: the next such floor after floor.
    /// </summary>
    public int getEnemyDropGoldItemNextFloor(int floor) {
        return (floor + 9) / 10 * 10 + 1;
    }
}
