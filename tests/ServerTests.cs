using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

// What talks to the game-server stand-in (sign-in, deals, redeem codes, profile, month card) and the game without it.
public class ServerTests
{
    static ConfigManager Saved { get { return ConfigManager.GetInstance(); } }

    [Fact]
    public void SignInPaysEachDayOnce()
    {
        using var game = new GameFixture(GameFixture.ServerUrl);
        Assert.True(GameFacadeManager.Instance.isConnect);
        Assert.Contains("page qiandao(Clone)", game.Show());
        Assert.NotNull(Engine.FindActive("qiandao(Clone)/tx1"));
        Assert.Null(Engine.FindActive("qiandao(Clone)/gou1"));
        game.Run("click qiandao(Clone)/confirmBtn");
        Assert.Contains("tipL: day 1 coin +500", game.Show());
        Assert.Equal(3500, Saved.Money);

        game.Restart();
        Assert.DoesNotContain("qiandao", game.Show());
        PlayerPrefs.DeleteKey("QiandaoDay"); // the game forgets, the server still says: signed today
        game.Restart();
        Assert.DoesNotContain("qiandao", game.Show());

        GameFixture.Today = GameFixture.Today.AddDays(1);
        PlayerPrefs.SetInt("QiandaoDay", PlayerPrefs.GetInt("Day") - 1);
        game.Restart();
        Assert.NotNull(Engine.FindActive("qiandao(Clone)/gou1"));
        Assert.NotNull(Engine.FindActive("qiandao(Clone)/tx2"));
        game.Run("click qiandao(Clone)/confirmBtn");
        Assert.Contains("tipL: day 2 sprint +2", game.Show());
        Assert.Equal(4, Saved.CurrItem1);
        Assert.Equal(3500, Saved.Money);
        Assert.Equal(2, Saved.QiandaoHistoryNum);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DailyDealIsClaimedOnce()
    {
        using var game = new GameFixture(GameFixture.ServerUrl);
        Assert.NotNull(Engine.FindActive("meiritehuiBtn"));
        game.Run("send \"UI Root\" openUI tehui", "click tehui(Clone)/fucouBtn");
        Assert.Contains("tipL: 奖励领取成功", game.Show());
        Assert.Null(Engine.FindActive("meiritehuiBtn"));
        Assert.Equal(5000, Saved.Money);
        Assert.Equal(4, Saved.CurrItem3);

        game.Run("send \"UI Root\" openUI tehui", "click tehui(Clone)/fucouBtn");
        Assert.Contains("tipL: 领取失败", game.Show());
        Assert.Equal(5000, Saved.Money);
        Assert.Equal(4, Saved.CurrItem1);
    }

    static string Redeem(GameFixture game, string code)
    {
        game.Run("type duihuan(Clone)/textL " + code, "click duihuan(Clone)/confirmBtn");
        return game.Show();
    }

    [Fact]
    public void RedeemCodesPayOnce()
    {
        using var game = new GameFixture(GameFixture.ServerUrl);
        game.Run("send \"UI Root\" openUI duihuan");
        Assert.Contains("textL: 成功领取", Redeem(game, "NEWCAR5"));
        Assert.Equal(8000, Saved.Money);
        Assert.True(Saved.isUnlockCar(2));
        Assert.Contains("textL: 兑换码错误", Redeem(game, "NEWCAR5"));
        Assert.Contains("textL: 参数格式不正确", Redeem(game, "bad-code!"));
        Assert.Contains("textL: 参数格式不正确", Redeem(game, "\"\""));
        Assert.Contains("textL: 兑换码错误", Redeem(game, "NOPE1"));
        Assert.Equal(8000, Saved.Money);
        Assert.Contains("textL: 成功领取", Redeem(game, "GIFT2024"));
        Assert.Equal(18000, Saved.Money);
        Assert.Equal("0,2,", PlayerPrefs.GetString("UnlockCar"));
    }

    [Fact]
    public void ProfileRenamesThroughTheServer()
    {
        using var game = new GameFixture(GameFixture.ServerUrl);
        game.Run("send carport(Clone) pvpDown");
        Assert.Contains("page touxiang(Clone)", game.Show());
        game.Run("click touxiang(Clone)/closeBtn", "send \"UI Root\" openUI vip");
        string screen = game.Show();
        Assert.Contains("jinbiL: 3000", screen);
        Assert.Contains("barTiliL: 10/10", screen);
        Assert.Contains("cj1/chengjiuName: Strengthen a car 1 time today", screen);

        game.Run("click vip(Clone)/headBtn", "type touxiang(Clone)/nameL \"\"", "click touxiang(Clone)/confirmBtn");
        Assert.Contains("nameL: 参数不能为空", game.Show());
        game.Run("type touxiang(Clone)/nameL a b!", "click touxiang(Clone)/confirmBtn");
        Assert.Contains("nameL: 不能含非法字符!", game.Show());
        game.Run("type touxiang(Clone)/nameL 车手Ace", "click touxiang(Clone)/confirmBtn");
        Assert.DoesNotContain("page touxiang(Clone)", game.Show());
        Assert.Equal("车手Ace", GameFacadeManager.Instance.pvpPlayer);

        game.Restart(); // the name comes back from the server's checkuser
        game.Run("send \"UI Root\" openUI vip");
        Assert.Contains("nL: 车手Ace", game.Show());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public async Task NameAndUsedCodeSurviveANewStartOfTheServer()
    {
        string state = Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N") + ".json");
        WebApplication server = GameServer.Start("http://127.0.0.1:0", null, state);
        using var game = new GameFixture(server.Urls.First());
        game.Run("send carport(Clone) pvpDown", "type touxiang(Clone)/nameL Racer7", "click touxiang(Clone)/confirmBtn",
            "send \"UI Root\" openUI duihuan");
        Assert.Contains("textL: 成功领取", Redeem(game, "GIFT2024"));
        await server.StopAsync();

        server = GameServer.Start("http://127.0.0.1:0", null, state);
        Environment.SetEnvironmentVariable("http_proxy", server.Urls.First());
        game.Restart();
        game.Run("send \"UI Root\" openUI vip");
        Assert.Contains("nL: Racer7", game.Show());
        game.Run("send \"UI Root\" openUI duihuan");
        Assert.Contains("textL: 兑换码错误", Redeem(game, "GIFT2024"));
        Assert.Equal(13000, Saved.Money);
        await server.StopAsync();
        File.Delete(state);
    }

    [Fact]
    public void MonthCardPaysTheCardPageOnly()
    {
        using var game = new GameFixture(GameFixture.ServerUrl);
        game.Run("click youhuiBtn");
        string screen = game.Show();
        Assert.Contains("jinbL: 3000", screen);
        Assert.Contains("diamondL: 10", screen);
        game.Run("click youhui(Clone)/confirmBtn");
        Assert.Contains("tipL: 月卡奖励已领取", game.Show());
        Assert.Equal(6000, Saved.Money);
        Assert.Equal(10, Saved.Diamond);
        Assert.Equal(7, Saved.CurrItem1);

        game.Run("send GameFacade connectMonth");
        Assert.Equal(0, GameFacadeManager.Instance.cardstatus);
        game.Run("send GameFacade confirmMonthCard"); // no card: nothing to claim
        Assert.Equal(0, GameFacadeManager.Instance.cardstatus);
        Assert.Equal(6000, Saved.Money);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WithoutTheServerTheGameGoesOn()
    {
        using var game = new GameFixture();
        Assert.False(GameFacadeManager.Instance.isConnect);
        Assert.DoesNotContain("qiandao", game.Show());
        game.Run("send carport(Clone) pvpDown");
        Assert.Contains("tipL: 请连接网络", game.Show());
        game.Run("send \"UI Root\" openUI duihuan");
        Assert.Contains("textL: GIFT2024", Redeem(game, "GIFT2024"));
        game.Run("send GameFacade connectMonth", "send \"UI Root\" openUI tehui", "click tehui(Clone)/fucouBtn");
        Assert.Equal(-1, GameFacadeManager.Instance.cardstatus);
        Assert.NotNull(Engine.FindActive("meiritehuiBtn"));
        Assert.Equal(3000, Saved.Money);
        Assert.Equal("", GameFacadeManager.Instance.pvpPlayer);
        Assert.Empty(Engine.Errors);
    }
}
