using UnityEngine;
using Xunit;

// The save-data and table rules that the garage rests on.
public class ConfigTests
{
    static ConfigManager Cm { get { return ConfigManager.GetInstance(); } }

    [Fact]
    public void ANewDayResetsDayAchievementsAndCounters()
    {
        using var game = new GameFixture();
        Cm.StrongCarHistoryNum = 4;
        game.Run("click qianghuaBtn");
        CjConfig day = Cm.cjsConfig.cjs.Find(c => c.ID == 1);
        Cm.setFinishDayChengjiu(day, 1);
        Assert.True(day.isLinqu);
        Assert.True(ConfigManager.finishHistoryDict.ContainsKey(5));

        PlayerPrefs.SetInt("Day", PlayerPrefs.GetInt("Day") - 1);
        Assert.Equal(0, Cm.getCurrFinishedNum((int)ChengjiuType.dayType, 16));
        Assert.Equal(5, Cm.getCurrFinishedNum((int)ChengjiuType.historyType, 16));
        Assert.Empty(ConfigManager.finishDayDict);
        Assert.False(day.isLinqu);
        Assert.True(ConfigManager.finishHistoryDict.ContainsKey(5));

        game.Run("click qianghuaBtn");
        Assert.Equal(1, Cm.StrongCarDayNum);
        Assert.False(ConfigManager.finishDayDict[1].isLinqu);
    }

    [Fact]
    public void PageRowsSplitOnTabsWithOptionalColumns()
    {
        var pages = new PagesConfig();
        pages.ParseConfig("key\tname\tres\tparentID\tpeizhi\tczpeizhi\n"
            + "shop\tShop, big\tshop_res\t2\t6,12,18\t600,1200\r\n\n"
            + "top\tTop\ttop\t0\n");
        PageConfig shop = pages.GetCfg("shop");
        Assert.Equal("Shop, big", shop.name);
        Assert.Equal("shop_res", shop.res);
        Assert.Equal(2, shop.parentID);
        Assert.Equal("6,12,18", shop.peizhi);
        Assert.Equal("600,1200", shop.czpeizhi);
        Assert.Null(shop.priceMoney);
        Assert.Null(pages.GetCfg("top").peizhi);

        using var game = new GameFixture();
        PageConfig real = Cm.pagesConfig.GetCfg("shop");
        Assert.Equal(real.peizhi.Split(',').Length, real.czpeizhi.Split(',').Length);
    }
}
