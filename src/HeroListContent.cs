using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the references for one hero-list row and sets up that row's level-up button layout.
/// </summary>
public class HeroListContent : MonoBehaviour
{
    public GameObject hero;

    public GameObject skill;

    public GameObject option;

    public ButtonScriptUpDownClick buttonCLVUP;

    public ButtonScriptUpDownClick buttonCLVUP10;

    public ButtonScriptUpDownClick buttonCLVUP100;

    public Button buttonLVUP;

    public Button buttonLVUP10;

    public Button buttonLVUP100;

    public Image contentImage;

    public Image kasenImage;

    public Image imageLVUP;

    public Image imageBack;

    public Image imageIcon;

    public Image bikkuriIcon;

    public Image lvupCoinImageIcon;

    public TextMeshProUGUI textLVUP10;

    public TextMeshProUGUI textLVUP100;

    public TextMeshProUGUI textName;

    public TextMeshProUGUI textLV;

    public TextMeshProUGUI textHP;

    public TextMeshProUGUI textATK;

    public TextMeshProUGUI textSPEED;

    public TextMeshProUGUI textPHP;

    public TextMeshProUGUI textPATK;

    public TextMeshProUGUI textPSPEED;

    public TextMeshProUGUI textSetumei;

    public TextMeshProUGUI textZyouken;

    public TextMeshProUGUI textGenzai;

    public TextMeshProUGUI textAtai;

    public TextMeshProUGUI textCost;

    public TextMeshProUGUI textLvUpTitle;

    public RectTransform buttonLVUPRTF;

    /// <summary>
    /// The x10 and x100 buttons belong to the hero row (content 0) in LVUPButtonType 1, where the
    /// main button is shorter (76) and higher and ListHeroContentMane.lvUpButtonUpd2 shows them by
    /// level. Otherwise they are hidden and the main button fills 100 at y -29.
    /// </summary>
    public void SetButtonPos(int contentID)
    {
        Vector3 localPosition = buttonLVUPRTF.localPosition;
        if (contentID == 0 && DataVIroIranai.Inst.LVUPButtonType == 1)
        {
            localPosition.y = -6f;
            buttonLVUPRTF.SetH(76f);
        }
        else
        {
            buttonLVUP10.targetGraphic.gameObject.SetActive(false);
            buttonLVUP100.targetGraphic.gameObject.SetActive(false);
            localPosition.y = -29f;
            buttonLVUPRTF.SetH(100f);
        }
        buttonLVUPRTF.localPosition = localPosition;
    }
}
