/*
 * Runs the right-side panel's daily sign-in, member sign-in, bonus-card badge and the check of
 * saved balances. The sign-in handlers reload the save with TD_static.Load_GAMESAVEDATA, add
 * currency, record the date and save again. Each balance is raised together with its running
 * total: gamebi with zj_jinbi, keyanbi with zj_yinbi. jianchajinbi_WEB depends on that pairing: it
 * compares each balance against its total, and on a mismatch it sets a lasting PlayerPrefs flag,
 * reports the figures and quits. Date checks use Nowtime.nowtime, and the coroutines wait on
 * Nowtime.is_timeok before reading it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class youbian : MonoBehaviour
{
    [SerializeField]//按钮--签到窗口
    private GameObject qiandao;
    [SerializeField]//按钮--会员签到
    private GameObject hy_qiandao;
    [SerializeField]//奖励感叹号
    private GameObject jinbi_daozhang;
    [SerializeField]//奖励感叹号
    private GameObject jinbi_daozhang_da;
    [SerializeField]//观看广告奖励图标
    private GameObject kan_gg_jb;
    [SerializeField]//双倍卡
    private GameObject sb_k;
    [SerializeField]//双倍卡数值
    private Text sb_text;
    [SerializeField]//按钮--会员领取
    private Button hy_jl;
    [SerializeField]//会员
    private huiyuan hy;

    /// <summary>
    /// Shows the member sign-in button only for a member (TD_static.hy.id above zero) who has not
    /// signed in on date dt.
    /// </summary>
    public void start_hy(string dt)//会员签到判断
    {
        if (TD_static.hy.id > 0 && TD_static.static_GAMEDATASAVE.IS_hy_qiandao(dt) == false) 
            hy_qiandao.gameObject.SetActive(true);
        
        else
            hy_qiandao.gameObject.SetActive(false);
    }

    public void hy_qd()//会员签到
    {
        // The date is checked again here, so a second tap on the same day grants nothing. The save
        // is reloaded before adding, so the increments apply to the stored values.
        if (hy.IS_hy_data == true && TD_static.static_GAMEDATASAVE.IS_hy_qiandao(Nowtime.nowtime) == false && TD_static.hy.id > 0) 
        {
            TD_static.Load_GAMESAVEDATA();
            TD_static.static_GAMEDATASAVE.gamebi += TD_static.hy.d_j;
            TD_static.static_GAMEDATASAVE.keyanbi += TD_static.hy.d_y;
            // The bonus-card counts are set to the membership's values, not added to the current
            // ones.
            TD_static.static_GAMEDATASAVE.sb = TD_static.hy.sb;
            TD_static.static_GAMEDATASAVE.ssb = TD_static.hy.ssb;
            TD_static.static_GAMEDATASAVE.zj_yinbi += TD_static.hy.d_y;
            TD_static.static_GAMEDATASAVE.zj_jinbi += TD_static.hy.d_j;
            TD_static.static_GAMEDATASAVE.add_hy_qiandao(Nowtime.nowtime);
            TD_static.Save_GAMEDATASAVE();
            hy_jl.interactable = false;
            string sb = string.Empty;
            // When both card counts are positive, the triple-card text replaces the double-card
            // text, so the message names only one of them.
            if(TD_static.static_GAMEDATASAVE.sb>0)
                sb = "双倍卡+" + TD_static.static_GAMEDATASAVE.sb;
            if (TD_static.static_GAMEDATASAVE.ssb > 0)
                sb = "三倍卡+" + TD_static.static_GAMEDATASAVE.ssb;
            GameStart.gamestart.tishi.win_text(TD_static.hy.name+"会员",  "金+" + TD_static.hy.d_j + ";银+" + TD_static.hy.d_y + ";"+ sb);
            GameStart.gamestart.shengyin_3.Play();//播放领取声音
            hyqd_TD(TD_static.hy.name + "会员;金+" + TD_static.hy.d_j + ";银+" + TD_static.hy.d_y + ";" + sb);
        }
    }

    public void start_qiandao(string dt) //签到判断
    {
        // Refreshes the bonus-card badge each time the sign-in state is evaluated.
        sb();//化查双倍卡
        if (TD_static.static_GAMEDATASAVE.IS_qiandao(dt) == false)//是否签到
            qiandao.gameObject.SetActive(true);
        else
            qiandao.gameObject.SetActive(false);
    }

    private IEnumerator qd()//签到
    {
        // Waits for the time source before reading Nowtime.nowtime. It then checks the date again,
        // because the check in click_qiandao may have used an earlier value.
        yield return Nowtime.is_timeok;
        if (TD_static.static_GAMEDATASAVE.IS_qiandao(Nowtime.nowtime) == false)
        {
            // A Day_J of 300 or more is refused with a failure message and grants nothing.
            if (TD_static.Day_J < 300)
            {
                int djb = 0;
                // When Day_J is zero, the amount falls back to the PlayerPrefs value day_jin, and
                // a stored value above 300 is replaced by 30. For example, day_jin 500 gives 30 on
                // a weekday and 60 on a Saturday.
                if (TD_static.Day_J == 0)
                {
                    djb = PlayerPrefs.GetInt("day_jin");
                    if (djb > 300)
                        djb = 30;
                }
                else
                    djb = TD_static.Day_J;
                TD_static.Load_GAMESAVEDATA();
                // Convert.ToDateTime throws on a string it cannot parse, which ends the coroutine
                // before anything is granted.
                DateTime myDT = Convert.ToDateTime(Nowtime.nowtime);
                int qd = 0;
                string text = null;
                if (myDT.DayOfWeek == DayOfWeek.Sunday|| myDT.DayOfWeek == DayOfWeek.Saturday)
                {
                    qd = djb * 2;
                    text = "获得金币+" + qd + "(周六日*2)";
                }
                else
                {
                    qd = djb;
                    text = "获得金币+" + qd;
                }
                // A successful sign-in also resets the daily state: these PlayerPrefs keys, both
                // guanggao counters and jiqinglianjie.
                PlayerPrefs.SetInt("lianshua", 0);
                PlayerPrefs.SetInt("last_map", 0);
                TD_static.static_GAMEDATASAVE.guanggao_1 = 0;
                TD_static.static_GAMEDATASAVE.guanggao_2 = 0;
                TD_static.static_GAMEDATASAVE.jiqinglianjie = false;
                GameStart.gamestart.jiqinglianjie_void();
                TD_static.static_GAMEDATASAVE.gamebi += qd;
                TD_static.static_GAMEDATASAVE.zj_jinbi += qd;
                TD_static.static_GAMEDATASAVE.add_qiandao(Nowtime.nowtime);
                TD_static.Save_GAMEDATASAVE();
                GameStart.gamestart.tishi.win_text("每日奖励", text);
                GameStart.gamestart.shengyin_3.Play();//播放领取声音
                qiandao.SetActive(false);
                qd_TD(qd+"金币");
            }
            else
            {
                GameStart.gamestart.tishi.win_text("连接失败", "请稍后在试！");
                GameStart.gamestart.shengyin_2.Play();
            }
        }
        // Unloads the asset bundles but keeps objects already loaded from them. This runs whether
        // or not a sign-in happened.
        AssetBundle.UnloadAllAssetBundles(false);
    }
    
    public void click_qiandao()//按钮签到
    {
        if (TD_static.static_GAMEDATASAVE.IS_qiandao(Nowtime.nowtime) == false)
            StartCoroutine(qd());
    }

    public IEnumerator jianchajinbi_WEB()//作弊检查
    {
        yield return new WaitForSeconds(0.1f);
        yield return Nowtime.is_timeok;
        TD_static.Load_GAMESAVEDATA();
        // Adds up money over the local recharge records, to compare with the server's total.
        List<cz> czsj = TD_static.static_GAMEDATASAVE.cz_jl;
        int now_cz_jinbi = 0;
        for (int i = 0; i < czsj.Count; i++)
        {
            now_cz_jinbi += czsj[i].money;
        }
        string wzz_cz = string.Empty;
        // The endpoint depends on TD_static.qdh(). Either one receives the game id and the device
        // identifier.
        if (TD_static.qdh() == true)
            wzz_cz = "http://www.game-server.example/KHD/";
        else
            wzz_cz = "http://www.game-server.example/KHD/check_cz1.php";
        WWWForm czwf = new WWWForm();
        czwf.AddField("uid", string.Empty + TD_static.gameid);
        czwf.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
        WWW czdata = new WWW(wzz_cz, czwf);//获取
        yield return czdata;
        // If the request fails, dataDB stays 0 and the markers are hidden. If the response is not
        // a number once spaces are removed, Convert.ToInt32 throws and the coroutine stops.
        int dataDB = 0;
        if (czdata.error == null)
        {
            string db = czdata.text;//获取数据
            db = db.Replace(" ", string.Empty);//删除所有空字符
            dataDB = Convert.ToInt32(db);
        }
        czdata.Dispose();
        // A server total above the local sum shows both reward markers.
        if (dataDB > now_cz_jinbi)
        {
            jinbi_daozhang.SetActive(true);
            jinbi_daozhang_da.SetActive(true);
        }
        else
        {
            jinbi_daozhang.SetActive(false);
            jinbi_daozhang_da.SetActive(false);
        }

        // Trips in three cases: gamebi is more than 2000 above zj_jinbi (zj_jinbi 5000 with gamebi
        // 7001 trips, 7000 does not), keyanbi is above zj_yinbi by any amount, or the flag was set
        // on an earlier run. The flag is stored in PlayerPrefs and checked here, so once set it
        // trips on every later call.
        if (TD_static.static_GAMEDATASAVE.gamebi > TD_static.static_GAMEDATASAVE.zj_jinbi+2000 || PlayerPrefs.GetInt("gongji_dqzb") == 1||TD_static.static_GAMEDATASAVE.keyanbi>TD_static.static_GAMEDATASAVE.zj_yinbi)//判断金币是否异常
        {
            PlayerPrefs.SetInt("gongji_dqzb", 1);
            TD_static.GongJi = true;
            string wzz = "http://www.game-server.example/KHD/HMD/hm.php";
            WWWForm wf = new WWWForm();
            wf.AddField("uid", string.Empty + TD_static.gameid);
            wf.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
            wf.AddField("jb", TD_static.static_GAMEDATASAVE.gamebi);
            wf.AddField("zjjb", TD_static.static_GAMEDATASAVE.zj_jinbi);
            wf.AddField("yb", TD_static.static_GAMEDATASAVE.keyanbi);
            wf.AddField("zjyb", TD_static.static_GAMEDATASAVE.zj_yinbi);
            wf.AddField("data", "|版本:" + GameObject.Find("游戏版本_Text").GetComponent<Text>().text + "|CZ:" + TD_static.static_GAMEDATASAVE.tj_cz());
            // The report is sent without waiting for its result before the application quits.
            new WWW(wzz, wf);//获取
            StartCoroutine(GameStart.gamestart.zb_hm());
            HMD_TD("|BB=" + GameObject.Find("游戏版本_Text").GetComponent<Text>().text + "|uid=" + TD_static.gameid + "|sbm=" + SystemInfo.deviceUniqueIdentifier + "|JIN=" + TD_static.static_GAMEDATASAVE.gamebi + "|ZJ_JIN=" + TD_static.static_GAMEDATASAVE.zj_jinbi + "|YIN=" + TD_static.static_GAMEDATASAVE.keyanbi + "|ZJ_YIN=" + TD_static.static_GAMEDATASAVE.zj_yinbi + "|CZ=" + TD_static.static_GAMEDATASAVE.tj_cz()+ "|KEJI=" + GameStart.gamestart.sj_keji);

            print(2);
            Application.Quit();
        }
        AssetBundle.UnloadAllAssetBundles(false);
    }

    /// <summary>
    /// Both requests start before either is awaited, so they run in parallel. GG is enabled only
    /// when both parsed values are positive. If either request fails, the previous TD_static values
    /// stay.
    /// </summary>
    private IEnumerator GuangGao_w_s()//获取广告奖励，先读取比，再读取数值 
    {
        WWW bi = new WWW("http://www.game-server.example/KHD/GuangGao/BI.html");
        WWW money = new WWW("http://www.game-server.example/KHD/GuangGao/");
        yield return bi;
        yield return money;
        if (bi.error == null && money.error == null)
        {
            TD_static.GG_BI = Convert.ToInt32(bi.text);
            TD_static.GG_SHU = Convert.ToInt32(money.text);
            if (TD_static.GG_BI > 0 && TD_static.GG_SHU > 0)
                TD_static.GG = true;
            else
                TD_static.GG = false;
        }
        bi.Dispose();
        money.Dispose();
    }

    /// <summary>
    /// When both card counts are positive, the triple-card count overwrites the double-card text.
    /// The badge shows when either count is positive.
    /// </summary>
    private void sb()//检查双倍卡
    {
        int ss_sb = 0;
        if (TD_static.static_GAMEDATASAVE.sb > 0)
        {
            sb_text.text = "双倍卡*" + TD_static.static_GAMEDATASAVE.sb;
            ss_sb = 1;
        }
        if (TD_static.static_GAMEDATASAVE.ssb > 0)
        {
            sb_text.text = "三倍卡*" + TD_static.static_GAMEDATASAVE.ssb;
            ss_sb = 1;
        }

        if (ss_sb == 1)
            sb_k.SetActive(true);
        else
            sb_k.SetActive(false);
    }

    /// <summary>
    /// Each of the three logging helpers sends one analytics event with a fixed event name and a
    /// single key that carries the given text.
    /// </summary>
    private void qd_TD(string jb)//单独游戏-签到
    {
        string eventname = "1";
        Dictionary<string, string> eventTable = new Dictionary<string, string>();
        eventTable["Day"] = jb;
        game.GameAnalytics.getInstance().logEvent(eventname, eventTable);
    }
    private void hyqd_TD(string jb)
    {
        string eventname = "2";
        Dictionary<string, string> eventTable = new Dictionary<string, string>();
        eventTable["HY"] = jb;
        game.GameAnalytics.getInstance().logEvent(eventname, eventTable);
    }
    private void HMD_TD(string str)//黑名单
    {
        string eventname = "3";
        Dictionary<string, string> eventTable = new Dictionary<string, string>();
        eventTable["H"] = str;
        game.GameAnalytics.getInstance().logEvent(eventname, eventTable);
    }
}
