/*
 * Drives the built scene through a scripted play session and prints, after each step, what the
 * on-screen texts, buttons and windows show. Main keeps the Scene in the static field s, which
 * every printing helper reads, so Scene.Build must run before anything else. Each step either
 * changes game data directly (coins, options, the multiplier) or imitates input through Scene.Tap,
 * Scene.Frames and Scene.BackKey. A helper (Roster, Hero, Detail, Gold, Pop or Quit) then reads
 * the components' current state. Rows are reached by content id, which Scene.Slot turns into the
 * row slot now showing it, because the scrolling lists map content ids onto row slots.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the scene and plays each job once as a player would, printing what the screen shows.
/// </summary>
public static class Program
{
    /// <summary>
    /// The scene every helper below reads; it is set once, at the start of Main.
    /// </summary>
    static Scene s;

    public static void Main()
    {
        s = Scene.Build();
        Show("Start: the soldier roster");
        // With no argument Roster prints up to 99 rows, which in practice means every visible row.
        Roster();

        Step("The soldier list, level 1 paid: level up 剑士");
        ListSoldierContentMane sl = s.soldierList;
        // Slot gives the slot that shows content 0. The content must be on a visible row, since a
        // -1 from Slot would index outside contentList.
        Scene.Tap(sl.contentList[Scene.Slot(sl, 0)].soldierListContent.buttonCLVUP);
        Roster();

        Step("Battles earn coins (1,000,000); the bottom window's multiplier is set to x10; level up 剑士 and buy 射手");
        // Coins are written straight into the save data instead of being earned in play.
        DataVIro7.inst.coin = new BigDoubleTTK(1000000);
        s.bottomMainListWindowMana.lvupbairitu = 10;
        Scene.Tap(sl.contentList[Scene.Slot(sl, 0)].soldierListContent.buttonCLVUP);
        Scene.Tap(sl.contentList[Scene.Slot(sl, 1)].soldierListContent.buttonCLVUP);
        Roster();

        Step("Press and hold the 剑士 row: the next level's gains");
        // Only the pointer-down half of a tap, so the button stays held until the pointer-up
        // below.
        sl.contentList[Scene.Slot(sl, 0)].buttonScript1.OnPointerDown();
        // Prints just the first row in content order, which is the held row.
        Roster(1);
        Step("Release, then 1.8 s pass");
        sl.contentList[Scene.Slot(sl, 0)].buttonScript1.OnPointerUp();
        // Rounds to 18 frames of 0.1 s each.
        Scene.Frames(1.8f);
        Roster(1);

        Step("Turn 射手 off; 2 s pass (the gauges of the soldiers that are on fill)");
        // Goes through the pointer-script overload of Tap: down, up, then click.
        Scene.Tap(sl.contentList[Scene.Slot(sl, 1)].soldierListContent.buttonCOnOff);
        Scene.Frames(2f);
        Roster(3);

        Step("Option: level-up buttons x1/x10/x100 (LVUPButtonType 1); tap x1 of 剑士");
        DataVIroIranai.Inst.LVUPButtonType = 1;
        // Runs right after the option is written, so the list reads it before the next tap.
        sl.AllUpdLVUP10100FromOption();
        // The same row object is reused for the taps below; the list is not scrolled in between.
        SoldierListContent r0 = sl.contentList[Scene.Slot(sl, 0)].soldierListContent;
        Scene.Tap(r0.buttonCLVUP);
        Scene.Frames(1.8f);
        Roster(2);
        Step("Tap x10 of 剑士 four times, then x100");
        for (int i = 0; i < 4; i++)
        {
            Scene.Tap(r0.buttonCLVUP10);
        }
        Scene.Frames(0.5f);
        Scene.Tap(r0.buttonCLVUP100);
        Scene.Frames(1.8f);
        Roster(2);

        Step("Coins (1e30) buy the first twenty soldiers; scroll down and buy the next, 魔礼海");
        DataVIro7.inst.coin = new BigDoubleTTK(1e30);
        // Ids 2 to 19 are bought one level each through parameMane, bypassing the rows. With 0 and
        // 1 already bought, that makes the first twenty.
        for (int id = 2; id < 20; id++)
        {
            s.parameMane.LvUps_My(id, 1);
        }
        sl.seigen();
        // A scroll of 20 row heights brings content 20 into view, so that Slot can find a slot for
        // it.
        sl.uiScrollC.OnScroll(20 * sl.uiScrollC.itemHeight);
        Scene.Tap(sl.contentList[Scene.Slot(sl, 20)].soldierListContent.buttonCLVUP);
        Scene.Frames(1.8f);
        Roster();
        // Scrolling back to the top lets later Slot calls for content 0 find it.
        sl.uiScrollC.OnScroll(0f);

        Step("Tap 剑士's name: the soldier detail window");
        // nameBackButton is a ButtonW, so the Button overload of Tap runs. It invokes onClick only
        // when the button is interactable and active in the hierarchy.
        Scene.Tap(sl.contentList[Scene.Slot(sl, 0)].soldierListContent.nameBackButton);
        Detail();
        Step("Open the skill pop-up, close it; the back key closes the detail window");
        s.soldierDetailWindow.BUTTON_SkillOpen();
        Pop();
        // The skill pop-up is closed through its first button.
        Scene.Tap(s.overloadWindowMana.commonPopWindow.button1);
        Scene.BackKey();
        // Shows whether the back key closed the detail window.
        Console.WriteLine("  detail window open: " + s.soldierDetailWindow.gameObject.activeSelf);

        Step("The hero list");
        Hero();
        ListHeroContentMane hl = s.heroList;
        Step("Level the hero (x1 ten times, then x10), buy 士兵生命 (content 2 = skill 2) five times, buy 自动召唤 (skill 12)");
        HeroListContent h0 = hl.contentList[Scene.Slot(hl, 0)].heroListContent;
        for (int i = 0; i < 10; i++)
        {
            Scene.Tap(h0.buttonCLVUP);
        }
        Scene.Frames(0.5f);
        Scene.Tap(h0.buttonCLVUP10);
        for (int i = 0; i < 5; i++)
        {
            // The slot for content 2 is looked up again on every tap.
            Scene.Tap(hl.contentList[Scene.Slot(hl, 2)].heroListContent.buttonCLVUP);
        }
        Scene.Tap(hl.contentList[Scene.Slot(hl, 3)].heroListContent.buttonCLVUP);
        Scene.Frames(0.5f);
        Hero();
        Step("Tap the option button of 自动召唤");
        // Reaches row slot 3 directly and finds the child named Hani, the button that
        // Scene.HeroRow wires to onZitouHuinOption.
        Scene.Tap(s.heroList.contentList[3].heroListContent.option.transform.Find("Hani").GetComponent<UnityEngine.UI.Button>());
        Console.WriteLine("  option window open: " + s.windowUIMana.zitouHuinOptionWindow.activeSelf);

        Step("Reopen the detail window of 剑士: the breakdown of its HP now that 士兵生命 is raised");
        // Opens the window for content 0 directly, without the name tap.
        s.soldierDetailWindow.Open(0);
        Detail();
        s.soldierDetailWindow.BUTTON_close();

        Step("Scroll the hero list down and tap 转生 (the reset)");
        // A scroll of 12 row heights brings content 12 into view before its button is tapped.
        hl.uiScrollC.OnScroll(12 * hl.uiScrollC.itemHeight);
        Scene.Tap(hl.contentList[Scene.Slot(hl, 12)].heroListContent.buttonCLVUP);
        Console.WriteLine("  bottom list window open: " + s.bottomMainListWindowMana.gameObject.activeSelf
            + ", idle-coin window open: " + s.windowUIMana.houtiCoinWindow.activeSelf);
        Console.WriteLine("  coins " + L.Tani(DataVIro7.inst.coin) + ", hero Lv " + DataVIro7.inst.heroSkillLV[0]
            + ", 剑士 Lv " + DataVIro7.inst.myLV[0] + ", resets " + DataVIro81Wrapper.resetTimes);
        // The window is reopened so the hero list can be printed; the line above shows whether the
        // tap closed it.
        s.bottomMainListWindowMana.gameObject.SetActive(true);
        hl.uiScrollC.OnScroll(0f);
        Hero();

        Step("A level-1 gold box on floor 35");
        s.goldItemGetWindow.setStart(35, 1);
        // One 0.1 s frame passes after the box opens.
        EngineHost.Frame(0.1f);
        Gold();
        Step("Pick the first item");
        // The id is read before buttonOn runs, so the print shows the item that was picked.
        int item = s.goldItemGetWindow.item1.itemID;
        s.goldItemGetWindow.buttonOn(0);
        Console.WriteLine("  item " + item + " Lv " + ItemFuncExtends.inst.getItemLV(item) + ", next gold floor "
            + DataVIro81Wrapper.notUserGetGoldItemBestFloor + ", window open: " + s.goldItemGetWindow.gameObject.activeSelf);
        Step("A level-2 gold box on floor 250, opened twice before picking");
        s.goldItemGetWindow.setStart(250, 2);
        // The box is opened twice with the same arguments so the two printed offers can be
        // compared.
        Gold();
        s.goldItemGetWindow.setStart(250, 2);
        Gold();
        Step("Pick the third item");
        item = s.goldItemGetWindow.item3.itemID;
        s.goldItemGetWindow.buttonOn(2);
        Console.WriteLine("  item " + item + " Lv " + ItemFuncExtends.inst.getItemLV(item) + ", saved offer: ["
            + string.Join(",", DataVIroIranai.Inst.tempBoxGoldLV2Hozon) + "]");

        Step("A message pop-up with one button, then one with two over it");
        s.overloadWindowMana.ComMesageButton1("お知らせ", "Hello", L.gTMP("閉じる"), () => Console.WriteLine("  (func of button 1 ran)"));
        Pop();
        // The first callback is null; only the second button's callback prints.
        s.overloadWindowMana.ComMesageButton2_EscapeButton2("確認", "Sure?", L.gTMP("はい"), L.gTMP("いいえ"), null, () => Console.WriteLine("  (func of button 2 ran)"));
        Pop();
        Step("The back key twice");
        Scene.BackKey();
        Scene.BackKey();
        // Reports whether any pop-up is still open after the two back keys.
        Console.WriteLine("  a pop-up is open: " + s.overloadWindowMana.IsActiveComPopWindow());

        Step("Time-ranking result");
        SelectOneWindow_HousyuKakutokuWindow.inst.openTimeRankingRes("Time ranking", 120, 15, "Gold league");
        var w = s.selectOneWindow;
        // Prints the title, the labels, the result texts, the explanation, the button and the
        // window size on one line.
        Console.WriteLine("  " + w.titleText.text + " | " + string.Join(" ", w.textLabelList.Select(t => t.text)) + " | "
            + w.resTitleText.text + " " + w.resFloorText.text + " " + w.resRankText.text + " " + w.resLeagueText.text
            + " | " + w.resSetumeiText.text + " | [" + w.buttonText.text + "] " + w.windowRTF.sizeDelta.x + "x" + w.windowRTF.sizeDelta.y);
        w.BUTTON_yes();

        Step("The back key with nothing open: the quit confirmation");
        Scene.BackKey();
        Quit();
        Step("No; the language is set to English; the back key again");
        s.gameEndKakuninWindow.BUTTON_endKakuninNO();
        // The key is written straight to PlayerPrefs; the next window text shows whether it is
        // read.
        PlayerPrefs.SetInt("Contry", 1);
        Scene.BackKey();
        Quit();
        Step("Yes");
        s.gameEndKakuninWindow.BUTTON_endKakuninYES();
        // EngineHost.quit records whether Application.Quit was called.
        Console.WriteLine("  Application.Quit called: " + EngineHost.quit);
    }

    static void Step(string what)
    {
        Console.WriteLine();
        Console.WriteLine("> " + what);
    }

    static void Show(string what)
    {
        Console.WriteLine("== " + what + " ==");
    }

    static string On(bool b, string s)
    {
        // Appends a marker only when the condition holds; the empty string leaves the line as it
        // was.
        return b ? s : "";
    }

    /// <summary>
    /// Prints the coin total, then one line per visible row in content order. Markers are appended
    /// through On: "!" for an enabled bikkuri icon, [x1] for an interactable level-up button, the
    /// x10/x100 labels when those buttons are active, ON or OFF from the switch, the gauge's x
    /// scale, and "black icon" when the icon's red channel is 0.
    /// </summary>
    static void Roster(int rows = 99)
    {
        Console.WriteLine("  coins " + L.Tani(DataVIro7.inst.coin));
        ListSoldierContentMane l = s.soldierList;
        foreach (int slot in Slots(l).Take(rows))
        {
            SoldierListContent c = l.contentList[slot].soldierListContent;
            // The content id is right-aligned to width 2, so ids up to 99 line up.
            Console.WriteLine($"  [{l.uiScrollC.getContentIDFromListID(slot),2}] {c.textName.text} Lv{c.textLV.text} HP {c.textHP.text}{c.textPHP.text} ATK {c.textATK.text}{c.textPATK.text}"
                + $" SPD {c.textSPEED.text}{c.textPSPEED.text} {c.textAddTime.text}{c.textPAddTime.text} | {c.textLvUpTitle.text} {c.textCost.text}"
                + On(c.bikkuriIcon.enabled, " !") + On(c.buttonLVUP.interactable, " [x1]")
                + On(c.buttonLVUP10.gameObject.activeSelf, " [" + c.textLVUP10.text + "]") + On(c.buttonLVUP100.gameObject.activeSelf, " [" + c.textLVUP100.text + "]")
                + On(c.SLCOnOff.gameObject.activeSelf, c.SLCOnOff.onObj.activeSelf ? " ON" : " OFF")
                + $" gauge {c.contentListGauge.rectTransform.localScale.x:0.00}" + On(c.imageIcon.color.r == 0f, " (black icon)"));
        }
    }

    /// <summary>
    /// A row whose hero object is active prints its stats; any other row prints its description,
    /// current value, value and condition texts.
    /// </summary>
    static void Hero()
    {
        Console.WriteLine("  coins " + L.Tani(DataVIro7.inst.coin));
        ListHeroContentMane l = s.heroList;
        foreach (int slot in Slots(l))
        {
            HeroListContent c = l.contentList[slot].heroListContent;
            string body = c.hero.activeSelf
                ? $"{c.textName.text} Lv{c.textLV.text} HP {c.textHP.text} ATK {c.textATK.text} SPD {c.textSPEED.text}"
                : $"{c.textName.text} Lv{c.textLV.text} {c.textSetumei.text} {c.textGenzai.text} {c.textAtai.text} {c.textZyouken.text}" + On(c.imageIcon.color.r == 0f, " (black icon)");
            Console.WriteLine($"  [{l.uiScrollC.getContentIDFromListID(slot),2}] {body} | {c.textLvUpTitle.text} {c.textCost.text}"
                + On(c.bikkuriIcon.enabled, " !") + On(c.buttonLVUP.interactable, " [x1]")
                + On(c.buttonLVUP10.gameObject.activeSelf, " [" + c.textLVUP10.text + "]") + On(c.buttonLVUP100.gameObject.activeSelf, " [" + c.textLVUP100.text + "]")
                + On(c.option.activeSelf, " option button " + (c.option.transform.Find("Hani").GetComponent<UnityEngine.UI.Button>().interactable ? "on" : "off")));
        }
    }

    /// <summary>
    /// Keeps only active slots and sorts them by the content they show, so output follows content
    /// order and not slot order. For example, slots 0, 1 and 2 showing contents 5, 3 and 4 give [1,
    /// 2, 0].
    /// </summary>
    static int[] Slots(ExtendsListContentMane l)
    {
        return Enumerable.Range(0, l.contentList.Length).Where(i => l.contentList[i].gameObject.activeSelf)
            .OrderBy(i => l.uiScrollC.getContentIDFromListID(i)).ToArray();
    }

    /// <summary>
    /// Skill slots are counted as the detail window's active InfoItem children. Newlines in the
    /// skill text are replaced so it stays on one line. The last line lists the objects that block
    /// touches and the name of the last sound effect clip.
    /// </summary>
    static void Detail()
    {
        SoldierDetailWindow d = s.soldierDetailWindow;
        Console.WriteLine($"  {d.textName.text} Lv{d.textLV.text} {d.textLStatus.text}: HP {d.textHP.text} {d.textKHP.text} | {d.textTATK.text} {d.textATK.text} {d.textKATK.text} | {d.textTSPEED.text} {d.textSPEED.text}");
        Console.WriteLine($"  {d.textLSSkile.text}: {Children<InfoItem>(d.transform).Length} slot(s) | {d.textSolSkillSetumei.text.Replace("\n", " ")}");
        Console.WriteLine("  touches blocked by: " + string.Join(",", s.mainTuchCheck.notTouchObjList.Select(o => o.name)) + ", sound: " + s.audioMana.seSource.clip.name);
    }

    static void Gold()
    {
        GoldItemGetWindow g = s.goldItemGetWindow;
        Console.WriteLine($"  {g.titleText.text} ({g.windowImage.sprite.name}): {g.ico1.sprite.name} {g.ico1Num.text}, {g.ico2.sprite.name} {g.ico2Num.text}, {g.ico3.sprite.name} {g.ico3Num.text}");
    }

    /// <summary>
    /// Prints every active CommonPopWindow child of the overload root, so stacked pop-ups each get
    /// a line, including button 1's x position and the window size.
    /// </summary>
    static void Pop()
    {
        foreach (CommonPopWindow p in Children<CommonPopWindow>(s.overloadWindowMana.transform))
        {
            Console.WriteLine($"  pop-up {p.titleText.text}: {p.mainText.text}" + On(p.button1.gameObject.activeSelf, $" [{p.button1Text.text} x{p.button1.transform.localPosition.x}]")
                + On(p.button2.gameObject.activeSelf, $" [{p.button2Text.text}]") + $" {p.windowRTF.sizeDelta.x}x{p.windowRTF.sizeDelta.y}");
        }
    }

    /// <summary>The open children that hold a T.</summary>
    static T[] Children<T>(Transform t) where T : Component
    {
        // Looks only at direct children; a child without a T, or an inactive one, is dropped.
        return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).GetComponent<T>())
            .Where(c => c != null && c.gameObject.activeSelf).ToArray();
    }

    static void Quit()
    {
        GameEndKakuninWindow q = s.gameEndKakuninWindow;
        // Prints whether the quit window is open, its text and both button labels.
        Console.WriteLine($"  open: {q.gameObject.activeSelf} | {q.setumeiText.text} [{q.yesButtonText.text}] [{q.noButtonText.text}]");
    }
}
