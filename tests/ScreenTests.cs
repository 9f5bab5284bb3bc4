using System.Linq;
using UnityEngine;
using Xunit;

// Achievements, lucky draw, shop, gift packs, settings, navigation, small screens.
public class ScreenTests
{
    static ConfigManager Cm { get { return ConfigManager.GetInstance(); } }

    static string Text(string path) { return Engine.FindActive(path).GetComponent<UILabel>().text; }

    static float Turn(float from, float to) { return ((to - from) % 360 + 540) % 360 - 180; }

    static string Sprite(string path) { return Engine.FindActive(path).GetComponent<UISprite>().spriteName; }

    [Fact]
    public void AchievementsCountAndAreClaimedOnce()
    {
        using var game = new GameFixture();
        string day = game.Run("click qianghuaBtn", "click chengjiuBtn", "show");
        Assert.Contains("finishLab: 1/4", day);
        Assert.Contains("chengjiubeijing1/finishL: 0/1", day);
        Assert.DoesNotContain("chengjiubeijing0/finishL", day);
        Assert.NotNull(Engine.FindActive("redDaySp"));
        Assert.NotNull(Engine.FindActive("top(Clone)/redSp"));
        Assert.StartsWith("error", game.Run("click chengjiubeijing1/weifinishObj/linquBtn"));

        game.Run("click chengjiubeijing0/weifinishObj/linquBtn");
        Assert.Equal(2700 + 500, Cm.Money);
        Assert.Contains("tipL: coin+ 500", game.Show());
        Assert.StartsWith("error", game.Run("click chengjiubeijing0/weifinishObj/linquBtn"));
        Assert.Equal(3200, Cm.Money);
        Assert.Null(Engine.FindActive("redDaySp"));
        Assert.Null(Engine.FindActive("top(Clone)/redSp"));

        string history = game.Run("click historyTab", "show");
        Assert.Contains("finishLab: 0/7", history);
        Assert.Contains("chengjiubeijing4/finishL: 1/5", history);
        Assert.Contains("chengjiubeijing10/finishL: 1/20", history);
        Assert.DoesNotContain("dayObj", history);
        Assert.Contains("finishLab: 1/4", game.Run("click dayTab", "show"));

        game.Restart();
        Assert.Contains("finishLab: 1/4", game.Run("click chengjiuBtn", "show"));
        Assert.Null(Engine.FindActive("chengjiubeijing0/weifinishObj/linquBtn"));
        Assert.Null(Engine.FindActive("redDaySp"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LuckyDrawPaysWhatItShows()
    {
        using var game = new GameFixture();
        string s = game.Run("click choujiangBtn", "show");
        Assert.Contains("oneL: 1000", s);
        Assert.Contains("t1/treasureNameLab: Cobra", s);
        Assert.Contains("t5/treasureNameLab: x20000", s);

        game.Run("click oneBtn", "wait 30");
        string prize = Text("treasure(Clone)/label"), sp = Sprite("treasure(Clone)/sp");
        Assert.Equal(2000 + (sp == "ui_topuishopjb" ? int.Parse(prize.Substring(1)) : 0), Cm.Money);
        Assert.True(Engine.FindActive("chengjiuBtn").GetComponent<UIButton>().isEnabled);

        int money = Cm.Money;
        Assert.True(money < 9000);
        Assert.Contains("jinbibzL: " + (9000 - money), game.Run("click mutibtn", "show"));
        Assert.Equal(money, Cm.Money);

        game.Run("click goumaidef(Clone)/closeBtn");
        Cm.Money = 20000 - money;
        Assert.Null(Engine.FindActive("jumpBtn"));
        game.Run("click mutibtn", "wait 12", "click jumpBtn");
        Assert.Null(Engine.FindActive("jumpBtn"));
        int coins = 0, sprint = 0;
        for (int i = 0; i < 10; i++)
        {
            string lab = Text("jump(Clone)/lab" + i), icon = Sprite("jump(Clone)/sp" + i);
            if (icon == "ui_topuishopjb") coins += int.Parse(lab.Substring(1));
            if (icon == "ui_quanchangtisu") sprint += 3;
            if (icon.StartsWith("carlogo_")) Assert.True(Cm.isUnlockCar(int.Parse(icon.Substring(8))));
        }
        Assert.Equal(20000 - 9000 + coins, Cm.Money);
        Assert.Equal(2 + sprint, Cm.CurrItem1);
        Assert.DoesNotContain("page jump", game.Run("click jump(Clone)/closeBtn", "show"));

        // a ten-draw whose spin stops on the last cell (16th, lightning +3) pays it
        PageConfig treasure = Cm.pagesConfig.GetCfg("treasure");
        string weights = treasure.czpeizhi;
        treasure.czpeizhi = "0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,100";
        try
        {
            game.Restart();
            int lightning = Cm.CurrItem3;
            game.Run("click choujiangBtn", "click mutibtn", "wait 12");
            Assert.Equal(lightning + 3, Cm.CurrItem3);
        }
        finally { treasure.czpeizhi = weights; }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ShopCoinPacksStayUnpaidGiftTabPays()
    {
        using var game = new GameFixture();
        string s = game.Run("click scBtn", "show");
        Assert.Contains("coin3: 20000", s);
        Assert.Contains("rmb6: 128", s);
        Assert.Contains("page goldtip(Clone)", game.Run("click inner/3", "show"));
        s = game.Run("wait 2", "show");
        Assert.Contains("tipL: 支付失败", s);
        Assert.DoesNotContain("goldtip", s);
        Assert.Equal(3000, Cm.Money);

        game.Run("send inner btnLbSwitch", "click libao_mkl");
        Assert.Contains("tipL: successful", game.Show());
        Assert.Equal(8000, Cm.Money);
        Assert.Equal(4, Cm.CurrItem1);
        Assert.True(Cm.isUnlockCar(7));
        Assert.Equal(1, Cm.Libao_mkl);
        Assert.Null(Engine.FindActive("libao_mkl/buyTag"));

        game.Run("send lbinner btnJbSwitch", "send inner btnLbSwitch");
        Assert.StartsWith("error", game.Run("click libao_mkl"));
        Assert.NotNull(Engine.FindActive("lbinner/libao_lbjn"));
        Assert.Equal(8000, Cm.Money);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void GiftPacksOpenByTheRulesPayAndAreMarkedBought()
    {
        using var game = new GameFixture();
        game.Run("click libaoBtn", "click dslb_wudi(Clone)/closeBtn");
        Assert.Equal(3000, Cm.Money);
        game.Run("click libaoBtn", "click dslb_wudi(Clone)/confirmBtn");
        Assert.Equal(6000, Cm.Money);
        Assert.Equal(7, Cm.CurrItem2);
        Assert.True(Cm.isUnlockCar(3));
        Assert.Equal(1, Cm.Dslb_wudi);
        Assert.StartsWith("error", game.Run("click libaoBtn"));
        game.Run("click libaoxinshou", "click dslb_xinshou(Clone)/confirmBtn");
        Assert.Equal(8000, Cm.Money);
        Assert.True(Cm.isUnlockCar(2));
        Assert.StartsWith("error", game.Run("click libaoxinshou"));

        // the ready page pops packs from level 3 on: at odd levels the mega pack while it is unbought
        Cm.FinishLevel = 4;
        game.Run("click pveBtn", "click l1/btn", "click level(Clone)/startBtn");
        Assert.DoesNotContain("libao", game.Show());
        game.Run("key Escape", "click l2/btn", "click level(Clone)/startBtn", "click libao_chaoji(Clone)/confirmBtn");
        Assert.Equal(38000, Cm.Money);
        Assert.Equal(14, Cm.CurrItem3);
        Assert.Equal(1, Cm.Libao_chaoji);
        game.Run("key Escape", "click l2/btn", "click level(Clone)/startBtn");
        Assert.Contains("page libao_haohua(Clone)", game.Show());
        game.Run("click libao_haohua(Clone)/confirmBtn");
        Assert.Equal(1, Cm.Libao_haohua);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SettingsAreKeptAcrossOpensAndStarts()
    {
        using var game = new GameFixture();
        string s = game.Run("send \"UI Root\" openUI UISettingView", "show");
        Assert.Contains("aLabel: touch", s);
        Assert.DoesNotContain("offSp", s);
        Assert.DoesNotContain("yinxiaoSp", s);
        game.Run("click musicButton", "click effectButton", "click gracityBtn", "click UISettingView(Clone)/closeBtn");
        Assert.DoesNotContain("UISettingView", game.Show());
        Assert.False(GameObject.Find("Camera").GetComponent<AudioSource>().enabled);
        s = game.Run("send \"UI Root\" openUI UISettingView", "show");
        Assert.Contains("aLabel: Gravity", s);
        Assert.Contains("offSp [ui_off]", s);
        Assert.Contains("yinxiaoSp [ui_off]", s);

        game.Restart();
        Assert.False(GameObject.Find("Camera").GetComponent<AudioSource>().enabled);
        s = game.Run("send \"UI Root\" openUI UISettingView", "show");
        Assert.Contains("offSp [ui_off]", s);
        s = game.Run("click musicButton", "show");
        Assert.DoesNotContain("offSp", s);
        Assert.Contains("yinxiaoSp [ui_off]", s);
        Assert.Equal(0, PlayerPrefs.GetInt("IsCloseAudio"));
        Assert.True(SoundController.instance.audioBgm.isPlaying);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EscapeClosesThePopupOrGoesBackAndExitQuits()
    {
        using var game = new GameFixture();
        var gf = GameFacadeManager.Instance;
        game.Run("click chengjiuBtn", "send \"UI Root\" openUI UISettingView");
        Assert.Equal(new[] { GameState.Login, GameState.CarPort, GameState.chengjiu }, gf.stateList);
        string s = game.Run("key Escape", "show");
        Assert.DoesNotContain("UISettingView", s);
        Assert.Contains("page chengjiu(Clone)", s);
        s = game.Run("key Escape", "show");
        Assert.DoesNotContain("chengjiu(Clone)", s);
        Assert.Contains("page carport(Clone)", s);
        Assert.Equal(new[] { GameState.Login, GameState.CarPort }, gf.stateList);

        s = game.Run("click choujiangBtn", "click backBtn", "show");
        Assert.DoesNotContain("treasure", s);
        Assert.Contains("page carport(Clone)", s);
        game.Run("click pveBtn", "click l0/btn", "click level(Clone)/startBtn");
        Assert.Equal(GameState.readyMatch, gf.stateList.Last());
        s = game.Run("key Escape", "show");
        Assert.Contains("page level(Clone)", s);
        Assert.DoesNotContain("readymatch", s);
        s = game.Run("click top(Clone)/backBtn", "show");
        Assert.Contains("page carport(Clone)", s);
        Assert.Equal(new[] { GameState.Login, GameState.CarPort }, gf.stateList);
        s = game.Run("key Escape", "wait 2", "show"); // from the garage back to the boot scene, which asks to exit
        Assert.Equal("login", Application.loadedLevelName);
        Assert.Contains("page top_tip(Clone)", s);
        s = game.Run("click top_tip(Clone)/cancelBtn", "wait 2", "show");
        Assert.Contains("page carport(Clone)", s);
        Assert.Equal(new[] { GameState.Login, GameState.CarPort }, gf.stateList);
        game.Run("key Escape", "wait 2", "key Escape", "wait 2");
        Assert.Equal("cheku", Application.loadedLevelName);
        Assert.False(Engine.QuitRequested);
        game.Run("key Escape", "wait 2", "click top_tip(Clone)/confirmBtn");
        Assert.True(Engine.QuitRequested);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void GarageSmallScreensRunAndShowTheirValues()
    {
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        using var game = new GameFixture();
        foreach (string[] p in new[] { new[] { "page_wenhao", "closeBtn" }, new[] { "page_right", "closeBtn" },
            new[] { "woyaodengji", "btn1" }, new[] { "goumaionlylook", "confirmBtn" } })
        {
            Assert.Contains("page " + p[0] + "(Clone)", game.Run("send \"UI Root\" openUI " + p[0], "show"));
            Assert.DoesNotContain(p[0], game.Run("click " + p[0] + "(Clone)/" + p[1], "show"));
        }
        Assert.Contains("page ScBuy(Clone)", game.Run("send \"UI Root\" openUI ScBuy", "show"));

        game.Run("send GameFacade enterGuide", "wait 0.2");
        Assert.Contains("page chuangguan(Clone)", game.Show());
        Assert.DoesNotContain("chuangguan", game.Run("click chuangguan(Clone)/confirmBtn", "show"));

        Assert.Contains("fps/fpsLab: 30.00", game.Show());
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(5000, Engine.FindActive("carport(Clone)/effect/mesh").GetComponent<Renderer>().sharedMaterial.renderQueue);
        Transform car = GameObject.Find("CarPort").transform;
        float yaw = car.eulerAngles.y;
        game.Run("wait 1");
        Assert.InRange(Turn(yaw, car.eulerAngles.y), 19f, 21f);
        int cell = (int)(Time.time * 10) % 4;
        Vector2 uv = Engine.FindActive("carport(Clone)/light").GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
        Assert.Equal(cell * 0.25f, uv.x, 3);
        Assert.Equal(0.75f, uv.y, 3);

        game.Run("click scBtn", "click inner/1");
        Transform wait = Engine.FindActive("goldtip(Clone)/waitSprite").transform;
        float turn = wait.eulerAngles.z;
        game.Run("wait 0.1");
        Assert.Equal(60f, Turn(turn, wait.eulerAngles.z), 1);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void RaceSideScreensRunWhereTheGamePutsThem()
    {
        using var game = new GameFixture();
        Cm.FinishLevel = 4;
        string s = game.Run("click pveBtn", "click l2/btn", "click level(Clone)/startBtn", "show");
        Assert.Contains("jieshao/modelL: versus mode", s);
        Assert.Contains("jieshao/jieshaoL: Exterminate a specified number of vehicles", s);
        game.Run("click jsStartBtn", "wait 1");
        Assert.Equal("map3", Application.loadedLevelName);
        Assert.NotNull(Engine.FindActive("match(Clone)/guide"));
        Assert.Null(Engine.FindActive("guide/tipUI"));

        GameFacadeManager.Instance.loadContentV = 13;
        s = game.Run("send \"UI Root\" openUI load", "show");
        Assert.Contains("page loading\n  contentL: welcome to see you in Extreme Furious Racing", s);
        Assert.NotEqual("", Text("load(Clone)/contentL"));

        game.Run("send \"UI Root\" openUI fail", "click oldNextBtn", "wait 1");
        Assert.Equal("map3", Application.loadedLevelName);
        Assert.Null(Engine.FindActive("fail(Clone)"));
        game.Run("send \"UI Root\" openUI fail", "click oldBackBtn", "wait 1");
        Assert.Equal("cheku", Application.loadedLevelName);
        Assert.Contains("page carport(Clone)", game.Show());
        Assert.Empty(Engine.Errors);
    }
}
