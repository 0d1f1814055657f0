using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The Android back key (Escape): runs the latest handler whose object is still open, and drops
/// the closed ones; with none open, it opens the quit confirmation.
/// </summary>
public class AndroidEscapeFunc : MonoBehaviour
{
    public GameEndKakuninWindow gameEndKakuninWindow;

    static List<GameObject> escapeObj = new List<GameObject>();
    static List<UnityAction> escapeFunc = new List<UnityAction>();

    public static void AddEscapeFunc(GameObject obj, UnityAction func) {
        int i = escapeObj.IndexOf(obj);
        if(i >= 0) {
            escapeObj.RemoveAt(i);
            escapeFunc.RemoveAt(i);
        }
        escapeObj.Add(obj);
        escapeFunc.Add(func);
    }

    void Update() {
        if(!Input.GetKeyDown(KeyCode.Escape)) {
            return;
        }
        for(int i = escapeObj.Count - 1; i >= 0; i--) {
            if(escapeObj[i].activeInHierarchy) {
                escapeFunc[i]();
                return;
            }
            escapeObj.RemoveAt(i);
            escapeFunc.RemoveAt(i);
        }
        gameEndKakuninWindow.Open();
    }
}
