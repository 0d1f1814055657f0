/*
 * These xUnit tests build a fresh Scene each time and drive its popup windows and back-key
 * handling, then check texts, layout, active state and callbacks. Common popups share one parent,
 * and a closed one is reused before a new copy is made. Back-key presses go to the most recently
 * opened window first. With nothing open, the back key toggles the quit confirmation window
 * instead.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PopupTests
{
    [Fact]
    public void APopUpShowsItsTextsAndItsButtonRunsTheFuncAndClosesIt()
    {
        Scene s = Scene.Build();
        bool ran = false;
        CommonPopWindow p = s.overloadWindowMana.ComMesageButton1("T", "M", "OK", () => ran = true);
        Assert.True(s.overloadWindowMana.IsActiveComPopWindow());
        Assert.Equal("T", p.titleText.text);
        Assert.Equal("M", p.mainText.text);
        Assert.Equal("OK", p.button1Text.text);
        // With one button, button1 sits centred at x 0 and button2 is hidden; the two-button
        // variant below moves button1 to -120 and shows button2.
        Assert.Equal(0f, p.button1.transform.localPosition.x);
        Assert.False(p.button2.gameObject.activeSelf);
        Scene.Tap(p.button1);
        Assert.True(ran);
        Assert.False(s.overloadWindowMana.IsActiveComPopWindow());

        // Null callbacks are passed because this part only checks layout.
        p = s.overloadWindowMana.ComMesageButton2_EscapeButton2("T", "M", "Y", "N", null, null);
        Assert.Equal(-120f, p.button1.transform.localPosition.x);
        Assert.True(p.button2.gameObject.activeSelf);
    }

    [Fact]
    public void ASecondPopUpIsACopyAndAClosedOneIsReused()
    {
        Scene s = Scene.Build();
        bool ran2 = false;
        CommonPopWindow a = s.overloadWindowMana.ComMesageButton1("A", "a", "OK", null);
        // While the first popup is still open, a second request must give a distinct instance
        // under the same parent.
        CommonPopWindow b = s.overloadWindowMana.ComMesageButton2_EscapeButton2("B", "b", "Y", "N", null, () => ran2 = true);
        Assert.NotSame(a, b);
        Assert.Same(a.transform.parent, b.transform.parent);
        Assert.Equal("A", a.titleText.text);
        // Tapping button2 runs only the second callback and closes only b; a stays active.
        Scene.Tap(b.button2);
        Assert.True(ran2);
        Assert.True(a.gameObject.activeSelf);
        Assert.False(b.gameObject.activeSelf);

        CommonPopWindow c = s.overloadWindowMana.ComMesageButton1("C", "c", "OK", null);
        // b is inactive, so it is handed back as c, and the count of two below shows no third
        // popup was created.
        Assert.Same(b, c);
        Transform root = a.transform.parent;
        Assert.Equal(2, Enumerable.Range(0, root.childCount).Count(i => root.GetChild(i).GetComponent<CommonPopWindow>() != null));
    }

    [Fact]
    public void TheBackKeyPressesTheLatestOpenWindowFirst()
    {
        Scene s = Scene.Build();
        string pressed = "";
        s.soldierDetailWindow.Open(0);
        // Opening order is detail window, two-button popup, one-button popup. The first back key
        // presses the last popup's only button ("a"), and the second presses button2 of the
        // two-button popup ("2"), giving "a2".
        s.overloadWindowMana.ComMesageButton2_EscapeButton2("B", "b", "Y", "N", () => pressed += "1", () => pressed += "2");
        s.overloadWindowMana.ComMesageButton1("A", "a", "OK", () => pressed += "a");
        Scene.BackKey();
        Scene.BackKey();
        Assert.Equal("a2", pressed);
        Assert.True(s.soldierDetailWindow.gameObject.activeSelf);
        Scene.BackKey();
        // The third back key closes the detail window and does not open the quit window.
        Assert.False(s.soldierDetailWindow.gameObject.activeSelf);
        Assert.False(s.gameEndKakuninWindow.gameObject.activeSelf);
    }

    [Fact]
    public void TheBackKeyWithNothingOpenAsksToQuitAndYesQuits()
    {
        Scene s = Scene.Build();
        GameEndKakuninWindow q = s.gameEndKakuninWindow;
        Scene.BackKey();
        Assert.True(q.gameObject.activeSelf);
        Assert.Equal("要退出游戏吗？", q.setumeiText.text);
        Assert.Equal("是", q.yesButtonText.text);
        // While the quit window is open it is held in notTouchObjList, and closing it empties the
        // list again.
        Assert.Contains(q.gameObject, s.mainTuchCheck.notTouchObjList);
        Scene.BackKey();
        Assert.False(q.gameObject.activeSelf);
        Assert.Empty(s.mainTuchCheck.notTouchObjList);

        Scene.BackKey();
        // The back key reopens the window before its yes handler is called, which sets
        // EngineHost.quit.
        q.BUTTON_endKakuninYES();
        Assert.True(EngineHost.quit);
    }

    [Fact]
    public void TheQuitWindowIsRefilledOnlyAfterALanguageChange()
    {
        Scene s = Scene.Build();
        GameEndKakuninWindow q = s.gameEndKakuninWindow;
        q.Open();
        q.BUTTON_endKakuninNO();
        // The text is blanked so the assertion below shows that a second Open with an unchanged
        // language leaves the texts alone.
        q.noButtonText.text = "";
        q.Open();
        Assert.Equal("", q.noButtonText.text);
        q.Close();
        // After the stored "Contry" value changes, the next Open refills the texts with the
        // English strings asserted below.
        PlayerPrefs.SetInt("Contry", 1);
        q.Open();
        Assert.Equal("Quit the game?", q.setumeiText.text);
        Assert.Equal("No", q.noButtonText.text);
    }

    [Fact]
    public void TheTimeRankingResultShowsItsTextsAndItsButtonClosesIt()
    {
        Scene s = Scene.Build();
        // This call goes through the static inst, which is the same window as s.selectOneWindow.
        // The value 120 appears unchanged, and 15 is shown as "15%".
        SelectOneWindow_HousyuKakutokuWindow.inst.openTimeRankingRes("Weekly", 120, 15, "Gold");
        SelectOneWindow_HousyuKakutokuWindow w = s.selectOneWindow;
        Assert.Equal("结果", w.titleText.text);
        Assert.Equal("关闭", w.buttonText.text);
        Assert.Equal(new[] { "记录", "名次", "联赛" }, System.Array.ConvertAll(w.textLabelList, t => t.text));
        Assert.Equal("Weekly|120|15%|Gold", w.resTitleText.text + "|" + w.resFloorText.text + "|" + w.resRankText.text + "|" + w.resLeagueText.text);
        Assert.Equal("奖励尚未实装，将在更新中追加。", w.resSetumeiText.text);
        // The result view resizes the window frame to 546 by 500.
        Assert.Equal(new Vector2(546, 500), w.windowRTF.sizeDelta);
        Assert.True(w.timeRankingResWindowObj.activeSelf);
        // BUTTON_yes hides both the window and its result sub-object.
        w.BUTTON_yes();
        Assert.False(w.gameObject.activeSelf);
        Assert.False(w.timeRankingResWindowObj.activeSelf);
    }
}
