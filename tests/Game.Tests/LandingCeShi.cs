/*
 * Covers the landing scene: the start button, platform login, remote configuration, the notice
 * board, cloud saves, the privacy toggle and the exit window. Tests restart with Qidong, whose
 * arguments choose the platform, the account and whether the server answers, then read public
 * fields of landing after a few frames. Cundang builds a save string in the game's own stored
 * format. Gamesave posts straight to gamesave.php, so a test can seed a cloud save with lei 3 and
 * read one back with lei 1 or 2. The login tests search shuchu for the platform calls it collects.
 */
using System.Collections.Generic;
using System.Net.Http;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Scene 0, the landing scene (landing.cs).
public class LandingCeShi : YouXi
{
    landing l { get { return Zujian<landing>(); } }

    static string Cundang(string uid, int keyanbi = 0)
    {
        // Serializes a save by writing it through IOHelper.SetData under ceshi and reading the
        // string back; the key is then deleted so it cannot affect later checks.
        GAMEDATASAVE save = new GAMEDATASAVE();
        save.user_id = uid;
        save.keyanbi = keyanbi;
        IOHelper.SetData("ceshi", save);
        string text = PlayerPrefs.GetString("ceshi");
        PlayerPrefs.DeleteKey("ceshi");
        return text;
    }

