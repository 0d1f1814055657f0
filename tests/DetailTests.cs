using System.Linq;
using UnityEngine;
using Xunit;

public class DetailTests
{
    static int OpenSlots(Scene s, bool all = false)
    {
        Transform w = s.soldierDetailWindow.transform;
        return Enumerable.Range(0, w.childCount).Count(i => w.GetChild(i).GetComponent<InfoItem>() != null && (all || w.GetChild(i).gameObject.activeSelf));
    }

    [Fact]
    public void TheSoldiersNameOpensItsDetailsAndCloseLetsTouchesThrough()
    {
        Scene s = Scene.Build();
        DataVIro7.inst.myLV[0] = 1;
        DataVIro7.inst.myLV[1] = 12;
        s.soldierList.seigen();
        Scene.Tap(s.soldierList.contentList[Scene.Slot(s.soldierList, 1)].soldierListContent.nameBackButton);

        SoldierDetailWindow d = s.soldierDetailWindow;
        dataMyPrame stat = s.parameMane.GetMyLVStat(1);
        Assert.True(d.gameObject.activeSelf);
        Assert.Equal("三娃", d.textName.text);
        Assert.Equal("12", d.textLV.text);
        Assert.Equal(L.Tani(stat.hp), d.textHP.text);
        Assert.Equal(L.Tani(stat.atk), d.textATK.text);
        Assert.Equal("1.15", d.textSPEED.text);
        Assert.Equal("状态", d.textLStatus.text);
        Assert.Equal("移动速度", d.textTSPEED.text);
        Assert.Equal("", d.textKHP.text);
        Assert.Equal("", d.textKATK.text);
        Assert.Equal(1, OpenSlots(s));
        Assert.Contains(d.gameObject, s.mainTuchCheck.notTouchObjList);
        Assert.Equal("ok", s.audioMana.seSource.clip.name);

        d.BUTTON_close();
        Assert.False(d.gameObject.activeSelf);
        Assert.Empty(s.mainTuchCheck.notTouchObjList);
    }

    [Fact]
    public void TheBreakdownShowsOnceAFactorIsRaised()
    {
        Scene s = Scene.Build();
        DataVIro7.inst.heroSkillLV[2] = 3;
        s.soldierDetailWindow.Open(0);
        Assert.Equal("52", s.soldierDetailWindow.textHP.text);
        DataVIro7.inst.heroSkillLV[2] = 0;
        s.mainParaMana.getGoldItem(1, 5);
        s.soldierDetailWindow.Open(0);
        Assert.Equal("= 40 x 125%", s.soldierDetailWindow.textKHP.text);
        Assert.Equal("", s.soldierDetailWindow.textKATK.text);
        Assert.Equal("50", s.soldierDetailWindow.textHP.text);

        s.mainParaMana.getGoldItem(2, 2);
        DataVIro7.inst.heroSkillLV[3] = 1;
        s.soldierDetailWindow.Open(0);
        Assert.Equal("= (<size=50%> </size>6<size=80%> + </size>6<size=50%> </size>) x 110%", s.soldierDetailWindow.textKATK.text);
        Assert.Equal("13", s.soldierDetailWindow.textATK.text);
    }

    [Fact]
    public void TheSlotsAreMadeOnceAndReusedAndTheBackKeyCloses()
    {
        Scene s = Scene.Build();
        s.soldierDetailWindow.Open(25);
        Assert.Equal(3, OpenSlots(s));
        Transform w = s.soldierDetailWindow.transform;
        Assert.Equal(160f, w.GetChild(w.childCount - 1).localPosition.x);
        s.soldierDetailWindow.Open(0);
        Assert.Equal(1, OpenSlots(s));
        Assert.Equal(1 + 3, OpenSlots(s, true));

        Scene.BackKey();
        Assert.False(s.soldierDetailWindow.gameObject.activeSelf);
        Assert.False(s.gameEndKakuninWindow.gameObject.activeSelf);
    }

    [Fact]
    public void TheSkillPopUpOpensAtItsSizeAndItsButtonClosesIt()
    {
        Scene s = Scene.Build();
        s.soldierDetailWindow.Open(0);
        s.soldierDetailWindow.BUTTON_SkillOpen();
        CommonPopWindow p = s.overloadWindowMana.commonPopWindow;
        Assert.Equal("兵士スキル", p.titleText.text);
        Assert.Equal(new Vector2(500, 320), p.windowRTF.sizeDelta);
        Assert.Equal("关闭", p.button1Text.text);
        Assert.False(p.button2.gameObject.activeSelf);
        Scene.Tap(p.button1);
        Assert.False(s.overloadWindowMana.IsActiveComPopWindow());
        Assert.True(s.soldierDetailWindow.gameObject.activeSelf);
    }
}
