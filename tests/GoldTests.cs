using System.Linq;
using UnityEngine;
using Xunit;

public class GoldTests
{
    static int[] Offer(Scene s)
    {
        GoldItemGetWindow g = s.goldItemGetWindow;
        return new[] { g.item1.itemID, g.item2.itemID, g.item3.itemID };
    }

    [Fact]
    public void ALevel2OfferIsKeptUntilPickedAndPaysItsCount()
    {
        Scene s = Scene.Build();
        GoldItemGetWindow g = s.goldItemGetWindow;
        g.setStart(250, 2);
        EngineHost.Frame(0.1f);
        Assert.True(g.gameObject.activeSelf);
        Assert.Equal("windowSpriteLV2", g.windowImage.sprite.name);
        Assert.Equal("请选择要获得的道具", g.titleText.text);
        int[] offer = Offer(s);
        string[] counts = { g.ico1Num.text, g.ico2Num.text, g.ico3Num.text };
        Assert.All(counts, c => Assert.Matches("^x[1-9]$", c));
        Assert.Equal("item" + offer[0], g.ico1.sprite.name);

        g.setStart(250, 2);
        Assert.Equal(offer, Offer(s));
        Assert.Equal(counts, new[] { g.ico1Num.text, g.ico2Num.text, g.ico3Num.text });

        g.buttonOn(1);
        Assert.Equal(int.Parse(counts[1].Substring(1)), ItemFuncExtends.inst.getItemLV(offer[1]));
        Assert.Empty(DataVIroIranai.Inst.tempBoxGoldLV2Hozon);
        Assert.False(g.gameObject.activeSelf);
        Assert.False(s.windowUIMana.goldTakarabako[1].activeSelf);
    }

    [Fact]
    public void EveryBoxOffersThreeDifferentItemsAndNeverTheNeverCategory()
    {
        Scene s = Scene.Build();
        for (int floor = 0; floor < 600; floor += 37)
        {
            foreach (int lv in new[] { 1, 2 })
            {
                s.goldItemGetWindow.setStart(floor, lv);
                int[] offer = Offer(s);
                Assert.Equal(3, offer.Distinct().Count());
                Assert.DoesNotContain(10, offer);
                if (lv == 2)
                {
                    Assert.True(offer.Count(id => id == 1 || id == 2) <= 1);
                    DataVIroIranai.Inst.tempBoxGoldLV2Hozon = new int[] { };
                }
            }
        }
    }

    [Fact]
    public void ALevel1PickRaisesTheItemByOneAndMovesTheGoldFloorOn()
    {
        Scene s = Scene.Build();
        DataVIro81Wrapper.notUserGetGoldItemBestFloor = 11;
        s.goldItemGetWindow.setStart(35, 1);
        Assert.Equal("", s.goldItemGetWindow.ico1Num.text);
        Assert.Equal("windowSpriteLV1", s.goldItemGetWindow.windowImage.sprite.name);
        int item = s.goldItemGetWindow.item3.itemID;
        s.goldItemGetWindow.buttonOn(2);
        Assert.Equal(1, ItemFuncExtends.inst.getItemLV(item));
        DataVIro81.inst = null;
        Assert.Equal(21, DataVIro81Wrapper.notUserGetGoldItemBestFloor);
        Assert.False(s.windowUIMana.goldTakarabako[0].activeSelf);
        Assert.True(s.windowUIMana.goldTakarabako[1].activeSelf);
    }

    [Fact]
    public void ASavedOfferNearAnItemsMaxIsDrawnAnew()
    {
        Scene s = Scene.Build();
        DataVIroIranai.Inst.tempBoxGoldLV2Hozon = new[] { 12, 2, 4, 3, 7, 3 };
        DataVIro81.inst.itemLV[12] = 3;
        s.goldItemGetWindow.setStart(250, 2);
        Assert.Equal(new[] { 12, 4, 7 }, Offer(s));
        Assert.Equal("x2", s.goldItemGetWindow.ico1Num.text);

        DataVIro81.inst.itemLV[12] = 4;
        s.goldItemGetWindow.setStart(250, 2);
        Assert.NotEqual(new[] { 12, 4, 7 }, Offer(s));
    }

    [Fact]
    public void AnyOtherBoxLevelHidesTheWindow()
    {
        Scene s = Scene.Build();
        s.goldItemGetWindow.setStart(35, 1);
        s.goldItemGetWindow.setStart(35, 3);
        Assert.False(s.goldItemGetWindow.gameObject.activeSelf);
    }
}
