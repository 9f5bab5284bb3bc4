using UnityEngine;
using Xunit;

// A race of each match type through the host, and the rule edges the results rest on.
public class RaceTests
{
    static ConfigManager Cm { get { return ConfigManager.GetInstance(); } }

    // level page, a level, its ready page, the race up to the end of the countdown; then the given commands
    static string Race(GameFixture g, string level, params string[] then)
    {
        g.Run("click pveBtn", "click guaObj/" + level + "/btn");
        return Go(g, then);
    }

    static string Go(GameFixture g, params string[] then)
    {
        g.Run("click level(Clone)/startBtn", "wait 1", "click readymatch(Clone)/startBtn", "wait 4");
        g.Run(then);
        return g.Show();
    }

    static string Again(GameFixture g, params string[] then)
    {
        g.Run("click victory(Clone)/againBtn", "wait 2", "click readymatch(Clone)/startBtn", "wait 4");
        g.Run(then);
        return g.Show();
    }

    static string WaitFor(GameFixture g, string text)
    {
        string s = g.Show();
        for (int i = 0; i < 60 && !s.Contains(text); i++) s = g.Run("wait 0.5") + g.Show();
        return s;
    }

    [Fact]
    public void LapRaceStarsByPlaceBestKept()
    {
        using var game = new GameFixture();
        Cm.setPrefsLevelStar(8, 2);
        Cm.setPrefsLevelStar(8, 1);
        string s = Race(game, "l0", "trigger PlayerCar FinishLine", "trigger PlayerCar FinishLine", "wait 1");
        Assert.Contains("titleL: victory", s);
        Assert.Equal(3, Cm.getPrefsLevelStar(1));
        Assert.Equal(1, Cm.FinishLevel);
        // second place (AI cars finish 2 laps at 54.5 s, 57 s, 60 s): 2 stars, the best 3 kept
        s = Again(game, "wait 56", "trigger PlayerCar FinishLine", "trigger PlayerCar FinishLine", "wait 1");
        Assert.Equal(2, MatchControllderBase.instance.currStar);
        Assert.Contains("starL: 2", s);
        Assert.Equal(3, Cm.getPrefsLevelStar(1));
        Assert.Equal(2, Cm.getPrefsLevelStar(8));
        Assert.Equal(5, Cm.getLeijiStar());
        Assert.Equal(2, Cm.getLeijiZhangStar(7, 12));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LapLossOffersTestDriveThenFailPages()
    {
        using var game = new GameFixture();
        GameFacadeManager.shijiaFailIndex = 0;
        string s = Race(game, "l0", "wait 61");
        Assert.Contains("Get Dragon!", s);
        game.Run("click newgift(Clone)/confirmBtn", "wait 6");
        Assert.Equal(9, Player.GetInstance().UserMod.equipParts.testCarID);
        s = game.Run("wait 61") + game.Show();
        Assert.Contains("page fail(Clone)", s);
        Assert.DoesNotContain("newgift", s);
        s = game.Run("click fail(Clone)/backBtn", "wait 0.5") + game.Show();
        Assert.Contains("titleL: fail", s);
        game.Run("click jiesuan(Clone)/backBtn", "wait 2");
        s = game.Show();
        Assert.Contains("page level(Clone)", s);
        Assert.Contains("shopL: pushover race", s); // the new level page drives the new scene's top bar
        Assert.Equal(0, Cm.getPrefsLevelStar(1));
        Assert.Equal(0, Cm.FinishLevel);
    }

    [Fact]
    public void TestDriveWinOffersThatCar()
    {
        using var game = new GameFixture();
        // the fail page's test-drive button (hidden by its Refresh) stands in as a send
        game.Run("send GameFacade loadShijiaLevel 4", "wait 4", "trigger PlayerCar FinishLine", "trigger PlayerCar FinishLine", "wait 1");
        Assert.Contains("page shijia3(Clone)", game.Show());
        string s = game.Run("click shijia3(Clone)/closeBtn", "click shijiaend(Clone)/confirmBtn") + game.Show();
        Assert.Contains("page jiesuan(Clone)", s);
        Assert.DoesNotContain("shijiaend(Clone)", s);
        Assert.False(Cm.isUnlockCar(4));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TimeRaceStarThresholdAndExtension()
    {
        using var game = new GameFixture();
        Cm.FinishLevel = 5;
        // 2 laps in about 81 s: past the 3-star 80 s, within the 2-star 100 s
        string s = Race(game, "l1", "wait 40", "trigger PlayerCar FinishLine", "wait 41", "trigger PlayerCar FinishLine", "wait 1");
        Assert.Contains("titleL: victory", s);
        Assert.Equal(2, Cm.getPrefsLevelStar(2));
        Assert.Equal(1, Cm.FinishTimeHistoryNum);
        // 150 s run out: SaicheJyUI's continue pays 500 and adds 30 s, then the time runs out again
        s = Again(game, "wait 152");
        Assert.Contains("timeL: +30s", s);
        Assert.Contains("btnL: 500", s);
        s = game.Run("click sckeepgoing(Clone)/jixuBtn", "wait 25") + game.Show();
        Assert.DoesNotContain("sckeepgoing(Clone)", s);
        Assert.Equal(2500, Cm.Money);
        s = game.Run("wait 6") + game.Show();
        Assert.Contains("sckeepgoing(Clone)", s);
        // too few coins: goumaidef, whose close leads to the fail page
        Cm.Money = -2400;
        game.Run("click sckeepgoing(Clone)/jixuBtn", "wait 0.5", "click goumaidef(Clone)/closeBtn", "wait 0.5");
        Assert.Contains("page fail(Clone)", game.Show());
        Assert.Equal(100, Cm.Money);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void KillRaceLightningAndItemShop()
    {
        using var game = new GameFixture();
        Cm.FinishLevel = 5;
        string s = Race(game, "l2", "click skill3Btn", "click skill3Btn", "wait 0.5");
        Assert.Contains("item3L: 0", s);
        Assert.Equal(2, MatchInfo.PlayerCount);
        // no lightning left: the item shop, 10 for 3000; 11 are too dear
        s = game.Run("click skill3Btn", "wait 0.1") + game.Show();
        Assert.Contains("countL: 3000", s);
        game.Run("click daoju(Clone)/rightBtn", "click daoju(Clone)/confirmBtn", "wait 0.1");
        Assert.Contains("page goumaidef(Clone)", game.Show());
        game.Run("click goumaidef(Clone)/closeBtn", "click skill3Btn", "click daoju(Clone)/leftBtn", "click daoju(Clone)/confirmBtn", "wait 0.1");
        Assert.Equal(300, Cm.Money);
        Assert.Equal(9, Cm.CurrItem3);
        s = game.Run("click skill3Btn", "wait 0.5") + game.Show();
        Assert.Contains("titleL: victory", s);
        Assert.Equal(3, Cm.getPrefsLevelStar(3));
    }

    [Fact]
    public void EliminationDropsTheLastPlaced()
    {
        using var game = new GameFixture();
        Cm.FinishLevel = 5;
        // a lap at 10 s: the slowest AI car is last at 20 s; at 40 s the player is last of three
        string s = Race(game, "l3", "wait 10", "trigger PlayerCar FinishLine", "wait 11");
        Assert.Contains("The4 place was eliminated", s);
        Assert.False(MatchManager.Instance.cars[1].gameObject.activeSelf);
        Assert.True(MatchManager.Instance.cars[3].gameObject.activeSelf);
        s = game.Run("wait 20") + game.Show();
        Assert.Contains("titleL: victory", s);
        Assert.Equal(1, Cm.getPrefsLevelStar(4));
        Assert.Equal(1, Cm.FinishTaotaiHistoryNum);
    }

    [Fact]
    public void GoldRaceCostsCoinsAndCountsDown()
    {
        using var game = new GameFixture();
        Cm.FinishLevel = 5;
        string s = Race(game, "l4", "trigger Magnet1 PlayerCar", "wait 1");
        Assert.Equal(2700, Cm.Money);
        Assert.InRange(MatchControllderBase.instance.mycar.magnetTime, 8.5f, 9.5f);
        Assert.Null(GameObject.Find("Magnet1"));
        s = game.Run("trigger PlayerCar FinishLine", "wait 0.5") + game.Show();
        Assert.Contains("titleL: victory", s);
        Assert.Equal(3, Cm.getPrefsLevelStar(5));
        // the level's 60 s count down; run out before the lap is done, the race is lost
        Assert.Contains("timeL: 54", Again(game, "wait 6"));
        foreach (Car c in MatchManager.Instance.cars) c.maxSpeed = 1;
        s = game.Run("wait 56") + game.Show();
        Assert.False(MatchControllderBase.instance.isSuccess);
        Assert.Contains("timeL: 0", s);
        Assert.DoesNotContain("page victory", s);
        Assert.Equal(5, Cm.FinishLevel);
    }

    [Fact]
    public void RetrogradeExtensionSpendsTheItems()
    {
        using var game = new GameFixture();
        Cm.FinishLevel = 5;
        string s = Race(game, "l5", "wait 121");
        Assert.Contains("sckeepgoing(Clone)", s);
        s = game.Run("click sckeepgoing(Clone)/jixuBtn", "wait 1") + game.Show();
        Assert.Contains("item1L: 1", s);
        Assert.Contains("item3L: 1", s);
        Assert.Equal(2500, Cm.Money);
        // finished past the 1-star 90 s: no star is no win, the extension is offered again; its 30 s give 2 stars
        s = game.Run("trigger PlayerCar FinishLine", "wait 0.5") + game.Show();
        Assert.Contains("sckeepgoing(Clone)", s);
        Assert.DoesNotContain("page victory", s);
        Assert.Equal(5, Cm.FinishLevel);
        s = game.Run("click sckeepgoing(Clone)/jixuBtn", "wait 0.5") + game.Show();
        Assert.Contains("titleL: victory", s);
        Assert.Equal(2, Cm.getPrefsLevelStar(6));
        Assert.Equal(6, Cm.FinishLevel);
    }

    [Fact]
    public void AddTimeRaceLapsAddTime()
    {
        using var game = new GameFixture();
        Cm.FinishLevel = 6;
        Cm.setUnLockBigLevel(2);
        // 40 s, plus 40 s for the lap at 30 s; when the time runs out 1 lap done gives 1 star
        game.Run("click pveBtn");
        Assert.Contains("zhangName: season 2", game.Show());
        game.Run("click guaObj/l0/btn");
        string s = Go(game, "wait 30", "trigger PlayerCar FinishLine", "wait 20");
        Assert.Contains("timeL: 29", s);
        s = game.Run("wait 31") + game.Show();
        Assert.Contains("titleL: victory", s);
        Assert.Equal(1, Cm.getPrefsLevelStar(7));
        // no lap in 40 s: the time extension, then all 3 laps win with 3 stars
        s = Again(game, "wait 41");
        Assert.Contains("sckeepgoing(Clone)", s);
        s = game.Run("click sckeepgoing(Clone)/jixuBtn", "trigger PlayerCar FinishLine", "trigger PlayerCar FinishLine",
            "trigger PlayerCar FinishLine", "wait 0.5") + game.Show();
        Assert.Contains("titleL: victory", s);
        Assert.Equal(7, Cm.FinishLevel);
        Assert.Equal(3, Cm.getPrefsLevelStar(7));
    }

    static void EnterPvp(GameFixture g, string name)
    {
        g.Run("send carport(Clone) pvpDown", "wait 0.5", "type touxiang(Clone)/nameL " + name, "click touxiang(Clone)/confirmBtn", "wait 0.5",
            "send carport(Clone) pvpDown", "wait 0.5");
    }

    [Fact]
    public void PvpWinWithShieldAgainstLightning()
    {
        using var game = new GameFixture(GameFixture.ServerUrl);
        EnterPvp(game, "Racer1");
        Assert.Contains("page pvp(Clone)", game.Show());
        game.Run("click pvp(Clone)/startBtn", "wait 6");
        Assert.Equal("map6", Application.loadedLevelName);
        Assert.Contains("item2L: 1", WaitFor(game, "对方打算发动闪电攻击"));
        game.Run("click skill2Btn");
        Assert.Contains("item2L: 0", game.Show());
        Assert.Contains("成功抵挡对手攻击", WaitFor(game, "抵挡"));
        Assert.Equal(1f, MatchControllderBase.instance.mycar.speedRate);
        string s = game.Run("trigger PlayerCar FinishLine", "wait 0.5") + game.Show();
        Assert.Contains("page pvp(Clone)", s);
        Assert.Equal(1, Cm.FinishJinjiHistoryNum);
        Assert.Equal(2, Cm.CurrItem2); // the PvP race spends its own items
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PvpLossRevengeAndBackPaths()
    {
        using var game = new GameFixture(GameFixture.ServerUrl);
        EnterPvp(game, "Racer2");
        game.Run("click pvp(Clone)/startBtn", "wait 6");
        Assert.Contains("抵挡失败", WaitFor(game, "抵挡"));
        string s = game.Run("wait 30") + game.Show();
        Assert.Contains("priceL: 3000", s);
        Cm.Money = -2000;
        game.Run("click lose(Clone)/fucouBtn", "wait 0.1");
        Assert.Contains("page lose(Clone)", game.Show());
        game.Run("click lose(Clone)/closeBtn", "wait 0.1");
        Assert.Equal(1050, Cm.Money);
        game.Run("click pvpfail(Clone)/selectBtn", "wait 2");
        Assert.Equal("cheku", Application.loadedLevelName);
        Assert.Contains("page pvp(Clone)", game.Show());
        // a second loss; revenge pays 3000 and the next race starts with the power-up
        Cm.Money = 2000;
        game.Run("click pvp(Clone)/startBtn", "wait 40", "click lose(Clone)/fucouBtn", "wait 2");
        Assert.Equal(50, Cm.Money);
        s = game.Run("click readymatch(Clone)/startBtn", "wait 6") + game.Show();
        Assert.Equal(22 * 1.15f, MatchControllderBase.instance.mycar.maxSpeed, 2);
        Assert.Contains("item2L: 3", s);
        Assert.Contains("item3L: 3", s);
        Assert.Equal(0, Cm.FinishJinjiHistoryNum);
        Assert.Empty(Engine.Errors);
    }
}
