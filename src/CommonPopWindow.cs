using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The common pop-up: a title, a text and one or two buttons, each closing it and then running
/// its func.
/// </summary>
public class CommonPopWindow : MonoBehaviour
{
#pragma warning disable 0649
    public RectTransform windowRTF;
    public TextMeshProUGUI titleText;
    public TextMeshProUGUI mainText;
    public Button button1;
    public Button button2;
    public TextMeshProUGUI button1Text;
    public TextMeshProUGUI button2Text;
    public float button1X;
    public float button2X;
#pragma warning restore 0649

    public UnityAction button1func;
    public UnityAction button2func;

    /// <summary>
    /// Opens it fresh: shown, both buttons hidden and back in place, no funcs.
    /// </summary>
    public void init() {
        this.gameObject.SetActive(true);
        button1.gameObject.SetActive(false);
        button2.gameObject.SetActive(false);
        button1.transform.setLocalX(button1X);
        button2.transform.setLocalX(button2X);
        button1func = button2func = null;
    }

    /// <summary>
    /// Button labels; a null label hides that button.
    /// </summary>
    public void SetText(string b1, string b2) {
        button1.gameObject.SetActive(b1 != null);
        button2.gameObject.SetActive(b2 != null);
        button1Text.text = b1;
        button2Text.text = b2;
    }

    public void SetWH(float w, float h) {
        windowRTF.sizeDelta = new Vector2(w, h);
    }

    public void BUTTON_button1() {
        this.gameObject.SetActive(false);
        if(button1func != null) {
            button1func();
        }
    }

    public void BUTTON_button2() {
        this.gameObject.SetActive(false);
        if(button2func != null) {
            button2func();
        }
    }
}
