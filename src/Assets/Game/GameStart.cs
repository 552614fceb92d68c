/*
 * Drives the main menu scene. Awake creates or loads the local save and registers the SDK
 * listeners. Start schedules yanchi_Start, a server check that can quit the app, account binding
 * and repeating analytics reports. Most methods read and change TD_static.static_GAMEDATASAVE and
 * persist it with TD_static.Save_GAMEDATASAVE. Network calls run as coroutines and report to tishi
 * or to the scene object named test_jiqima_text. The static gamestart field points at this
 * instance only when TD_static.gameid was not null in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System;
using UnityEngine.UI;
using game;
using ZuiJiPaiHang;

public class GameStart : MonoBehaviour
{
    public static GameStart gamestart;
    public ZhanJi zhanji;
    public xingkeji xkj;
    [SerializeField] private Text jinbi_text, huobi_text, xing_text;
    public int xing;
    /// <summary>
    /// Sums nowji across every kejishu entry. An empty list gives 0, which the SDK calls report as
    /// level 1 through sj_keji + 1.
    /// </summary>
    public int sj_keji
    {
        get
        {
            int zong = 0;
            for (int i = 0; i < TD_static.static_GAMEDATASAVE.kejishu.Count; i++)
            {
                zong += TD_static.static_GAMEDATASAVE.kejishu[i].nowji;
            }
            return zong;
        }
    }
    public tishi_win tishi;
    public Nowtime nowtime;
    public youbian youbian;
    public Start_shezhi shezhi;
    public AudioSource shengyin_1;
    public AudioSource shengyin_2;
    public AudioSource shengyin_3;
    public AudioSource shengyin_4;
    public AudioSource shengyin_5;
    [SerializeField] private Gonggaoban gg;
    [SerializeField] public map_paixingbang pxb;
    [SerializeField] GameObject luru_name;
    public bool GuangGao_open;
    public int GuangGao_1, GuangGao_2;
    public Text uid_text, banben_text;
    public InputField queding;
    public GameObject exit_win;
    public bool jiqinglianjie;
    public GameObject jiqinglianjie_ui;
    void Awake()
    {
        // Without a game id, control goes back to scene 0 and nothing below runs. gamestart stays
        // unset and no listeners are registered.
        if (TD_static.gameid == null)
        {
            SceneManager.LoadScene(0);
            return;
        }
        GameStart.gamestart = this;
        new_shezhi();
        // Copies the inspector ad settings into the static GuangGao fields, so GGZB and other
        // readers see this scene's values.
        GuangGao.IS_GuangGao = GuangGao_open;
        GuangGao.GuangGao_1 = GuangGao_1;
        GuangGao.GuangGao_2 = GuangGao_2;
        // The listeners are named as strings, so renaming UserExternalCall or IAPExternalCall
        // would silently stop the callbacks.
        GameUser.getInstance().setListener(this, "UserExternalCall");
        GameIAP.getInstance().setListener(this, "IAPExternalCall");
    }
    void Start()
    {
        // Picks new random values for TD_static.zz1 and zz2 on every menu visit. GameLoad.load
        // overwrites them when a saved battle is resumed.
        TD_static.zz1 = TD_static.SuiJi(1, 21);
        TD_static.zz2 = TD_static.SuiJi(1, 10001);
        // The 0.1 second delay puts yanchi_Start after every Start method in the scene has run.
        Invoke("yanchi_Start", 0.1f);
        shezhi.huazhi_start();
        StartCoroutine(zb_hm());
        onesave_uid();
        TD_ZH();
        // TD_ZH runs once now and then every 5 seconds, so the reported level follows tech
        // upgrades.
        InvokeRepeating("TD_ZH", 5, 5);
        jiaose();
        banben_text.text = TD_static.game_banben + "." + TD_static.game_bb;
        print(TD_static.static_GAMEDATASAVE.user_id);
        jiqinglianjie_void();
    }
    void yanchi_Start()
    {
        if(TD_static.GongJi)
        {
            return;
        }
        // A non-null TD_static.pxb holds a finished battle's leaderboard record. If IS_JILU is
        // false, nothing is uploaded and pxb stays set.
        if (TD_static.pxb != null)
        {
            if (TD_static.pxb.IS_JILU)
            {
                // Without a stored name the name entry panel opens instead of uploading. The cloud
                // save below is tried either way.
                if (!TD_static.static_GAMEDATASAVE.is_name)
                {
                    luru_name.SetActive(true);
                }
                else
                {
                    StartCoroutine(jl_pxb());
                }
                wangluo_save();
            }
        }
        else
        {
            // The notice board coroutine runs only when there is no pending leaderboard record.
            StartCoroutine(gg.gg());
        }
    }
    void Update()
    {
        jinbi_text.text = TD_static.static_GAMEDATASAVE.keyanbi + string.Empty;
        huobi_text.text = TD_static.static_GAMEDATASAVE.gamebi + string.Empty;
        xing_text.text = xing + string.Empty;
        uid_text.text = "ID:[" + TD_static.gameid + "]";
        ex();
    }
    void new_shezhi()
    {
        // First-run defaults are written once, guarded by IS_NEWGAME_SHEZHI. Die_save clears that
        // key, so they are written again after a reset.
        if (!PlayerPrefs.HasKey("IS_NEWGAME_SHEZHI"))
        {
            PlayerPrefs.SetInt("IS_NEWGAME_SHEZHI", 1); PlayerPrefs.SetInt("IS_Texiao", 1); PlayerPrefs.SetInt("IS_Jingbao", 1); PlayerPrefs.SetInt("IS_Xuetiao", 0); PlayerPrefs.SetInt("IS_Shengyin", 1); PlayerPrefs.SetInt("IS_Yinle", 1);
        }
        // If no save exists under the game id key, the current in-memory data is written first, so
        // the load below has something to read.
        if (!PlayerPrefs.HasKey(TD_static.gameid))
        {
            TD_static.Save_GAMEDATASAVE();
        }
        // The stored int is 0 or 1, so sound is either fully muted or at full volume.
        AudioListener.volume = PlayerPrefs.GetInt("IS_Shengyin");
        TD_static.Load_GAMESAVEDATA();
        xxtongji();
    }
    public void Die_save()
    {
        // DeleteAll also clears the settings flags, gongji_dqzb, CJJS_ and every other key, not
        // just the game save. The in-memory save is replaced first, so new_shezhi stores the empty
        // data.
        PlayerPrefs.DeleteAll();
        TD_static.static_GAMEDATASAVE = new GAMEDATASAVE();
        new_shezhi();
    }
    void xxtongji()
    {
        xing = TD_static.static_GAMEDATASAVE.tj_xx();
    }
    public IEnumerator jl_pxb()
    {
        int g = TD_static.game_bb;
        print(g);
        // The user name is escaped because it is free text. The other values go into the query
        // unescaped.
        WWW www_phb = new WWW("http://www.backend.example/KHD/PHBSC.php?sbm=" + SystemInfo.deviceUniqueIdentifier + "&uid=" + TD_static.gameid + "&mz=" + System.Uri.EscapeDataString(TD_static.static_GAMEDATASAVE.user_name) + "&map=" + TD_static.pxb.map + "&nd=" + TD_static.pxb.nandu + "&bo=" + TD_static.pxb.bo + "&sg=" + TD_static.pxb.shaguai + "&DG=" + TD_static.pxb.Dg_Nd + "&BB=" + g);
        yield return www_phb;
        if (www_phb.error == null)
        {
            gamestart.tishi.win_text("提示", "排行榜上传成功");
            gamestart.shengyin_3.Play();
            // Sends the same record to analytics, but only after the server accepted it.
            Phb_TD("|bb=" + g + "|uid=" + TD_static.gameid + "|sbm=" + SystemInfo.deviceUniqueIdentifier + "|name=" + TD_static.static_GAMEDATASAVE.user_name + "|map=" + TD_static.pxb.map + "|nd=" + TD_static.pxb.nandu + "|dgnd=" + TD_static.pxb.Dg_Nd + "|bo=" + TD_static.pxb.bo + "|sg=" + TD_static.pxb.shaguai);
        }
        else
        {
            gamestart.tishi.win_text("提示", "上传失败");
            gamestart.shengyin_2.Play();
        }
        // Both outcomes clear TD_static.pxb, so a record is tried only once, even if the upload
        // failed. Passing false keeps objects already loaded from the bundles.
        AssetBundle.UnloadAllAssetBundles(false);
        TD_static.pxb = null;
    }
    public IEnumerator zb_hm()
    {
        // A flag stored by an earlier check makes the app quit at once on later launches, without
        // asking the server again.
        if (PlayerPrefs.GetInt("gongji_dqzb") == 1)
        {
            Application.Quit();
        }
        WWW www = new WWW("http://www.backend.example/KHD/HMD/?sbm=" + SystemInfo.deviceUniqueIdentifier + "&uid=" + TD_static.gameid);
        yield return www;
        if (www.error == null)
        {
            // The whole response is parsed as an int. A non-numeric body makes int.Parse throw and
            // ends the coroutine. Only 1 stores the flag and quits.
            if (int.Parse(www.text) == 1)
            {
                print(1);
                PlayerPrefs.SetInt("gongji_dqzb", 1);
                Application.Quit();
            }
        }
    }
    public void NEW_Game()
    {
        // The reset needs the exact, case-sensitive text YES in the confirmation field.
        if (queding.text == "YES")
        {
            Die_save();
        }
    }
    void onesave_uid()
    {
        // Binding is requested only once per save and only while logged in. After success user_id
        // equals gameid, which wangluo_save checks.
        if (TD_static.static_GAMEDATASAVE.user_id == string.Empty || TD_static.static_GAMEDATASAVE.user_id == null)
        {
            if (GameUser.getInstance().isLogined())
            {
                string url = "http://www.backend.example/KHD/onebiaojicz.php";
                WWWForm f = new WWWForm();
                f.AddField("uid", string.Empty + TD_static.gameid);
                f.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
                StartCoroutine(www_biaoji_cz(url, f));
            }
        }
    }
    IEnumerator www_biaoji_cz(string u, WWWForm f)
    {
        WWW www = new WWW(u, f);
        yield return www;
        if (www.error == null)
        {
            // Only the exact reply OK binds the account. Other replies are shown with an FOCZ_
            // prefix and transport errors with KOCZ_. Either way the attempt is repeated on the
            // next Start.
            if (www.text == "OK")
            {
                TD_static.static_GAMEDATASAVE.user_id = TD_static.gameid;
                TD_static.Save_GAMEDATASAVE();
            }
            else
            {
                GameObject.Find("test_jiqima_text").GetComponent<Text>().text = "FOCZ_" + www.text;
            }
        }
        else
        {
            GameObject.Find("test_jiqima_text").GetComponent<Text>().text = "KOCZ_" + www.error;
        }
    }
    public void wangluo_save()
    {
        bool is_yes = false;
        // Needs a scene object named test_jiqima_text. GameObject.Find returns null otherwise, and
        // the GetComponent call then fails.
        Text test_text = GameObject.Find("test_jiqima_text").GetComponent<Text>();
        test_text.text = "ERROR.";
        // Any marker below blocks the upload. The money check allows gamebi up to zj_jinbi + 2000:
        // with zj_jinbi 1000, gamebi 3000 passes but 3001 sets .Z. keyanbi may not exceed zj_yinbi
        // at all.
        if (
            TD_static.static_GAMEDATASAVE.gamebi > TD_static.static_GAMEDATASAVE.zj_jinbi + 2000 ||
            TD_static.static_GAMEDATASAVE.keyanbi > TD_static.static_GAMEDATASAVE.zj_yinbi ||
            PlayerPrefs.GetInt("gongji_dqzb") == 1
            )
        {
            // .Z. replaces the ERROR. text, while .L. and .U. are appended, so several markers can
            // show together.
            test_text.text = ".Z.";
            is_yes = true;
        }
        if (!GameUser.getInstance().isLogined())
        {
            test_text.text += ".L.";
            is_yes = true;
        }
        else
        {
            if (TD_static.static_GAMEDATASAVE.user_id != TD_static.gameid)
            {
                test_text.text += ".U.";
                is_yes = true;
            }
        }

        if (!is_yes)
        {
            string url = "http://www.backend.example/KHD/gamesave.php";
            WWWForm f = new WWWForm();
            f.AddField("uid", string.Empty + TD_static.gameid);
            f.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
            // Sends the raw saved string stored under the game id key, not a new serialization of
            // the in-memory object.
            f.AddField("save", PlayerPrefs.GetString(TD_static.gameid));
            f.AddField("keji", sj_keji);
            f.AddField("lei", 3);
            // Pipe-separated summary of spending, current and total currencies, pack counts and
            // xingkeji entries, built from GAMEDATASAVE helpers.
            f.AddField("data", "|cz:" + TD_static.static_GAMEDATASAVE.tj_cz() + "|jin:" + TD_static.static_GAMEDATASAVE.gamebi + "|yin:" + TD_static.static_GAMEDATASAVE.keyanbi
                + "|zjjin:" + TD_static.static_GAMEDATASAVE.zj_jinbi + "|zjyin:" + TD_static.static_GAMEDATASAVE.zj_yinbi +
                "|lbj:" + TD_static.static_GAMEDATASAVE.tj_lb_jin() + "|lby:" + TD_static.static_GAMEDATASAVE.tj_lb_yin() +
                "|lbs:" + TD_static.static_GAMEDATASAVE.cz_lb.Count + "|xkj:" + TD_static.static_GAMEDATASAVE.get_xingkeji().Count);
            f.AddField("banben", TD_static.game_bb);
            StartCoroutine(www_wangluo_save(url, f));
        }
    }
    IEnumerator www_wangluo_save(string u, WWWForm f)
    {
        Text test_text = GameObject.Find("test_jiqima_text").GetComponent<Text>(); test_text.text = "正在网络保存...";
        WWW www = new WWW(u, f);
        yield return www;
        if (www.error == null)
        {
            // Only the exact reply save_ok counts as success. Other bodies are shown after e: so
            // the server message is visible.
            if (www.text == "save_ok")
            {
                test_text.text = "网络保存成功";
            }
            else
            {
                test_text.text = "e:" + www.text;
            }
        }
        else
        {
            test_text.text = "网络保存失败";
        }
    }
    void Phb_TD(string jb)
    {
        // Logged as event 4, with the whole pipe-joined record as the value of a single key.
        game.GameAnalytics.getInstance().logEvent("4", new Dictionary<string, string> { { "排行榜", jb } });
    }
    void ex()
    {
        // On Android the back key prefers the account SDK's exit, then the payment SDK's exit.
        // Otherwise the channel decides between the SDK quit notice and the built-in exit window.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameUser.getInstance().isFunctionSupported("exit"))
            {
                GameUser.getInstance().callFuncWithParam("exit");

            }
            else if (GameIAP.getInstance().isFunctionSupported("exit"))
            {

                GameIAP.getInstance().callFuncWithParam("exit");
            }
            else
            {
                if (game.Game.getInstance().getChannelId() == "000328")
                {
                    sdk_showQuitNotice();
                }
                else
                {

                    exit_win.SetActive(true);
                }
            }
        }
    }
    public void sdk_showQuitNotice()
    {
        // The channel is checked again here because this public method can also be called
        // directly, for example from a UI button.
        if (Game.getInstance().getChannelId() == "000328")
        {
            GameUser.getInstance().callFuncWithParam("showQuitNotice");
            Debug.Log("Start showQuitNotice");
        }
    }
    void UserExternalCall(string msg)
    {
        Debug.Log("UserExternalCall(" + msg + ")");
        // The message must contain code and msg keys. A missing key makes the Dictionary indexer
        // throw before the switch.
        Dictionary<string, string> paramDic = GameUtil.stringToDictionary(msg);
        int code = System.Convert.ToInt32(paramDic["code"]);
        string str = paramDic["msg"];
        switch (code)
        {
            case 2:
                // For code 2, the new game window opens only when the SDK account id differs from
                // the local game id.
                if (TD_static.gameid != GameUser.getInstance().getUserID())
                {
                    shezhi.new_game_windows_open();
                }
                break;
            case 12:
                Application.Quit();
                Debug.Log("a10");
                break;
            case 7:
                shezhi.new_game_windows_open();
                break;
            case 15:
                shezhi.new_game_windows_open();
                break;
            // Code 50007 quits only on channel 000328. On other channels it is ignored.
            case 50007:
                if (Game.getInstance().getChannelId() == "000328")
                {
                    Application.Quit();
                }
                break;
        }
    }
    void IAPExternalCall(string msg)
    {
        Debug.Log("IAPExternalCall(" + msg + ")");
        Dictionary<string, string> paramDic = GameUtil.stringToDictionary(msg);
        int code = System.Convert.ToInt32(paramDic["code"]);
        string str = paramDic["msg"];
        // Only code 30001 has an effect, quitting the app. The other listed codes and default do
        // nothing.
        switch (code)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 7:
                break;
            case 30001:
                Application.Quit();
                break;
            default:
                break;
        }
    }
    public void TD_ZH()
    {
        // Account_Level is the tech total plus one, matching roleLevel in jiaose. Only Account_Id
        // and Account_Level change between calls.
        GameParam pay_param = new GameParam(
        new Dictionary<string, string> {
                        { "Account_Id", TD_static.gameid },
                        { "Account_Name", SystemInfo.deviceUniqueIdentifier },
                        { "Account_Type", Convert.ToString(0) },
                        { "Account_Level", Convert.ToString( sj_keji+1) },
                        { "Account_Age", "未知" },
                        { "Account_Operate", Convert.ToString(0) },
                        { "Account_Gender", Convert.ToString(2) },
                        { "Server_Id", "1"}});
        GameAnalytics.getInstance().callFuncWithParam("setAccount", pay_param);
    }
    public void jiaose()
    {
        if (GameUser.getInstance().isFunctionSupported("submitLoginGameRole"))
        {
            Dictionary<String, String> kParams = new Dictionary<String, String>();
            // CJJS_ records that the role was submitted before. The first submission sends
            // dataType 2 with the current time as creation time. Later ones send 1 and -1.
            if (PlayerPrefs.HasKey("CJJS_"))
            {
                kParams["dataType"] = "1";
            }
            else
            {
                kParams["dataType"] = "2";
            }
            kParams["roleId"] = TD_static.gameid;
            kParams["roleName"] = TD_static.gameid;
            kParams["roleLevel"] = string.Empty + (sj_keji + 1);
            kParams["zoneId"] = "1";
            kParams["zoneName"] = "我的塔防1";
            kParams["balance"] = string.Empty + TD_static.static_GAMEDATASAVE.gamebi;
            kParams["partyName"] = "我的塔防1";
            kParams["vipLevel"] = string.Empty + TD_static.static_GAMEDATASAVE.tj_cz();
            if (PlayerPrefs.HasKey("CJJS_"))
            {
                kParams["roleCTime"] = "-1";
            }
            else
            {
                kParams["roleCTime"] = string.Empty + DateTime.Now;
            }
            kParams["roleLevelMTime"] = "-1";
            GameParam kParam = new GameParam(kParams);
            GameUser.getInstance().callFuncWithParam("submitLoginGameRole", kParam);
            // The marker is set only when the SDK supports submitLoginGameRole. Without that
            // support every launch would count as a first submission.
            PlayerPrefs.SetInt("CJJS_", 1);
        }
    }
    void aa()
    {
        // Prints each cz_jl entry's id and money to the console.
        for (int i = 0; i < TD_static.static_GAMEDATASAVE.cz_jl.Count; i++)
        {
            print(TD_static.static_GAMEDATASAVE.cz_jl[i].id + "||" + TD_static.static_GAMEDATASAVE.cz_jl[i].money);
        }
    }
    public void jiqinglianjie_void()
    {
        // All three conditions must hold: channel 111548, JQLJ set to 1 in prefs, and more than 3
        // xing. xing is already computed in Awake through new_shezhi, before Start calls this.
        if (Game.getInstance().getChannelId() == "111548" && PlayerPrefs.GetInt("JQLJ") == 1 && xing > 3)
        {
            jiqinglianjie = true;
        }
        else
        {
            jiqinglianjie = false;
        }
        // The prompt shows only while the one-time reward is still unclaimed.
        if (jiqinglianjie && !TD_static.static_GAMEDATASAVE.jiqinglianjie)
        {
            jiqinglianjie_ui.SetActive(true);
        }
    }
    public void jiqinglianjie_button()
    {
        jiqinglianjie_ui.SetActive(false);
        Application.OpenURL(PlayerPrefs.GetString("JQLJ_url"));
        // The link opens on every press, but the reward is granted only once per save.
        if (!TD_static.static_GAMEDATASAVE.jiqinglianjie)
        {
            int jb = 0;
            // With TD_static.Day_J at 0, the day_jin pref is used instead. Values over 300 become
            // 30, not 300. For example, 250 gives 125 coins, while 400 gives 30 and then 15.
            if (TD_static.Day_J == 0)
            {
                jb = PlayerPrefs.GetInt("day_jin");
                if (jb > 300)
                {
                    jb = 30;
                }
            }
            else
            {
                jb = TD_static.Day_J;
            }
            // Integer division rounds down, so Day_J 81 gives 40.
            int zhu = jb / 2;
            string h = "[脚本塔防]赞助金币: " + zhu;
            // The save is reloaded before changing it, so the reward is added to the stored data.
            TD_static.Load_GAMESAVEDATA();
            TD_static.static_GAMEDATASAVE.gamebi += zhu;
            // zj_jinbi grows by the same amount as gamebi, so the gamebi check in wangluo_save is
            // not tripped by this reward.
            TD_static.static_GAMEDATASAVE.zj_jinbi += zhu;
            TD_static.static_GAMEDATASAVE.jiqinglianjie = true;
            TD_static.Save_GAMEDATASAVE();
            tishi.win_text("奖励提示", h);
            shengyin_3.Play();
        }

    }
}
