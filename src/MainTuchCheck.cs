using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Touches reach the main screen only while no window of notTouchObjList is open.
/// </summary>
public class MainTuchCheck : MonoBehaviour
{
    public static MainTuchCheck inst;

    public List<GameObject> notTouchObjList = new List<GameObject>();

    void Awake() {
        inst = this;
    }

    public void AddNotTouchObj(GameObject obj) {
        if(!notTouchObjList.Contains(obj)) {
            notTouchObjList.Add(obj);
        }
    }

    public void RemoveNotTouchObj(GameObject obj) {
        notTouchObjList.Remove(obj);
    }
}
