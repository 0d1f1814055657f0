/*
 * Holds the bottom list window; the static close call uses the instance that Awake stored.
 */
using UnityEngine;

public class MainGameUI : MonoBehaviour
{
    public static MainGameUI inst;

    public GameObject botMainListWindow;

    void Awake() {
        inst = this;
    }

    public static void CloseBotMainListWindow() {
        inst.botMainListWindow.SetActive(false);
    }
}
