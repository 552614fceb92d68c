/*
 * Drives the main menu through Caidan, which can be given a save, a platform and a user name. The
 * tests check the menu's texts, its PlayerPrefs keys, the backup server, the SDK lines gathered in
 * shuchu, and Player flags such as quitRequested and openedURL. Every fact starts with Caidan, and
 * several call it twice to compare two starts: desktop against Android under a user, or a 3-star
 * save against a 4-star one. The g property reads GameStart.gamestart at each use, so it follows
 * whatever that field holds after each restart.
 */
using System.Collections.Generic;
using System.Net.Http;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Scene 1, the main menu (GameStart and its panels).
public class CaidanCeShi : YouXi
{
    GameStart g { get { return GameStart.gamestart; } }

    static Text Wenzi(string ming)
    {
        return GameObject.Find(ming).GetComponent<Text>();
    }

    [Fact]
    public void first_start_makes_settings_and_save_later_starts_load_it()
    {
        // A start without a save leaves scene 1 active and writes defaults: IS_Texiao is 1 and a
        // GAMEDATASAVE entry exists.
        Caidan();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, PlayerPrefs.GetInt("IS_Texiao"));
        Assert.True(PlayerPrefs.HasKey("GAMEDATASAVE"));
        Assert.Equal("ID:[GAMEDATASAVE]", g.uid_text.text);
        Assert.Equal("2.3.8", Wenzi("游戏版本_Text").text);

