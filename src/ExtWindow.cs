using UnityEngine;

/// <summary>
/// A window that the back key closes while it is open.
/// </summary>
public class ExtWindow : MonoBehaviour
{
    public virtual void Open() {
        WinActiveTrueAndEscape();
    }

    public virtual void Close() {
        WinActiveFalse();
    }

    public void WinActiveTrueAndEscape() {
        this.gameObject.SetActive(true);
        AndroidEscapeFunc.AddEscapeFunc(this.gameObject, Close);
    }

    public void WinActiveFalse() {
        this.gameObject.SetActive(false);
    }
}
