/*
 * Represents one soldier row: it holds the row's Inspector-assigned widgets and controls the
 * x10/x100 level-up buttons' visibility, labels and layout according to
 * DataVIroIranai.Inst.LVUPButtonType. ListSoldierContentMane sets scrollListID and calls
 * SetButtonLVUP, SetOFFButtonLVUP and SetButtonPos_Text. The row's detail button uses scrollListID
 * to find the soldier the row currently shows.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SoldierListContent : MonoBehaviour
{
    public ListSoldierContentMane listSoldierContentMane;

    public SoldierListContent_OnOff SLCOnOff;

    public ButtonScriptUpDownClick buttonCLVUP;

    public ButtonScriptUpDownClick buttonCLVUP10;

    public ButtonScriptUpDownClick buttonCLVUP100;

    public ButtonScriptUpDownClick buttonCOnOff;

    public Button buttonLVUP;

    public Button buttonLVUP10;

    public Button buttonLVUP100;

    public Button buttonOnOff;

    public ButtonW nameBackButton;

    public Image contentIm;

    public Image contentListGauge;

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

    public TextMeshProUGUI textAddTime;

    public TextMeshProUGUI textCost;

    public TextMeshProUGUI textLvUpTitle;

    public TextMeshProUGUI textPHP;

    public TextMeshProUGUI textPATK;

    public TextMeshProUGUI textPSPEED;

    public TextMeshProUGUI textPAddTime;

    public TextMeshProUGUI textTitleSPEED;

    public RectTransform buttonLVUPRTF;

    /// <summary>
    /// Slot index set by ListSoldierContentMane.setContentList. It stays fixed while the content ID
    /// behind it changes with scrolling.
    /// </summary>
    public int scrollListID;

    /// <summary>
    /// Last label set written: 1 for x1000/x5000, 2 for x100/x1000, 3 for x10/x100. The starting -1
    /// forces the first write.
    /// </summary>
    private int buttonTextType = -1;

    /// <summary>
    /// Sets the speed title's x scale to the value L.LZ returns for these arguments. It then adds
    /// L.LZ values to the coin icon's and cost text's x positions, so the editor positions are
    /// offset rather than replaced.
    /// </summary>
    private void Start()
    {
        Vector3 localScale = textTitleSPEED.transform.localScale;
        localScale.x = L.LZ(0.9f, 0.1f, -0.1f, 0f, 0f, -0.05f, -0.06f);
        textTitleSPEED.transform.localScale = localScale;
        Vector3 coinPosition = lvupCoinImageIcon.transform.localPosition;
        coinPosition.x += L.LZ(0f, 6f, 0f, 0f, 0f, 0f, 0f);
        lvupCoinImageIcon.transform.localPosition = coinPosition;
        Vector3 costPosition = textCost.transform.localPosition;
        costPosition.x += L.LZ(0f, 10f, 0f, 0f, 0f, 0f, 0f);
        textCost.transform.localPosition = costPosition;
    }

    /// <summary>
    /// Maps the slot to its current content ID at click time, because the slot is reused for other
    /// soldiers as the list scrolls.
    /// </summary>
    public void BUTTON_Detail()
    {
        AudioMana.ok();
        int contentIDFromListID = listSoldierContentMane.uiScrollC.getContentIDFromListID(scrollListID);
        listSoldierContentMane.soldierDetailWindow.Open(contentIDFromListID);
    }

    /// <summary>
    /// In type 1, x10 is hidden at level 1 or below, or at level 10 or below with fewer than 30
    /// resets (&amp;&amp; binds before ||); lv 5 with 40 resets shows it, lv 1 never does. x100
    /// uses 40 in place of 10. Shown buttons and the main button follow buttonOn.
    /// </summary>
    public void SetButtonLVUP(int lv, int resetTimes, bool buttonOn)
    {
        if (DataVIroIranai.Inst.LVUPButtonType == 1)
        {
            if (lv <= 10 && resetTimes < 30 || lv <= 1)
            {
                buttonLVUP10.targetGraphic.gameObject.SetActive(false);
                buttonLVUP10.interactable = false;
            }
            else
            {
                buttonLVUP10.targetGraphic.gameObject.SetActive(true);
                buttonLVUP10.interactable = buttonOn;
            }
            if (lv <= 40 && resetTimes < 30 || lv <= 1)
            {
                buttonLVUP100.targetGraphic.gameObject.SetActive(false);
                buttonLVUP100.interactable = false;
            }
            else
            {
                buttonLVUP100.targetGraphic.gameObject.SetActive(true);
                buttonLVUP100.interactable = buttonOn;
            }
        }
        else
        {
            // Any other type hides and disables both multiplier buttons.
            buttonLVUP10.targetGraphic.gameObject.SetActive(false);
            buttonLVUP10.interactable = false;
            buttonLVUP100.targetGraphic.gameObject.SetActive(false);
            buttonLVUP100.interactable = false;
        }
        buttonLVUP.interactable = buttonOn;
    }

    /// <summary>
    /// Used for the locked next soldier: the main and multiplier buttons are all off regardless of
    /// coins.
    /// </summary>
    public void SetOFFButtonLVUP()
    {
        buttonLVUP.interactable = false;
        buttonLVUP10.targetGraphic.gameObject.SetActive(false);
        buttonLVUP10.interactable = false;
        buttonLVUP100.targetGraphic.gameObject.SetActive(false);
        buttonLVUP100.interactable = false;
    }

    /// <summary>
    /// Sets labels that match the click steps in ListSoldierContentMane and places the main button.
    /// With multiplier buttons it sits at y -6 with SetH(76); without them it sits at y -29 with
    /// SetH(100).
    /// </summary>
    public void SetButtonPos_Text(int lv)
    {
        Vector3 localPosition = buttonLVUPRTF.localPosition;
        if (DataVIroIranai.Inst.LVUPButtonType == 1)
        {
            // Both buttons are unhidden here; SetButtonLVUP may hide them again based on level and
            // resets.
            buttonLVUP10.targetGraphic.gameObject.SetActive(true);
            buttonLVUP100.targetGraphic.gameObject.SetActive(true);
            if (lv >= 2000)
            {
                // The text is rewritten only when the level band changes.
                if (buttonTextType != 1)
                {
                    textLVUP10.text = "x1000";
                    textLVUP100.text = "x5000";
                    buttonTextType = 1;
                }
            }
            else if (lv >= 1000)
            {
                if (buttonTextType != 2)
                {
                    textLVUP10.text = "x100";
                    textLVUP100.text = "x1000";
                    buttonTextType = 2;
                }
            }
            else if (buttonTextType != 3)
            {
                textLVUP10.text = "x10";
                textLVUP100.text = "x100";
                buttonTextType = 3;
            }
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
