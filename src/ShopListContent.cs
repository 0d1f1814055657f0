/*
 * Holds one shop list row's Inspector-assigned buttons, images, texts and transforms as public
 * fields, with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopListContent : MonoBehaviour
{
    public ButtonScriptUpDownClick buttonCLVUP;

    public ButtonScriptUpDownClick buttonCKounyu2;

    public Button buttonLVUP;

    public Button buttonKounyu2;

    public Image buttonIcon;

    public Image imageIcon;

    public Text textName;

    public Text textSetumei;

    public Text textCost;

    public Text textKounyu2Cost;

    public Text textLvUpTitle;

    public Text textKounyu2Title;

    public RectTransform imageIconRT;

    public GameObject buttonKounyuu2Obj;
}
