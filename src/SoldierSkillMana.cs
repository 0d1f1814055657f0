using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Soldier skills: the slots are there, the skills come later (ranking rewards).
/// </summary>
public class SoldierSkillMana : MonoBehaviour
{
    /// <summary>
    /// One slot, and one more for each ten kinds further down the roster.
    /// </summary>
    public int GetSkillMaxTimes(int soldierID) {
        return 1 + soldierID / 10;
    }

    public List<int> GetList(int soldierID) {
        return new List<int>();
    }
}
