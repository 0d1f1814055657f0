using UnityEngine;

/// <summary>
/// Pointer down, up and click on a button call the delegates with buttonId.
/// </summary>
public class ButtonScriptUpDownClick : MonoBehaviour
{
    public delegate void downFunc(int buttonId);

    public int buttonId;

    public downFunc up;

    public downFunc down;

    public downFunc click;

    public void OnPointerDown()
    {
        down?.Invoke(buttonId);
    }

    public void OnPointerUp()
    {
        up?.Invoke(buttonId);
    }

    public void OnPointerClick()
    {
        click?.Invoke(buttonId);
    }
}
