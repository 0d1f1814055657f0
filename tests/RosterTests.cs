/*
 * Exercises the soldier roster list by building a scene, changing the shared DataVIro7.inst and
 * DataVIroIranai.Inst state, tapping row buttons, advancing time with Scene.Frames, and reading
 * back the row texts, buttons and gauges. Every test relies on Scene.Build to start from level
 * zero for every soldier, and assertions such as zero levels after a failed purchase depend on
 * that. Because that state is static and shared, the assembly attribute runs the tests one after
 * another. Rows are looked up by soldier id through the Row helper, never by their position in the
 * list.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RosterTests
{
    /// <summary>
    /// Returns null when the id has no slot or when its pooled row object is inactive, so a null
    /// result means the soldier is not shown at the current scroll position.
    /// </summary>
    static SoldierListContent Row(Scene s, int id)
    {
        int slot = Scene.Slot(s.soldierList, id);
        return slot < 0 || !s.soldierList.contentList[slot].gameObject.activeSelf ? null : s.soldierList.contentList[slot].soldierListContent;
    }

    [Fact]
    public void BuyingTheFirstSoldierAndLevellingItMovesTheSilhouetteDownOne()
    {
        Scene s = Scene.Build();
        Assert.Equal("二娃", Row(s, 0).textName.text);
        Assert.Equal("获得", Row(s, 0).textLvUpTitle.text);
        Assert.Equal("? ? ? ?", Row(s, 1).textName.text);
        Assert.Null(Row(s, 2));
        Assert.Equal(0.8f, Row(s, 0).textTitleSPEED.transform.localScale.x, 3);

        // The first tap buys soldier 0. The coins are then set to 1000, so the second tap's cost
        // can be checked exactly: 1000 - 10 = 990.
        Scene.Tap(Row(s, 0).buttonCLVUP);
        DataVIro7.inst.coin = new BigDoubleTTK(1000);
        Scene.Tap(Row(s, 0).buttonCLVUP);

        Assert.Equal("2", Row(s, 0).textLV.text);
        Assert.Equal(1000 - 10, DataVIro7.inst.coin.value);
        // With one soldier owned, the next soldier shows its name, the one after it is a
        // silhouette, and nothing is shown past that.
        Assert.Equal("三娃", Row(s, 1).textName.text);
        Assert.Equal("? ? ? ?", Row(s, 2).textName.text);
        Assert.Null(Row(s, 3));
    }

    [Fact]
    public void LevelUpStepsFollowTheMultiplierAndTheLevelTiers()
    {
        Scene s = Scene.Build();
        DataVIro7.inst.coin = new BigDoubleTTK(1e300);
        s.bottomMainListWindowMana.lvupbairitu = 10;
        DataVIro7.inst.myLV[0] = 23;
        // At multiplier 10, one tap from level 23 stops at the next multiple of ten, 30, rather
        // than adding 10 to reach 33.
        Scene.Tap(Row(s, 0).buttonCLVUP);
        Assert.Equal(30, DataVIro7.inst.myLV[0]);

        DataVIroIranai.Inst.LVUPButtonType = 1;
        s.soldierList.AllUpdLVUP10100FromOption();
        // After the option refresh, the plain button adds one level (30 to 31), and the ten button
        // again rounds up to a multiple of ten (31 to 40).
        Scene.Tap(Row(s, 0).buttonCLVUP);
        Assert.Equal(31, DataVIro7.inst.myLV[0]);
        Scene.Frames(0.5f);
        Scene.Tap(Row(s, 0).buttonCLVUP10);
        Assert.Equal(40, DataVIro7.inst.myLV[0]);
        Assert.False(Row(s, 0).buttonLVUP100.gameObject.activeSelf);

        DataVIro7.inst.myLV[0] = 1234;
        Scene.Frames(0.5f);
        Scene.Tap(Row(s, 0).buttonCLVUP10);
        // At high levels the steps grow with the level: from 1234 the ten button reaches 1300 and
        // the hundred button reaches 2000. Only after the refresh at 2000 do the labels read x1000
        // and x5000, and the next tap then lands on 5000.
        Assert.Equal(1300, DataVIro7.inst.myLV[0]);
        Scene.Tap(Row(s, 0).buttonCLVUP100);
        Assert.Equal(2000, DataVIro7.inst.myLV[0]);
        s.soldierList.AllUpdLVUP10100FromOption();
        Assert.Equal("x1000", Row(s, 0).textLVUP10.text);
        Assert.Equal("x5000", Row(s, 0).textLVUP100.text);
        Scene.Tap(Row(s, 0).buttonCLVUP100);
        Assert.Equal(5000, DataVIro7.inst.myLV[0]);
    }

    [Fact]
    public void ATapWithoutEnoughCoinsBuysNothing()
    {
        Scene s = Scene.Build();
        DataVIro7.inst.coin = new BigDoubleTTK(5);
        Scene.Frames(0.5f);
        SoldierListContent r = Row(s, 0);
        Assert.Equal("<color=#933b37>10</color>", r.textCost.text);
        Assert.False(r.buttonLVUP.interactable);
        Assert.False(r.bikkuriIcon.enabled);

        Scene.Tap(r.buttonCLVUP);
        // With 5 coins against a cost of 10 the purchase is refused, so neither the level nor the
        // coins change.
        Assert.False(s.parameMane.LvUps_My(0, 1));
        Assert.Equal(0, DataVIro7.inst.myLV[0]);
        Assert.Equal(5, DataVIro7.inst.coin.value);
    }

    [Fact]
    public void TheLockedRowIsASilhouetteThatCannotBeBought()
    {
        Scene s = Scene.Build();
        DataVIro7.inst.coin = new BigDoubleTTK(1e9);
        Scene.Frames(0.5f);
        SoldierListContent r = Row(s, 1);
        Assert.Equal(Color.black, r.imageIcon.color);
        Assert.False(r.nameBackButton.interactable);
        Assert.Equal("<color=#333333BA>获得</color>", r.textLvUpTitle.text);
        Assert.Equal("<color=#333333BA>50</color>", r.textCost.text);
        Assert.False(r.buttonLVUP.interactable);
        Assert.False(r.bikkuriIcon.enabled);
        Assert.False(r.SLCOnOff.gameObject.activeSelf);
        Scene.Tap(r.buttonCLVUP);
        Assert.Equal(0, DataVIro7.inst.myLV[1]);
        // With 1e9 coins, soldier 0 is affordable and shows its alert icon, while the locked row
        // ignores taps.
        Assert.True(Row(s, 0).bikkuriIcon.enabled);
    }

    [Fact]
    public void APressShowsTheNextLevelsGainsUntilAboutASecondAfterRelease()
    {
        Scene s = Scene.Build();
        DataVIro7.inst.myLV[0] = 10;
        int slot = Scene.Slot(s.soldierList, 0);
        s.soldierList.buttonDown(slot);
        SoldierListContent r = Row(s, 0);
        // At level 10 a press previews the next level's gains. The speed gain is zero and the time
        // change starts negative.
        Assert.Equal("<color=#66DDFF>+5</color>", r.textPHP.text);
        Assert.Equal("<color=#FFFFFF>+0.00</color>", r.textPSPEED.text);
        Assert.StartsWith("<color=#66DDFF>-0.1", r.textPAddTime.text);

        s.soldierList.buttonUp(slot);
        // The preview is still visible 0.7 s after release and is cleared by 1.8 s.
        Scene.Frames(0.7f);
        Assert.NotEqual("", r.textPHP.text);
        Scene.Frames(1.1f);
        Assert.Equal("", r.textPHP.text);
        Assert.Equal("", r.textPAddTime.text);
    }

    [Fact]
    public void TheToggleStopsTheSummonGaugeOfThatSoldier()
    {
        Scene s = Scene.Build();
        DataVIro7.inst.myLV[0] = 1;
        DataVIro7.inst.myLV[1] = 1;
        s.soldierList.seigen();
        Scene.Tap(Row(s, 1).buttonCOnOff);
        Assert.Equal(1, s.myMana.getMyOnOff(1));
        Assert.True(Row(s, 1).SLCOnOff.offObj.activeSelf);
        Assert.True(Row(s, 0).SLCOnOff.onObj.activeSelf);

        Scene.Frames(1.5f);
        // The gauges imply a three-second cycle: 1.5 s fills it to 0.5, and after 3.1 s it has
        // wrapped to 0.1 / 3 ≈ 0.0333. The soldier that was switched off stays at 0.
        Assert.Equal(0.5f, Row(s, 0).contentListGauge.rectTransform.localScale.x, 2);
        Assert.Equal(0f, Row(s, 1).contentListGauge.rectTransform.localScale.x);
        Assert.Equal(0.01f, Row(s, 2).contentListGauge.rectTransform.localScale.x);
        Scene.Frames(1.6f);
        Assert.Equal(0.0333f, Row(s, 0).contentListGauge.rectTransform.localScale.x, 2);
    }

    [Fact]
    public void ASoldierFarDownIsReachedByScrollingAndAPressHoldsTheList()
    {
        Scene s = Scene.Build();
        DataVIro7.inst.coin = new BigDoubleTTK(1e30);
        for (int id = 0; id < 25; id++)
        {
            DataVIro7.inst.myLV[id] = 1;
        }
        s.soldierList.seigen();
        Assert.Null(Row(s, 24));
        UIScrollController sc = s.soldierList.uiScrollC;
        // Scrolling by 24 item heights brings ids 23 to 26 into view. With ids 0 to 24 owned, id
        // 25 is buyable, 26 is a silhouette and 27 is hidden.
        sc.OnScroll(24 * sc.itemHeight);
        Assert.Equal("九天玄女", Row(s, 23).textName.text);
        Assert.Equal("? ? ? ?", Row(s, 26).textName.text);
        Assert.Null(Row(s, 27));
        Scene.Tap(Row(s, 24).buttonCLVUP);
        Assert.Equal(2, DataVIro7.inst.myLV[24]);
        Assert.Equal("2", Row(s, 24).textLV.text);
        // The cost text is an integer with up to two decimals followed by a unit suffix.
        Assert.Matches(@"^\d+(\.\d\d?)?京$", Row(s, 24).textCost.text);

        // While the list is held, scrolling back to 0 does not move it. After release, the same
        // scroll brings row 0 back.
        sc.buttonDown();
        sc.OnScroll(0f);
        Assert.Null(Row(s, 0));
        sc.buttonUp();
        sc.OnScroll(0f);
        Assert.Equal("二娃", Row(s, 0).textName.text);
    }
}
