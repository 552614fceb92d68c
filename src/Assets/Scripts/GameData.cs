/*
 * Runs a tower-defence battle scene: Awake publishes this component as the static
 * GameData.gamedata and registers it for external user messages. Start then either rebuilds a
 * battle from the stored SAVE or sets up a new one from the level table in TD_static, and the
 * per-frame hooks run five tower-boost cooldown buttons, power recharge, a periodic panel toggle
 * and deferred saving. Money, population and similar counters are held only in an encoded form
 * built from TD_static.zz1 and zz2, so every read and write goes through a decoding or encoding
 * property. Save_Game and Load_Game mirror each other, copying counters, moving buildings,
 * monsters, towers, tech levels and map-specific state to and from a SAVE object. Tech bonuses
 * reach towers through keji_ta and xkeji_ta, and object creation and removal are routed to the CHI
 * pool.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Other scripts reach this component through the static gamedata field, which every Awake
/// overwrites, so with two instances the one that woke last is the one everybody sees.
/// </summary>
public class GameData : MonoBehaviour
{

    public string JiQiao_BT;
    public string JiQiao_NR;
    /// <summary>
    /// Cached in Awake so other code can use the transform without calling the property each time.
    /// </summary>
    public Transform tran;
    /// <summary>
    /// Set to the live instance in Awake; new_shezhi and Load_Game read through it, so they only
    /// work after Awake has run.
    /// </summary>
    public static GameData gamedata;

    public Camera camera_1;
    public GameCtrl gamectrl;
    public GameSource gamesource;
    public GameChuguai gamechuguai;

    public Map_guanli MapGuanli;

    public GONGJI JINENG;
    public Game_Victory gamevictory;
    public Game_zuhe gamezuhe;
    public JianZhu[] yidong_jianzhu;
    public Game_Keji[] game_keji;

    /// <summary>
    /// Monster prefabs indexed by the saved model number: Load_Game spawns
    /// Guai[save.guai[i].moxing], so reordering this array makes old saves restore different
    /// monsters.
    /// </summary>
    public GameObject[] Guai;
    /// <summary>
    /// Tower prefabs indexed the same way: Load_Game instantiates Ta[save.ta[i].moxing] for each
    /// saved tower.
    /// </summary>
    public GameObject[] Ta;
    /// <summary>
    /// Effect prefabs addressed by fixed index; Load_Game uses one of them for restored element
    /// monsters.
    /// </summary>
    public GameObject[] Texiao_on;

    public Sprite[] tupian;

    public GameObject[] YJzidan;

    [SerializeField]
    private bool IS_DXC;

    public float DieGuai_Time;

    public Transform dxc_lujing;

    /// <summary>
    /// Level id compared with GK.map entries in TD_static.static_gk to find the level's difficulty,
    /// failure and task data; Load_Game replaces it with save.map, which Save_Game takes from the
    /// active scene's build index.
    /// </summary>
    public int map;

    /// <summary>
    /// zz1 and zz2 live in TD_static, so every encoded property of this class decodes with the same
    /// pair, and changing either one reinterprets every stored counter at once.
    /// </summary>
    private int zz1 { get { return TD_static.zz1; } set { TD_static.zz1 = value; } }
    private int zz2 { get { return TD_static.zz2; } set { TD_static.zz2 = value; } }


    private int money_;
    /// <summary>
    /// Stored as value*zz1+zz2 and read back as (stored-zz2)/zz1; with zz1=6 and zz2=5, setting 250
    /// stores 1505 and reading gives (1505-5)/6 = 250. The stored int must hold value*zz1, so the
    /// usable range is about int.MaxValue/zz1.
    /// </summary>
    public int money { get { return (money_ - zz2) / zz1; } set { money_ = value * zz1 + zz2; } }

    private int nowGuai_;
    /// <summary>
    /// nowGuai, maxGuai, dieGuai and the two population counters below use the same value*zz1+zz2
    /// encoding as money.
    /// </summary>
    public int nowGuai { get { return (nowGuai_ - zz2) / zz1; } set { nowGuai_ = value * zz1 + zz2; } }

    private int maxGuai_;
    public int maxGuai { get { return (maxGuai_ - zz2) / zz1; } set { maxGuai_ = value * zz1 + zz2; } }

    private int dieGuai_;
    public int dieGuai { get { return (dieGuai_ - zz2) / zz1; } set { dieGuai_ = value * zz1 + zz2; } }

    private int ta_renkou_max_;
    public int ta_renkou_max { get { return (ta_renkou_max_ - zz2) / zz1; } set { ta_renkou_max_ = value * zz1 + zz2; } }

    private int ta_renkou_now_;
    public int ta_renkou_now { get { return (ta_renkou_now_ - zz2) / zz1; } set { ta_renkou_now_ = value * zz1 + zz2; } }

    /// <summary>
    /// Plain int, not encoded; Start sets it to the bought starting population, which is the
    /// population maximum without the flat 5.
    /// </summary>
    public int ta_renkou_goumai;

    /// <summary>
    /// Free population slots; with ta_renkou_max 10 and ta_renkou_now 3 this reads 7.
    /// </summary>
    public int ta_renkou_xianzhi { get { return ta_renkou_max - ta_renkou_now; } }

    [SerializeField]
    public GameObject zhishi_jiantou;

    public UI_Top ui_top;

    [SerializeField]
    private Animation save_tishi;

    [SerializeField]
    private BUTTON_nextbo button_newxt_start;

    [SerializeField]
    private AudioSource yinle;

    public bool IS_Texiao_chang;

    public bool IS_Jiadian;

    public bool IS_ShengYin;

    /// <summary>
    /// When true, LateUpdate drops save requests instead of calling Save.
    /// </summary>
    public bool IS_not_SAVE = false;

    /// <summary>
    /// Save request flag: LateUpdate clears it and saves once, so several requests in one frame
    /// produce a single save.
    /// </summary>
    public bool now_save = false;

    /// <summary>
    /// While true, the five boost cooldowns and the recharge timer stop counting down.
    /// </summary>
    public bool Game_stop = false;

    /// <summary>
    /// Movement sensitivity, loaded from PlayerPrefs in new_shezhi with 0.6 as the default.
    /// </summary>
    public float mingandu;

    /// <summary>
    /// Running totals written into and restored from the save; Cick_huantong adds each exchange
    /// payout to tj_tongbi.
    /// </summary>
    public int tj_tongbi;
    public int tj_boss;

    /// <summary>
    /// Exchange limit per battle; huantong_cishu_now counts exchanges made and is saved and
    /// restored.
    /// </summary>
    public int huantong_cishu_max;
    public int huantong_cishu_now;

    /// <summary>
    /// Thirteen slots, each starting at -1.
    /// </summary>
    float[] jingyanbeilv_ = new float[]{
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1
    };
    /// <summary>
    /// The getter hands out the array itself, not a copy, so element writes by callers change this
    /// instance's table; the same holds for ta_maxdengji and ZongJi below.
    /// </summary>
    public float[] jingyanbeilv { get { return jingyanbeilv_; } }

    int[] ta_maxdengji_ = new int[]{
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1
    };
    public int[] ta_maxdengji { get { return ta_maxdengji_; } }

    int[] ZongJi_ = new int[]{
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1
    };
    public int[] ZongJi { get { return ZongJi_; } }

    /// <summary>
    /// Exchanges 1000 of the persistent keyanbi currency for battle money worth 250 plus 50 per
    /// current wave, at most huantong_cishu_max times.
    /// </summary>
    public void Cick_huantong()
    {
        // Once the limit is reached the click does nothing but refresh the UI.
        if (huantong_cishu_now < huantong_cishu_max)
        {
            // The balance check reads the in-memory save data before it is reloaded on the next
            // line.
            if (TD_static.static_GAMEDATASAVE.keyanbi >= 1000)
            {
                // Reloads, deducts and writes back at once, so the 1000 is taken from the freshly
                // loaded data and is persisted even if the battle is never saved.
                TD_static.Load_GAMESAVEDATA();
                TD_static.static_GAMEDATASAVE.keyanbi -= 1000;
                TD_static.Save_GAMEDATASAVE();
                // At wave 4 this grants 250 + 4*50 = 450; the same amount is added to the
                // tj_tongbi total on the next line.
                money += 250 + gamechuguai.now_bo * 50;
                tj_tongbi += 250 + gamechuguai.now_bo * 50;
                huantong_cishu_now += 1;
                gamesource.playsource(2, 1, 1);
                ui_top.top_tishi("使用（1000）银币兑换（" + (250 + gamechuguai.now_bo * 50) + "）铜币.", Color.green);
            }
        }
        // The top bar and exchange display refresh on every click, whether or not the exchange
        // happened.
        ui_top.ui_new();
        ui_top.huantong_ui();
    }

    /// <summary>
    /// Reads the jili boost level from TD_static and shows its button only when the level is above
    /// zero; a level of zero also makes jili_update skip its UI work.
    /// </summary>
    public void jili_new()
    {
        jili = TD_static.jili;
        if (jili > 0)
        {
            gamectrl.UI_SHENGJI.jili_button.gameObject.SetActive(true);
            gamectrl.UI_SHENGJI.jili_zhe.fillAmount = 0;
            // The first use becomes available 60 seconds into the battle, while later cooldowns
            // last 120 - 3*level seconds.
            jili_cd = 60;
        }
        else
        {
            gamectrl.UI_SHENGJI.jili_button.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// jili is the boost level copied from TD_static; jili_cd counts down in scaled seconds, and at
    /// zero or below the boost is ready.
    /// </summary>
    private int jili;
    private float jili_cd;

    /// <summary>
    /// Called from FixedUpdate. It ticks the cooldown and, while the upgrade panel is open, drives
    /// the button state and the cover fill for the tower shown in it.
    /// </summary>
    public void jili_update()
    {
        // The countdown runs even when the level is zero or the panel is closed, and UI_BIANSU.SU
        // scales it with game speed, so at speed 2 a 105-second cooldown ends after about 52 real
        // seconds.
        if (!Game_stop)
            jili_cd -= Time.deltaTime * UI_BIANSU.SU;
        if (jili == 0)
            return;

        if (gamectrl.UI_SHENGJI.gameObject.activeInHierarchy)
        {
            // Towers of the 辅助 and 战术 categories can never take this boost, so the button stays
            // disabled while the cover keeps showing the remaining cooldown.
            if (gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.辅助 || gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.战术)
            {
                gamectrl.UI_SHENGJI.jili_button.interactable = false;
                // The cover shows the remaining share of a full cooldown; at level 5 a full
                // cooldown is 105, so with 60 left fillAmount is 60/105 ≈ 0.57.
                gamectrl.UI_SHENGJI.jili_zhe.fillAmount = jili_cd / (120 - jili * 3);
            }
            else
            {
                if (jili_cd < 0)
                {
                    // Enables the button and clears the cover only on the change to ready, not on
                    // every tick.
                    if (!gamectrl.UI_SHENGJI.jili_button.interactable)
                    {
                        gamectrl.UI_SHENGJI.jili_button.interactable = true;
                        gamectrl.UI_SHENGJI.jili_zhe.fillAmount = 0;
                    }
                }
                else
                {
                    gamectrl.UI_SHENGJI.jili_button.interactable = false;
                    gamectrl.UI_SHENGJI.jili_zhe.fillAmount = jili_cd / (120 - jili * 3);
                }

            }
        }
    }

    /// <summary>
    /// Applies the jili boost to the tower shown in the upgrade panel and restarts the cooldown;
    /// the tower-category limit is enforced only by jili_update disabling the button.
    /// </summary>
    public void jili_click()
    {
        // Ignores clicks while the cooldown is still running.
        if (jili_cd > 0)
            return;
        // At level 5 the cooldown restarts at 120 - 15 = 105 seconds.
        jili_cd = 120 - jili * 3;
        GameObject tadata = gamectrl.UI_SHENGJI.tadata.gameObject;
        // The boost takes effect by adding a JiLi component to the selected tower's GameObject;
        // z_data then refreshes that tower's data.
        tadata.AddComponent<JiLi>();
        gamectrl.UI_SHENGJI.tadata.z_data();
    }

    /// <summary>
    /// Same set-up as jili_new, for the guwu boost level from TD_static.
    /// </summary>
    public void guwu_new()
    {
        guwu = TD_static.guwu;
        if (guwu > 0)
        {
            gamectrl.UI_SHENGJI.guwu_button.gameObject.SetActive(true);
            gamectrl.UI_SHENGJI.guwu_zhe.fillAmount = 0;
            guwu_cd = 60;
        }
        else
        {
            gamectrl.UI_SHENGJI.guwu_button.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// guwu level and its cooldown in scaled seconds; ready at zero or below.
    /// </summary>
    private int guwu;
    private float guwu_cd;
    /// <summary>
    /// Same cooldown and button logic as jili_update, with the full cooldown 120 - 3*guwu.
    /// </summary>
    public void guwu_update()
    {
        if (!Game_stop)
            guwu_cd -= Time.deltaTime * UI_BIANSU.SU;
        if (guwu == 0)
            return;
        if (gamectrl.UI_SHENGJI.gameObject.activeInHierarchy)
        {
            if (gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.辅助 || gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.战术)
            {
                gamectrl.UI_SHENGJI.guwu_button.interactable = false;
                gamectrl.UI_SHENGJI.guwu_zhe.fillAmount = guwu_cd / (120 - guwu * 3);
            }
            else
            {
                if (guwu_cd < 0)
                {
                    if (!gamectrl.UI_SHENGJI.guwu_button.interactable)
                    {
                        gamectrl.UI_SHENGJI.guwu_button.interactable = true;
                        gamectrl.UI_SHENGJI.guwu_zhe.fillAmount = 0;
                    }
                }
                else
                {
                    gamectrl.UI_SHENGJI.guwu_button.interactable = false;
                    gamectrl.UI_SHENGJI.guwu_zhe.fillAmount = guwu_cd / (120 - guwu * 3);
                }

            }
        }
    }

    /// <summary>
    /// Adds a Guwu component to the selected tower and restarts the guwu cooldown at 120 - 3*guwu
    /// seconds.
    /// </summary>
    public void guwu_click()
    {
        if (guwu_cd > 0)
            return;
        guwu_cd = 120 - guwu * 3;
        GameObject tadata = gamectrl.UI_SHENGJI.tadata.gameObject;
        tadata.AddComponent<Guwu>();
        gamectrl.UI_SHENGJI.tadata.z_data();
    }


    /// <summary>
    /// Same set-up as jili_new, for the chengzhang boost level from TD_static.
    /// </summary>
    public void chengzhang_new()
    {
        chengzhang = TD_static.chengzhang;
        if (chengzhang > 0)
        {
            gamectrl.UI_SHENGJI.chengzhang_button.gameObject.SetActive(true);
            gamectrl.UI_SHENGJI.chengzhang_zhe.fillAmount = 0;
            chengzhang_cd = 60;
        }
        else
        {
            gamectrl.UI_SHENGJI.chengzhang_button.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// chengzhang level and its cooldown in scaled seconds; ready at zero or below.
    /// </summary>
    private int chengzhang;
    private float chengzhang_cd;
    /// <summary>
    /// Same cooldown and button logic as jili_update, with the full cooldown 120 - 3*chengzhang.
    /// </summary>
    public void chengzhang_update()
    {
        if (!Game_stop)
            chengzhang_cd -= Time.deltaTime * UI_BIANSU.SU;
        if (chengzhang == 0)
            return;
        if (gamectrl.UI_SHENGJI.gameObject.activeInHierarchy)
        {
            if (gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.辅助 || gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.战术)
            {
                gamectrl.UI_SHENGJI.chengzhang_button.interactable = false;
                gamectrl.UI_SHENGJI.chengzhang_zhe.fillAmount = chengzhang_cd / (120 - chengzhang * 3);
            }
            else
            {
                if (chengzhang_cd < 0)
                {
                    if (!gamectrl.UI_SHENGJI.chengzhang_button.interactable)
                    {
                        gamectrl.UI_SHENGJI.chengzhang_button.interactable = true;
                        gamectrl.UI_SHENGJI.chengzhang_zhe.fillAmount = 0;
                    }
                }
                else
                {
                    gamectrl.UI_SHENGJI.chengzhang_button.interactable = false;
                    gamectrl.UI_SHENGJI.chengzhang_zhe.fillAmount = chengzhang_cd / (120 - chengzhang * 3);
                }
            }
        }
    }
    /// <summary>
    /// Adds a ChengZhang component to the selected tower and restarts the chengzhang cooldown.
    /// </summary>
    public void chengzhang_click()
    {
        if (chengzhang_cd > 0)
            return;
        chengzhang_cd = 120 - chengzhang * 3;
        GameObject tadata = gamectrl.UI_SHENGJI.tadata.gameObject;
        tadata.AddComponent<ChengZhang>();
        gamectrl.UI_SHENGJI.tadata.z_data();

    }


    /// <summary>
    /// Same set-up as jili_new, for the tounao boost level from TD_static.
    /// </summary>
    public void tounao_new()
    {
        tounao = TD_static.tounao;
        if (tounao > 0)
        {
            gamectrl.UI_SHENGJI.tounao_button.gameObject.SetActive(true);
            gamectrl.UI_SHENGJI.tounao_zhe.fillAmount = 0;
            tounao_cd = 60;
        }
        else
        {
            gamectrl.UI_SHENGJI.tounao_button.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// tounao level and its cooldown in scaled seconds; ready at zero or below.
    /// </summary>
    private int tounao;
    private float tounao_cd;
    /// <summary>
    /// Same cooldown and button logic as jili_update, with the full cooldown 120 - 3*tounao.
    /// </summary>
    public void tounao_update()
    {
        if (!Game_stop)
            tounao_cd -= Time.deltaTime * UI_BIANSU.SU;
        if (tounao == 0)
            return;
        if (gamectrl.UI_SHENGJI.gameObject.activeInHierarchy)
        {
            if (gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.辅助 || gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.战术)
            {
                gamectrl.UI_SHENGJI.tounao_button.interactable = false;
                gamectrl.UI_SHENGJI.tounao_zhe.fillAmount = tounao_cd / (120 - tounao * 3);
            }
            else
            {
                if (tounao_cd < 0)
                {
                    if (!gamectrl.UI_SHENGJI.tounao_button.interactable)
                    {
                        gamectrl.UI_SHENGJI.tounao_button.interactable = true;
                        gamectrl.UI_SHENGJI.tounao_zhe.fillAmount = 0;
                    }
                }
                else
                {
                    gamectrl.UI_SHENGJI.tounao_button.interactable = false;
                    gamectrl.UI_SHENGJI.tounao_zhe.fillAmount = tounao_cd / (120 - tounao * 3);
                }
            }
        }
    }
    /// <summary>
    /// Adds a Tounao component to the selected tower and restarts the tounao cooldown.
    /// </summary>
    public void tounao_click()
    {
        if (tounao_cd > 0)
            return;
        tounao_cd = 120 - tounao * 3;
        GameObject tadata = gamectrl.UI_SHENGJI.tadata.gameObject;
        tadata.AddComponent<Tounao>();
        gamectrl.UI_SHENGJI.tadata.z_data();
    }


    /// <summary>
    /// Same set-up as jili_new, for the fanwei boost level from TD_static.
    /// </summary>
    public void fanwei_new()
    {
        fanwei = TD_static.fanwei;
        if (fanwei > 0)
        {
            gamectrl.UI_SHENGJI.fanwei_button.gameObject.SetActive(true);
            gamectrl.UI_SHENGJI.fanwei_zhe.fillAmount = 0;
            fanwei_cd = 60;
        }
        else
        {
            gamectrl.UI_SHENGJI.fanwei_button.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// fanwei level and its cooldown in scaled seconds; ready at zero or below.
    /// </summary>
    private int fanwei;
    private float fanwei_cd;
    /// <summary>
    /// Same cooldown and button logic as jili_update, with the full cooldown 120 - 3*fanwei.
    /// </summary>
    public void fanwei_update()
    {
        if (!Game_stop)
            fanwei_cd -= Time.deltaTime * UI_BIANSU.SU;
        if (fanwei == 0)
            return;
        if (gamectrl.UI_SHENGJI.gameObject.activeInHierarchy)
        {
            if (gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.辅助 || gamectrl.UI_SHENGJI.tadata.ta_fl == TA_FL.战术)
            {
                gamectrl.UI_SHENGJI.fanwei_button.interactable = false;
                gamectrl.UI_SHENGJI.fanwei_zhe.fillAmount = fanwei_cd / (120 - fanwei * 3);
            }
            else
            {
                if (fanwei_cd < 0)
                {
                    if (!gamectrl.UI_SHENGJI.fanwei_button.interactable)
                    {
                        gamectrl.UI_SHENGJI.fanwei_button.interactable = true;
                        gamectrl.UI_SHENGJI.fanwei_zhe.fillAmount = 0;
                    }
                }
                else
                {
                    gamectrl.UI_SHENGJI.fanwei_button.interactable = false;
                    gamectrl.UI_SHENGJI.fanwei_zhe.fillAmount = fanwei_cd / (120 - fanwei * 3);
                }
            }
        }
    }
    /// <summary>
    /// Adds a Fanwei component to the selected tower and restarts the fanwei cooldown.
    /// </summary>
    public void fanwei_click()
    {
        if (fanwei_cd > 0)
            return;
        fanwei_cd = 120 - fanwei * 3;
        GameObject tadata = gamectrl.UI_SHENGJI.tadata.gameObject;
        tadata.AddComponent<Fanwei>();
        gamectrl.UI_SHENGJI.tadata.z_data();
    }





    /// <summary>
    /// Towers registered by other code; the list's Count feeds xstc_jc, and a non-empty list keeps
    /// the UI_zhongji panel visible.
    /// </summary>
    private List<TaData> xstc = new List<TaData>();
    public List<TaData> Gs_xstc { get { return xstc; } set { xstc = value; } }
    /// <summary>
    /// Bonus equals ZhongJi(弓)*count/100, capped at 0.4 + 0.03*ZhongJi(弓); with ZhongJi 5 and 10
    /// towers it is 0.5 (cap 0.55), and with 20 towers it is held at 0.55.
    /// </summary>
    public float xstc_jc
    {
        get
        {
            float f = TD_static.ZhongJi(TA_FL.弓) * xstc.Count / 100f;
            if (f > 0.4f + 0.03f * TD_static.ZhongJi(TA_FL.弓))
            {
                f = 0.4f + 0.03f * TD_static.ZhongJi(TA_FL.弓);
            }
            return f;
        }
    }
    private List<TaData> dyck = new List<TaData>();
    public List<TaData> Gs_dyck { get { return dyck; } set { dyck = value; } }
    /// <summary>
    /// Uncapped: ZhongJi(炸弹)*count*0.035, so ZhongJi 4 with 3 towers gives 0.42.
    /// </summary>
    public float dyck_jc
    {
        get
        {
            return TD_static.ZhongJi(TA_FL.炸弹) * dyck.Count * 0.035f;
        }
    }
    private List<TaData> cyjx = new List<TaData>();
    public List<TaData> Gs_cyjx { get { return cyjx; } set { cyjx = value; } }
    /// <summary>
    /// Bonus equals ZhongJi(能量)*count*0.4, capped at 20 + 3*ZhongJi(能量); ZhongJi 5 with 10 towers
    /// gives 20, and with 20 towers 40 is held at the cap of 35.
    /// </summary>
    public float cyjx_jc
    {
        get
        {
            float f = TD_static.ZhongJi(TA_FL.能量) * cyjx.Count * 0.4f;
            if (f > 20 + 3 * TD_static.ZhongJi(TA_FL.能量))
            {
                f = 20 + 3 * TD_static.ZhongJi(TA_FL.能量);
            }
            return f;
        }
    }



    /// <summary>
    /// Towers that add battery capacity; null entries are skipped when summing, so destroyed towers
    /// stop counting without being removed.
    /// </summary>
    List<TaData> MAX_DIAN = new List<TaData>();
    public List<TaData> max_dian { get { return MAX_DIAN; } set { MAX_DIAN = value; } }
    /// <summary>
    /// Recomputed on every read as the sum of dianchi_l over the non-null towers; an empty list
    /// gives 0.
    /// </summary>
    public int Max_DianLiang
    {
        get
        {
            int d = 0;
            for (int i = 0; i < MAX_DIAN.Count; i++)
            {
                if (MAX_DIAN[i] != null)
                {
                    d += MAX_DIAN[i].dianchi_l;
                }
            }
            return d;
        }
    }

    /// <summary>
    /// Stored power in the same value*zz1+zz2 form, but as a float, so decoding does not truncate
    /// fractions.
    /// </summary>
    float Now_DianLiang_;

    public float Now_DianLiang { get { return (Now_DianLiang_ - zz2) / zz1; } set { Now_DianLiang_ = value * zz1 + zz2; } }

    /// <summary>
    /// Towers that generate power; chongdian_update does nothing while this list is empty.
    /// </summary>
    List<TaData> MAX_CDIAN = new List<TaData>();
    public List<TaData> max_cdian { get { return MAX_CDIAN; } set { MAX_CDIAN = value; } }
    /// <summary>
    /// Sum of fadian_l over the non-null generators times 1 + 0.03 per level of the 电-发电效率 tech;
    /// generators totalling 10 with tech level 5 give 10*1.15 = 11.5 per tick.
    /// </summary>
    public float Max_CDianLiang
    {
        get
        {
            float d = 0;
            for (int i = 0; i < MAX_CDIAN.Count; i++)
            {
                if (MAX_CDIAN[i] != null)
                {
                    d += MAX_CDIAN[i].fadian_l;
                }
            }
            d *= 1 + TD_static.Keji("电-发电效率") * 0.03f;
            return d;
        }
    }

    /// <summary>
    /// Seconds until the next recharge step, scaled by game speed like the boost cooldowns.
    /// </summary>
    private float chongdian_cd;

    /// <summary>
    /// Adds one generation amount once per scaled second, clamped to the capacity, and refreshes
    /// the power display after each step.
    /// </summary>
    private void chongdian_update()
    {
        if (!Game_stop)
            chongdian_cd -= Time.deltaTime * UI_BIANSU.SU;
        // Nothing happens until the timer has run out.
        if (chongdian_cd > 0) return;
        if (MAX_CDIAN.Count <= 0)
            return;
        int max = Max_DianLiang;
        // When storage is already full the timer is not reset, so it stays expired and charging
        // resumes on the first tick after capacity rises or power is spent.
        if (Now_DianLiang < max)
        {
            Now_DianLiang += Max_CDianLiang;
            // Clamps overshoot: max 100, now 95 and generation 11.5 give 106.5, which is cut to
            // 100.
            if (Now_DianLiang > max)
            {
                Now_DianLiang = max;
            }
            chongdian_cd = 1;
            ui_top.ui_dianliang();
        }
    }


    /// <summary>
    /// Shown while any of the three bonus tower lists has entries; LateUpdate checks this only
    /// every 200 frames.
    /// </summary>
    public GameObject UI_zhongji;
    private void UI_zhongji_Update()
    {
        if (Gs_xstc.Count > 0 || Gs_dyck.Count > 0 || Gs_cyjx.Count > 0)
        {
            UI_zhongji.SetActive(true);
        }
        else
        {
            UI_zhongji.SetActive(false);
        }
    }

    public static int testi = 0;

    /// <summary>
    /// Runs before Start, so gamedata and the external-message listener exist before any set-up or
    /// loading.
    /// </summary>
    private void Awake()
    {
        tran = this.transform;
        gamedata = this;
        // Registers this object with the method name UserExternalCall, which receives the
        // platform's user messages.
        game.GameUser.getInstance().setListener(this, "UserExternalCall");
        // Keeps the screen from dimming or locking during a battle.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        TD_static.KEJICHI_R();
        // Map managers are optional per scene, so each MapGuanli use in this class is
        // null-guarded.
        if (MapGuanli != null)
            MapGuanli.Awake_();

    }
    // Use this for initialization
    void Start()
    {
        // The element-monster list is static, so entries left from a previous scene are dropped
        // before any monster is restored.
        GuaiData.yuansu_guai.Clear();
        new_shezhi();
        // The load flag is cleared before loading so the next scene start does not load the same
        // save again.
        if (TD_static.IS_load)
        {
            TD_static.IS_load = false;
            SAVE s = Load();
            Load_Game(s);
        }
        else
        {
            // New battle: take the chosen difficulty from TD_static and look up this map's level
            // entry.
            gamechuguai.nandu = TD_static.nandu;
            GK gk = null;
            // Without a level table no battle can be set up, so it plays a sound, resets time
            // scale and returns to scene 0.
            if (TD_static.static_gk == null)
            {
                gamesource.playsource(8, 1, 1);
                Time.timeScale = 1;
                SceneManager.LoadScene(0);
                return;
            }
            for (int i = 0; i < TD_static.static_gk.Count; i++)
            {
                if (TD_static.static_gk[i].map == map)
                {
                    gk = TD_static.static_gk[i];
                    break;
                }
            }
            // Takes the level's difficulty coefficient for the chosen difficulty index; GongJi
            // later in Start may replace it.
            gamechuguai.nandu_xishu = gk.get_nandu[gamechuguai.nandu];
            // Starting money is 250, 200 or 150 for difficulty 0, 1 or 2; any other index leaves
            // money unchanged.
            switch (gamechuguai.nandu)
            {
                case 0:
                    money = 250;
                    break;
                case 1:
                    money = 200;
                    break;
                case 2:
                    money = 150;
                    break;

            }
            // Maps 14 and 19 add 150, so on difficulty 0 those maps start with 400 before any
            // chushijin bonus.
            if (map == 14 || map == 19)
            {
                money += 150;
                ui_top.top_tishi("银行赞助启动资金150铜币!", Color.yellow);
            }

            // Failure limit is the level's value for this difficulty plus the global
            // TD_static.guaimax bonus.
            gamevictory.shibai = gk.get_shibai[gamechuguai.nandu] + TD_static.guaimax;
            // Copies the three task definitions; completion state starts empty on a new battle.
            for (int i = 0; i < 3; i++)
            {
                gamevictory.renwu[i].RenWu = gk.get_renwu(gamechuguai.nandu)[i].RenWu;
                gamevictory.renwu[i].Bo = gk.get_renwu(gamechuguai.nandu)[i].Bo;
                gamevictory.renwu[i].RenWu_miaoshu = gk.get_renwu(gamechuguai.nandu)[i].RenWu_miaoshu;
            }
            if (TD_static.chushijin > 0)
            {
                money += TD_static.chushijin;
                ui_top.top_tishi("初始金额 +" + TD_static.chushijin, Color.green);
            }
            // Population max is chushirenkou + hy.rk + 5 and the bought part omits the 5; with 2
            // and 3 the max is 10 and ta_renkou_goumai is 5.
            ta_renkou_max = TD_static.chushirenkou + TD_static.hy.rk + 5;
            ta_renkou_now = 0;
            ta_renkou_goumai = TD_static.chushirenkou + TD_static.hy.rk;
            dieGuai = 0;
            nowGuai = 0;
            Now_DianLiang = 0;
        }
        // From here on, both new and loaded battles run the same set-up.
        TD_static.Load_GAMESAVEDATA();
        ui_top.ui_new();
        ui_top.huantong_ui();
        ui_top.uitext_bo(gamechuguai.now_bo);
        gamevictory.renwuK_shezhi();
        jili_new();
        guwu_new();
        chengzhang_new();
        tounao_new();
        fanwei_new();

        // Runs after both start paths so that, when its flag is set, its nandu_xishu value
        // replaces the one just set or loaded.
        GongJi();

        // Resets the game-speed multiplier that scales every cooldown and recharge timer.
        UI_BIANSU.SU = 1;

        if (MapGuanli != null)
        {
            MapGuanli.Start_();
            // Reapplies the tech levels that Load_Game kept in game_keji_bf, after
            // MapGuanli.Start_(), so the loaded values are what remain after that call; it needs
            // at least game_keji.Length saved entries.
            if (game_keji_bf.Count > 0 && game_keji.Length > 0)
            {
                for (int i = 0; i < game_keji.Length; i++)
                {
                    game_keji[i].keji_now = game_keji_bf[i];
                    print("载入" + game_keji_bf[i] + game_keji[i]);
                }
            }
        }

    }

    /// <summary>
    /// Unity reports the fixed timestep as Time.deltaTime inside FixedUpdate, so the cooldowns and
    /// recharge all advance by fixed steps.
    /// </summary>
    void FixedUpdate()
    {
        jili_update();
        guwu_update();
        chengzhang_update();
        tounao_update();
        fanwei_update();
        chongdian_update();

    }

    void LateUpdate()
    {

        // The bonus panel check runs once every 200 frames instead of every frame.
        if (Time.frameCount % 200 == 0)
        {
            UI_zhongji_Update();
        }
        // Consumes the save request so that saving happens once at the end of the frame, after all
        // updates have changed state.
        if (now_save)
        {
            now_save = false;
            if (!IS_not_SAVE)
            {
                Save();
            }
        }
    }

    /// <summary>
    /// Time.time at which monsters may next be pushed.
    /// </summary>
    float guaimove_time = 0;

    /// <summary>
    /// 防止怪物卡堆积，每隔5秒推一下
    /// </summary>
    public void guaimove()
    {
        // Calls from other code between pushes are ignored until 5 seconds of Time.time have
        // passed.
        if (Time.time > guaimove_time)
        {
            // Calls fh on every registered monster's Guai_GO.
            foreach (KeyValuePair<string, GuaiData> keyvalue in CHI.Get_CHI.CHI_MapGuaidata)
            {
                keyvalue.Value.guaigo.fh();
            }
            guaimove_time = Time.time + 5;
        }
    }

    /// <summary>
    /// Skills waiting on the quick-skill button; entries that have become null are removed by
    /// hao_kuaijie_.
    /// </summary>
    public List<JiNeng> hao_kjj;
    public hao_kuaijie hao_kj;
    /// <summary>
    /// 发光
    /// </summary>
    public void hao_kuaijie_()
    {
        // Stepping i back after each removal keeps the index on the item that moved into the freed
        // slot, so consecutive nulls are all removed.
        for (int i = 0; i < hao_kjj.Count; i++)
        {
            if (hao_kjj[i] == null)
            {
                hao_kjj.Remove(hao_kjj[i]);
                i--;
            }
        }
        // The quick-skill button is visible only while at least one live skill remains.
        if (hao_kjj.Count > 0)
            hao_kj.gameObject.SetActive(true);
        else
            hao_kj.gameObject.SetActive(false);
    }

    [SerializeField]
    public List<OBJ_TIME> CHI_GameObject = new List<OBJ_TIME>();

    public bool IS_Xuetiao = true;
    public bool IS_Texiao = true;
    public bool IS_Jingbao = true;

    /// <summary>
    /// Tech levels kept from Load_Game so Start can apply them again after MapGuanli.Start_().
    /// </summary>
    public List<int> game_keji_bf = new List<int>();

    public Game_xkj game_xkj = new Game_xkj();

    /// <summary>
    /// Reads display, sound and input settings from PlayerPrefs into this object, the audio
    /// listener and the music source.
    /// </summary>
    public void new_shezhi()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so each toggle reads as off until a
        // non-zero value has been stored.
        if (PlayerPrefs.GetInt("IS_Texiao") == 0)
        {
            IS_Texiao = false;
        }
        else
        {
            IS_Texiao = true;
        }

        if (PlayerPrefs.GetInt("IS_Jingbao") == 0)
        {
            IS_Jingbao = false;
        }
        else
        {
            IS_Jingbao = true;
        }


        // IS_Xuetiao also sets IS_Texiao_chang, and the xuetiao object is shown when the setting
        // is 0 and hidden when it is non-zero.
        if (PlayerPrefs.GetInt("IS_Xuetiao") == 0)
        {
            IS_Texiao_chang = false;
            IS_Xuetiao = false;
            ui_top.xuetiao.gameObject.SetActive(true);
        }
        else
        {
            IS_Texiao_chang = true;
            IS_Xuetiao = true;
            ui_top.xuetiao.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("IS_Jiadian") == 0)
        {
            IS_Jiadian = false;
        }
        else
        {
            IS_Jiadian = true;
        }

        if (PlayerPrefs.GetInt("IS_Shengyin") == 0)
        {
            AudioListener.volume = 0;
            IS_ShengYin = false;
        }
        else
        {
            AudioListener.volume = 1;
            IS_ShengYin = true;
        }

        // Music plays at 0.2 volume when on, and sound effects at full listener volume.
        if (PlayerPrefs.GetInt("IS_Yinle") == 0)
        {
            yinle.volume = 0;
        }
        else
        {
            yinle.volume = 0.2f;
        }


        // Writes the 0.6 default on first run so later reads find the key.
        if (PlayerPrefs.HasKey("YIDONG_MINGAN"))
        {
            gamedata.mingandu = PlayerPrefs.GetFloat("YIDONG_MINGAN");
        }
        else
        {
            PlayerPrefs.SetFloat("YIDONG_MINGAN", 0.6f);
            gamedata.mingandu = 0.6f;
        }
    }


    /// <summary>
    /// Spawns through the CHI pool; callers should release objects with shan_GameObject rather than
    /// destroying them.
    /// </summary>
    public GameObject chu_GameObject(GameObject chu, Vector3 p1, Quaternion r1 = default)
    {
        return CHI.Get_CHI.chu_GameObject(chu, p1, r1);
    }

    /// <summary>
    /// Gives an object back to the CHI pool.
    /// </summary>
    public void shan_GameObject(GameObject shan)
    {
        CHI.Get_CHI.shan_GameObject(shan);
    }

    /// <summary>
    /// 存档
    /// </summary>
    public void Save()
    {
        // The save key is the user id plus a fixed suffix, so each account has one battle slot
        // that every save overwrites.
        IOHelper.SetData(TD_static.gameid + "zhandou_save", gamedata.Save_Game());
        save_tishi.Play();
    }

    public SAVE Load()
    {
        // Returns whatever IOHelper stores under the same key, cast to SAVE.
        return (SAVE)IOHelper.GetData(TD_static.gameid + "zhandou_save", typeof(SAVE));
    }


    /// <summary>
    /// Builds a SAVE snapshot of the whole battle without changing any live state.
    /// </summary>
    public SAVE Save_Game()
    {
        SAVE save = new SAVE();

        // The display name is the current local date and time.
        save.name = "" + DateTime.Now.ToString("yyyy/MM/dd - HH:mm:ss");
        // Stores the scene's build index, which Load_Game then matches against GK.map to find the
        // level entry.
        save.map = SceneManager.GetActiveScene().buildIndex;
        // The pair is saved alongside decoded values, so the save holds plain numbers and the
        // loader can restore the same pair.
        save.zz1 = zz1;
        save.zz2 = zz2;

        save.zd_cs = TD_static.ZD_CS;

        // The getters decode, so money and the other counters are written in their plain form.
        save.money = money;
        save.huantong_cishu_now = huantong_cishu_now;
        save.tj_tongbi = tj_tongbi;
        save.tj_boss = tj_boss;
        save.now_guai = nowGuai;
        save.die_guai = dieGuai;
        save.ta_renkou_max = ta_renkou_max;
        save.ta_renkou_now = ta_renkou_now;
        save.ta_renkou_goumai = ta_renkou_goumai;
        save.Now_DianLiang = Now_DianLiang;
        save.bo = gamechuguai.now_bo;
        save.nandu = gamechuguai.nandu;
        save.nandu_xishu = gamechuguai.nandu_xishu;
        save.duoguai = TD_static.Static_duoguai;
        save.duoguai_nd = TD_static.static_duoguai_nd;
        save.gjn = gamechuguai.gjn;
        save.now_xiaobo = gamechuguai.Get_now_xiaobo();
        save.chuguai_ing = gamechuguai.chuguai_ing;
        save.game_start = gamechuguai.game_start;

        save.renwu1 = gamevictory.renwu[0].IS_wancheng;
        save.renwu2 = gamevictory.renwu[1].IS_wancheng;
        save.renwu3 = gamevictory.renwu[2].IS_wancheng;
        save.shibai = gamevictory.shibai;

        // Saves position and current target for each moving building in array order; Load_Game
        // restores them by the same index.
        for (int i = 0; i < yidong_jianzhu.Length; i++)
        {
            JianZhu_save js = new JianZhu_save();
            js.positon_x = yidong_jianzhu[i].transform.position.x;
            js.positon_y = yidong_jianzhu[i].transform.position.y;
            js.positon_z = yidong_jianzhu[i].transform.position.z;
            js.go_x = yidong_jianzhu[i].yinqin.now_go.x;
            js.go_y = yidong_jianzhu[i].yinqin.now_go.y;
            js.go_z = yidong_jianzhu[i].yinqin.now_go.z;
            save.jianzhu.Add(js);
        }

        // Every registered monster is saved with transform, target waypoint, stats, poison state
        // and skill.
        foreach (GuaiData guaidata in CHI.Get_CHI.CHI_MapGuaidata.Values)
        {
            GUAI_save guai = new GUAI_save();
            guai.moxing = guaidata.moxing;
            guai.positon_x = guaidata.transform.position.x;
            guai.positon_y = guaidata.transform.position.y;
            guai.positon_z = guaidata.transform.position.z;
            guai.rotation_x = guaidata.transform.rotation.x;
            guai.rotation_y = guaidata.transform.rotation.y;
            guai.rotation_z = guaidata.transform.rotation.z;
            guai.rotation_w = guaidata.transform.rotation.w;
            guai.scale_x = guaidata.transform.localScale.x;
            guai.scale_y = guaidata.transform.localScale.y;
            guai.scale_z = guaidata.transform.localScale.z;

            // Assumes each monster carries a Guai_GO component whose now_go is the waypoint it is
            // heading to.
            Guai_GO guaigo = guaidata.GetComponent<Guai_GO>();
            guai.now_go_x = guaigo.now_go.x;
            guai.now_go_y = guaigo.now_go.y;
            guai.now_go_z = guaigo.now_go.z;

            guai.chenghao = guaidata.chenghao;
            guai.Guai_Xing = guaidata.Guai_Xing;
            guai.Hp_max = guaidata.Hp_max;
            guai.Hp_now = guaidata.Hp_now;
            guai.hujia_leixing = guaidata.hujia_leixing;
            guai.Hujia = guaidata.hujia_;
            guai.Mokang = guaidata.mokang_;
            guai.max_speed = guaidata.max_speed;
            guai.money = guaidata.money;
            guai.caidian = guaidata.caidian;
            guai.Renkou = guaidata.Renkou;
            guai.shangkou = guaidata.Shang_buff;
            guai.yuansu = guaidata.yuansu;
            guai.you = guaidata.you;

            guai.du_sh = guaidata.Du.du_sh;
            guai.du_time = guaidata.Du.du_time;

            guai.guai_jineng = guaidata.guai_jineng.get_guai_jineng;
            save.guai.Add(guai);
        }

        foreach (TaData tadata in CHI.Get_CHI.CHI_Tadata.Values)
        {
            // Towers without a base are left out of the save.
            if (tadata.diji != null)
            {
                TA_save ta = new TA_save();
                ta.moxing = tadata.moxing;
                ta.suoding = tadata.suoding;
                // The saved position is the base's, not the tower's; Load_Game finds the base by
                // it and places the tower on the base.
                ta.positon_x = tadata.diji.transform.position.x;
                ta.positon_y = tadata.diji.transform.position.y;
                ta.positon_z = tadata.diji.transform.position.z;
                ta.rotation_x = tadata.transform.rotation.x;
                ta.rotation_y = tadata.transform.rotation.y;
                ta.rotation_z = tadata.transform.rotation.z;
                ta.rotation_w = tadata.transform.rotation.w;
                ta.JICHU_gongJi = tadata.JICHU_gongJi;
                ta.JICHU_sudu = tadata.JICHU_sudu;
                ta.JICHU_fanwei = tadata.JICHU_fanwei;
                ta.JICHU_jineng = tadata.JICHU_jineng;
                ta.ZUEIHOU_gongji = tadata.ZUEIHOU_gongji;
                ta.ZUEIHOU_sudu = tadata.ZUEIHOU_sudu;
                ta.ZUEIHOU_fanwei = tadata.ZUEIHOU_fanwei;
                ta.ZUEIHOU_jineng = tadata.ZUEIHOU_jineng;
                ta.DNACANG_MAX = tadata.DNACANG_MAX;
                ta.DNACANG_HUANDAN_sudu = tadata.DNACANG_HUANDAN_sudu;
                ta.jingyan_beishu = tadata.jingyan_beishu;
                ta.zong_dengji = tadata.zong_dengji;
                ta.dengji = tadata.dengji;
                ta.exp = tadata.exp;
                ta.SJD_Now = tadata.SJD_Now;
                ta.shengzhi_1 = tadata.shengzhi_1;
                ta.shengzhi_2 = tadata.shengzhi_2;
                ta.shengzhi_3 = tadata.shengzhi_3;
                ta.Shadi = tadata.Shadi;
                ta.ShaBoss = tadata.shaboss;
                ta.mairu_money = tadata.mairu_money;
                ta.maichu_money = tadata.maichu_money;
                ta.maichu_money_you = tadata.maichu_money_you_;
                for (int i = 0; i < tadata.sueiji.Count; i++)
                {
                    ta.sueiji.Add(tadata.sueiji[i].get_jineng);
                }

                // A base whose building has a yinqin belongs to a moving building, so the tower is
                // saved as a building index and base index instead of relying only on position.
                DIJI d = tadata.diji.GetComponent<DIJI>();
                if (d.g_jianzhu.yinqin != null)
                {
                    ta.IS_YD = true;
                    for (int i = 0; i < yidong_jianzhu.Length; i++)
                    {
                        if (yidong_jianzhu[i] == d.g_jianzhu)
                        {
                            ta.YD_on = i;
                            break;
                        }
                    }
                    // Uses YD_on from the loop above; if no building matched, YD_on keeps its
                    // default value.
                    for (int i = 0; i < yidong_jianzhu[ta.YD_on].get_diji.Length; i++)
                    {
                        if (yidong_jianzhu[ta.YD_on].get_diji[i] == d)
                        {
                            ta.diji_on = i;
                            break;
                        }
                    }
                }
                else
                {
                    ta.IS_YD = false;
                }
                save.ta.Add(ta);
            }
        }

        // Tech levels are saved in game_keji array order.
        if (game_keji.Length > 0)
        {
            for (int i = 0; i < game_keji.Length; i++)
            {
                save.gamekeji.Add(game_keji[i].keji_now);
                print("保存");
            }
        }

        // The truthiness test is true only when this map's tu15 controller exists; which of the
        // three shops the fourth shop leads to is saved as 1, 2 or 3.
        if (gamechuguai.tu15)
        {
            save.sx = gamechuguai.tu15.sx;
            save.fhz = gamechuguai.tu15.fanghuzhao.gedang_now;
            save.fhz_money = gamechuguai.tu15.fanghuzhao.poduen_jiangli;
            save.fhz_boshu = gamechuguai.tu15.fanghuzhao.boshu;
            // Compares the fourth shop's first next waypoint with each shop's transform; if none
            // matches, zb_shangdian is left at its default.
            if (gamechuguai.tu15.Guaiwu_shangdian_4.next_lubiao[0] == gamechuguai.tu15.Guaiwu_shangdian_1.transform)
            {
                save.zb_shangdian = 1;
            }
            else if (gamechuguai.tu15.Guaiwu_shangdian_4.next_lubiao[0] == gamechuguai.tu15.Guaiwu_shangdian_2.transform)
            {
                save.zb_shangdian = 2;
            }
            else if (gamechuguai.tu15.Guaiwu_shangdian_4.next_lubiao[0] == gamechuguai.tu15.Guaiwu_shangdian_3.transform)
            {
                save.zb_shangdian = 3;
            }

        }

        // tu16 writes into the same fhz, fhz_money and fhz_boshu fields that tu15 uses.
        if (gamechuguai.tu16)
        {
            save.fhz = gamechuguai.tu16.fanghuzhao.gedang_now;
            save.fhz_money = gamechuguai.tu16.fanghuzhao.poduen_jiangli;
            save.fhz_boshu = gamechuguai.tu16.fanghuzhao.boshu;
        }

        if (MapGuanli != null)
        {
            // Copies each cell's mod from the live grid into an array sized by Map_size.
            save.Map_Chi = new MapMod[MapGuanli.Map_size.x, MapGuanli.Map_size.y];
            for (int x = 0; x < MapGuanli.Map_chi.GetLength(0); x++)
            {
                for (int y = 0; y < MapGuanli.Map_chi.GetLength(1); y++)
                {
                    save.Map_Chi[x, y] = MapGuanli.Map_chi[x, y].mod;
                    // Prints the total cell count once per cell.
                    print(save.Map_Chi.Length);
                }
            }


            // The road-block and tower-base counts, their current values and the reward tables are
            // copied for Load_Game to put back.
            save.Luzhang = MapGuanli.Luzhang;
            save.Taji_1 = MapGuanli.Taji_1;
            save.Taji_2 = MapGuanli.Taji_2;
            save.Taji_4 = MapGuanli.Taji_4;
            save.Taji_6 = MapGuanli.Taji_6;

            save.Luzhang_now = MapGuanli.Luzhang_now;
            save.Taji_1_now = MapGuanli.Taji_1_now;
            save.Taji_2_now = MapGuanli.Taji_2_now;
            save.Taji_4_now = MapGuanli.Taji_4_now;
            save.Taji_6_now = MapGuanli.Taji_6_now;

            save.jianglibiao = MapGuanli.jianglibiao;
            save.jiangliliqu = MapGuanli.jiangliliqu;
        }
        return save;
    }

    /// <summary>
    /// 载入游戏
    /// </summary>
    public void Load_Game(SAVE save)
    {
        // Restores state from a SAVE in a fixed order: the encoding pair, counters, level data,
        // map grid, buildings, monsters, towers, tech and map extras.
        map = save.map;
        // zz1 and zz2 must be set before any encoded property is written; a save holding 0 for
        // both gets 6 and 5, so decoding never divides by zero.
        if (save.zz1 == 0 && save.zz2 == 0)
        {
            zz1 = 6;
            zz2 = 5;
        }
        else
        {
            zz1 = save.zz1;
            zz2 = save.zz2;
        }

        // Counters are assigned after the pair is in place, so they are re-encoded with it.
        TD_static.ZD_CS = save.zd_cs;

        money = save.money;
        huantong_cishu_now = save.huantong_cishu_now;
        tj_tongbi = save.tj_tongbi;
        tj_boss = save.tj_boss;
        nowGuai = save.now_guai;
        dieGuai = save.die_guai;
        ta_renkou_max = save.ta_renkou_max;
        ta_renkou_now = save.ta_renkou_now;
        ta_renkou_goumai = save.ta_renkou_goumai;
        Now_DianLiang = save.Now_DianLiang;
        gamechuguai.now_bo = save.bo;
        gamechuguai.nandu = save.nandu;
        gamechuguai.nandu_xishu = save.nandu_xishu;
        TD_static.Static_duoguai = save.duoguai;
        TD_static.static_duoguai_nd = save.duoguai_nd;

        gamechuguai.gjn = save.gjn;
        gamechuguai.Set_now_xiaobo(save.now_xiaobo);
        gamechuguai.chuguai_ing = save.chuguai_ing;
        // Task definitions come from the level table, not the save; if no entry matches, the tasks
        // keep their scene values.
        GK gk = null;
        for (int i = 0; i < TD_static.static_gk.Count; i++)
        {
            if (TD_static.static_gk[i].map == map)
            {
                gk = TD_static.static_gk[i];
                break;
            }
        }
        if (gk != null)
        {
            for (int i = 0; i < 3; i++)
            {
                gamevictory.renwu[i].RenWu = gk.get_renwu(gamechuguai.nandu)[i].RenWu;
                gamevictory.renwu[i].Bo = gk.get_renwu(gamechuguai.nandu)[i].Bo;
                gamevictory.renwu[i].RenWu_miaoshu = gk.get_renwu(gamechuguai.nandu)[i].RenWu_miaoshu;
            }
        }

        // Saved completion flags are replayed through renwuwancheng so the task UI and effects
        // update as in play.
        if (save.renwu1)
            gamedata.gamevictory.renwuwancheng(0);
        if (save.renwu2)
            gamedata.gamevictory.renwuwancheng(1);
        if (save.renwu3)
            gamedata.gamevictory.renwuwancheng(2);
        // The saved failure limit replaces the level default, keeping the guaimax bonus it had
        // when saved.
        gamevictory.shibai = save.shibai;
        if (MapGuanli != null)
        {
            MapGuanli.Luzhang = save.Luzhang;
            MapGuanli.Luzhang_now = save.Luzhang_now;
            MapGuanli.Taji_1 = save.Taji_1;
            MapGuanli.Taji_1_now = save.Taji_1_now;
            MapGuanli.Taji_2 = save.Taji_2;
            MapGuanli.Taji_2_now = save.Taji_2_now;
            MapGuanli.Taji_4 = save.Taji_4;
            MapGuanli.Taji_4_now = save.Taji_4_now;
            MapGuanli.Taji_6 = save.Taji_6;
            MapGuanli.Taji_6_now = save.Taji_6_now;
            MapGuanli.jianglibiao = save.jianglibiao;
            MapGuanli.jiangliliqu = save.jiangliliqu;
            // Assumes the saved grid fits the live Map_chi; each cell takes its saved mod through
            // pipei_mod.
            for (int i = 0; i < save.Map_Chi.GetLength(0); i++)
            {
                for (int j = 0; j < save.Map_Chi.GetLength(1); j++)
                {
                    MapGuanli.Map_chi[i, j].pipei_mod(save.Map_Chi[i, j]);
                }
            }
        }

        // Buildings are restored by index, so yidong_jianzhu must have at least as many entries,
        // in the same order, as when saving.
        for (int i = 0; i < save.jianzhu.Count; i++)
        {

            // The building is moved while inactive and then reactivated.
            yidong_jianzhu[i].gameObject.SetActive(false);
            yidong_jianzhu[i].transform.position = new Vector3(save.jianzhu[i].positon_x, save.jianzhu[i].positon_y, save.jianzhu[i].positon_z);
            yidong_jianzhu[i].gameObject.SetActive(true);
            yidong_jianzhu[i].yinqin.now_go = new Vector3(save.jianzhu[i].go_x, save.jianzhu[i].go_y, save.jianzhu[i].go_z);
            // Resumes the building's path toward the saved target.
            yidong_jianzhu[i].yinqin.go_nextlubiao(yidong_jianzhu[i].yinqin.now_go);
        }

        // Each monster is spawned from the pool with its saved transform, registered, given its
        // saved stats, then sent on to its saved waypoint.
        for (int i = 0; i < save.guai.Count; i++)
        {
            Vector3 p = new Vector3(save.guai[i].positon_x, save.guai[i].positon_y, save.guai[i].positon_z);
            Quaternion r = new Quaternion(save.guai[i].rotation_x, save.guai[i].rotation_y, save.guai[i].rotation_z, save.guai[i].rotation_w);
            Vector3 s = new Vector3(save.guai[i].scale_x, save.guai[i].scale_y, save.guai[i].scale_z);

            GuaiData guaidata = CHI.Get_CHI.Instantiate_GuaiData(save.guai[i].moxing, Guai[save.guai[i].moxing], p, r);
            guaidata.transform.localScale = s;

            // Registration puts the monster into CHI_MapGuaidata, the same dictionary guaimove and
            // Save_Game walk.
            CHI.Get_CHI.ADD_Guaidata(guaidata);

            guaidata.moxing = save.guai[i].moxing;
            guaidata.chenghao = save.guai[i].chenghao;
            guaidata.Guai_Xing = save.guai[i].Guai_Xing;
            guaidata.Hp_max = save.guai[i].Hp_max;
            guaidata.Hp_now = save.guai[i].Hp_now;
            guaidata.hujia_leixing = save.guai[i].hujia_leixing;
            guaidata.hujia_ = save.guai[i].Hujia;
            guaidata.mokang_ = save.guai[i].Mokang;
            guaidata.max_speed = save.guai[i].max_speed;
            guaidata.money = save.guai[i].money;
            guaidata.caidian = save.guai[i].caidian;
            guaidata.Renkou = save.guai[i].Renkou;
            guaidata.Shang_buff = save.guai[i].shangkou;
            guaidata.yuansu = save.guai[i].yuansu;
            // Element monsters get their effect again, and Remove before Add keeps the static list
            // free of duplicates.
            if (save.guai[i].yuansu)
            {
                gamedata.chu_GameObject(gamedata.Texiao_on[47], guaidata.transform.position, new Quaternion()).GetComponent<texiao>().NEW(guaidata.gameObject);
                GuaiData.yuansu_guai.Remove(guaidata);
                GuaiData.yuansu_guai.Add(guaidata);
                guaidata.yuansu = true;
            }

            guaidata.you = save.guai[i].you;

            guaidata.Du.du_sh = save.guai[i].du_sh;
            guaidata.Du.du_time = save.guai[i].du_time;

            guaidata.guai_jineng.set_guai_jineng = save.guai[i].guai_jineng;
            guaidata.guai_jineng.set_guaidata = guaidata;
            // Shield skills run their effect again on load; every skill gets its visual effect on
            // the next line.
            if (guaidata.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.小护罩 || guaidata.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.大护罩)
            {
                guaidata.guai_jineng.xiaoguo(guaidata);
            }
            guaidata.guai_jineng.texiao(guaidata);

            Vector3 v = new Vector3(save.guai[i].now_go_x, save.guai[i].now_go_y, save.guai[i].now_go_z);
            guaidata.guaigo.go_nextlubiao(v);
        }

        // Each tower needs its base found first: by index for moving buildings, otherwise by a
        // physics search at the saved position.
        for (int i = 0; i < save.ta.Count; i++)
        {
            Vector3 p = new Vector3(save.ta[i].positon_x, save.ta[i].positon_y, save.ta[i].positon_z);
            Quaternion r = new Quaternion(save.ta[i].rotation_x, save.ta[i].rotation_y, save.ta[i].rotation_z, save.ta[i].rotation_w);
            GameObject diji = null;
            if (save.ta[i].IS_YD)
            {
                diji = yidong_jianzhu[save.ta[i].YD_on].get_diji[save.ta[i].diji_on].gameObject;

                // Bases that hold a tower are inactive, which keeps later physics searches from
                // picking them again.
                diji.SetActive(false);
            }
            else
            {
                // Unity's OverlapSphere finds only active colliders; a match needs the DIJI tag
                // and a position exactly equal to the saved one, so the base must sit where it was
                // when saved.
                Collider[] colliders = Physics.OverlapSphere(p, 10.0f);
                for (int t = 0; t < colliders.Length; t++)
                {
                    if (colliders[t].tag == "DIJI" && colliders[t].transform.position == p)
                    {
                        diji = colliders[t].gameObject;
                        colliders[t].gameObject.SetActive(false);
                        break;
                    }
                }
            }

            // The tower is created at the base's current position with the saved rotation, and
            // takes the base's parent so it moves with a moving building.
            GameObject ta = Instantiate(Ta[save.ta[i].moxing], diji.transform.position, r);

            TaData tadata = ta.GetComponent<TaData>();
            tadata.moxing = save.ta[i].moxing;
            tadata.suoding = save.ta[i].suoding;
            ta.transform.parent = diji.transform.parent;
            tadata.diji = diji;
            tadata.JICHU_gongJi = save.ta[i].JICHU_gongJi;
            tadata.JICHU_sudu = save.ta[i].JICHU_sudu;
            tadata.JICHU_fanwei = save.ta[i].JICHU_fanwei;
            tadata.JICHU_jineng = save.ta[i].JICHU_jineng;
            tadata.ZUEIHOU_gongji = save.ta[i].ZUEIHOU_gongji;
            tadata.ZUEIHOU_sudu = save.ta[i].ZUEIHOU_sudu;
            tadata.ZUEIHOU_fanwei = save.ta[i].ZUEIHOU_fanwei;
            tadata.ZUEIHOU_jineng = save.ta[i].ZUEIHOU_jineng;
            tadata.SJD_Now = save.ta[i].SJD_Now;
            tadata.shengzhi_1 = save.ta[i].shengzhi_1;
            tadata.shengzhi_2 = save.ta[i].shengzhi_2;
            tadata.shengzhi_3 = save.ta[i].shengzhi_3;
            tadata.jingyan_beishu = save.ta[i].jingyan_beishu;
            tadata.zong_dengji = save.ta[i].zong_dengji;
            tadata.dengji = save.ta[i].dengji;
            tadata.exp = save.ta[i].exp;
            tadata.DNACANG_MAX = save.ta[i].DNACANG_MAX;
            tadata.DNACANG_HUANDAN_sudu = save.ta[i].DNACANG_HUANDAN_sudu;
            tadata.Shadi = save.ta[i].Shadi;
            tadata.shaboss = save.ta[i].ShaBoss;
            tadata.mairu_money = save.ta[i].mairu_money;
            tadata.maichu_money = save.ta[i].maichu_money;
            tadata.maichu_money_you_ = save.ta[i].maichu_money_you;

            // Skills are rebuilt from their saved ids with set_jineng bound to this tower.
            for (int t = 0; t < save.ta[i].sueiji.Count; t++)
            {
                JiNeng j = new JiNeng();
                j.set_jineng(save.ta[i].sueiji[t], tadata);
                tadata.sueiji.Add(j);
            }
            // Links the base to its tower, then calls pp on the building and ZJJN on the tower.
            DIJI d = diji.GetComponent<DIJI>();
            d.tadata = tadata;
            d.g_jianzhu.pp();
            tadata.ZJJN();
        }
        // Keeps the tech levels for Start to apply again after MapGuanli.Start_().
        if (save.gamekeji.Count > 0)
        {
            game_keji_bf = save.gamekeji;
        }

        // Applies tech levels now as well; save.gamekeji needs at least game_keji.Length entries.
        if (game_keji.Length > 0)
        {
            for (int i = 0; i < game_keji.Length; i++)
            {
                game_keji[i].keji_now = save.gamekeji[i];
                print("载入" + save.gamekeji[i] + game_keji[i]);
            }
        }

        if (gamechuguai.tu15)
        {
            gamechuguai.tu15.sx = save.sx;
            gamechuguai.tu15.fanghuzhao.gedang_now = save.fhz;
            gamechuguai.tu15.fanghuzhao.poduen_jiangli = save.fhz_money;
            gamechuguai.tu15.fanghuzhao.boshu = save.fhz_boshu;
            // A shield with nothing left to block has its effect hidden.
            if (gamechuguai.tu15.fanghuzhao.gedang_now == 0)
            {
                gamechuguai.tu15.fanghuzhao.texiao_.SetActive(false);
            }
            // Points the fourth shop's route back at the saved shop; any other zb_shangdian value
            // keeps the scene's route.
            if (save.zb_shangdian == 1)
            {
                gamechuguai.tu15.Guaiwu_shangdian_4.next_lubiao = new Transform[1] { gamechuguai.tu15.Guaiwu_shangdian_1.transform };
            }
            else if (save.zb_shangdian == 2)
            {
                gamechuguai.tu15.Guaiwu_shangdian_4.next_lubiao = new Transform[1] { gamechuguai.tu15.Guaiwu_shangdian_2.transform };
            }
            else if (save.zb_shangdian == 3)
            {
                gamechuguai.tu15.Guaiwu_shangdian_4.next_lubiao = new Transform[1] { gamechuguai.tu15.Guaiwu_shangdian_3.transform };
            }

            // sxxianshi runs after the saved sx has been applied.
            gamechuguai.tu15.sxxianshi();
        }

        if (gamechuguai.tu16)
        {
            gamechuguai.tu16.fanghuzhao.gedang_now = save.fhz;
            gamechuguai.tu16.fanghuzhao.poduen_jiangli = save.fhz_money;
            gamechuguai.tu16.fanghuzhao.boshu = save.fhz_boshu;
        }

        // A battle saved after it had started is started again through the next-wave button.
        if (save.game_start)
        {
            button_newxt_start.button_start();
        }
    }

    /// <summary>
    /// Scales a tower's base stats by the global tech multipliers, then by its category's special
    /// tech; int stats are cut toward zero after each step.
    /// </summary>
    public void keji_ta(TaData ta)
    {
        // With JICHU_gongJi 100 and a multiplier of 1.2 this gives 120; a 弓 tower with teshu 5
        // then gets (int)(120*1.05) = 126.
        ta.JICHU_gongJi = (int)(ta.JICHU_gongJi * TD_static.ta_Gongji(ta.ta_fl));
        ta.JICHU_jineng = (int)(ta.JICHU_jineng * TD_static.zhihui(ta.ta_fl));
        // Only one category branch below matches a tower, so each tower gets at most one category
        // bonus besides the general attack and intelligence scaling.
        if (ta.ta_fl == TA_FL.枪)
        {
            ta.JICHU_sudu = ta.JICHU_sudu * (1 + TD_static.teshu(ta.ta_fl) * 0.01f);
            ta.DNACANG_MAX = (int)(ta.DNACANG_MAX * (1 + TD_static.teshu(ta.ta_fl) * 0.10f));
        }
        if (ta.ta_fl == TA_FL.弓)
        {
            ta.JICHU_gongJi = (int)(ta.JICHU_gongJi * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
            ta.JICHU_jineng = (int)(ta.JICHU_jineng * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
        }
        if (ta.ta_fl == TA_FL.近战)
        {
            ta.JICHU_gongJi = (int)(ta.JICHU_gongJi * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
            ta.JICHU_fanwei = (int)(ta.JICHU_fanwei * (1 + TD_static.teshu(ta.ta_fl) * 0.02f));
        }
        if (ta.ta_fl == TA_FL.炸弹)
        {
            ta.JICHU_gongJi = (int)(ta.JICHU_gongJi * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
            ta.JICHU_jineng = (int)(ta.JICHU_jineng * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
            ta.DNACANG_HUANDAN_sudu = ta.DNACANG_HUANDAN_sudu * (1 + TD_static.teshu(ta.ta_fl) * 0.02f);
        }
        if (ta.ta_fl == TA_FL.喷射)
        {
            ta.DNACANG_MAX = (int)(ta.DNACANG_MAX * (1 + TD_static.teshu(ta.ta_fl) * 0.20f));
        }
        // For 辅助 and 战术 the fuzhu_fanwei value is used directly as a fraction, not scaled by 0.01
        // as teshu is.
        if (ta.ta_fl == TA_FL.辅助 || ta.ta_fl == TA_FL.战术)
        {
            ta.JICHU_fanwei = (int)(ta.JICHU_fanwei * (1 + TD_static.fuzhu_fanwei(ta.ta_fl)));
        }
        if (ta.ta_fl == TA_FL.能量)
        {
            ta.DNACANG_HUANDAN_sudu = ta.DNACANG_HUANDAN_sudu * (1 + TD_static.teshu(ta.ta_fl) * 0.01f);
        }
        if (ta.ta_fl == TA_FL.资源)
        {
            ta.JICHU_gongJi = (int)(ta.JICHU_gongJi * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
            ta.JICHU_jineng = (int)(ta.JICHU_jineng * (1 + TD_static.teshu(ta.ta_fl) * 0.01f));
        }
        if (ta.ta_fl == TA_FL.实习生)
        {
            ta.JICHU_jineng = (int)(ta.JICHU_jineng * (1 + TD_static.zhihui(ta.ta_fl) * 0.01f));
        }
    }

    /// <summary>
    /// Sets the flat bonus fields x_gj, x_hd, x_gs, x_fw, x_dc and x_zh from the tech unlocks in
    /// the persistent save; fields are assigned rather than added, so calling it twice gives the
    /// same result.
    /// </summary>
    public void xkeji_ta(TaData ta)
    {

        switch (ta.ta_fl)
        {
            case TA_FL.枪:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("枪-基础攻击"))
                {
                    ta.x_gj = 10;
                }
                break;
            case TA_FL.弓:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("弓-快速填充"))
                {
                    // Percentage unlocks are 10% of the tower's current value, so the result
                    // depends on whether keji_ta has already scaled it.
                    ta.x_hd = ta.DNACANG_HUANDAN_sudu * 0.1f;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("弓-快速射击"))
                {
                    ta.x_gs = ta.jichu_sudui2 * 0.1f;
                }
                break;
            case TA_FL.近战:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("近战-基础攻击"))
                {
                    ta.x_gj = 10;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("近战-基础范围"))
                {
                    ta.x_fw = 5;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("近战-基础攻速"))
                {
                    ta.x_gs = ta.jichu_sudui2 * 0.1f;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("近战-基础体力"))
                {
                    ta.x_dc = 20;
                }
                break;
            case TA_FL.炸弹:

                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("炸弹-基础攻击"))
                {
                    ta.x_gj = 30;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("炸弹-弹仓"))
                {
                    ta.x_dc = 1;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("炸弹-基础智慧"))
                {
                    ta.x_zh = 10;
                }
                break;
            case TA_FL.喷射:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("喷-换弹速度"))
                {
                    ta.x_hd = ta.DNACANG_HUANDAN_sudu * 0.1f;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("喷-弹仓"))
                {
                    ta.x_dc = 20;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("喷-基础智慧"))
                {
                    ta.x_zh = 10;
                }
                break;
            case TA_FL.辅助:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("辅助-基础范围"))
                {
                    ta.x_fw = 5;
                }
                break;
            case TA_FL.战术:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("战术-基础范围"))
                {
                    ta.x_fw = 5;
                }
                break;
            case TA_FL.能量:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("能量-快速充能"))
                {
                    ta.x_hd = ta.DNACANG_HUANDAN_sudu * 0.1f;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("能量-基础智慧"))
                {
                    ta.x_zh = 30;
                }
                break;
            case TA_FL.资源:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("资源-基础攻击"))
                {
                    ta.x_gj = 10;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("资源-基础智慧"))
                {
                    ta.x_zh = 20;
                }
                break;
            case TA_FL.电:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("电-基础攻击"))
                {
                    ta.x_gj = 30;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("电-基础智慧"))
                {
                    ta.x_zh = 30;
                }
                break;
            case TA_FL.实习生:
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("实习生-基础智慧"))
                {
                    ta.x_zh = 30;
                }
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("实习生-基础弹夹"))
                {
                    ta.x_dc = 2;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reloads the persistent save and compares its two currencies with the zj_jinbi and zj_yinbi
    /// values stored beside them.
    /// </summary>
    void GongJi()
    {
        TD_static.Load_GAMESAVEDATA();

        // With zj_jinbi at 2000, gamebi above 10000 sets the flag; the same happens when keyanbi
        // is more than 1000 above zj_yinbi.
        if (TD_static.static_GAMEDATASAVE.gamebi > TD_static.static_GAMEDATASAVE.zj_jinbi + 8000 || TD_static.static_GAMEDATASAVE.keyanbi > TD_static.static_GAMEDATASAVE.zj_yinbi + 1000)
        {
            PlayerPrefs.SetInt("gongji_dqzb", 1);
            TD_static.GongJi = true;
        }

        // Once the PlayerPrefs flag is 1 it is never cleared here, so every later battle, loaded
        // or new, gets difficulty coefficient 10.
        if(PlayerPrefs.HasKey("gongji_dqzb") && PlayerPrefs.GetInt("gongji_dqzb")==1)
        {
            print("开始游戏存档");
            gamechuguai.nandu_xishu = 10;
            TD_static.GongJi = true;
            PlayerPrefs.SetInt("gongji_dqzb", 1);
        }
    }

    /// <summary>
    /// Receives platform messages as strings, turns them into a dictionary and returns to scene 0
    /// for the listed codes.
    /// </summary>
    void UserExternalCall(string msg)
    {
        Debug.Log("UserExternalCall(" + msg + ")");
        Dictionary<string, string> dic = game.GameUtil.stringToDictionary(msg);

        // The dictionary indexer throws KeyNotFoundException when code or msg is missing, and
        // Convert.ToInt32 throws when code is not an integer.
        int _code = Convert.ToInt32(dic["code"]);
        string _msg = dic["msg"];

        switch (_code)
        {
            case 2: //切换账号
                // A user-switch message only reloads when the active user id differs from the one
                // this battle was started with.
                if (TD_static.gameid != game.GameUser.getInstance().getUserID())
                {
                    SceneManager.LoadScene(0);
                }
                break;
            case 7: //用户取消购买
                SceneManager.LoadScene(0);
                break;
            // Code 15 also returns to scene 0.
            case 15:
                SceneManager.LoadScene(0);
                break;
        }

    }

}
