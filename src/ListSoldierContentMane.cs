/*
 * Drives the soldier list in a recycled scroll view. setContentList copies each row's widgets into
 * arrays indexed by slot (listID) and wires the row's buttons back to this class, while uiScrollC
 * maps each slot to the soldier (content ID) it currently shows. itemUpdate and
 * setTextButtonUpdate fill a row from parameMane's level stats, and lvUpButtonUpd2 sets the cost,
 * badge, toggle and buttons from the coin check. Pressing a row shows next-level gains; Update
 * restores the current stats shortly after release and re-checks affordability every half second.
 * Level-up clicks go through lvupXX, which applies the levels, pulses the row and recomputes the
 * unlock limit in seigenID.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ListSoldierContentMane : ExtendsListContentMane
{
    public ParameMane parameMane;

    public MainParameMana mainParaMana;

    public HeroGraMane heroGraMane;

    public SoldierDetailWindow soldierDetailWindow;

    public BottomMainListWindowMana bottomMainListWindowMana;

    /// <summary>
    /// This and the following arrays run in parallel and are indexed by scroll slot (listID), not
    /// by soldier content ID. setContentList sizes every one of them to the slot count.
    /// </summary>
    private SoldierListContent_OnOff[] SLCOnOff;

    private SoldierListContent[] soldierListContentA;

    private Button[] buttonOnOff;

    private Image[] contentListGauge;

    private Image[] imageIcon;

    private Image[] bikkuriIcon;

    private Image[] lvupCoinImageIcon;

    private ButtonW[] nameBackButton;

    private TextMeshProUGUI[] textName;

    private TextMeshProUGUI[] textLV;

    private TextMeshProUGUI[] textHP;

    private TextMeshProUGUI[] textATK;

    private TextMeshProUGUI[] textSPEED;

    private TextMeshProUGUI[] textAddTime;

    private TextMeshProUGUI[] textCost;

    private TextMeshProUGUI[] textLvUpTitle;

    private TextMeshProUGUI[] textPHP;

    private TextMeshProUGUI[] textPATK;

    private TextMeshProUGUI[] textPSPEED;

    private TextMeshProUGUI[] textPAddTime;

    /// <summary>
    /// True while a slot shows next-level gain texts. nextStatOnFunc sets it and currentStatOnFunc
    /// clears it.
    /// </summary>
    private bool[] nextStatOn;

    /// <summary>
    /// Seconds left before a previewing slot reverts. 0 means the preview is held while the button
    /// is pressed; a positive value counts down in Update.
    /// </summary>
    private float[] nextStatOffTime;

    /// <summary>
    /// Highest content ID treated as unlocked, taken from parameMane.getOnLvMy(). ID seigenID+1 is
    /// drawn as the locked next entry.
    /// </summary>
    private int seigenID;

    /// <summary>
    /// Accumulator for the half-second button refresh in Update.
    /// </summary>
    private float updtime;

    /// <summary>
    /// Shared accumulator for the preview countdown. Once it passes 0.8 s, Update subtracts it from
    /// every counting slot and then resets it.
    /// </summary>
    private float nextStatOnTime;

    /// <summary>
    /// Scratch value reused by setTextButtonDown for HP and ATK differences; each use overwrites
    /// its contents.
    /// </summary>
    private readonly BigDoubleTTK bigDoubleTemp = new BigDoubleTTK(0.0);

    /// <summary>
    /// Takes the pooled rows and builds every per-slot array from them. OnEnable and the refresh
    /// methods return early while contentList is still null.
    /// </summary>
    public override void setContentList(UIScrollContent[] contentList)
    {
        this.contentList = contentList;
        int num = contentList.Length;
        buttonOnOff = new Button[num];
        nameBackButton = new ButtonW[num];
        SLCOnOff = new SoldierListContent_OnOff[num];
        soldierListContentA = new SoldierListContent[num];
        contentListGauge = new Image[num];
        imageIcon = new Image[num];
        bikkuriIcon = new Image[num];
        lvupCoinImageIcon = new Image[num];
        textName = new TextMeshProUGUI[num];
        textLV = new TextMeshProUGUI[num];
        textHP = new TextMeshProUGUI[num];
        textATK = new TextMeshProUGUI[num];
        textSPEED = new TextMeshProUGUI[num];
        textPHP = new TextMeshProUGUI[num];
        textPATK = new TextMeshProUGUI[num];
        textPSPEED = new TextMeshProUGUI[num];
        textAddTime = new TextMeshProUGUI[num];
        textPAddTime = new TextMeshProUGUI[num];
        textCost = new TextMeshProUGUI[num];
        textLvUpTitle = new TextMeshProUGUI[num];
        nextStatOn = new bool[num];
        nextStatOffTime = new float[num];
        int i = 0;
        while (i < num)
        {
            UIScrollContent item = contentList[i];
            SoldierListContent soldierListContent = item.soldierListContent;
            // scrollListID lets the row's own detail button map its slot back to the current
            // content ID.
            soldierListContent.scrollListID = i;
            soldierListContentA[i] = soldierListContent;
            buttonOnOff[i] = soldierListContent.buttonOnOff;
            nameBackButton[i] = soldierListContent.nameBackButton;
            SLCOnOff[i] = soldierListContent.SLCOnOff;
            contentListGauge[i] = soldierListContent.contentListGauge;
            imageIcon[i] = soldierListContent.imageIcon;
            bikkuriIcon[i] = soldierListContent.bikkuriIcon;
            lvupCoinImageIcon[i] = soldierListContent.lvupCoinImageIcon;
            // The row body button only previews next-level stats on press and starts the revert on
            // release; it has no click handler.
            ButtonScriptUpDownExit buttonScript = item.buttonScript1;
            buttonScript.buttonId = i;
            buttonScript.up = buttonUp;
            buttonScript.down = buttonDown;
            ButtonScriptUpDownClick buttonCLVUP = soldierListContent.buttonCLVUP;
            ButtonScriptUpDownClick buttonCLVUP10 = soldierListContent.buttonCLVUP10;
            ButtonScriptUpDownClick buttonCLVUP100 = soldierListContent.buttonCLVUP100;
            // All four buttons report the slot index, so every handler works in listID terms and
            // maps to a content ID itself.
            soldierListContent.buttonCOnOff.buttonId = buttonCLVUP100.buttonId = buttonCLVUP10.buttonId = buttonCLVUP.buttonId = i;
            buttonCLVUP10.up = buttonCLVUP100.up = buttonCLVUP.up = buttonUp;
            // Level-up buttons use lvUpButtonDown, which just forwards to buttonDown, so pressing
            // them also shows the preview.
            buttonCLVUP10.down = buttonCLVUP100.down = buttonCLVUP.down = lvUpButtonDown;
            buttonCLVUP.click = buttonClick;
            buttonCLVUP10.click = button10Click;
            buttonCLVUP100.click = button100Click;
            soldierListContent.buttonCOnOff.click = buttonOnOffClick;
            textName[i] = soldierListContent.textName;
            textLV[i] = soldierListContent.textLV;
            textHP[i] = soldierListContent.textHP;
            textATK[i] = soldierListContent.textATK;
            textSPEED[i] = soldierListContent.textSPEED;
            textAddTime[i] = soldierListContent.textAddTime;
            textPHP[i] = soldierListContent.textPHP;
            textPATK[i] = soldierListContent.textPATK;
            textPSPEED[i] = soldierListContent.textPSPEED;
            textPAddTime[i] = soldierListContent.textPAddTime;
            textCost[i] = soldierListContent.textCost;
            textLvUpTitle[i] = soldierListContent.textLvUpTitle;
            i++;
        }
        // The item count passed is one less than getMySyuTimeMax(); seigen then sets the unlock
        // limit from current progress.
        uiScrollC.setItemTimes(parameMane.getMySyuTimeMax() - 1);
        seigen();
    }

    /// <summary>
    /// Leaves preview mode for a slot and redraws its current stats, which also empties the gain
    /// texts and refreshes its buttons.
    /// </summary>
    private void currentStatOnFunc(int listID)
    {
        nextStatOn[listID] = false;
        int contentIDFromListID = uiScrollC.getContentIDFromListID(listID);
        dataMyPrame myLVStat = parameMane.GetMyLVStat(contentIDFromListID);
        setTextButtonUpdate(listID, myLVStat);
    }

    /// <summary>
    /// Shows the gains from one more level for the soldier in this slot. The flag is set even when
    /// setTextButtonDown returns early for a soldier whose next level is 1.
    /// </summary>
    private void nextStatOnFunc(int listID)
    {
        int contentIDFromListID = uiScrollC.getContentIDFromListID(listID);
        dataMyPrame myLVStat = parameMane.GetMyLVStat(contentIDFromListID);
        dataMyPrame myLVStatPlusLV = parameMane.GetMyLVStatPlusLV1(contentIDFromListID);
        setTextButtonDown(listID, myLVStat, myLVStatPlusLV);
        nextStatOn[listID] = true;
    }

    /// <summary>
    /// On release the preview stays but a 1-second countdown starts. Each Update check subtracts
    /// more than 0.8 s, so the revert usually comes on the second check, roughly 0.8 to 1.6 s
    /// later.
    /// </summary>
    public void buttonUp(int listID)
    {
        uiScrollC.buttonUp();
        nextStatOnFunc(listID);
        nextStatOffTime[listID] = 1f;
    }

    /// <summary>
    /// On press the countdown is 0, which Update skips, so the preview stays for as long as the
    /// button is held.
    /// </summary>
    public void buttonDown(int listID)
    {
        uiScrollC.buttonDown();
        nextStatOnFunc(listID);
        nextStatOffTime[listID] = 0f;
    }

    public void lvUpButtonDown(int listID)
    {
        buttonDown(listID);
    }

    /// <summary>
    /// The interactable state set by lvUpButtonUpd2 gates the click, so locked or unaffordable rows
    /// do nothing.
    /// </summary>
    public void buttonClick(int listID)
    {
        if (!soldierListContentA[listID].buttonLVUP.interactable)
        {
            return;
        }
        int contentIDFromListID = uiScrollC.getContentIDFromListID(listID);
        dataMyPrame myLVStat = parameMane.GetMyLVStat(contentIDFromListID);
        int lv = myLVStat.lv;
        int lvupbairitu = bottomMainListWindowMana.lvupbairitu;
        // Rounds up to the next multiple of lvupbairitu: with 10 and lv 23, num = 10 - 3 = 7,
        // reaching 30; at lv 30 it buys a full 10. lvupbairitu must be non-zero for the modulo.
        int num = lvupbairitu - lv % lvupbairitu;
        // With LVUPButtonType 1 the x10/x100 buttons exist, so the main button buys a single
        // level.
        if (DataVIroIranai.Inst.LVUPButtonType == 1)
        {
            num = 1;
        }
        lvupXX(listID, num);
        AudioMana.buy();
    }

    public void button10Click(int listID)
    {
        if (!soldierListContentA[listID].buttonLVUP10.interactable)
        {
            return;
        }
        int contentIDFromListID = uiScrollC.getContentIDFromListID(listID);
        dataMyPrame myLVStat = parameMane.GetMyLVStat(contentIDFromListID);
        int lv = myLVStat.lv;
        // The step matches the label set by SetButtonPos_Text. Below 1000 it rounds up to the next
        // 10, from 1000 to 1999 to the next 100, and from 2000 to the next 1000; lv 1234 buys 66
        // to reach 1300.
        if (lv >= 2000)
        {
            lvupXX(listID, 1000 - lv % 1000);
        }
        else
        {
            // This branch plays its own sound and returns, so the sound after the if/else does not
            // play twice.
            if (lv >= 1000)
            {
                lvupXX(listID, 100 - lv % 100);
                AudioMana.buy();
                return;
            }
            lvupXX(listID, 10 - lv % 10);
        }
        AudioMana.buy();
    }

    public void button100Click(int listID)
    {
        if (!soldierListContentA[listID].buttonLVUP100.interactable)
        {
            return;
        }
        int contentIDFromListID = uiScrollC.getContentIDFromListID(listID);
        dataMyPrame myLVStat = parameMane.GetMyLVStat(contentIDFromListID);
        int lv = myLVStat.lv;
        // Below 1000 it rounds up to the next 100, from 1000 to 1999 to the next 1000, and from
        // 2000 to the next multiple of 5000; lv 2300 buys 2700 levels to reach 5000.
        if (lv >= 2000)
        {
            lvupXX(listID, 5000 - lv % 5000);
        }
        else
        {
            if (lv >= 1000)
            {
                lvupXX(listID, 1000 - lv % 1000);
                AudioMana.buy();
                return;
            }
            lvupXX(listID, 100 - lv % 100);
        }
        AudioMana.buy();
    }

    /// <summary>
    /// Toggles the soldier's on/off state through myMana, then refreshes every visible slot's
    /// toggle and buttons.
    /// </summary>
    public void buttonOnOffClick(int listID)
    {
        AudioMana.ok();
        int contentIDFromListID = uiScrollC.getContentIDFromListID(listID);
        mainC.myMana.myOnOffFunc(contentIDFromListID);
        lvUpButtonUpd();
    }

    /// <summary>
    /// Reads the unlock limit from parameMane and passes seigenID+1 to the scroll.
    /// </summary>
    public void seigen()
    {
        seigenID = parameMane.getOnLvMy();
        uiScrollC.setSeigenTime(seigenID + 1);
    }

    /// <summary>
    /// Applies the given number of levels. Only when LvUps_My reports success does the slot redraw,
    /// pulse to 1.035 scale and tween back to 1 over 0.12 s; seigen then runs again so a changed
    /// limit reaches the scroll.
    /// </summary>
    private void lvupXX(int listID, int times)
    {
        int contentIDFromListID = uiScrollC.getContentIDFromListID(listID);
        if (parameMane.LvUps_My(contentIDFromListID, times))
        {
            currentStatOnFunc(listID);
            Transform transform = contentList[listID].transform;
            Vector3 localScale = transform.localScale;
            localScale.x = localScale.y = 1.035f;
            transform.localScale = localScale;
            transform.DOScale(1f, 0.12f).SetEase(Ease.InExpo);
            seigen();
        }
    }

    public void updateItem()
    {
    }

    /// <summary>
    /// Fills slot listID for content myid. Unlocked IDs get a name and a normal icon; the next ID
    /// gets a masked name, a black icon and a disabled name button. Higher IDs keep their previous
    /// name and icon and only get their stats.
    /// </summary>
    public override void itemUpdate(GameObject content, int listID, int myid)
    {
        dataMyPrame myLVStat = parameMane.GetMyLVStat(myid);
        if (myid <= seigenID)
        {
            textName[listID].text = myLVStat.soldierParam2.name;
            textName[listID].font = FontUtils.getCHSFont();
            // Fixed remap of source names to display names. No replacement equals any later
            // checked name, so at most one replacement applies.
            if (textName[listID].text == "剑士")
            {
                textName[listID].text = "二娃";
            }
            if (textName[listID].text == "射手")
            {
                textName[listID].text = "三娃";
            }
            if (textName[listID].text == "忍者")
            {
                textName[listID].text = "四娃";
            }
            if (textName[listID].text == "骑士")
            {
                textName[listID].text = "五娃";
            }
            if (textName[listID].text == "僧侣")
            {
                textName[listID].text = "六娃";
            }
            if (textName[listID].text == "魔法师")
            {
                textName[listID].text = "七娃";
            }
            if (textName[listID].text == "驯兽师")
            {
                textName[listID].text = "孙悟空";
            }
            if (textName[listID].text == "高级骑士")
            {
                textName[listID].text = "猪八戒";
            }
            if (textName[listID].text == "修女")
            {
                textName[listID].text = "沙僧";
            }
            if (textName[listID].text == "探宝者")
            {
                textName[listID].text = "唐三藏";
            }
            if (textName[listID].text == "炼金术士")
            {
                textName[listID].text = "敖丙";
            }
            if (textName[listID].text == "综合格斗家")
            {
                textName[listID].text = "哪吒";
            }
            if (textName[listID].text == "圣骑士")
            {
                textName[listID].text = "嫦娥";
            }
            if (textName[listID].text == "武士")
            {
                textName[listID].text = "二郎神";
            }
            if (textName[listID].text == "十字军战士")
            {
                textName[listID].text = "巨灵神";
            }
            if (textName[listID].text == "野兽")
            {
                textName[listID].text = "李靖";
            }
            if (textName[listID].text == "魔剑士")
            {
                textName[listID].text = "姜子牙";
            }
            if (textName[listID].text == "赤魔导士")
            {
                textName[listID].text = "赤脚大仙";
            }
            if (textName[listID].text == "恶魔使役")
            {
                textName[listID].text = "太白金星";
            }
            if (textName[listID].text == "龙骑士")
            {
                textName[listID].text = "魔礼红";
            }
            if (textName[listID].text == "黑骑士")
            {
                textName[listID].text = "魔礼海";
            }
            if (textName[listID].text == "炎魔导士")
            {
                textName[listID].text = "魔礼寿";
            }
            if (textName[listID].text == "将军")
            {
                textName[listID].text = "魔礼青";
            }
            if (textName[listID].text == "黑魔道士")
            {
                textName[listID].text = "九天玄女";
            }
            if (textName[listID].text == "剑圣")
            {
                textName[listID].text = "千里眼";
            }
            if (textName[listID].text == "姬骑士")
            {
                textName[listID].text = "顺风耳";
            }
            if (textName[listID].text == "白银骑士")
            {
                textName[listID].text = "雷公";
            }
            if (textName[listID].text == "驯龙师")
            {
                textName[listID].text = "电母";
            }
            if (textName[listID].text == "圣女")
            {
                textName[listID].text = "王母娘娘";
            }
            if (textName[listID].text == "魔斗士")
            {
                textName[listID].text = "玉皇大帝";
            }
            if (textName[listID].text == "暗黑炼金术士")
            {
                textName[listID].text = "如来佛祖";
            }
            // c1111 resets the tint that the locked view sets to black, because the slot may have
            // shown a locked soldier before.
            imageIcon[listID].sprite = heroGraMane.getSoldier(myid, 10);
            imageIcon[listID].color = TTKColor.c1111;
            nameBackButton[listID].interactable = true;
            // Reapplies the button layout and multiplier labels for this level.
            soldierListContentA[listID].SetButtonPos_Text(myLVStat.lv);
        }
        else if (myid == seigenID + 1)
        {
            textName[listID].text = "? ? ? ?";
            imageIcon[listID].sprite = heroGraMane.getSoldier(myid, 10);
            imageIcon[listID].color = Color.black;
            nameBackButton[listID].interactable = false;
            soldierListContentA[listID].SetButtonPos_Text(myLVStat.lv);
        }
        setTextButtonUpdate(listID, myLVStat);
    }

    /// <summary>
    /// Redraws every slot from current stats when the list is enabled again. Before setContentList
    /// there is nothing to redraw.
    /// </summary>
    public void OnEnable()
    {
        if (contentList == null)
        {
            return;
        }
        int num = contentList.Length;
        int[] contentListID = uiScrollC.getContentListID();
        for (int i = 0; i < num; i++)
        {
            dataMyPrame myLVStat = parameMane.GetMyLVStat(contentListID[i]);
            setTextButtonUpdate(i, myLVStat);
        }
    }

    /// <summary>
    /// Lighter refresh than OnEnable: it updates cost, badge, toggle and button states only, not
    /// the stat texts.
    /// </summary>
    private void lvUpButtonUpd()
    {
        if (contentList == null)
        {
            return;
        }
        int num = contentList.Length;
        int[] contentListID = uiScrollC.getContentListID();
        for (int i = 0; i < num; i++)
        {
            dataMyPrame myLVStat = parameMane.GetMyLVStat(contentListID[i]);
            lvUpButtonUpd2(i, myLVStat);
        }
    }

    /// <summary>
    /// Reapplies button layout and labels to unlocked slots only, so a change of LVUPButtonType
    /// shows without waiting for itemUpdate.
    /// </summary>
    public void AllUpdLVUP10100FromOption()
    {
        if (contentList == null)
        {
            return;
        }
        int num = contentList.Length;
        int[] contentListID = uiScrollC.getContentListID();
        for (int i = 0; i < num; i++)
        {
            int contentID = contentListID[i];
            dataMyPrame myLVStat = parameMane.GetMyLVStat(contentID);
            if (contentID <= seigenID)
            {
                soldierListContentA[i].SetButtonPos_Text(myLVStat.lv);
            }
        }
    }

    /// <summary>
    /// Sets the cost, title, badge, toggle and level-up buttons for one slot from its level and the
    /// coin check.
    /// </summary>
    private void lvUpButtonUpd2(int listID, dataMyPrame t)
    {
        BigDoubleTTK coinNextCost = t.coinNextCost;
        // The locked next soldier (seigenID+1) shows a greyed cost and title and has every level
        // button off regardless of coins. Its hidden toggle still gets its state.
        if (uiScrollC.getContentIDFromListID(listID) == seigenID + 1)
        {
            textCost[listID].text = "<color=#333333BA>" + L.Tani(coinNextCost) + "</color>";
            textLvUpTitle[listID].text = "<color=#333333BA>" + L.g("獲得") + "</color>";
            soldierListContentA[listID].SetOFFButtonLVUP();
            bikkuriIcon[listID].enabled = false;
            SLCOnOff[listID].activeFlase();
            if (mainC.myMana.getMyOnOff(t.id) == 0)
            {
                SLCOnOff[listID].on();
            }
            else
            {
                SLCOnOff[listID].off();
            }
            return;
        }
        // A getMyOnOff value of 0 shows the toggle as on.
        if (mainC.myMana.getMyOnOff(t.id) == 0)
        {
            SLCOnOff[listID].on();
        }
        else
        {
            SLCOnOff[listID].off();
        }
        // Affordability from mainParaMana.coinIsUP drives the cost color, the badge and whether
        // the buttons are interactable.
        bool lvupBool = mainParaMana.coinIsUP(coinNextCost);
        if (!lvupBool)
        {
            textCost[listID].text = "<color=#933b37>" + L.Tani(coinNextCost) + "</color>";
            bikkuriIcon[listID].enabled = false;
        }
        else
        {
            textCost[listID].text = L.Tani(coinNextCost);
            // The badge appears only for a soldier not yet obtained (lv 0) that can be afforded.
            if (t.lv == 0)
            {
                bikkuriIcon[listID].enabled = true;
            }
            else
            {
                bikkuriIcon[listID].enabled = false;
            }
        }
        // SetButtonLVUP also takes the reset count, which decides whether the x10/x100 buttons
        // show at low levels.
        soldierListContentA[listID].SetButtonLVUP(t.lv, DataVIro81Wrapper.resetTimes, lvupBool);
        // Level 0 uses the 獲得 title key and hides the toggle; obtained soldiers get the level-up
        // title and an active toggle.
        if (t.lv == 0)
        {
            textLvUpTitle[listID].text = L.g("獲得");
            SLCOnOff[listID].activeFlase();
        }
        else
        {
            textLvUpTitle[listID].text = L.g("レベルアップ");
            SLCOnOff[listID].activeTrue();
        }
    }

    /// <summary>
    /// Writes the current stats and empties the four gain texts, which is how preview mode ends on
    /// screen, then refreshes the buttons.
    /// </summary>
    private void setTextButtonUpdate(int listID, dataMyPrame t)
    {
        textLV[listID].SetCharArray(TTKExt.GetCharA_Num(t.lv));
        textHP[listID].text = L.Tani(t.hp) + string.Empty;
        textATK[listID].text = L.Tani(t.atk) + string.Empty;
        // Speed is stored scaled by 100, so 250 shows as 2.50.
        textSPEED[listID].text = (t.speed / 100f).ToString("N2") + string.Empty;
        textAddTime[listID].text = t.addTime.ToString("N1") + L.g("秒");
        textPHP[listID].text = textPATK[listID].text = textPSPEED[listID].text = textPAddTime[listID].text = string.Empty;
        lvUpButtonUpd2(listID, t);
    }

    /// <summary>
    /// Returns without drawing gains when the next level is 1, so acquiring a soldier shows no
    /// gains.
    /// </summary>
    private void setTextButtonDown(int listID, dataMyPrame t, dataMyPrame newStat)
    {
        if (newStat.lv == 1)
        {
            return;
        }
        // Computes newStat.hp - floor(t.hp) as -(floor(t.hp) - newStat.hp) in the scratch value;
        // 120.7 going to 135 shows +15.
        bigDoubleTemp.set(t.hp);
        bigDoubleTemp.floor();
        bigDoubleTemp.mainasu(newStat.hp);
        bigDoubleTemp.kakeru(-1.0);
        string text = "+" + L.Tani(bigDoubleTemp);
        // Unchanged stats show in white and changed ones in the highlight color.
        text = ((t.hp == newStat.hp) ? ("<color=#FFFFFF>" + text + "</color>") : ("<color=#66DDFF>" + text + "</color>"));
        textPHP[listID].text = text;
        bigDoubleTemp.set(t.atk);
        bigDoubleTemp.floor();
        bigDoubleTemp.mainasu(newStat.atk);
        bigDoubleTemp.kakeru(-1.0);
        text = "+" + L.Tani(bigDoubleTemp);
        text = ((t.atk == newStat.atk) ? ("<color=#FFFFFF>" + text + "</color>") : ("<color=#66DDFF>" + text + "</color>"));
        textPATK[listID].text = text;
        // The speed gain is also divided by 100, so 250 going to 262 shows +0.12.
        text = "+" + ((newStat.speed - t.speed) / 100f).ToString("N2") + string.Empty;
        text = ((t.speed == newStat.speed) ? ("<color=#FFFFFF>" + text + "</color>") : ("<color=#66DDFF>" + text + "</color>"));
        textPSPEED[listID].text = text;
        // The sign is fixed to "-" with t minus newStat, so a drop from 3.0 to 2.8 shows -0.2 with
        // the seconds suffix.
        text = "-" + (t.addTime - newStat.addTime).ToString("N1") + L.g("秒");
        text = ((t.addTime == newStat.addTime) ? ("<color=#FFFFFF>" + text + "</color>") : ("<color=#66DDFF>" + text + "</color>"));
        textPAddTime[listID].text = text;
    }

    /// <summary>
    /// Sets each slot's gauge width to the elapsed fraction for its soldier; myTime and myTimeMax
    /// are indexed by content ID, not slot. Skipped while the list is inactive or not yet set up.
    /// </summary>
    public void myTimeUpdate(float[] myTime, float[] myTimeMax)
    {
        if (!uiScrollC.gameObject.activeInHierarchy || contentList == null)
        {
            return;
        }
        int[] contentListID = uiScrollC.getContentListID();
        int num = contentList.Length;
        int i = 0;
        while (i < num)
        {
            int contentID = contentListID[i];
            int currentMyLV = parameMane.GetCurrentMyLV(contentID);
            if (currentMyLV > 0)
            {
                Vector3 localScale = contentListGauge[i].rectTransform.localScale;
                // For example, 1.5 of 3.0 gives an x scale of 0.5.
                localScale.x = myTime[contentID] / myTimeMax[contentID];
                contentListGauge[i].rectTransform.localScale = localScale;
            }
            else
            {
                Vector3 localScale = contentListGauge[i].rectTransform.localScale;
                // Soldiers at level 0 keep a 0.01 sliver instead of a time fraction.
                localScale.x = 0.01f;
                contentListGauge[i].rectTransform.localScale = localScale;
            }
            i++;
        }
    }

    /// <summary>
    /// Runs two independent timers: a half-second refresh of button states so affordability follows
    /// coin changes, and the preview countdown checked about every 0.8 s.
    /// </summary>
    private void Update()
    {
        updtime += Time.deltaTime;
        if (updtime >= 0.5f)
        {
            updtime = 0f;
            lvUpButtonUpd();
        }
        nextStatOnTime += Time.deltaTime;
        if (!(nextStatOnTime > 0.8f))
        {
            return;
        }
        int num = contentList.Length;
        for (int i = 0; i < num; i++)
        {
            // Only previews with a running countdown, that is after release, are aged; held ones
            // at 0 are skipped.
            if (nextStatOn[i] && nextStatOffTime[i] > 0f)
            {
                nextStatOffTime[i] -= nextStatOnTime;
                if (nextStatOffTime[i] <= 0f)
                {
                    currentStatOnFunc(i);
                }
            }
        }
        nextStatOnTime = 0f;
    }
}
