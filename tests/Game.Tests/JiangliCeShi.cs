/*
 * Drives the main menu's reward features through the shared YouXi harness. Each test opens the
 * menu with Caidan, sometimes passing a prepared save, and then presses buttons or calls their
 * handlers directly. It advances frames with Player where a reply or animation must land, then
 * checks the currency fields on TD_static.static_GAMEDATASAVE and the text of the prompt. Most
 * tests repeat the claim after it has succeeded, to show that a second claim leaves the totals
 * where the first one left them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main menu's rewards: sign-in, membership, recharge badge, gift codes, achievements, tips, ads.
public class JiangliCeShi : YouXi
{
    /// <summary>
    /// Reads the static GameStart.gamestart on every access, so it follows whichever instance is
    /// current after Caidan reopens the menu.
    /// </summary>
    GameStart g { get { return GameStart.gamestart; } }

    GameObject Youbian(string ming)
    {
        // Transform.Find returns null for a name it cannot find, so a wrong name throws
        // NullReferenceException here rather than returning null.
        return g.youbian.transform.Find(ming).gameObject;
    }

    static string Tishi()
    {
        // Joins the prompt's title and body with a colon, the form the expected strings use;
        // GameObject.Find only sees active objects, so the prompt must be showing when this is
        // called.
        return GameObject.Find("tishi_name").GetComponent<Text>().text + ":" + GameObject.Find("tishi_neirong").GetComponent<Text>().text;
    }

    [Fact]
    public void daily_sign_in_pays_once_a_day()
    {
        GAMEDATASAVE save = new GAMEDATASAVE();
        // guanggao_1 starts at 2, and the test expects signing in to set it to 0.
        save.guanggao_1 = 2;
        Caidan(save);
        Assert.True(Youbian("qiandao").activeSelf);
        g.youbian.click_qiandao();
        Player.Frame();
        // The expected reward is 40 gold on Saturday or Sunday and 20 on other days, taken from
        // DateTime.Now when this line runs.
        DayOfWeek d = DateTime.Now.DayOfWeek;
        int jin = d == DayOfWeek.Saturday || d == DayOfWeek.Sunday ? 40 : 20;
        Assert.Equal(jin, TD_static.static_GAMEDATASAVE.gamebi);
        Assert.StartsWith("每日奖励:获得金币+" + jin, Tishi());
        Assert.Equal(0, TD_static.static_GAMEDATASAVE.guanggao_1);
        Assert.False(Youbian("qiandao").activeSelf);
        // The button is now hidden, but the handler is called directly to prove that a second
        // sign-in leaves gamebi at jin.
        g.youbian.click_qiandao();
        Player.Frame();
        Assert.Equal(jin, TD_static.static_GAMEDATASAVE.gamebi);
    }

    [Fact]
    public void membership_follows_the_recharge_total()
    {
        Caidan();
        Assert.Equal(0, TD_static.hy.id);
        Assert.False(Youbian("hy_qiandao").activeSelf);
        // With no recharge recorded, the hint asks for 10 gold before the first tier is reached.
        Assert.Equal("还需充值10金币，即可升级[青铜]", GameObject.Find("ts").GetComponent<Text>().text);
        // Claiming without a membership pays nothing.
        g.youbian.hy_qd();
        Assert.Equal(0, TD_static.static_GAMEDATASAVE.gamebi);
        // Recording a recharge of 10 for this game id on server, then reopening the menu, lifts
        // the membership to the first tier.
        server.chongzhi["GAMEDATASAVE"] = 10;
        Caidan();
        Assert.Equal("青铜", TD_static.hy.name);
        Assert.Equal("已经获得[青铜]称号", GameObject.Find("ts").GetComponent<Text>().text);
        // The test waits 20 frames before it expects the claim button to be visible.
        Player.Frames(20);
        Assert.True(Youbian("hy_qiandao").activeSelf);
        g.youbian.hy_qd();
        Assert.Equal(5, TD_static.static_GAMEDATASAVE.gamebi);
        Assert.Equal(50, TD_static.static_GAMEDATASAVE.keyanbi);
        Assert.Equal(1, TD_static.static_GAMEDATASAVE.sb);
        Assert.Equal("青铜会员:金+5;银+50;双倍卡+1", Tishi());
        // A second claim in the same session leaves gold at 5.
        g.youbian.hy_qd();
        Assert.Equal(5, TD_static.static_GAMEDATASAVE.gamebi);
    }

    [Fact]
    public void badge_shows_recharges_not_yet_in_the_save()
    {
        // The badge shows for a server total of 30 against an empty cz_jl, and hides once the save
        // already records a recharge with money 30.
        server.chongzhi["GAMEDATASAVE"] = 30;
        Caidan();
        Assert.True(Youbian("jinbi_daozhang").activeSelf);
        GAMEDATASAVE save = new GAMEDATASAVE();
        save.cz_jl.Add(new cz { id = 1, money = 30 });
        Caidan(save);
        Assert.False(Youbian("jinbi_daozhang").activeSelf);
        // Reconciling the recharge must not request a quit.
        Assert.False(Player.quitRequested);
    }

    [Fact]
    public void gift_code_pays_once_per_code_and_kind()
    {
        Caidan();
        LiBao lb = Zujian<LiBao>();
        // duihuan types a code, presses redeem and advances one frame so that the reply can arrive
        // before the status text is read.
        Action<string> duihuan = m => { lb.jihuoma.text = m; lb.button_lb(); Player.Frame(); };
        duihuan("");
        Assert.Equal("请输入礼包激活码!!", lb.text_zt.text);
        duihuan("XINSHOU01");
        Assert.Equal("核对成功!", lb.text_zt.text);
        Assert.Equal(100, TD_static.static_GAMEDATASAVE.gamebi);
        Assert.Equal(1000, TD_static.static_GAMEDATASAVE.keyanbi);
        Assert.Equal(1, TD_static.static_GAMEDATASAVE.sb);
        Assert.Equal("获取礼包:新手礼包: 金币+100 银币+1000 双倍卡+1", Tishi());
        duihuan("XINSHOU01");
        Assert.Equal("该礼包已经领取!!", lb.text_zt.text);
        duihuan("XINSHOU02");
        Assert.Equal("核对失败....", lb.text_zt.text);
        duihuan("WUXIAO");
        Assert.Equal("无效激活码！", lb.text_zt.text);
        // None of the rejected codes changed gold from the 100 paid by the first code.
        Assert.Equal(100, TD_static.static_GAMEDATASAVE.gamebi);

        // Reopening the menu with a fresh save makes the same code come back as invalid, and gold
        // is back to 0.
        Caidan();
        lb = Zujian<LiBao>();
        duihuan("XINSHOU01");
        Assert.Equal("无效激活码！", lb.text_zt.text);
        Assert.Equal(0, TD_static.static_GAMEDATASAVE.gamebi);
    }

    [Fact]
    public void about_eleven_taps_open_the_code_encrypter()
    {
        Caidan();
        guanyu_libao gy = UnityEngine.Object.FindObjectsOfType(typeof(guanyu_libao), true)[0] as guanyu_libao;
        // Ten taps leave the panel hidden and the eleventh activates it.
        for (int i = 0; i < 10; i++) gy.button_guanyu();
        Assert.False(gy.gameObject.activeSelf);
        gy.button_guanyu();
        Assert.True(gy.gameObject.activeSelf);
        gy.input.text = "ok|1|2|0|0|礼包|ceshi";
        gy.button_B_libao();
        // The encrypted output is checked by decrypting it with the same key, so the round trip
        // must give back the plain text exactly.
        Assert.Equal("ok|1|2|0|0|礼包|ceshi", IOHelper.RijndaelDecrypt(gy.input.text, "REPLACE_WITH_32_CHARACTER_KEY___"));
    }

    [Fact]
    public void achievement_pays_once_when_its_goal_is_reached()
    {
        GAMEDATASAVE save = new GAMEDATASAVE();
        // With zj_dieguai at 10, the first listed achievement can be claimed while the second
        // one's button starts disabled.
        save.zj_dieguai = 10;
        Caidan(save);
        zhanjirenwu[] rw = UnityEngine.Object.FindObjectsOfType<zhanjirenwu>();
        Assert.Equal(2, rw.Length);
        Assert.False(rw[1].GetComponent<zhanjirenwu>().transform.Find("button").GetComponent<Button>().interactable);
        // Selecting the locked achievement and claiming pays nothing.
        rw[1].click();
        g.zhanji.click_huoqujl();
        Assert.Equal(0, TD_static.static_GAMEDATASAVE.gamebi);
        rw[0].click();
        Assert.Equal("获取奖励", g.zhanji.g_button_you.GetComponent<Text>().text);
        g.zhanji.click_huoqujl();
        Assert.Equal(100, TD_static.static_GAMEDATASAVE.keyanbi);
        Assert.Contains("初出茅庐", TD_static.static_GAMEDATASAVE.zj_rw);
        Assert.Equal("已获取", g.zhanji.g_button_you.GetComponent<Text>().text);
        Assert.True(rw[1].transform.Find("button").GetComponent<Button>().interactable);
        // Claiming again after 已获取 keeps keyanbi at 100.
        g.zhanji.click_huoqujl();
        Assert.Equal(100, TD_static.static_GAMEDATASAVE.keyanbi);
    }

    [Fact]
    public void tips_cycle_and_hide_without_the_server()
    {
        Caidan();
        XiaoTiShi ts = Zujian<XiaoTiShi>();
        Assert.Equal("建造塔需要铜币和人口", ts.tishi_text.text);
        Assert.Equal(Color.cyan, ts.tishi_text.color);
        // Waiting just over three seconds moves to the next tip, and its colour changes from cyan
        // to white.
        Player.Wait(3.1f);
        Assert.Equal("每第10波会出现老板", ts.tishi_text.text);
        Assert.Equal(Color.white, ts.tishi_text.color);

        // After a restart with fuwuqi false and a direct load of scene 1, no XiaoTiShi exists two
        // frames later.
        Qidong(fuwuqi: false);
        TD_static.gameid = "GAMEDATASAVE";
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        Player.Frames(2);
        Assert.Null(Zujian<XiaoTiShi>());
    }

    [Fact]
    public void ad_button_opens_once_an_ad_is_loaded_and_reports_its_reward()
    {
        Caidan();
        Button b = Zujian<GGZB>().GetComponent<Button>();
        // Thirty frames give the ad time to load before the button is expected to be interactable.
        Player.Frames(30);
        Assert.True(b.interactable);
        Zujian<test_GG>().button_gg();
        Assert.True(GuangGao.IS_ads_ok && GuangGao.IS_ads_jiangli);
        Assert.Equal("|41|44|45|41", GameObject.Find("test_jiqima_text").GetComponent<Text>().text);
    }
}
