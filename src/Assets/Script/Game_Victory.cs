/*
 * Runs the end-of-round flow for a level: it tracks the three tasks, decides between the win,
 * mixed and loss screens, computes a reward and writes it to the save, then loads scene 1. Other
 * code reports progress through tijiaorenwu and shibai_jiancha, and either call can end the round
 * through game_cheng_bai. On the end panel the player either continues through button_xunhuan or
 * goes on to settlement through button_zhanli, which fills jiangli. The shuangbei check, the ad
 * callbacks and the hy_sb_click buttons may then raise jiangli before button_huojiang saves it.
 * Return_home starts the scene load, and Update advances the loading bar every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using game;
public class Game_Victory : MonoBehaviour
{
    /// <summary>
    /// Holds the encoded limit behind shibai and is never read directly. The 0 default reads back
    /// as 0, because (0-5)/6 truncates toward zero.
    /// </summary>
    private int shibai_;
    /// <summary>
    /// The setter stores value*6+5 and the getter reverses it: setting 20 stores 125, and (125-5)/6
    /// reads back 20.
    /// </summary>
    [SerializeField]
    public int shibai { get { return (shibai_ - 5) / 6; } set { shibai_ = value * 6 + 5; } }

    /// <summary>
    /// Entries 0 to 2 are indexed directly in renwuK_shezhi, tijiaorenwu and renwuwancheng, so the
    /// list needs at least three items.
    /// </summary>
    [SerializeField]
    public List<Victory> renwu = new List<Victory>();

    /// <summary>
    /// Mirrors whether the panel's last animation was "open", so a toggle or an auto-open plays the
    /// opposite clip and never replays "open".
    /// </summary>
    private bool renwuK_open;
    /// <summary>
    /// Set by button_xunhuan. After that, finishing all three tasks no longer calls game_cheng_bai,
    /// so only the monster limit can end the round.
    /// </summary>
    public bool xunhuan_open;
    [SerializeField] private Animation renwuK;
    [SerializeField] private Text renwu_text;
    [SerializeField] private Text renwu1;
    [SerializeField] private GameObject renwu1_x;
    [SerializeField] private Text renwu2;
    [SerializeField] private GameObject renwu2_x;
    [SerializeField] private Text renwu3;
    [SerializeField] private GameObject renwu3_x;
    [SerializeField] private Text shibai_tiaojian;
    [SerializeField] private Animation wancheng_text;

    [SerializeField] private GameObject wanjieK;
    [SerializeField] private GameObject wanjieK_text_wancheng;
    [SerializeField] private GameObject wanjieK_text_shibai;
    [SerializeField] private GameObject wanjieK_text_youxijiesu;
    [SerializeField] private Text wanjieK_text_zhanji;
    [SerializeField] private Text wanjieK_text_shibai_yuanyin;
    [SerializeField] private Text wanjieK_text_wancheng_renwu;
    [SerializeField] private Text wanjieK_text_wancheng_1;
    [SerializeField] private Text wanjieK_text_wancheng_2;
    [SerializeField] private Text wanjieK_text_wancheng_3;
    [SerializeField] private Text wanjieK_text_wancheng_4;
    [SerializeField] private Button wanjieK_Button_jixu;
    [SerializeField] private Button wanjieK_Button_zhanli;
    [SerializeField] private GameObject wanjieK_tishi;

    /// <summary>
    /// Filled by button_zhanli, possibly doubled in button_huojiang, and read by hy_sb_click to
    /// size the member bonus.
    /// </summary>
    private float jiangli;
    [SerializeField] private GameObject jiesuanK;
    [SerializeField] private Text jiesuanK_text_renwu;
    [SerializeField] private Text jiesuanK_text_dieguai;
    [SerializeField] private Text jiesuanK_text_jiangli;
    [SerializeField] private GameObject jiesuanK_tishi;
    [SerializeField] private Button jiesuank_button_1;
    [SerializeField] private Button jiesuank_button_2;
    [SerializeField] private Button jiesuank_button_GuangGao;
    [SerializeField] private GameObject jiesuank_lianjie;

    [SerializeField] Text jl_tishi;
    [SerializeField] Button hy_sb;
    [SerializeField] Text hy_sb_text;
    [SerializeField] Button hy_ssb;
    [SerializeField] Text hy_ssb_text;

    [SerializeField] Button biansu;
    [SerializeField] Button tiqianchuguai;

    /// <summary>
    /// Keeps button_huojiang from crediting keyanbi more than once per instance.
    /// </summary>
    private bool IS_JIANGLI;

    /// <summary>
    /// Flips the panel state and plays the matching clip. Start calls it once after 0.5 seconds,
    /// which opens the panel because the flag starts false.
    /// </summary>
    public void button_renwuK()
    {
        if (renwuK_open)
        {
            renwuK_open = false;
            renwuK.Play("close");
        }
        else
        {
            renwuK_open = true;
            renwuK.Play("open");
        }
        GameData.gamedata.gamesource.playsource(8, 1f,1f);
    }


    /// <summary>
    /// 初始化
    /// </summary>
    public void renwuK_shezhi()
    {
        string nandu = string.Empty;
        // Only difficulties 0, 1 and 2 get a label; any other value leaves the header with just
        // the prefix.
        switch (GameData.gamedata.gamechuguai.nandu)
        {
            case 0: nandu = "(简单 *75%)"; break;
            case 1: nandu = "(普通 *100%)"; break;
            case 2: nandu = "(困难 *150%)"; break;
        }
        renwu_text.text = "任务：" + nandu;
        renwu1.text = renwu[0].RenWu_miaoshu;
        renwu2.text = renwu[1].RenWu_miaoshu;
        renwu3.text = renwu[2].RenWu_miaoshu;
        shibai_tiaojian.text = "控制场内怪物数量,不能超出怪物容纳上限.";
    }



    /// <summary>
    /// Reports an event of type rw at wave bo. Each task of that type that is not yet done is
    /// checked, and several matching tasks can finish in one call.
    /// </summary>
    public void tijiaorenwu(int rw, int bo)
    {
        for (int i = 0; i < renwu.Count; i++)
        {
            if (renwu[i].RenWu == rw && renwu[i].IS_wancheng == false)
            {
                switch (rw)
                {
                    case 1:
                        if (renwu[i].Bo == bo)
                        {
                            renwuwancheng(i);
                        }
                        break;
                    case 2:
                        if (renwu[i].Bo == bo)
                        {
                            renwuwancheng(i);
                        }
                        break;
                    case 3:
                        // Type 3 finishes at or after its wave, while types 1 and 2 need an exact
                        // match: a task with Bo 30 completes on bo 30, 31 and so on.
                        if (renwu[i].Bo <= bo)
                        {
                            renwuwancheng(i);
                        }
                        break;
                }
            }
        }
        // Runs after every report, so the round ends in the same call that completes the third
        // task, unless endless mode is on.
        if (renwu[0].IS_wancheng && renwu[1].IS_wancheng && renwu[2].IS_wancheng && xunhuan_open == false)
        {
            game_cheng_bai();//出结算
        }
    }

    /// <summary>
    /// rw here is a list index from 0 to 2, not the task type used in tijiaorenwu. Only indexes 0
    /// to 2 get the colour and cross marker.
    /// </summary>
    public void renwuwancheng(int rw)
    {
        renwu[rw].IS_wancheng = true;
        GameData.gamedata.ui_top.top_tishi("完成任务" + (rw + 1), Color.green);
        // Forces the panel open so the player sees the completed line. renwuK_open is updated so
        // the next toggle closes it.
        if (renwuK_open == false)
        {
            renwuK_open = true;
            renwuK.Play("open");
        }
        GameData.gamedata.gamesource.playsource(5, 1f, 3f);
        switch (rw)
        {
            case 0:
                renwu1.color = Color.yellow;
                renwu1_x.SetActive(true);
                wancheng_text.Play("任务1");
                break;
            case 1:
                renwu2.color = Color.yellow;
                renwu2_x.SetActive(true);
                wancheng_text.Play("任务1");
                break;
            case 2:
                renwu3.color = Color.yellow;
                renwu3_x.SetActive(true);
                wancheng_text.Play("任务1");
                break;
        }
    }
    /// <summary>
    /// 战斗场内怪物数量
    /// </summary>
    /// <param name="nowguai"></param>
    public void shibai_jiancha(int nowguai)
    {
        // A count equal to the limit already ends the round: with shibai 20, nowguai 20 triggers
        // game_cheng_bai.
        if (nowguai >= shibai)
        {
            game_cheng_bai();
        }
    }

    /// <summary>
    /// Shows the end panel from the current state. It pauses play, locks the speed and early-spawn
    /// buttons, hides three gameplay panels and plays a win or loss sound.
    /// </summary>
    private void game_cheng_bai()
    {
        bool renwuwancheng = false;
        bool shibai_ = false;
        int renwu_count = 0;
        // Failure is recomputed from GameData.nowGuai rather than from the caller's count, so a
        // call from tijiaorenwu still shows failure if the field is over the limit.
        if (GameData.gamedata.nowGuai >= shibai)
        {
            shibai_ = true;
        }
        for (int i = 0; i < renwu.Count; i++)
        {
            if (renwu[i].IS_wancheng)
            {
                renwuwancheng = true;
                renwu_count++;
            }
        }
        wanjieK.SetActive(true);
        wanjieK_text_zhanji.text = "你坚持了（" + GameData.gamedata.gamechuguai.now_bo + "）波 怪物，共击败（" + GameData.gamedata.dieGuai + "）怪物。";
        // The first check shows the win header when tasks are done without failing, the second
        // shows the mixed header, and the third shows the loss header when failing with no tasks
        // done.
        if (renwuwancheng == true && shibai_ == false)
        {
            wanjieK_text_wancheng.SetActive(true);
        }
        else if (renwuwancheng == true && shibai_ == true)
        {
            wanjieK_text_youxijiesu.SetActive(true);
        }
        else if (renwuwancheng == false && shibai_ == true)
        {
            wanjieK_text_shibai.SetActive(true);
        }
        // The reason line appears only on failure; its second form also reports how many tasks
        // were completed.
        if (renwuwancheng == false && shibai_ == true)
        {
            wanjieK_text_shibai_yuanyin.gameObject.SetActive(true);
            wanjieK_text_shibai_yuanyin.text = "失败原因：地场上怪物超过" + shibai + "只，游戏结束。";
        }
        else if (shibai_ == true)
        {
            wanjieK_text_shibai_yuanyin.gameObject.SetActive(true);
            wanjieK_text_shibai_yuanyin.text = "你虽然完成任务(" + renwu_count + "个)，但是地场上怪物超过" + shibai + "只，游戏结束。";
        }
        for (int i = 0; i < renwu.Count; i++)
        {
            if (renwu[i].IS_wancheng)
            {
                wanjieK_text_wancheng_renwu.gameObject.SetActive(true);
                switch (i)
                {
                    case 0:
                        wanjieK_text_wancheng_1.gameObject.SetActive(true);
                        wanjieK_text_wancheng_1.text = renwu[i].RenWu_miaoshu;
                        break;
                    case 1:
                        wanjieK_text_wancheng_2.gameObject.SetActive(true);
                        wanjieK_text_wancheng_2.text = renwu[i].RenWu_miaoshu;
                        break;
                    case 2:
                        wanjieK_text_wancheng_3.gameObject.SetActive(true);
                        wanjieK_text_wancheng_3.text = renwu[i].RenWu_miaoshu;
                        break;
                }
            }
        }
        // This extra line is shown for difficulty 2 at wave 666 or later, and the same condition
        // adds one task in button_zhanli.
        if (GameData.gamedata.gamechuguai.nandu == 2 && GameData.gamedata.gamechuguai.now_bo >= 666)
        {
            wanjieK_text_wancheng_4.gameObject.SetActive(true);
        }
        // Continue is offered only when the field limit was not reached.
        if (shibai_ == false)
        {//没失败才能继续
            wanjieK_Button_jixu.gameObject.SetActive(true);
        }
        // Set before calling zanting so gameplay code that checks Game_stop stops at once.
        GameData.gamedata.Game_stop = true;

        UI_BIANSU biansu = this.biansu.GetComponent<UI_BIANSU>();
        biansu.zanting();

        GameData.gamedata.gamectrl.UI_DIREN.gameObject.SetActive(false);
        GameData.gamedata.gamectrl.UI_JIANZAO.gameObject.SetActive(false);
        GameData.gamedata.gamectrl.UI_SHENGJI.gameObject.SetActive(false);
        this.biansu.interactable = false;
        this.tiqianchuguai.interactable = false;
        if (shibai_ == true)
        {
            GameData.gamedata.gamesource.playsource(7, 1f, 5f);
        }
        else
        {
            GameData.gamedata.gamesource.playsource(9, 1f, 5f);
        }
    }

    /// <summary>
    /// Resumes the same round in endless mode. It closes the panel, clears the pause, resets
    /// UI_BIANSU.SU to 0 before calling biansu() and re-enables the locked buttons.
    /// </summary>
    public void button_xunhuan()
    {
        GameData.gamedata.gamesource.playsource(8, 1f,1f);
        wanjieK.SetActive(false);
        wanjieK_text_wancheng.SetActive(false);
        wanjieK_Button_jixu.gameObject.SetActive(false);
        xunhuan_open = true;
        GameData.gamedata.Game_stop = false;

        UI_BIANSU biansu = this.biansu.GetComponent<UI_BIANSU>();
        UI_BIANSU.SU = 0;
        biansu.biansu();
        this.biansu.interactable = true;
        this.tiqianchuguai.interactable = true;
        GameData.gamedata.ui_top.button_wujin.gameObject.SetActive(true);
    }

    /// <summary>
    /// Opens settlement and computes jiangli. Time.timeScale is reset to 1 first so the coroutine
    /// it starts runs at normal speed.
    /// </summary>
    public void button_zhanli()
    {
        Time.timeScale = 1;
        GameData.gamedata.gamesource.playsource(8, 1f,1f);

        int renwu_count = 0;
        wanjieK.SetActive(false);
        jiesuanK.SetActive(true);
        for (int i = 0; i < renwu.Count; i++)
        {
            if (renwu[i].IS_wancheng)
            {
                renwu_count++;
            }
        }
        // The difficulty 2 wave 666 bonus counts as one more task, both in the shown total and in
        // the 500-per-task term.
        if (GameData.gamedata.gamechuguai.nandu == 2 && GameData.gamedata.gamechuguai.now_bo >= 666)
        {
            renwu_count++;
        }
        jiesuanK_text_renwu.text = "完成任务(" + renwu_count + ")";
        jiesuanK_text_dieguai.text = "击败怪物" + GameData.gamedata.dieGuai + "";

        // The level factor grows 0.18 per level and is capped at 3, so level 10 gives 1.8 and
        // level 17 or above gives 3.
        float map = GameData.gamedata.map * 0.18f;
        if (map > 3)
        {
            map = 3;
        }

        // Adding this value to nandu gives the difficulty multiplier: 0+1=1, 1+0.6=1.6 and 2+0=2.
        float nandu = 0;
        if (GameData.gamedata.gamechuguai.nandu == 0)
        {
            nandu = 1;
        }
        else if (GameData.gamedata.gamechuguai.nandu == 1)
        {
            nandu = 0.6f;
        }

        // For example, 2 tasks, 1000 kills, level 10 and difficulty 1 give 1000 +
        // 0.23*1000*1.8*1.6 = 1662.4.
        jiangli = renwu_count * 500 + 0.23f * GameData.gamedata.dieGuai * map * (GameData.gamedata.gamechuguai.nandu + nandu);
        if (TD_static.zhanli > 0)
        {
            jiangli *= (1 + TD_static.zhanli);
        }
        // The repeat count from fangjiaoben_get removes 2% per repeat above 10, capped at 40: a
        // count of 15 gives a factor of 0.7, and 40 or more gives 0.2.
        if (fangjiaoben_get() > 10)
        {
            int j = 0;
            if (fangjiaoben_get() > 40)
            {
                j = 40;
            }
            else
            {
                j = fangjiaoben_get();
            }
            jiangli *= (1 - j*0.02f); //每次连刷减2%，最多按40次算
        }

        jiesuanK_text_jiangli.text = "" + (int)jiangli;






        // Runs alongside jc_hysb. The coroutine decides which claim button is usable once its
        // request finishes.
        StartCoroutine(shuangbei());


        jc_hysb();
    }
    //获得奖励
    public void button_huojiang(bool shuangbei)
    {
        // The ad doubling is applied before the member bonus is added, so hy_jl, which hy_sb_click
        // based on the undoubled jiangli, is not doubled: 1000 with a triple claim becomes 2000 +
        // 2000 = 4000.
        if (shuangbei)
        {
            jiangli *= 2;
        }


        if (hy_jl > 0)
        {//如果会员翻倍大于0
            jiangli += hy_jl;
        }




        GameData.gamedata.gamesource.playsource(10, 1f,1.5f);
        jiesuanK.SetActive(false);
        // Reloads the save before changing it so these changes build on stored values.
        TD_static.Load_GAMESAVEDATA();
        // keyanbi is credited only while the ZD_CS limit exceeds the stored ZD_S count, and each
        // credit raises ZD_S by one. zj_yinbi below is added in every case.
        if (IS_JIANGLI == false && TD_static.ZD_CS > TD_static.static_GAMEDATASAVE.ZD_S)
        {
            TD_static.static_GAMEDATASAVE.keyanbi += (int)jiangli;
            TD_static.static_GAMEDATASAVE.ZD_S += 1;
            IS_JIANGLI = true;
        }
        int renwu_count = 0;
        for (int i = 0; i < renwu.Count; i++)
        {
            if (renwu[i].IS_wancheng)
            {
                renwu_count++;
            }
        }
        //关卡记录
        if (TD_static.CX_gk(GameData.gamedata.map) != null)
        {//关数已存在
            // xx and max_bo are indexed by difficulty, and each value is only raised, never
            // lowered.
            GK gk = TD_static.CX_gk(GameData.gamedata.map);
            if (renwu_count > gk.xx[GameData.gamedata.gamechuguai.nandu])
            {//通关新纪录
                gk.xx[GameData.gamedata.gamechuguai.nandu] = renwu_count;
            }
            if (GameData.gamedata.gamechuguai.now_bo > gk.max_bo[GameData.gamedata.gamechuguai.nandu])
            {//记录最高波数
                gk.max_bo[GameData.gamedata.gamechuguai.nandu] = GameData.gamedata.gamechuguai.now_bo;
            }
        }
        else
        {//新关数
            // A new record stores stars only when at least one task was done, but always stores
            // the wave reached.
            GK gk = new GK();
            gk.newgk(GameData.gamedata.map);//关数保存
            if (renwu_count > 0)
			{
                gk.xx[GameData.gamedata.gamechuguai.nandu] = renwu_count;//只有完成了任务才有关卡完成的星级
            }
            gk.max_bo[GameData.gamedata.gamechuguai.nandu] = GameData.gamedata.gamechuguai.now_bo;
            TD_static.static_GAMEDATASAVE.gk.Add(gk);
        }
        //战斗总的保存起来，包括金币
        TD_static.static_GAMEDATASAVE.zj_tongbi += GameData.gamedata.tj_tongbi;//金币跟钻石在GameData里面计数
        // The reward is added as an int, truncating the fraction, the same way as keyanbi above.
        TD_static.static_GAMEDATASAVE.zj_yinbi += (int)jiangli;
        TD_static.static_GAMEDATASAVE.zj_dieguai += GameData.gamedata.dieGuai;
        TD_static.static_GAMEDATASAVE.zj_boss += GameData.gamedata.tj_boss;
        TD_static.static_GAMEDATASAVE.zj_renwu += renwu_count;
        // Runs after the reward has been computed, so this round's penalty used the count from
        // earlier rounds.
        fangjiaoben_set();

        TD_static.pxb = new PXB(GameData.gamedata.map, GameData.gamedata.gamechuguai.nandu, GameData.gamedata.gamechuguai.now_bo, GameData.gamedata.dieGuai, TD_static.static_duoguai_nd);
        TD_static.Save_GAMEDATASAVE();
        // Deletes the mid-battle save and sets IS_not_SAVE, so the finished round is not resumed
        // later.
        PlayerPrefs.DeleteKey(TD_static.gameid + "zhandou_save");
        GameData.gamedata.IS_not_SAVE = true;
        Return_home();
    }
    //结束游戏回到主菜单
    public void Return_home()
    {
        // Locks the remaining controls and pauses play while the scene loads in the background.
        GameData.gamedata.ui_top.shezhi.gameObject.SetActive(false);
        biansu.interactable = false;
        tiqianchuguai.interactable = false;
        Time.timeScale = 1;
        GameData.gamedata.Game_stop = true;
        StartCoroutine(loading());
        loading_wawa.SetActive(true);
    }
    //进度条
    [SerializeField] public GameObject loading_wawa;
    public Text loading_text;
    int process;
    int nowProcess;
    public AsyncOperation async;
    /// <summary>
    /// Called from Update each frame. It does nothing until loading() has set async.
    /// </summary>
    void loading_()
    {
        if (async == null)
        {
            return;
        }

        // Unity reports progress up to 0.9 while activation is held, so reaching 0.9 is treated as
        // 100.
        if (async.progress < 0.9f)
        {
            process = (int)(async.progress * 100);
        }
        else
        {
            process = 100;
        }
        // The shown percent climbs by at most one per frame, so the bar moves smoothly. At 100 the
        // held scene is allowed to activate.
        if (nowProcess < process)
        {
            nowProcess += 1;
        }
        loading_text.text = "正在加载中..." + nowProcess + "%";
        if (nowProcess == 100)
        {
            this.async.allowSceneActivation = true;
        }
    }
    IEnumerator loading()
    {
        // Activation is held so loading_ decides when the new scene replaces this one.
        this.async = SceneManager.LoadSceneAsync(1);
        this.async.allowSceneActivation = false;
        yield return this.async;
    }
    void Start()
    {
        Invoke("button_renwuK",0.5f);
        Invoke("button_tgjq", 0.5f);



        // Registers AdsExternalCall by name as the target for ad messages.
        GameAds.getInstance().setListener(this, "AdsExternalCall");
        // Polls GG_OK every second, starting after 5 seconds, to pick up a finished rewarded ad.
        InvokeRepeating("GG_OK",5,1);
        GameData.gamedata.ui_top.ui_new_nowguai();
    }
    void Update()
    {
        loading_();
    }

    #region 双倍广告
    /// <summary>
    /// Shows the connecting marker while the request runs. A response of 1 enables button 2 and
    /// disables button 1. Any other value, or an error, enables button 1 and may offer the ad
    /// button through SB_GG.
    /// </summary>
    IEnumerator shuangbei()
    {
        jiesuank_lianjie.SetActive(true);
        WWW SB = new WWW("http://www.game-service.example/KHD/data/ShuangBei_time/ShuangBei.php");
        yield return SB;
        if (SB.error == null)
        {
            if (float.Parse(SB.text) == 1)
            {//广告系统关机代码
                jiesuank_button_2.interactable = true;
                jiesuank_button_1.interactable = false;
            }
            else
            {
                jiesuank_button_2.interactable = false;
                jiesuank_button_1.interactable = true;
                SB_GG();
            }
            jiesuank_lianjie.SetActive(false);
        }
        else
        {
            jiesuank_button_2.interactable = false;
            jiesuank_button_1.interactable = true;
            SB_GG();
            jiesuank_lianjie.SetActive(false);
        }
        SB.Dispose();
    }


    /// <summary>
    /// The ad button appears only when all five GuangGao flags are true.
    /// </summary>
    void SB_GG()
    {
        if (GuangGao.IS_ads_load && GuangGao.IS_ads_ok && GuangGao.IS_GuangGao && GuangGao.IS_GuangGao_2 && GuangGao.IS_GuangGaoTime_2)
        {
            jiesuank_button_GuangGao.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Acts only when the reward flag is set and GuangGao_Lei is 3. It enables button 2, clears
    /// both values so the grant happens once, updates the GuangGao counters and logs the event.
    /// </summary>
    void GG_OK()
    {
        if (GuangGao.IS_ads_jiangli)
        {
            if (GuangGao.GuangGao_Lei == 3)
            {//有回调
                jiesuank_button_2.interactable = true;
                jiesuank_button_1.interactable = false;
                GuangGao.IS_ads_jiangli = false;
                GuangGao.GuangGao_Lei = 0;

                GuangGao.SET_GuanggaoTime_2();
                GuangGao.SET_GuangGao_2();
                GG_TD("广告双倍结算");
            }
        }
    }
    //广告按钮
    public void GG_BUTTON()
    {
        // Requests ad 3 only when the same five flags hold and GuangGao.is_ads(3) allows it.
        if (GuangGao.IS_ads_load && GuangGao.IS_ads_ok && GuangGao.IS_GuangGao && GuangGao.IS_GuangGao_2 && GuangGao.IS_GuangGaoTime_2)
        {
            if (GuangGao.is_ads(3))
            {//上限
                GuangGao.guanggao(3);
            }
        }
    }
    //广告&回调
    void AdsExternalCall(string msg)
    {
        Debug.Log("AdsExternalCall(" + msg + ")");
        // The message is parsed into a map that needs "code" and "msg" keys. A missing key throws
        // before the switch.
        Dictionary<string, string> paramMap = GameUtil.stringToDictionary(msg);
        int msgCode = System.Convert.ToInt32(paramMap["code"]);
        string msgContent = paramMap["msg"];
        // Each code only sets a GuangGao flag or hides the ad button. Unknown codes are ignored.
        switch (msgCode)
        {
            case 1://广告开关
                jiesuank_button_GuangGao.gameObject.SetActive(false);
                break;
            case 40001:
                GuangGao.IS_ads_load = true;
                break;
            case 40002:
                GuangGao.IS_ads_load = false;
                GuangGao.as_load();
                break;
            case 40004:
                GuangGao.IS_ads_ok = true;
                break;
            case 40005:
                GuangGao.IS_ads_jiangli = true;
                break;
            default:
                break;
        }
    }
    #endregion

    #region 会员双倍
    /// <summary>
    /// Shows each member button only while its remaining count in the save is above zero, with that
    /// count in the label.
    /// </summary>
    void jc_hysb()
    {
        if (TD_static.static_GAMEDATASAVE.sb > 0)
        {
            hy_sb.gameObject.SetActive(true);
            hy_sb_text.text = "两倍x" + TD_static.static_GAMEDATASAVE.sb + "会员";
        }
        else
        {
            hy_sb.gameObject.SetActive(false);
        }
        if (TD_static.static_GAMEDATASAVE.ssb > 0)
        {
            hy_ssb.gameObject.SetActive(true);
            hy_ssb_text.text = "三倍x" + TD_static.static_GAMEDATASAVE.ssb + "会员";
        }
        else
        {
            hy_ssb.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Extra reward chosen through hy_sb_click and added in button_huojiang. It stays 0 unless a
    /// member button was used.
    /// </summary>
    int hy_jl;
    public void hy_sb_click(int b)
    {
        // Both buttons are disabled first, so at most one member bonus can be taken per
        // settlement, even if the check below fails.
        hy_sb.interactable = false;
        hy_ssb.interactable = false;
        TD_static.Load_GAMESAVEDATA();
        // Option 1 adds one more jiangli, doubling the total; option 2 adds two more, tripling it.
        // Each use spends one stored charge and saves at once.
        if (b == 1 && TD_static.static_GAMEDATASAVE.sb > 0)
        {
            jl_tishi.gameObject.SetActive(true);
            jl_tishi.text = "+"+(int)jiangli;
            hy_jl = (int)jiangli;
            TD_static.static_GAMEDATASAVE.sb -= 1;
            GameData.gamedata.gamesource.playsource(10, 1f,1.5f);

        }
        if (b == 2 && TD_static.static_GAMEDATASAVE.ssb > 0)
        {
            jl_tishi.gameObject.SetActive(true);
            jl_tishi.text = "+" + (int)(jiangli * 2);
            hy_jl = (int)(jiangli * 2);
            TD_static.static_GAMEDATASAVE.ssb -= 1;
            GameData.gamedata.gamesource.playsource(10, 1f, 1.5f);
        }
        TD_static.Save_GAMEDATASAVE();
    }
    #endregion

    #region TD

    /// <summary>
    /// Sends event "5" to GameAnalytics with the given text under one key.
    /// </summary>
    void GG_TD(string jb)
    {
        string eventName = "5";//事件名称
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("广告", jb);
        GameAnalytics.getInstance().logEvent(eventName, eventValue);
    }
    #endregion

    /// <summary>
    /// Shows the level's tip title and text in a large yellow prompt. Start calls it after 0.5
    /// seconds.
    /// </summary>
    public void button_tgjq()
    {
        GameData.gamedata.gamectrl.TISHIKUANG.da_tishi(GameData.gamedata.JiQiao_BT, GameData.gamedata.JiQiao_NR, Color.yellow, null);
    }


    #region 防刷脚本
    /// <summary>
    /// Returns the stored repeat count only when this level matches the last finished one and fewer
    /// than 100 waves were reached; otherwise it returns 0.
    /// </summary>
    private int fangjiaoben_get()
    {
        int last_map = PlayerPrefs.GetInt("last_map");//上一关
        int lianshua = PlayerPrefs.GetInt("lianshua");
        int nowmap = GameData.gamedata.map;
        if (last_map == nowmap && GameData.gamedata.gamechuguai.now_bo<100)
        {
            return lianshua;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Uses the same test to add one to the count or reset it to 0, then records this level as the
    /// last one, so the next settlement on the same level compares against it.
    /// </summary>
    private void fangjiaoben_set()
    {
        int last_map = PlayerPrefs.GetInt("last_map");
        int lianshua = PlayerPrefs.GetInt("lianshua");
        int nowmap = GameData.gamedata.map;
        if (last_map == nowmap && GameData.gamedata.gamechuguai.now_bo < 100)
        {
            lianshua += 1;
        }
        else
        {
            lianshua = 0;
        }
        PlayerPrefs.SetInt("lianshua", lianshua);
        PlayerPrefs.SetInt("last_map", nowmap);
    }
    #endregion
}
