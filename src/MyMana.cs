using UnityEngine;

/// <summary>
/// The soldiers on the field: each owned soldier that is on fills its summon timer up to its
/// addTime, is summoned, and starts again.
/// </summary>
public class MyMana : MonoBehaviour
{
    public ParameMane parameMane;
    public ListSoldierContentMane listSoldierContentMane;

    float[] myTime = new float[DataVIro7.SOLDIER_MAX];
    float[] myTimeMax = new float[DataVIro7.SOLDIER_MAX];

    /// <summary>
    /// 0 on, 1 off.
    /// </summary>
    public int getMyOnOff(int id) {
        return DataVIro7.inst.myOnOff[id];
    }

    public void myOnOffFunc(int id) {
        DataVIro7.inst.myOnOff[id] = 1 - DataVIro7.inst.myOnOff[id];
        DataVIro7.inst.SAVE();
    }

    void Update() {
        for(int i = 0; i < myTime.Length; i++) {
            if(parameMane.GetCurrentMyLV(i) == 0) {
                continue;
            }
            myTimeMax[i] = parameMane.GetMyLVStat(i).addTime;
            if(getMyOnOff(i) == 0) {
                myTime[i] += Time.deltaTime;
                if(myTime[i] >= myTimeMax[i]) {
                    myTime[i] -= myTimeMax[i];
                }
            }
        }
        listSoldierContentMane.myTimeUpdate(myTime, myTimeMax);
    }
}