        // A 3-star save with keyanbi 7 and gamebi 5 fills the counters: jinbi_text shows keyanbi,
        // huobi_text shows gamebi and xing_text shows the stars.
        GAMEDATASAVE save = Xingxing(3);
        save.keyanbi = 7;
        save.gamebi = 5;
        Caidan(save);
        Assert.Equal("7", g.transform.Find("jinbi_text").GetComponent<Text>().text);
        Assert.Equal("5", g.transform.Find("huobi_text").GetComponent<Text>().text);
        Assert.Equal("3", g.transform.Find("xing_text").GetComponent<Text>().text);
        // Setting the static gamebi to 9 and running one frame shows 9, so huobi_text is refreshed
        // from the live save during frames, not only at start.
        TD_static.static_GAMEDATASAVE.gamebi = 9;
        Player.Frame();
        Assert.Equal("9", g.transform.Find("huobi_text").GetComponent<Text>().text);
    }

    [Fact]
    public void save_is_bound_to_the_account_and_backed_up()
    {
        Caidan(pingtai: "Android", yonghu: "u7");
        Assert.Equal("u7", TD_static.static_GAMEDATASAVE.user_id);
        g.wangluo_save();
        Player.Frame();
        Assert.Equal("网络保存成功", Wenzi("test_jiqima_text").text);
        // The server's copy for uid u7 must equal the PlayerPrefs string under key u7, so the
        // backup uploads exactly what is kept locally.
        using (HttpClient http = new HttpClient())
        {
            FormUrlEncodedContent f = new FormUrlEncodedContent(new Dictionary<string, string> { { "uid", "u7" }, { "lei", "2" } });
            Assert.Equal(PlayerPrefs.GetString("u7"), http.PostAsync(Fuwuqi() + "/KHD/gamesave.php", f).Result.Content.ReadAsStringAsync().Result);
        }
    }

    [Fact]
    public void backup_is_refused_without_login_or_with_cheated_money()
    {
        // Without a login the backup gives ERROR..L.; with gamebi at 2001 and still no login it
        // gives .Z..L., so the money check has its own text.
        Caidan();
        g.wangluo_save();
        Assert.Equal("ERROR..L.", Wenzi("test_jiqima_text").text);
        TD_static.static_GAMEDATASAVE.gamebi = 2001;
        g.wangluo_save();
        Assert.Equal(".Z..L.", Wenzi("test_jiqima_text").text);
    }

    [Fact]
    public void reported_device_is_refused_at_next_start_and_stays_flagged()
    {
        // A save holding 3000 gamebi makes the menu request a quit, set gongji_dqzb to 1 and
        // TD_static.GongJi, and leaves a zb component that is gone after scene 1 reloads.
        GAMEDATASAVE save = new GAMEDATASAVE();
        save.gamebi = 3000;
        Caidan(save);
        Assert.True(Player.quitRequested);
        Assert.Equal(1, PlayerPrefs.GetInt("gongji_dqzb"));
        Assert.True(TD_static.GongJi);
        Assert.NotNull(Zujian<zb>());
        SceneManager.LoadScene(1);
        Player.Frames(2);
        Assert.Null(Zujian<zb>());

        // Later starts still quit and keep the flag; only after server.heimingdan is cleared does
        // a start go through, with a zb component present again.
        Caidan();
        Assert.True(Player.quitRequested);
        Assert.Equal(1, PlayerPrefs.GetInt("gongji_dqzb"));
        server.heimingdan.Clear();
        Caidan();
        Assert.False(Player.quitRequested);
        Assert.NotNull(Zujian<zb>());
    }

    [Fact]
    public void partner_link_pays_once_for_more_than_three_stars()
    {
        // The partner panel is hidden at 3 stars and shown at 4. Its button pays 10 gamebi and
        // names the amount in a notice on the first press; the second press leaves gamebi at 10.
        Caidan(Xingxing(3));
        Assert.False(g.jiqinglianjie_ui.activeSelf);
        Caidan(Xingxing(4));
        Assert.True(g.jiqinglianjie_ui.activeSelf);
        g.jiqinglianjie_button();
        Assert.Equal("http://www.partner-site.example/td", Player.openedURL);
        Assert.Equal(10, TD_static.static_GAMEDATASAVE.gamebi);
        Assert.Equal("[脚本塔防]赞助金币: 10", GameObject.Find("tishi_neirong").GetComponent<Text>().text);
        g.jiqinglianjie_button();
        Assert.Equal(10, TD_static.static_GAMEDATASAVE.gamebi);
    }

    [Fact]
    public void account_and_role_reach_the_sdk()
    {
        // Login reports the account and the role with dataType=2; jiaose reports the role again
        // with dataType=1.
        Caidan(pingtai: "Android", yonghu: "u7");
        Assert.Contains(shuchu, s => s.StartsWith("[SDK] GameAnalytics setAccount {Account_Id=u7,"));
        Assert.Contains(shuchu, s => s.StartsWith("[SDK] GameUser submitLoginGameRole {dataType=2,roleId=u7,"));
        g.jiaose();
        Assert.Contains(shuchu, s => s.StartsWith("[SDK] GameUser submitLoginGameRole {dataType=1,roleId=u7,"));
    }

    [Fact]
    public void quality_new_game_exit_and_message_box()
    {
        Caidan(Xingxing(2));
        PlayerPrefs.SetInt("HUAZHI", 2);
        SceneManager.LoadScene(1);
        Player.Frames(2);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(60, Application.targetFrameRate);

        // NEW_Game acts on queding's text: NO keeps the 2 stars, while YES resets them to 0,
        // deletes HUAZHI and writes a fresh GAMEDATASAVE.
        g.shezhi.new_game_windows_open();
        Assert.True(g.queding.gameObject.activeInHierarchy);
        g.queding.text = "NO";
        g.NEW_Game();
        Assert.Equal(2, TD_static.static_GAMEDATASAVE.tj_xx());
        g.queding.text = "YES";
        g.NEW_Game();
        Assert.Equal(0, TD_static.static_GAMEDATASAVE.tj_xx());
        Assert.False(PlayerPrefs.HasKey("HUAZHI"));
        Assert.True(PlayerPrefs.HasKey("GAMEDATASAVE"));

        g.tishi.win_text("提示", "你好");
        Assert.True(g.tishi.gameObject.activeSelf);
        Input.Press(0);
        Player.Frame();
        Assert.False(g.tishi.gameObject.activeSelf);
    }

    [Fact]
    public void back_key_opens_the_exit_window_on_the_phone()
    {
        // Escape does nothing on the default platform but opens the exit window on Android, where
        // quxiao only closes it and queding requests a quit.
        Caidan();
        Input.PressKey(KeyCode.Escape);
        Player.Frame();
        Assert.False(g.exit_win.activeSelf);
        Caidan(pingtai: "Android", yonghu: "u7");
        Input.PressKey(KeyCode.Escape);
        Player.Frame();
        Assert.True(g.exit_win.activeSelf);
        g.exit_win.transform.Find("quxiao").GetComponent<Button>().onClick.Invoke();
        Assert.False(g.exit_win.activeSelf);
        Assert.False(Player.quitRequested);
        Input.PressKey(KeyCode.Escape);
        Player.Frame();
        g.exit_win.transform.Find("queding").GetComponent<Button>().onClick.Invoke();
        Assert.True(Player.quitRequested);
    }

    [Fact]
    public void phone_asks_for_the_microphone_with_a_reason()
    {
        Caidan();
        // The microphone notice is printed only on Android, exactly once, and afterwards the
        // permission reads as granted.
        Assert.DoesNotContain(shuchu, s => s.StartsWith("语音功能"));
        Caidan(pingtai: "Android", yonghu: "u7");
        Assert.Single(shuchu.FindAll(s => s == "语音功能需要使用麦克风，请允许麦克风权限。"));
        Assert.True(UnityEngine.Android.Permission.HasUserAuthorizedPermission(UnityEngine.Android.Permission.Microphone));
    }
}
