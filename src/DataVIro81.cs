using UnityEngine;

/// <summary>
/// Save data: resets, the gold-item levels and the floor of the next gold box. Loaded from
/// PlayerPrefs on first use; DataVIro81Wrapper reads and writes its fields.
/// </summary>
public class DataVIro81
{
    public const int ITEM_MAX = 16;

    static DataVIro81 _inst;
    public static DataVIro81 inst {
        get {
            if(_inst == null) {
                _inst = new DataVIro81();
                _inst.LOAD();
            }
            return _inst;
        }
        set { _inst = value; }
    }

    public int resetTimes;
    public int notUserGetGoldItemBestFloor;
    /// <summary>Indexed by item ID, which starts at 1.</summary>
    public int[] itemLV;

    void LOAD() {
        resetTimes = PlayerPrefs.GetInt("v81resetTimes");
        notUserGetGoldItemBestFloor = PlayerPrefs.GetInt("v81goldFloor");
        itemLV = TTKExt.GetIntA("v81itemLV", ITEM_MAX);
    }

    public void SAVE() {
        PlayerPrefs.SetInt("v81resetTimes", resetTimes);
        PlayerPrefs.SetInt("v81goldFloor", notUserGetGoldItemBestFloor);
        TTKExt.SetIntA("v81itemLV", itemLV);
        PlayerPrefs.Save();
    }
}