    static string Gamesave(Dictionary<string, string> form)
    {
        using (HttpClient http = new HttpClient())
        {
            // Waits synchronously for the post and returns the response body as text.
            return http.PostAsync(Fuwuqi() + "/KHD/gamesave.php", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }
    }

    static void Shangchuan(string uid, string save)
    {
        // lei 3 stores the given save for uid, with data sent empty.
        Gamesave(new Dictionary<string, string> { { "uid", uid }, { "lei", "3" }, { "save", save }, { "data", "" } });
    }

    [Fact]
    public void Landing_runs_through_its_life_cycle()
    {
        Qidong();
        Player.Frames(30);
        Assert.Empty(Player.errors);
        Assert.Equal("游戏版本:2.3.8", l.banben_text.text);
        Assert.Equal("进入游戏", l.start_game_text.text);
        Assert.Equal("网络参数同步", l.loading_text.text);
    }

    [Fact]
    public void start_button_opens_when_loaded_and_agreed()
    {
        Qidong();
        // Agreeing in the first frame is not enough; the button opens only after three more
        // frames.
        l.siyinbaohu.isOn = true;
        Player.Frame();
        Assert.False(l.gamestart.interactable);
        Player.Frames(3);
        Assert.True(l.gamestart.interactable);
        // Unticking the privacy box disables the button again, yet calling button_go_game directly
        // still enters scene 1 with gameid GAMEDATASAVE.
        l.siyinbaohu.isOn = false;
        Player.Frame();
        Assert.False(l.gamestart.interactable);
        l.button_go_game();
        Assert.Equal("GAMEDATASAVE", TD_static.gameid);
        Player.Frames(2);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void phone_enters_with_the_account()
    {
        // On Android with user u1001, the first press logs in and stays in scene 0, and the second
        // enters with gameid set to the account and stores it in shangci.
        Qidong(pingtai: "Android", yonghu: "u1001");
        Player.Frames(4);
        l.button_go_game();
        Assert.True(game.GameUser.getInstance().isLogined());
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        l.button_go_game();
        Assert.Equal("u1001", TD_static.gameid);
        Assert.Equal("u1001", PlayerPrefs.GetString("shangci"));
        Player.Frames(2);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void remote_config_lands_in_statics_and_prefs()
    {
        Qidong();
        Player.Frames(3);
        Assert.Equal("网络参数同步", l.loading_text.text);
        // The downloaded configuration is split between TD_static fields and PlayerPrefs keys.
        Assert.Equal(10, TD_static.GG_J);
        Assert.Equal(500, PlayerPrefs.GetInt("GG_Y"));
        Assert.Equal(20, PlayerPrefs.GetInt("day_jin"));
        Assert.Equal(1.2f, TD_static.WEB_HP);
        Assert.Equal(1.1f, TD_static.WEB_JIA);
        Assert.Equal("http://www.partner-site.example/td", PlayerPrefs.GetString("JQLJ_url"));
    }

    [Fact]
    public void without_server_keeps_retrying()
    {
        Qidong(fuwuqi: false);
        Player.Frames(5);
        // Without a server, the loader logs 错误 at least three times in five frames, leaves the
        // loading text empty and raises no error.
        Assert.True(shuchu.FindAll(s => s == "错误").Count >= 3);
        Assert.Equal(string.Empty, l.loading_text.text);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void board_shows_and_closes_on_a_click_outside_the_ui()
    {
        Qidong();
        Player.Frames(3);
        GameObject gg = l.gg.gameObject;
        Assert.True(gg.activeSelf);
        Assert.Equal("版本公告", gg.transform.Find("biaoti").GetComponent<Text>().text);
        Assert.Equal("欢迎来到我的塔防!\n本次更新: 新增星科技。", gg.transform.Find("neirong").GetComponent<Text>().text);
        // A press over UI keeps the board open; once the pointer leaves the UI, the press that is
        // still held closes it on the next frame.
        Input.overUI = true;
        Input.Press(0);
        Player.Frame();
        Assert.True(gg.activeSelf);
        Input.overUI = false;
        Player.Frame();
        Assert.False(gg.activeSelf);

        // On WindowsPlayer, the board's title carries the PC suffix.
        Qidong(pingtai: "WindowsPlayer");
        Player.Frames(3);
        Assert.Equal("版本公告(PC)", l.gg.transform.Find("biaoti").GetComponent<Text>().text);
    }

    [Fact]
    public void log_in_platform_centre_and_log_out()
    {
        Qidong(pingtai: "Android", yonghu: "u2002");
        Player.Frames(20);
        Assert.Equal("未登陆", l.denglu_text.text);
        // Before login, the button issues UserExternalCall and a1, and after 20 frames the label
        // shows the user.
        l.button_denglu();
        Assert.Contains("UserExternalCall", shuchu);
        Assert.Contains("a1", shuchu);
        Player.Frames(20);
        Assert.Equal("u2002", l.denglu_text.text);
        // Once logged in, the same button calls showToolBar instead.
        l.button_denglu();
        Assert.Contains(shuchu, s => s.Contains("showToolBar"));
        // Logging out issues a6, and the label returns to 未登陆.
        l.button_out_denglu();
        Assert.Contains("a6", shuchu);
        Player.Frames(20);
        Assert.Equal("未登陆", l.denglu_text.text);
    }

    [Fact]
    public void login_cancelled_without_a_user()
    {
        // Without a yonghu the login is cancelled, and test2 reads a4.
        Qidong(pingtai: "Android");
        l.button_denglu();
        Assert.False(game.GameUser.getInstance().isLogined());
        Assert.Equal("a4", l.test2.text);
    }

    [Fact]
    public void cloud_save_time_and_restore()
    {
        Qidong(pingtai: "Android", yonghu: "u3003");
        // The cloud copy is seeded before login, so pressing login fetches its time, and restoring
        // writes the same string under the account key.
        string save = Cundang("u3003");
        Shangchuan("u3003", save);
        Player.Frames(3);
        l.button_denglu();
        Player.Frame();
        Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", l.save_time.text);
        Assert.True(l.huifu_save.interactable);
        l.button_huifu();
        Player.Frame();
        Assert.Equal("网络存档已覆盖!!", l.loading_text.text);
        Assert.Equal(save, PlayerPrefs.GetString("u3003"));
    }

    [Fact]
    public void no_cloud_save_and_a_save_of_another_user()
    {
        Qidong(pingtai: "Android", yonghu: "u3005");
        // The server holds a save only for u3004, and its user_id is someone; u3005 sees 暂无存档 and
        // restore stays disabled.
        Shangchuan("u3004", Cundang("someone"));
        Player.Frames(3);
        l.button_denglu();
        Player.Frame();
        Assert.Equal("暂无存档", l.save_time.text);
        Assert.False(l.huifu_save.interactable);
        // Setting TD_USER switches the account for the next login; the restore then reports
        // 网络存档异常!! and writes nothing under u3004.
        System.Environment.SetEnvironmentVariable("TD_USER", "u3004");
        l.button_out_denglu();
        l.button_denglu();
        Player.Frame();
        Assert.True(l.huifu_save.interactable);
        l.button_huifu();
        Player.Frame();
        Assert.Equal("网络存档异常!!", l.loading_text.text);
        Assert.False(PlayerPrefs.HasKey("u3004"));
    }

    [Fact]
    public void old_save_moves_to_the_account_and_uploads()
    {
        Qidong(pingtai: "Android", yonghu: "u4004");
        // An old save under GAMEDATASAVE with an empty user_id opens the transfer window after
        // login; accepting deletes the old key, writes the account into the save and uploads it,
        // and the lei 2 read returns the same string.
        PlayerPrefs.SetString("GAMEDATASAVE", Cundang(string.Empty));
        l.button_denglu();
        Player.Frames(20);
        Assert.True(l.win_jcdcl.activeSelf);
        Assert.Contains("[u4004]", l.text_jcdcl.text);
        l.button_jcdcl();
        Assert.False(PlayerPrefs.HasKey("GAMEDATASAVE"));
        Player.Frame();
        Assert.Equal("存档升级成功！并且保存至网络!", l.loading_text.text);
        Player.Frame();
        Assert.Equal("网络保存成功", l.loading_text.text);
        Assert.Equal("u4004", ((GAMEDATASAVE)IOHelper.GetData("u4004", typeof(GAMEDATASAVE))).user_id);
        Assert.Equal(PlayerPrefs.GetString("u4004"), Gamesave(new Dictionary<string, string> { { "uid", "u4004" }, { "lei", "2" } }));
    }

    [Fact]
    public void abnormal_save_is_not_uploaded()
    {
        Qidong(pingtai: "Android", yonghu: "u4005");
        // The same transfer with 100 silver moves the save locally, but the lei 1 read returns
        // null, so nothing was uploaded.
        PlayerPrefs.SetString("GAMEDATASAVE", Cundang(string.Empty, 100));
        l.button_denglu();
        Player.Frames(20);
        l.button_jcdcl();
        Player.Frames(2);
        Assert.Equal("u4005", ((GAMEDATASAVE)IOHelper.GetData("u4005", typeof(GAMEDATASAVE))).user_id);
        Assert.Equal("null", Gamesave(new Dictionary<string, string> { { "uid", "u4005" }, { "lei", "1" } }));
    }

    [Fact]
    public void privacy_toggle_message_and_policy_link()
    {
        Qidong();
        Player.Frames(3);
        l.siyinbaohu.isOn = true;
        // Ticking clears the message and hides siyinbaohu_sansuo; unticking shows both.
        Assert.Equal(string.Empty, l.loading_text.text);
        Assert.False(l.siyinbaohu_sansuo.activeSelf);
        l.siyinbaohu.isOn = false;
        Assert.Equal("请阅读[私隐保护指引]同意并勾选,后进入游戏.", l.loading_text.text);
        Assert.True(l.siyinbaohu_sansuo.activeSelf);
        l.www_siyin();
        Assert.Equal("http://z11.privacy-site.example/base/tyhd.html", Player.openedURL);
    }

    [Fact]
    public void back_key_shows_the_exit_window_on_android()
    {
        Qidong();
        // On the default platform Escape does nothing; on Android it opens exit_win, and tui
        // requests a quit.
        Input.PressKey(KeyCode.Escape);
        Player.Frame();
        Assert.False(l.exit_win.activeSelf);

        Qidong(pingtai: "Android");
        Input.PressKey(KeyCode.Escape);
        Player.Frame();
        Assert.True(l.exit_win.activeSelf);
        l.tui();
        Assert.True(Player.quitRequested);
    }
}
