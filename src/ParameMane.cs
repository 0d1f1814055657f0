using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rules of the soldiers, the hero and the hero skills, from Resources/soldier, hero and skill.
/// </summary>
public class ParameMane : MonoBehaviour
{
    public MainParameMana mainParaMana;
    public KakeraParameMane kakeraParaMana;

    List<string[]> soldierTable;
    string[] heroData;
    List<string[]> skillTable;

    void Awake() {
        soldierTable = TTKExt.GetTable("soldier");
        heroData = TTKExt.GetTable("hero")[0];
        skillTable = TTKExt.GetTable("skill");
    }

    #region 兵士

    public int getMySyuTimeMax() {
        return soldierTable.Count;
    }

    /// <summary>
    /// The owned soldiers come first; the one after them is the next to buy, the last shown fully.
    /// </summary>
    public int getOnLvMy() {
        int id = 0;
        while(id < soldierTable.Count - 1 && DataVIro7.inst.myLV[id] > 0) {
            id++;
        }
        return id;
    }

    public int GetCurrentMyLV(int id) {
        return DataVIro7.inst.myLV[id];
    }

    public dataMyPrame GetMyLVStat(int id) {
        return getStat(soldierTable[id], id, DataVIro7.inst.myLV[id], true);
    }

    public dataMyPrame GetMyLVStatPlusLV1(int id) {
        return getStat(soldierTable[id], id, DataVIro7.inst.myLV[id] + 1, true);
    }

    /// <summary>
    /// Pays for up to times levels, one at a time while the coins cover them.
    /// </summary>
    public bool LvUps_My(int id, int times) {
        return lvUps(DataVIro7.inst.myLV, id, soldierTable[id], times);
    }

    #endregion

    #region 主角

    public dataMyPrame GetHeroLVStat() {
        return getStat(heroData, 0, DataVIro7.inst.heroSkillLV[0], false);
    }

    public dataMyPrame GetHeroLVStatPlusLV1() {
        return getStat(heroData, 0, DataVIro7.inst.heroSkillLV[0] + 1, false);
    }

    public bool LvUps_Hero(int times) {
        return lvUps(DataVIro7.inst.heroSkillLV, 0, heroData, times);
    }

    #endregion

    /// <summary>
    /// Columns: name, hp, hpUp, atk, atkUp, speed, addTime, cost, costRate. A soldier not yet
    /// bought shows its level-1 stats.
    /// </summary>
    dataMyPrame getStat(string[] d, int id, int lv, bool isSoldier) {
        int l = Math.Max(lv, 1);
        SoldierParam2 sp2 = new SoldierParam2();
        sp2.name = d[0];
        sp2.kHP1 = double.Parse(d[1]) + double.Parse(d[2]) * (l - 1);
        sp2.kATK1 = double.Parse(d[3]) + double.Parse(d[4]) * (l - 1);
        sp2.kHP2 = sp2.kHP3 = sp2.kATK3 = sp2.kATK4 = 1f;
        double[] p = new double[4];
        if(isSoldier) {
            p = new double[] { itemKouka(1), itemKouka(3), skillAtai(2, DataVIro7.inst.heroSkillLV[2]), skillAtai(3, DataVIro7.inst.heroSkillLV[3]) };
            sp2.kHP2 += (float)p[0] / 100f;
            sp2.kATK2 = itemKouka(2);
            sp2.kATK3 += (float)p[1] / 100f;
            sp2.kHP3 += (float)p[2] / 100f;
            sp2.kATK4 += (float)p[3] / 100f;
        }
        dataMyPrame t = new dataMyPrame();
        t.id = id;
        t.lv = lv;
        t.soldierParam2 = sp2;
        t.hp = new BigDoubleTTK(sp2.kHP1 * (1 + p[0] / 100) * (1 + p[2] / 100));
        t.atk = new BigDoubleTTK((sp2.kATK1 + sp2.kATK2) * (1 + p[1] / 100) * (1 + p[3] / 100));
        t.speed = int.Parse(d[5]);
        t.addTime = float.Parse(d[6]) * 20f / (19f + l);
        t.coinNextCost = cost(d[7], d[8], lv);
        return t;
    }

