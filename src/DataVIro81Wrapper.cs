/// <summary>
/// Static properties that read and write two counters straight through DataVIro81.inst, so that
/// instance must be set before they are used.
/// </summary>
public static class DataVIro81Wrapper
{
    public static int resetTimes {
        get { return DataVIro81.inst.resetTimes; }
        set { DataVIro81.inst.resetTimes = value; }
    }

    public static int notUserGetGoldItemBestFloor {
        get { return DataVIro81.inst.notUserGetGoldItemBestFloor; }
        set { DataVIro81.inst.notUserGetGoldItemBestFloor = value; }
    }
}
