using System;
using UnityEngine;

/// <summary>
/// Coins, gold items and the reset.
/// </summary>
public class MainParameMana : MonoBehaviour
{
    public MainGame mainC;

    public bool coinIsUP(BigDoubleTTK cost) {
        return DataVIro7.inst.coin >= cost;
    }

    /// <summary>
    /// Raises the item's level by times; 0, from a level-1 box, is one level.
    /// </summary>
    public void getGoldItem(int itemID, int times) {
        DataVIro81.inst.itemLV[itemID] += times == 0 ? 1 : times;
        DataVIro81.inst.SAVE();
    }

    /// <summary>
    /// The reset: the hero, the hero skills, the soldiers and the coins back to their start, and
    /// one reset more.
    /// </summary>
    public void SkillReset() {
        DataVIro7 d = DataVIro7.inst;
        d.coin = new BigDoubleTTK(DataVIro7.START_COIN);
        Array.Clear(d.heroSkillLV, 0, d.heroSkillLV.Length);
        d.heroSkillLV[0] = 1;
        Array.Clear(d.myLV, 0, d.myLV.Length);
        d.SAVE();
        DataVIro81Wrapper.resetTimes += 1;
        DataVIro81.inst.SAVE();
    }
}
