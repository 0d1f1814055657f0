/*
 * Drives the hero and skill level-up list: it binds each pooled scroll row's widgets, then redraws
 * a row when the scroll controller assigns it a display position. Position 0 is always the hero
 * row; other positions go through contentZyunban to a skill index before parameMane is queried.
 * Pressing a row shows the next-level preview; releasing it arms an off time that Update counts
 * down before the current stats are drawn again. Update also re-evaluates every row's cost text
 * and button states every half second, so affordability follows coin changes without a click.
 * setContentList must run before any other member, since every per-row array is sized and filled
 * there.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ListHeroContentMane : ExtendsListContentMane
{

    public ParameMane parameMane;
    public MainParameMana mainParaMana;
    public SkillTounokakeraGraMan skillTounokakeraGraMane;
    public BottomMainListWindowMana bottomMainListWindowMana;

    GameObject[] goHero;
    GameObject[] goSkill;
    GameObject[] option;
    HeroListContent[] heroListContentA;

    Button optionButton;
    Image optionImage;

    Image[] contentImage;
    Image[] kasenImage;

    Button[] buttonLVUP;
    Button buttonLVUP10;
    Button buttonLVUP100;

    Image[] imageLVUP;
    TextMeshProUGUI textLVUP10;
    TextMeshProUGUI textLVUP100;
    Image[] imageBack;
    Image[] imageIcon;
    Image[] bikkuriIcon;
    Image[] lvupCoinImageIcon;

    TextMeshProUGUI[] textLV;
    TextMeshProUGUI[] textHP;
    TextMeshProUGUI[] textATK;
    TextMeshProUGUI[] textSPEED;
    TextMeshProUGUI[] textCost;
    TextMeshProUGUI[] textLvUpTitle;
    TextMeshProUGUI[] textName;
    TextMeshProUGUI[] textSetumei;
    TextMeshProUGUI[] textZyouken;

    TextMeshProUGUI[] textGenzai;
    TextMeshProUGUI[] textAtai;
    TextMeshProUGUI[] textPHP;
    TextMeshProUGUI[] textPATK;
    TextMeshProUGUI[] textPSPEED;

    /// <summary>
    /// Reused scratch value for the hero stat differences; each use overwrites it with set, so the
    /// result has to be turned into text before the next stat is computed.
    /// </summary>
    readonly BigDoubleTTK bigDoubleTemp = new BigDoubleTTK(0);

    /// <summary>
    /// Row tints indexed by a skill's backColor, so backColor must be 0, 1 or 2; backbackC tints
    /// the outer contentImage and backC the inner imageBack.
    /// </summary>
    Color[] backC = new Color[]
    {
        new Color(144/255f,178/255f,144/255f),
        new Color(133/255f,164/255f,195/255f),
        new Color(220/255f,145/255f,100/255f)
    };
    Color[] backbackC = new Color[]
    {
        new Color(105/255f,120/255f,107/255f),
        new Color(104/255f,116/255f,135/255f),
        new Color(176/255f,94/255f,70/255f)
    };

    /// <summary>
    /// Maps a display position (the scroll contentID) to the skill index used by parameMane and
    /// DataVIro7. For example, position 3 shows skill 12 and position 7 shows skill 10. Position 0
    /// maps to 0, so the hero keeps its index.
    /// </summary>
    int[] contentZyunban = new int[]
    {
        0,1,2,12,3,4,5,10,6,7,8,9,11
    };

    string reberuupStr;
    string genzaiStr;
    /// <summary>
    /// Per-row preview state, indexed by listID: nextStatOn marks a row showing next-level values,
    /// and nextStatOffTime is the seconds left before Update reverts it (0 means no countdown).
    /// </summary>
    bool[] nextStatOn;
    float[] nextStatOffTime;

    /// <summary>
    /// Separate accumulators for the 0.5 s button refresh and the 0.8 s preview countdown tick in
    /// Update.
    /// </summary>
    float updtime;
    float nextStatOnTime;

    /// <summary>
    /// Caches every widget of each pooled row into parallel arrays indexed by listID and wires the
    /// row's press, release and click callbacks with that listID. Callbacks therefore carry the
    /// pooled slot, not the displayed item, and each handler converts it with
    /// getContentIDFromListID.
    /// </summary>
    public override void setContentList(UIScrollContent[] contentList)
    {

        reberuupStr = L.g("レベルアップ");
        genzaiStr = L.g("現在");

        this.contentList = contentList;

        int s = contentList.Length;
        goHero = new GameObject[s];
        goSkill = new GameObject[s];
        option = new GameObject[s];
        heroListContentA = new HeroListContent[s];

        contentImage = new Image[s];
        buttonLVUP = new Button[s];
        kasenImage = new Image[s];
        imageLVUP = new Image[s];
        imageBack = new Image[s];
        imageIcon = new Image[s];
        bikkuriIcon = new Image[s];
        lvupCoinImageIcon = new Image[s];

        textName = new TextMeshProUGUI[s];
        textLV = new TextMeshProUGUI[s];
        textHP = new TextMeshProUGUI[s];
        textATK = new TextMeshProUGUI[s];
        textSPEED = new TextMeshProUGUI[s];

        textPHP = new TextMeshProUGUI[s];
        textPATK = new TextMeshProUGUI[s];
        textPSPEED = new TextMeshProUGUI[s];

        textSetumei = new TextMeshProUGUI[s];
        textZyouken = new TextMeshProUGUI[s];
        textGenzai = new TextMeshProUGUI[s];
        textAtai = new TextMeshProUGUI[s];

        textCost = new TextMeshProUGUI[s];
        textLvUpTitle = new TextMeshProUGUI[s];

        nextStatOn = new bool[s];
        nextStatOffTime = new float[s];

        for (int i = 0; i < s; i++)
        {
            UIScrollContent item = contentList[i];
            HeroListContent content = item.heroListContent;
            this.heroListContentA[i] = content;

            goHero[i] = content.hero;
            goSkill[i] = content.skill;
            option[i] = content.option;
            // Option panels start hidden; itemUpdate shows only the one on the row bound to
            // position 3.
            option[i].SetActive(false);

            // Only one option button is cached, first from the pooled row at listID 3; itemUpdate
            // takes it again from whichever row is bound to position 3.
            if (i == 3)
            {
                optionButton = option[i].transform.Find("Hani").GetComponent<Button>();
                optionImage = option[i].transform.Find("Image").GetComponent<Image>();
            }

            contentImage[i] = content.contentImage;
            kasenImage[i] = content.kasenImage;
            imageLVUP[i] = content.imageLVUP;
            bikkuriIcon[i] = content.bikkuriIcon;
            lvupCoinImageIcon[i] = content.lvupCoinImageIcon;

            buttonLVUP[i] = content.buttonLVUP;
            // The x10 and x100 bulk buttons are cached once, first from pooled row 0; itemUpdate
            // takes them again from whichever row is bound to the hero. Their state is set only
            // when the hero row is refreshed.
            if (i == 0)
            {
                this.buttonLVUP10 = content.buttonLVUP10;
                this.buttonLVUP100 = content.buttonLVUP100;
                this.textLVUP10 = content.textLVUP10;
                this.textLVUP100 = content.textLVUP100;
            }

            imageIcon[i] = content.imageIcon;

            ButtonScriptUpDownExit buttonScript1 = item.buttonScript1;
            // The whole-row press and release preview stats without a click handler; only the
            // level-up buttons add a click.
            buttonScript1.buttonId = i;
            buttonScript1.up = this.buttonUp;
            buttonScript1.down = this.buttonDown;

            ButtonScriptUpDownClick buttonCLVUP = content.buttonCLVUP;
            buttonCLVUP.buttonId = i;
            buttonCLVUP.up = this.buttonUp;
            buttonCLVUP.down = this.lvUpButtonDown;
            buttonCLVUP.click = this.buttonClick;

            ButtonScriptUpDownClick buttonCLVUP10 = content.buttonCLVUP10;
            ButtonScriptUpDownClick buttonCLVUP100 = content.buttonCLVUP100;
            // Every row's bulk buttons are bound with its own listID, since any row may show the
            // hero; SetButtonPos hides them on skill rows.
            buttonCLVUP10.buttonId = buttonCLVUP100.buttonId = i;
            buttonCLVUP10.up = buttonCLVUP100.up = this.buttonUp;
            buttonCLVUP10.down = buttonCLVUP100.down = this.lvUpButtonDown;
            buttonCLVUP10.click = this.button10Click;
            buttonCLVUP100.click = this.button100Click;

            imageBack[i] = content.imageBack;
            textName[i] = content.textName;
            textLV[i] = content.textLV;
            textHP[i] = content.textHP;
            textATK[i] = content.textATK;
            textSPEED[i] = content.textSPEED;
            textPHP[i] = content.textPHP;
            textPATK[i] = content.textPATK;
            textPSPEED[i] = content.textPSPEED;
            textSetumei[i] = content.textSetumei;
            textZyouken[i] = content.textZyouken;
            textGenzai[i] = content.textGenzai;
            textAtai[i] = content.textAtai;
            textCost[i] = content.textCost;
            textLvUpTitle[i] = content.textLvUpTitle;

            // For locale values 5 and 6 the description and value texts are shrunk once at setup,
            // so pooled rows keep the smaller size for their lifetime.
            if (L.getContry() == 5 || L.getContry() == 6)
            {
                this.textSetumei[i].fontSize -= 2;
                this.textSetumei[i].lineSpacing -= 0.15f;
                this.textAtai[i].fontSize -= 3;
            }
        }
        // The item count passed is one less than the mapping table's length; with 13 entries that
        // is 12.
        uiScrollC.setItemTimes(contentZyunban.Length - 1);
    }

    /// <summary>
    /// Clears the preview flag before redrawing, so Update stops counting this row down, then draws
    /// current values for the hero or the skill at the row's position.
    /// </summary>
    void currentStatOnFunc(int listID)
    {
        this.nextStatOn[listID] = false;
        int contentID = uiScrollC.getContentIDFromListID(listID);
        if (contentID == 0)
        {
            dataMyPrame t = this.parameMane.GetHeroLVStat();
            this.setHeroTextButtonUpdate(listID, contentID, t);
        }
        else
        {
            this.setSkillTextButtonUpdate(listID, contentID);
        }
    }

    /// <summary>
    /// Draws the next-level values, comparing hero level N with N+1 or passing nextOn for a skill,
    /// and only then sets the flag that lets Update revert it.
    /// </summary>
    void nextStatOnFunc(int listID)
    {
        int contentID = uiScrollC.getContentIDFromListID(listID);
        if (contentID == 0)
        {
            dataMyPrame t = this.parameMane.GetHeroLVStat();
            dataMyPrame t2 = this.parameMane.GetHeroLVStatPlusLV1();
            this.setHeroTextButtonDown(listID, t, t2);
        }
        else
        {
            this.setSkillTextButtonUpdate(listID, contentID, true);
        }
        this.nextStatOn[listID] = true;
    }

    /// <summary>
    /// Release keeps the preview visible and arms a 1.0 s off time. Update subtracts whole ticks of
    /// just over 0.8 s, so the row reverts on the second tick, roughly 0.8 to 1.7 s after release.
    /// </summary>
    public void buttonUp(int listID)
    {
        uiScrollC.buttonUp();
        this.nextStatOnFunc(listID);
        this.nextStatOffTime[listID] = 1.0f;
    }

    /// <summary>
    /// Pressing shows the preview at once. The off time left by an earlier release is cleared, so
    /// the preview stays until release arms the timer again.
    /// </summary>
    public void buttonDown(int listID)
    {
        uiScrollC.buttonDown();
        this.nextStatOnFunc(listID);
        this.nextStatOffTime[listID] = 0;
    }

    public void lvUpButtonDown(int listID)
    {
        buttonDown(listID);
    }

    public void buttonClick(int listID)
    {
        // The click handler checks the cached button's interactable state, so a click on a row
        // that can't be afforded or is at max level does nothing.
        if (!buttonLVUP[listID].interactable)
        {
            return;
        }
        this.lvup(listID);
    }

    /// <summary>
    /// Levels the hero up to the next multiple of 10, or of 100 from level 1000. For example, level
    /// 37 gets 10 - 7 = 3 levels to reach 40; level 40 gets a full 10; level 1234 gets 100 - 34 =
    /// 66 to reach 1300. This matches the x10/x100 labels set in setHeroTextButtonUpdate.
    /// </summary>
    public void button10Click(int listID)
    {
        if (!buttonLVUP10.interactable)
        {
            return;
        }
        int contentID = uiScrollC.getContentIDFromListID(listID);
        int lv = this.parameMane.getSkillParame(contentID, 0, false).lv;
        if (lv >= 1000)
        {
            int lvupBairitsu = 100 - (lv % 100);
            this.lvupHeroXX(listID, lvupBairitsu);
        }
        else
        {
            int lvupBairitsu = 10 - (lv % 10);
            this.lvupHeroXX(listID, lvupBairitsu);
        }
        AudioMana.buy();
    }

    /// <summary>
    /// Same rounding one step larger. Level 37 gets 100 - 37 = 63 to reach 100; level 1234 gets
    /// 1000 - 234 = 766 to reach 2000.
    /// </summary>
    public void button100Click(int listID)
    {
        if (!buttonLVUP100.interactable)
        {
            return;
        }
        int contentID = uiScrollC.getContentIDFromListID(listID);
        int lv = this.parameMane.getSkillParame(contentID, 0, false).lv;
        if (lv >= 1000)
        {
            int lvupBairitsu = 1000 - (lv % 1000);
            this.lvupHeroXX(listID, lvupBairitsu);
        }
        else
        {
            int lvupBairitsu = 100 - (lv % 100);
            this.lvupHeroXX(listID, lvupBairitsu);
        }
        AudioMana.buy();
    }

    /// <summary>
    /// Applies the bump animation and redraw only when LvUps_Hero returns true.
    /// </summary>
    void lvupHeroXX(int listID, int times)
    {
        // Redraws current values, which also clears any preview, and bumps the row to 1.035 scale,
        // tweening back to 1.0 over 0.12 s.
        if (this.parameMane.LvUps_Hero(times))
        {
            this.currentStatOnFunc(listID);
            Transform scr_loc = this.contentList[listID].transform;
            Vector3 r = scr_loc.localScale;
            r.x = r.y = 1.035f;
            scr_loc.localScale = r;
            scr_loc.DOScale(1.0f, 0.12f).SetEase(Ease.InExpo);
        }
    }

    /// <summary>
    /// Handles the single level-up button for every row. Mapped skill 11 closes the windows and
    /// calls SkillReset instead of leveling; the hero uses the window's multiplier; other skills go
    /// through heroSkillLVUP.
    /// </summary>
    void lvup(int listID)
    {
        int contentID = uiScrollC.getContentIDFromListID(listID);
        contentID = this.contentZyunban[contentID];
        if (contentID == 11)
        {
            this.mainC.windowUIMana.houtiCoinWindowKyouseiClose();
            MainGameUI.CloseBotMainListWindow();
            this.mainParaMana.SkillReset();
            AudioMana.ok();
            return;
        }
        else if (contentID == 0)
        {
            int contentIDC = uiScrollC.getContentIDFromListID(listID);
            int lv = this.parameMane.getSkillParame(contentIDC, 0, false).lv;
            // Rounds the hero up to the next multiple of the window's lvupbairitu, so the value
            // must be positive because it is used as a modulus. For example, with a multiplier of
            // 10 at level 37 this gives 3. LVUPButtonType 1 forces single steps, leaving bulk
            // jumps to the x10/x100 buttons.
            int lvupBairitsu = this.bottomMainListWindowMana.lvupbairitu;
            lvupBairitsu = lvupBairitsu - (lv % lvupBairitsu);

            if (DataVIroIranai.Inst.LVUPButtonType == 1)
            {
                lvupBairitsu = 1;
            }

            this.lvupHeroXX(listID, lvupBairitsu);
            AudioMana.buy();
            return;
        }
        // -1 means nothing was leveled; no sound, animation or redraw happens in that case.
        int lvUpOrHanker = parameMane.heroSkillLVUP(contentID);
        if (lvUpOrHanker != -1)
        {
            AudioMana.buy();
            Transform scr_loc = this.contentList[listID].transform;
            Vector3 r = scr_loc.localScale;
            r.x = r.y = 1.035f;
            scr_loc.localScale = r;
            // Stops any running tween on this row before starting the new one, so rapid clicks
            // restart the bump rather than stacking. The return to 1.0 waits 0.1 s.
            scr_loc.DOKill();
            scr_loc.DOScale(1.0f, 0.1f).SetDelay(0.1f);
            this.currentStatOnFunc(listID);
            // A result of 1 redraws every visible skill row, since other skills' conditions and
            // costs may have changed. Otherwise, leveling skill 2 redraws only the row showing
            // skill 12.
            if (lvUpOrHanker == 1)
            {
                for (int i = this.contentList.Length, listIDA = 0; listIDA < i; listIDA++)
                {
                    int ContentIDa = uiScrollC.getContentIDFromListID(listIDA);
                    if (ContentIDa != 0)
                    {
                        this.setSkillTextButtonUpdate(listIDA, ContentIDa);
                    }
                }
            }
            else if (contentID == 2)
            {
                for (int i = this.contentList.Length, listIDA = 0; listIDA < i; listIDA++)
                {
                    int ContentIDa = uiScrollC.getContentIDFromListID(listIDA);
                    if (this.contentZyunban[ContentIDa] == 12)
                    {
                        this.setSkillTextButtonUpdate(listIDA, ContentIDa);
                    }
                }
            }
        }
    }

    public void onZitouHuinOption()
    {
        this.mainC.windowUIMana.onZitouHuinOption();
    }

    /// <summary>
    /// Rebinds a pooled row to a display position. The hero position switches the hero widgets on
    /// and takes the bulk-button references from this row, because lvUpButtonUpd2 and
    /// setHeroTextButtonUpdate act on the cached fields rather than on the row arrays.
    /// </summary>
    public override void itemUpdate(GameObject content, int listID, int contentID)
    {
        if (contentID == 0)
        {
            contentImage[listID].color = backbackC[1];
            goHero[listID].SetActive(true);
            goSkill[listID].SetActive(false);
            // These fields must be reassigned before setHeroTextButtonUpdate, which writes the
            // x10/x100 labels into whichever buttons are cached.
            this.buttonLVUP10 = this.heroListContentA[listID].buttonLVUP10;
            this.buttonLVUP100 = this.heroListContentA[listID].buttonLVUP100;
            this.textLVUP10 = this.heroListContentA[listID].textLVUP10;
            this.textLVUP100 = this.heroListContentA[listID].textLVUP100;
            dataMyPrame t = this.parameMane.GetHeroLVStat();
            this.setHeroTextButtonUpdate(listID, contentID, t);
        }
        else
        {
            goHero[listID].SetActive(false);
            goSkill[listID].SetActive(true);
            // Position 3 maps to skill 12, whose row carries the option panel; the cached
            // optionButton and optionImage are retaken from this row for the gating in
            // setSkillTextButtonUpdate.
            if (contentID == 3)
            {
                option[listID].SetActive(true);
                optionButton = option[listID].transform.Find("Hani").GetComponent<Button>();
                optionImage = option[listID].transform.Find("Image").GetComponent<Image>();
            }
            else
            {
                option[listID].SetActive(false);
            }
            this.setSkillTextButtonUpdate(listID, contentID);
        }

        // Repeats the fixed description override for position 1 that setSkillTextButtonUpdate also
        // applies, so the hero branch isn't the only path that sets it.
        if (contentID == 1)
        {
            this.textSetumei[listID].text = "增加能同时召唤的主角数";
        }

        // Passes the unmapped position, unlike AllUpdLVUP10100FromOption, which passes the mapped
        // index.
        this.heroListContentA[listID].SetButtonPos(contentID);
        imageIcon[listID].sprite = this.skillTounokakeraGraMane.skill[contentID];
        AdUtils.log($"ND skill..................{this.textSetumei[listID].text}.......{listID}");
    }

    /// <summary>
    /// Redraws every row when the list becomes active, so values changed while it was hidden are
    /// shown; before setContentList has run there are no rows, and it returns.
    /// </summary>
    public void OnEnable()
    {
        if (this.contentList == null)
        {
            return;
        }
        for (int i = this.contentList.Length, listIDA = 0; listIDA < i; listIDA++)
        {
            int ContentIDa = uiScrollC.getContentIDFromListID(listIDA);
            if (ContentIDa == 0)
            {
                dataMyPrame t = this.parameMane.GetHeroLVStat();
                this.setHeroTextButtonUpdate(listIDA, ContentIDa, t);
            }
            else
            {
                this.setSkillTextButtonUpdate(listIDA, ContentIDa);
            }
        }
    }

    /// <summary>
    /// Called every 0.5 s from Update; it recomputes only cost text and button states for each row
    /// from the current-level parameters, leaving names and stats untouched.
    /// </summary>
    void lvUpButtonUpd()
    {
        if (this.contentList == null)
        {
            return;
        }
        for (int i = this.contentList.Length, listId = 0; listId < i; listId++)
        {
            int contentID = uiScrollC.getContentIDFromListID(listId);
            contentID = this.contentZyunban[contentID];
            SkillParame t = this.parameMane.getSkillParame(contentID, 0, false);
            this.lvUpButtonUpd2(listId, t);
        }
    }

    /// <summary>
    /// Re-places the bulk buttons row by row, in listID order, and stops after the first row whose
    /// mapped index is 0, the hero row; rows after it are not touched.
    /// </summary>
    public void AllUpdLVUP10100FromOption()
    {
        if (this.contentList == null)
        {
            return;
        }
        for (int i = this.contentList.Length, listId = 0; listId < i; listId++)
        {
            int contentID = uiScrollC.getContentIDFromListID(listId);
            contentID = this.contentZyunban[contentID];
            this.heroListContentA[listId].SetButtonPos(contentID);
            if (contentID == 0)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Sets the cost text, coin icon, alert icon, title and button states of one row from its
    /// parameters t. The row falls into one of three cases: the hero, a skill with a description,
    /// or a skill without one, which is drawn greyed and disabled.
    /// </summary>
    void lvUpButtonUpd2(int listID, SkillParame t)
    {
        BigDoubleTTK coinNext = t.coinNextCost;
        string lvupCoinStr = string.Empty;
        bool lvupBool = this.mainParaMana.coinIsUP(coinNext);
        if (!lvupBool)
        {
            // An unaffordable cost is shown in a tint and hides the alert icon.
            lvupCoinStr = "<color=#933b37>" + L.Tani(coinNext) + "</color>";
            bikkuriIcon[listID].enabled = false;
        }
        else
        {
            lvupCoinStr = L.Tani(coinNext);
            // The alert icon shows only when the level is affordable and still at its starting
            // value: 1 for the hero, 0 for a skill, never for skill 11. For example, a hero at
            // level 1 with enough coins shows it, but not at level 2.
            if (t.lv == (t.contentID == 0 ? 1 : 0) && t.contentID != 11)
            {
                bikkuriIcon[listID].enabled = true;
            }
            else
            {
                bikkuriIcon[listID].enabled = false;
            }
        }
        lvupCoinImageIcon[listID].enabled = true;

        if (t.contentID == 0)
        {
            // The bulk-button changes below go to the cached buttonLVUP10/100 fields, meaning the
            // row last bound to the hero, not necessarily listID's row.
            this.buttonLVUP[listID].interactable = lvupBool;

            if (DataVIroIranai.Inst.LVUPButtonType == 1)
            {
                // The x10 button stays hidden until level 11, or from level 2 once resetTimes
                // reaches 30. For example, level 5 with resetTimes 40 shows it, and level 1 hides
                // it either way. The x100 threshold is level 41.
                if (t.lv <= 10 && DataVIro81Wrapper.resetTimes < 30 || t.lv <= 1)
                {
                    this.buttonLVUP10.targetGraphic.gameObject.SetActive(false);
                    this.buttonLVUP10.interactable = false;
                }
                else
                {
                    this.buttonLVUP10.targetGraphic.gameObject.SetActive(true);
                    this.buttonLVUP10.interactable = lvupBool;
                }

                if (t.lv <= 40 && DataVIro81Wrapper.resetTimes < 30 || t.lv <= 1)
                {
                    this.buttonLVUP100.targetGraphic.gameObject.SetActive(false);
                    this.buttonLVUP100.interactable = false;
                }
                else
                {
                    this.buttonLVUP100.targetGraphic.gameObject.SetActive(true);
                    this.buttonLVUP100.interactable = lvupBool;
                }
            }

            this.textLvUpTitle[listID].text = this.reberuupStr;
        }
        else if (t.setumei.Length != 0)
        {
            // A skill counts as maxed one level below maxlv. With maxlv 5, levels 4 and above show
            // the max title, hide the cost and disable the button. A maxlv of 0 means no cap.
            if (t.maxlv != 0 && t.lv >= t.maxlv - 1)
            {
                lvupCoinStr = string.Empty;
                this.buttonLVUP[listID].interactable = false;
                this.lvupCoinImageIcon[listID].enabled = false;
                this.textLvUpTitle[listID].text = L.g("最大レベル");
            }
            else
            {
                // Needs both the skill's condition and enough coins; an alert icon already shown
                // is kept only if the button ends up enabled.
                this.buttonLVUP[listID].interactable = this.parameMane.skillZyouken(t) && lvupBool;
                if (this.bikkuriIcon[listID].enabled)
                {
                    this.bikkuriIcon[listID].enabled = this.buttonLVUP[listID].interactable;
                }
                this.textLvUpTitle[listID].text = this.reberuupStr;
            }
        }
        else
        {
            this.buttonLVUP[listID].interactable = false;
            lvupCoinStr = "<color=#333333BA>" + L.Tani(coinNext) + "</color>";
            this.textLvUpTitle[listID].text = "<color=#333333BA>" + this.reberuupStr + "</color>";
            this.bikkuriIcon[listID].enabled = false;
        }
        this.textCost[listID].text = lvupCoinStr;
        AdUtils.log($"Level Title................{this.gameObject.name}");
    }

    /// <summary>
    /// Draws the hero row: name, level, HP, ATK and speed, where speed is stored times 100, so 250
    /// shows as 2.50. It clears the preview deltas and then refreshes the level-up controls.
    /// </summary>
    void setHeroTextButtonUpdate(int listID, int contentID, dataMyPrame t)
    {
        TextMeshProUGUI textLVTitle = this.gameObject.transform.GetChild(0).GetChild(0).GetChild(5).GetComponent<TextMeshProUGUI>();
        textLVTitle.font = FontUtils.getCHSFont();
        textLVTitle.text = "等级";

        this.textName[listID].font = FontUtils.getCHSFont();
        this.textName[listID].text = "主角";
        textLV[listID].SetCharArray(TTKExt.GetCharA_Num(t.lv));

        textHP[listID].text = L.Tani(t.hp) + string.Empty;
        textATK[listID].text = L.Tani(t.atk) + string.Empty;
        textSPEED[listID].text = (t.speed / 100f).ToString("N2") + string.Empty;

        // From level 1000 the bulk labels read x100/x1000, matching the larger rounding in
        // button10Click and button100Click.
        if (t.lv >= 1000)
        {
            textLVUP10.text = "x100";
            textLVUP100.text = "x1000";
        }
        else
        {
            textLVUP10.text = "x10";
            textLVUP100.text = "x100";
        }

        textPHP[listID].text = textPATK[listID].text = textPSPEED[listID].text = string.Empty;

        // contentID is 0 here, and contentZyunban[0] is 0, so the hero's skill parameters are
        // fetched.
        contentID = this.contentZyunban[contentID];
        SkillParame skill = this.parameMane.getSkillParame(contentID, 0, false);
        lvUpButtonUpd2(listID, skill);
        imageIcon[listID].color = Color.white;
    }

    /// <summary>
    /// Shows each stat's gain as next minus floored current. For example, HP 120.7 against 130
    /// gives 130 - 120 = +10. A gain is tinted only when the values differ; speed divides by 100,
    /// so 250 to 260 shows +0.10.
    /// </summary>
    void setHeroTextButtonDown(int listID, dataMyPrame t, dataMyPrame t2)
    {
        this.bigDoubleTemp.set(t.hp);
        this.bigDoubleTemp.floor();
        this.bigDoubleTemp.mainasu(t2.hp);
        this.bigDoubleTemp.kakeru(-1);
        string a = "+" + L.Tani(this.bigDoubleTemp) + string.Empty;
        if (t.hp != t2.hp)
        {
            a = "<color=#66DDFF>" + a + "</color>";
        }
        else
        {
            a = "<color=#FFFFFF>" + a + "</color>";
        }
        textPHP[listID].text = a;
        this.bigDoubleTemp.set(t.atk);
        this.bigDoubleTemp.floor();
        this.bigDoubleTemp.mainasu(t2.atk);
        this.bigDoubleTemp.kakeru(-1);
        a = "+" + L.Tani(this.bigDoubleTemp) + string.Empty;
        if (t.atk != t2.atk)
        {
            a = "<color=#66DDFF>" + a + "</color>";
        }
        else
        {
            a = "<color=#FFFFFF>" + a + "</color>";
        }
        textPATK[listID].text = a;
        a = "+" + ((t2.speed - t.speed) / 100f).ToString("N2") + string.Empty;
        if (t.speed != t2.speed)
        {
            a = "<color=#66DDFF>" + a + "</color>";
        }
        else
        {
            a = "<color=#FFFFFF>" + a + "</color>";
        }
        textPSPEED[listID].text = a;
    }

    /// <summary>
    /// Draws a skill row at display position contentID. When nextOn is set, it shows the next
    /// level's value instead of the current one, yet the level number, the condition line and the
    /// level-up controls still follow the current level.
    /// </summary>
    void setSkillTextButtonUpdate(int listID, int contentID, bool nextOn = false)
    {

        this.textSetumei[listID].font = FontUtils.getCHSFont();
        this.textZyouken[listID].font = FontUtils.getCHSFont();

        string lvStr = string.Empty;
        contentID = this.contentZyunban[contentID];

        int skillLV = DataVIro7.inst.heroSkillLV[contentID];
        this.textAtai[listID].font = FontUtils.getCHSFont();
        textLV[listID].SetCharArray(TTKExt.GetCharA_Num(skillLV));

        // Level offset 1 fetches the next level for the preview, and 0 fetches the current one.
        SkillParame t = this.parameMane.getSkillParame(contentID, !nextOn ? 0 : 1, false);

        string setuimeiS = string.Empty;
        // At the cap there is no next level, so the preview falls back to current values and is
        // treated as a normal draw.
        if (nextOn && t.maxlv != 0 && t.lv >= t.maxlv)
        {
            nextOn = false;
            t = this.parameMane.getSkillParame(contentID, 0, false);
        }
        bool lvMax = false;
        // The max flag uses the stored level from DataVIro7, not t.lv, so it holds for both the
        // preview and the current draw; it is set one below maxlv, as in lvUpButtonUpd2.
        if (t.maxlv != 0 && skillLV >= t.maxlv - 1)
        {
            lvMax = true;
        }

        // Skill 12 gates the option button on its own level: level 0 disables it and dims the
        // image to alpha 0.2. In a preview the level is stepped back one, so the gate follows the
        // level before the preview.
        if (contentID == 12)
        {
            int lv = t.lv;
            if (nextOn)
            {
                lv--;
            }
            if (lv == 0)
            {
                this.optionButton.interactable = false;
                Color c2 = this.optionImage.color;
                c2.a = 0.2f;
                this.optionImage.color = c2;
            }
            else
            {
                this.optionButton.interactable = true;
                Color c2 = this.optionImage.color;
                c2.a = 1.0f;
                this.optionImage.color = c2;
            }
        }

        int backColor = t.backColor;
        this.textName[listID].text = t.name;
        setuimeiS = t.setumei;
        lvStr = t.prmae;

        // The condition line is updated only for the current view, so a preview keeps whatever
        // condition text was last drawn.
        if (!nextOn)
        {
            if (t.zyoukeni1 != 0 && t.zyouken != string.Empty && !lvMax)
            {
                this.kasenImage[listID].enabled = true;
                if (!this.parameMane.skillZyouken(t))
                {
                    this.textZyouken[listID].text = "<color=#FF8888>" + t.zyouken + "</color>";
                }
                else
                {
                    this.textZyouken[listID].text = t.zyouken;
                }
            }
            else
            {
                this.kasenImage[listID].enabled = false;
                this.textZyouken[listID].text = string.Empty;
            }
        }

        contentImage[listID].color = backbackC[backColor];
        imageBack[listID].color = backC[backColor];

        // A skill with no description is drawn with a black icon and no value text, matching the
        // greyed case in lvUpButtonUpd2.
        if (setuimeiS.Length != 0)
        {
            // A preview that isn't maxed shows the next value tinted under the level-up label;
            // otherwise the value shows under the current label. Auto sizing with ellipsis is
            // turned on only when a value line is present.
            if (nextOn && !lvMax)
            {
                if (lvStr.Length != 0)
                {
                    textGenzai[listID].text = reberuupStr;
                }
                else
                {
                    textGenzai[listID].text = string.Empty;
                }
                textAtai[listID].text = "<color=#66DDFF>" + lvStr + "</color>";
            }
            else
            {
                if (lvStr.Length != 0)
                {
                    this.textGenzai[listID].text = genzaiStr;
                    this.textSetumei[listID].enableAutoSizing = true;
                    this.textSetumei[listID].overflowMode = TextOverflowModes.Ellipsis;
                }
                else
                {
                    this.textGenzai[listID].text = string.Empty;
                    this.textSetumei[listID].enableAutoSizing = false;
                    this.textSetumei[listID].overflowMode = TextOverflowModes.Overflow;

                }
                textAtai[listID].text = lvStr;
            }
            imageIcon[listID].color = Color.white;
        }
        else
        {
            imageIcon[listID].color = Color.black;
            this.textGenzai[listID].text = this.textAtai[listID].text = string.Empty;
        }

        this.textSetumei[listID].text = setuimeiS;
        if (contentID == 1)
        {
            this.textSetumei[listID].text = "增加能同时召唤的主角数";
        }

        // The controls always use current-level parameters, so a preview never changes the cost or
        // enablement.
        if (!nextOn)
        {
            this.lvUpButtonUpd2(listID, t);
        }
        else
        {
            this.lvUpButtonUpd2(listID, this.parameMane.getSkillParame(contentID, 0, false));
        }
    }

    /// <summary>
    /// Relies on setContentList having filled contentList and nextStatOn, since the countdown loop
    /// indexes them on every tick.
    /// </summary>
    void Update()
    {
        updtime += Time.deltaTime;
        if (updtime >= 0.5f)
        {
            updtime = 0;
            this.lvUpButtonUpd();
        }

        // The countdown runs in ticks of just over 0.8 s, and each tick subtracts the whole
        // accumulated time from every armed row. A row with 1.0 s left keeps about 0.2 s after the
        // first tick and reverts on the second.
        this.nextStatOnTime += Time.deltaTime;
        if (this.nextStatOnTime > 0.8f)
        {
            for (int i = this.contentList.Length, listIDA = 0; listIDA < i; listIDA++)
            {
                if (this.nextStatOn[listIDA] && this.nextStatOffTime[listIDA] > 0)
                {
                    this.nextStatOffTime[listIDA] -= this.nextStatOnTime;
                    if (this.nextStatOffTime[listIDA] <= 0)
                    {
                        this.currentStatOnFunc(listIDA);
                    }
                }
            }
            this.nextStatOnTime = 0;
        }
    }

}
