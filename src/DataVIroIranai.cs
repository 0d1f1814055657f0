using UnityEngine;

/// <summary>
/// Save data: the saved level-2 gold-box offer and the level-up button option. Loaded from
/// PlayerPrefs on first use.
/// </summary>
public class DataVIroIranai
{
    static DataVIroIranai _inst;
    public static DataVIroIranai Inst {
        get {
            if(_inst == null) {
                _inst = new DataVIroIranai();
                _inst.LOAD();
            }
            return _inst;
        }
        set { _inst = value; }
    }

    /// <summary>id, times, id, times, id, times of the open level-2 offer; empty when none.</summary>
    public int[] tempBoxGoldLV2Hozon;
    /// <summary>0 one level-up button using the bottom window's multiplier, 1 extra x10/x100 buttons.</summary>
    public int LVUPButtonType;

    void LOAD() {
        tempBoxGoldLV2Hozon = PlayerPrefs.GetString("vIHozon") == "" ? new int[] { } : TTKExt.GetIntA("vIHozon", 6);
        LVUPButtonType = PlayerPrefs.GetInt("vILVUPButtonType");
    }

    public void SAVE() {
        TTKExt.SetIntA("vIHozon", tempBoxGoldLV2Hozon);
        PlayerPrefs.SetInt("vILVUPButtonType", LVUPButtonType);
        PlayerPrefs.Save();
    }
}
