using System;
using UnityEngine;
using Xunit;

// The save-data and table rules of issue 3 that the garage jobs rest on.
public class ConfigTests
{
    static ConfigManager Cm { get { return ConfigManager.GetInstance(); } }

    [Fact]
    public void SettersAddOrStoreAndSurviveARestart()
    {
        using var game = new GameFixture();
        Cm.Money = -300;
        Cm.Money = 500;
        Cm.Tili = -1;
        Cm.CurrItem2 = 3;
        Cm.Ticket = 1;
        Cm.Ticket = 1;
        Cm.FinishLevel = 3;
        Cm.FinishLevel = 2;
        Assert.Equal(3200, Cm.Money);
        Assert.Equal(9, Cm.Tili);
        Assert.Equal(5, Cm.CurrItem2);
        Assert.Equal(1, Cm.Ticket);
        Assert.Equal(2, Cm.FinishLevel);
        Cm.Tili = 5;
        Assert.Equal(10, Cm.Tili);
        Cm.Tili = -20;
        Assert.Equal(0, Cm.Tili);

        using var again = new GameFixture(null, false);
        Environment.SetEnvironmentVariable("UNITY_PREFS", game.PrefsFile);
        again.Host.Boot();
        Assert.Contains("jinbiL: 3200", again.Show());
        Assert.Equal(2, Cm.FinishLevel);
    }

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
        Assert.Equal(0, Cm.getCurrFinishedNum(1, 16));
        Assert.Equal(5, Cm.getCurrFinishedNum(2, 16));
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

    [Fact]
    public void UnlockAndUpgradePrices()
    {
        using var game = new GameFixture();
        string s = game.Run("click rightArrowBtn", "click qianghuaBtn", "show");
        Assert.True(Cm.isUnlockCar(1));
        Assert.Equal(0, Cm.getCarLevel(1));
        Assert.Equal(1000, Cm.Money);
        Assert.Contains("qianghuaBtnL: 400", s);
        s = game.Run("click qianghuaBtn", "click qianghuaBtn", "show");
        Assert.Equal(1, Cm.getCarLevel(1));
        Assert.Equal(600, Cm.Money);
        Assert.Contains("jinbibzL: 200", s); // level 2 costs 800
        Assert.Equal(2000, Cm.qianghuasConfig.GetCfg(1, 0).money);
        Assert.Equal(1, Cm.qianghuasConfig.GetCfg(6, 0).rmb);
        Assert.Equal(5, Cm.qianghuasConfig.GetMaxLevel(0).level);
        Assert.Empty(Engine.Errors);
    }
}
