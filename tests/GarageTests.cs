using System;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// Start, garage, buying, strengthening, levels, ready and start.
public class GarageTests
{
    static ConfigManager Cm { get { return ConfigManager.GetInstance(); } }

    [Fact]
    public async Task StartTheGame()
    {
        using (var offline = new GameFixture())
        {
            Assert.Contains("jinbiL: 3000", offline.Show());
            Assert.False(GameFacadeManager.Instance.isConnect);
        }
        using var game = new GameFixture(GameFixture.ServerUrl, false);
        string imei = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID");
        await new HttpClient().PostAsync(GameFixture.ServerUrl + "/api.php?action=savename&name=Ace&imei=" + imei, null);
        game.Host.Boot();
        game.Run("wait 1");
        string s = game.Show();
        Assert.Equal("cheku", Application.loadedLevelName);
        Assert.Contains("page carport(Clone)", s);
        Assert.Contains("page top(Clone)", s);
        Assert.Contains("starL: 0", s);
        Assert.NotNull(UIManager.GetInstance());
        Assert.NotNull(SoundController.instance);
        Assert.NotNull(TaskManager.Instance);
        Assert.Equal(new[] { GameState.Login, GameState.CarPort }, GameFacadeManager.Instance.stateList);
        Assert.Equal("Ace", GameFacadeManager.Instance.pvpPlayer);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BrowseTheGarage()
    {
        using var game = new GameFixture();
        Cm.setCarLevel(1, 3);
        string s = game.Run("click rightArrowBtn", "show");
        Assert.Contains("carname: Hornet", s);
        Assert.Contains("speedL: 208 KM/H", s);
        Assert.Contains("accL: 2.83 S", s);
        game.Run("wait 1"); // each bar fills up to its own value
        Assert.Equal(208 / 368f, Engine.FindActive("carport(Clone)/speedBar").GetComponent<UIProgressBar>().value);
        Assert.NotNull(Engine.FindActive("carport(Clone)/star3"));
        Assert.Null(Engine.FindActive("carport(Clone)/star4"));
        s = game.Run("click leftArrowBtn", "click leftArrowBtn", "show");
        Assert.Contains("carname: Dragon", s);
        Assert.Contains("levelSpLabel: S level", s);
        Assert.Contains("speedL: 248 KM/H", s);
        Assert.Null(Engine.FindActive("carport(Clone)/star1"));
        Assert.Contains("carname: Sparrow", game.Run("click rightArrowBtn", "show"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BuyACarWithCoins()
    {
        using var game = new GameFixture();
        string s = game.Run("click rightArrowBtn", "click rightArrowBtn", "click pveBtn", "show");
        Assert.Contains("jinbibzL: 2000", s); // car 2 costs 5000: 2000 short
        Assert.Contains("y2jinbL: 6000coin", s);
        game.Run("click goumaidef(Clone)/closeBtn", "click leftArrowBtn", "click pveBtn");
        Assert.Contains("jinbibzL: Purchase 2000 to unlock the vehicle?", game.Show());
        s = game.Run("click goumaitip(Clone)/confirmBtn", "show");
        Assert.Contains("tipL: successful", s);
        Assert.Contains("qianghuaBtnL: 400", s);
        Assert.Equal(1000, Cm.Money);
        Assert.True(Cm.isUnlockCar(1));
        Assert.Equal(1, Cm.Idx);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BuyACarForMoney()
    {
        using var game = new GameFixture();
        string s = game.Run("click leftArrowBtn", "click leftArrowBtn", "click leftArrowBtn", "click leftArrowBtn", "click pveBtn", "show");
        Assert.Contains("page goumairmb(Clone)", s);
        Assert.Contains("jinbibzL: 12", s);
        Assert.Contains("jinb2yL: Thunder", s);
        Assert.Contains("title: A", s);
        game.Run("click goumairmb(Clone)/closeBtn");
        Assert.False(Cm.isUnlockCar(6));
        s = game.Run("click qianghuaBtn", "click goumairmb(Clone)/confirmBtn", "show");
        Assert.True(Cm.isUnlockCar(6));
        Assert.Equal(6, Cm.Idx);
        Assert.Equal(3000, Cm.Money);
        Assert.Contains("qianghuaBtnL: 900", s);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StrengthenACar()
    {
        using var game = new GameFixture();
        string s = game.Run("click qianghuaBtn", "click qianghuaBtn", "wait 1", "show");
        Assert.Contains("tipL: Strengthen2", s);
        Assert.Contains("qianghuaBtnL: 900", s);
        Assert.Equal(2100, Cm.Money);
        Assert.Equal(2, Cm.getCarLevel(0));
        Assert.NotNull(Engine.FindActive("carport(Clone)/star2"));
        Assert.Null(Engine.FindActive("carport(Clone)/star3"));
        Assert.Equal(2, Cm.StrongCarHistoryNum);
        Assert.True(ConfigManager.finishDayDict.ContainsKey(1));
        s = game.Run("click qianghuaBtn", "click qianghuaBtn", "click qianghuaBtn", "show");
        Assert.Contains("page goumaidef(Clone)", s); // 0 coins left, 1500 needed
        Assert.Contains("jinbibzL: 1500", s);
        Cm.Money = 1500;
        game.Run("click goumaidef(Clone)/closeBtn", "click qianghuaBtn");
        Assert.Equal(5, Cm.getCarLevel(0));
        Assert.Equal(0, Cm.Money);
        Assert.StartsWith("error", game.Run("click qianghuaBtn"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ChooseALevel()
    {
        using var game = new GameFixture();
        Cm.FinishLevel = 4;
        Cm.setPrefsLevelStar(1, 2);
        string s = game.Run("click pveBtn", "wait 1", "show");
        Assert.Contains("levelName: Rookie Cup", s);
        Assert.Contains("starL: 2/18", s);
        Assert.NotNull(Engine.FindActive("guaObj/l0/star2"));
        Assert.NotNull(Engine.FindActive("guaObj/l5/lockObj"));
        Assert.Null(Engine.FindActive("guaObj/l4/lockObj"));
        s = game.Run("click guaObj/l5/btn", "wait 1", "show");
        Assert.Contains("star1L: Finish in 90seconds", s);
        Assert.Contains("introduce1L: Wrong Way", s);
        Assert.StartsWith("error", game.Run("click level(Clone)/startBtn"));
        s = game.Run("click rightBtn", "show");
        Assert.Contains("levelName: Master Cup", s);
        Assert.Contains("contentL: season 2 is locked", s);
        game.Run("click jiesuoBtn", "click lockmatch(Clone)/confirmBtn", "wait 1");
        Assert.Equal(1, Cm.getBigLevel(2));
        Assert.Equal(0, Cm.Money);
        s = game.Run("click leftBtn", "click guaObj/l4/btn", "wait 1", "click level(Clone)/startBtn", "show");
        Assert.Contains("star3L: finish three stars", s);
        Assert.Contains("page gold(Clone)", s); // a gold match: no ticket, under 300 coins
        game.Run("click gold(Clone)/confirmBtn", "click level(Clone)/startBtn");
        Assert.Contains("page readymatch(Clone)", game.Show());
        Assert.Equal(5, Cm.CurrLevel);
        Assert.Equal(0, Cm.Ticket);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void GetReadyAndStart()
    {
        using var game = new GameFixture();
        Cm.FinishLevel = 2;
        Cm.CurrItem1 = 3;
        string s = game.Run("click pveBtn", "wait 1", "click level(Clone)/startBtn", "show");
        Assert.Contains("item1/skillnumL: amount5", s);
        Assert.Contains("item2/skillnumL: amount2", s);
        Assert.Contains("page libao_", s); // level 3 pops a gift pack over the ready page
        s = game.Run("key Escape", "wait 1", "show");
        Assert.DoesNotContain("page libao_", s);
        Assert.Contains("page readymatch(Clone)", s);
        s = game.Run("key Escape", "wait 1", "show");
        Assert.DoesNotContain("page readymatch(Clone)", s);
        Assert.Contains("page level(Clone)", s);
        s = game.Run("click level(Clone)/startBtn", "click readymatch(Clone)/startBtn", "wait 1", "show");
        Assert.Equal("map3", Application.loadedLevelName);
        Assert.Contains("page match(Clone)", s);
        Assert.Equal(3, Cm.CurrLevel);
        Assert.Equal(9, Cm.Tili);
        Assert.Empty(Engine.Errors);
    }
}
