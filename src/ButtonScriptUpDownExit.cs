using UnityEngine;

/// <summary>
/// Pointer down and up on a row call the delegates with buttonId.
/// </summary>
public class ButtonScriptUpDownExit : MonoBehaviour
{
    public int buttonId;

    public ButtonScriptUpDownClick.downFunc up;

    public ButtonScriptUpDownClick.downFunc down;

    public void OnPointerDown()
    {
        down?.Invoke(buttonId);
    }

    public void OnPointerUp()
    {
        up?.Invoke(buttonId);
    }
}
