using UnityEngine;

/// <summary>
/// Save data: coins, the hero's and hero skills' levels, the soldiers' levels and on/off flags.
/// Loaded from PlayerPrefs on first use.
/// </summary>
public class DataVIro7
{
    public const int SOLDIER_MAX = 31;
    public const double START_COIN = 50;

    static DataVIro7 _inst;
    public static DataVIro7 inst {
        get {
            if(_inst == null) {
                _inst = new DataVIro7();
                _inst.LOAD();
            }
            return _inst;
        }
        set { _inst = value; }
    }

    public BigDoubleTTK coin;
    /// <summary>[0] the hero's level, [1..12] the hero skills' levels.</summary>
    public int[] heroSkillLV;
    public int[] myLV;
    /// <summary>0 on, 1 off.</summary>
    public int[] myOnOff;

    void LOAD() {
        coin = new BigDoubleTTK(double.Parse(PlayerPrefs.GetString("v7coin", START_COIN.ToString("R"))));
        heroSkillLV = TTKExt.GetIntA("v7heroSkillLV", 13);
        if(heroSkillLV[0] == 0) {
            heroSkillLV[0] = 1;
        }
        myLV = TTKExt.GetIntA("v7myLV", SOLDIER_MAX);
        myOnOff = TTKExt.GetIntA("v7myOnOff", SOLDIER_MAX);
    }

    public void SAVE() {
        PlayerPrefs.SetString("v7coin", coin.value.ToString("R"));
        TTKExt.SetIntA("v7heroSkillLV", heroSkillLV);
        TTKExt.SetIntA("v7myLV", myLV);
        TTKExt.SetIntA("v7myOnOff", myOnOff);
        PlayerPrefs.Save();
    }
}