    BigDoubleTTK cost(string cost, string costRate, int lv) {
        return new BigDoubleTTK(Math.Floor(double.Parse(cost) * Math.Pow(double.Parse(costRate), lv)));
    }

    bool lvUps(int[] lvA, int id, string[] d, int times) {
        bool ret = false;
        for(int i = 0; i < times; i++) {
            BigDoubleTTK c = cost(d[7], d[8], lvA[id]);
            if(!mainParaMana.coinIsUP(c)) {
                break;
            }
            DataVIro7.inst.coin.mainasu(c);
            lvA[id]++;
            ret = true;
        }
        if(ret) {
            DataVIro7.inst.SAVE();
        }
        return ret;
    }

    /// <summary>
    /// What the gold items of that kouka (1 HP%, 2 attack, 3 attack%) add up to.
    /// </summary>
    double itemKouka(int kouka) {
        double sum = 0;
        foreach(int iid in kakeraParaMana.getItemRankID()) {
            ItemData_DO iDO = kakeraParaMana.itemDataMana.GetItemData_DO(iid);
            if(iDO.kouka == kouka) {
                sum += iDO.atai * ItemFuncExtends.inst.getItemLV(iid);
            }
        }
        return sum;
    }

    #region 仙技

    /// <summary>
    /// Columns: id, name, setumei, prmae, base, step, maxlv, cost, costRate, backColor, zyoukeni1,
    /// zyoukenLV, zyouken, openResetTimes.
    /// </summary>
    double skillAtai(int contentID, int lv) {
        string[] d = skillTable[contentID - 1];
        return double.Parse(d[4]) + double.Parse(d[5]) * lv;
    }

    /// <summary>
    /// contentID 0 is the hero's level; plusLV 1 gives the next level's value. A skill is locked
    /// (no setumei nor value) until the resets reach its openResetTimes; 11, the reset, shows the
    /// resets done. No caller sets isNoText: every SkillParame has its texts.
    /// </summary>
    public SkillParame getSkillParame(int contentID, int plusLV, bool isNoText) {
        SkillParame p = new SkillParame();
        p.contentID = contentID;
        p.lv = DataVIro7.inst.heroSkillLV[contentID] + plusLV;
        if(contentID == 0) {
            p.coinNextCost = cost(heroData[7], heroData[8], p.lv);
            return p;
        }
        string[] d = skillTable[contentID - 1];
        p.maxlv = int.Parse(d[6]);
        p.coinNextCost = cost(d[7], d[8], p.lv);
        p.backColor = int.Parse(d[9]);
        p.zyoukeni1 = int.Parse(d[10]);
        p.zyoukenLV = int.Parse(d[11]);
        p.name = d[1];
        p.zyouken = d[12];
        if(DataVIro81Wrapper.resetTimes >= int.Parse(d[13])) {
            p.setumei = d[2];
            double atai = contentID == 11 ? DataVIro81Wrapper.resetTimes : skillAtai(contentID, p.lv);
            p.prmae = string.Format(d[3], atai);
        }
        return p;
    }

    public bool skillZyouken(SkillParame t) {
        return t.zyoukeni1 == 0 || DataVIro7.inst.heroSkillLV[t.zyoukeni1] >= t.zyoukenLV;
    }

    /// <summary>
    /// Buys a level of the skill: -1 when it can't be bought (locked, at its cap, condition unmet,
    /// coins short), 1 when the new level meets another skill's condition, else 0.
    /// </summary>
    public int heroSkillLVUP(int contentID) {
        SkillParame t = getSkillParame(contentID, 0, false);
        if(t.setumei.Length == 0 || (t.maxlv != 0 && t.lv >= t.maxlv - 1) || !skillZyouken(t) || !mainParaMana.coinIsUP(t.coinNextCost)) {
            return -1;
        }
        DataVIro7.inst.coin.mainasu(t.coinNextCost);
        DataVIro7.inst.heroSkillLV[contentID]++;
        DataVIro7.inst.SAVE();
        foreach(string[] d in skillTable) {
            if(int.Parse(d[10]) == contentID && int.Parse(d[11]) == t.lv + 1) {
                return 1;
            }
        }
        return 0;
    }

    #endregion
}
