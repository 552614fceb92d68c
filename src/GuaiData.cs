/*
 * Holds an enemy's stats and status effects, turns incoming hits into reduced damage, and applies
 * that damage along with slowdowns, tinting and death rewards. The hit entry points shoushang,
 * mofashanghai, zhenshi_shanghai and SH only add to update_SH. FixedUpdate then calls SH_update,
 * which subtracts the total from Hp_now or calls siwang. Once per second of game time, FixedUpdate
 * also ticks the timed effects in chixu, recomputes the movement factor and refreshes the tint.
 * new_guai_shezhi loads fresh stats and clears carried-over state, and siwang pays out rewards
 * before passing the instance to CHI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class GuaiData : MonoBehaviour
{
    /// <summary>
    /// Cached in Awake. Leida_Remove uses it as the key to drop this enemy from each tower's leida
    /// list.
    /// </summary>
    private Collider this_collider;

    public float CHI_TIME;

    public Transform tran;

    public GameObject MX;

    public Guai_GO guaigo;

    public int moxing;

    public GameObject guai_die;

    public string guai_name;

    public string chenghao;

    public int Guai_Xing;

    public xuetiao xuetiao;

    public long Hp_max;

    /// <summary>
    /// Starts at Hp_max in new_guai, is capped at Hp_max by ziliao, and reaching it with queued
    /// damage makes SH_update call siwang.
    /// </summary>
    public long Hp_now;

    public ShuXing hujia_leixing;

    /// <summary>
    /// Base armor before reductions. Read the effective value through Hujia, as SH does.
    /// </summary>
    public int hujia_;

    public int mokang_;

    /// <summary>
    /// wumian and momian count tenths of damage removed: wumian 3 makes physical hits 7/10 as
    /// strong. Either one above zero also makes the other damage type 14/10 as strong.
    /// </summary>
    public int wumian;

    public int momian;

    public NavMeshAgent nav;

    public float max_speed;

    public int money;

    public int caidian;

    public int Renkou;

    public Guai_JiNeng guai_jineng;

    public bool die;

    public int Shang_buff;

    /// <summary>
    /// A read counter driven by dongjie_, not a duration.
    /// </summary>
    public int dongjie;

    /// <summary>
    /// While positive, SH adds an extra multiplier to physical and magic hits, and the speed factor
    /// gains 0.5.
    /// </summary>
    public float dianci_time;

    public int xingbiao;

    public int xingyin;

    /// <summary>
    /// Burn fuel spent by you_huo, one or more per tick. While above zero it also takes 0.1 off the
    /// speed factor and tints the model.
    /// </summary>
    public int you;

    public bool you_huo_dianran;

    /// <summary>
    /// Percent cut applied to every heal in ziliao.
    /// </summary>
    public int zhiliaojianban;

    public TaData you_tadata;

    public bool xingyun;

    /// <summary>
    /// When dianciti_buff is positive and dianciti is set, siwang deals dianchiti_SH magic damage
    /// to nearby enemies, credited to dianciti.
    /// </summary>
    public int dianciti_buff;

    public long dianchiti_SH;

    public TaData dianciti;

    public TaData shangban_tadata;

    public float shangban_time;

    /// <summary>
    /// Damage per second of the shangban effect. shangban_j and shangban_k are subtracted from
    /// Hujia and mokang while it lasts.
    /// </summary>
    public int shangban_sh;

    public int shangban_buff;

    public int shangban_j;

    public int shangban_k;

    public bool shangban_zhenshi;

    /// <summary>
    /// Stacks used by the three-argument SH: each physical or magic hit removes one and adds
    /// xuqiu_shjs to that hit's multiplier.
    /// </summary>
    public int xuqiu;

    /// <summary>
    /// Also scales the dianci bonus: SH adds TD_static.ZhongJi(TA_FL.电) times 0.2 while dianci_time
    /// is positive.
    /// </summary>
    public const float xuqiu_shjs = 0.2f;

    public float Cyuyan_time;

    /// <summary>
    /// Armor and resist reductions that Cyuyan zeroes once Cyuyan_time runs out.
    /// </summary>
    public int Cyuyan_j;

    public int Cyuyan_k;

    public bool yuansu;

    public float fushi_time;

    /// <summary>
    /// Growth of fushi_jia per second of effect time. fushi_jia, truncated, is subtracted from
    /// mokang.
    /// </summary>
    public float fushi_x;

    public float fushi_jia;

    public bool IS_fanghuzhao;

    public Fangyuzhao fanghuzhao;

    /// <summary>
    /// Time.time at which FixedUpdate runs the next status tick.
    /// </summary>
    private float zhuangtai_time;

    public UnityEngine.Renderer[] renderers;

    /// <summary>
    /// Damage queued by SH since the last SH_update. tadata_SH is the most recent source, so it
    /// gets the kill credit.
    /// </summary>
    public long update_SH;

    public TaData tadata_SH;

    public du Du = new du();

    public bing Bing = new bing();

    /// <summary>
    /// Each zs_ list holds active effects whose INT[0] or FLOAT[0] is one contribution. The hj, mk,
    /// rd, xr and xf getters take only the largest, so two sources of one kind do not add up.
    /// </summary>
    [NonSerialized]
    public List<JiNeng> zs_hj = new List<JiNeng>();

    [NonSerialized]
    public List<JiNeng> zs_mk = new List<JiNeng>();

    [NonSerialized]
    public List<JiNeng> zs_rd = new List<JiNeng>();

    [NonSerialized]
    public List<JiNeng> zs_xr = new List<JiNeng>();

    [NonSerialized]
    public List<JiNeng> zs_xf = new List<JiNeng>();

    /// <summary>
    /// Last factor written by speed_jisuan, after clamping and after UI_BIANSU.SU is applied.
    /// </summary>
    private float now_speed = 1f;

    /// <summary>
    /// Shared by all instances. siwang and new_guai remove an instance from it and clear its yuansu
    /// flag.
    /// </summary>
    public static List<GuaiData> yuansu_guai = new List<GuaiData>();

    public GuaiData()
    {
    }

    private void Awake()
    {
        this.this_collider = base.GetComponent<Collider>();
        this.tran = base.transform;
    }

    public int Hujia
    {
        get
        {
            // Example: hujia_ 50, strongest hj 10, shangban_j 5 and Cyuyan_j 0 give 35. Nothing
            // stops the result from going below zero.
            return this.hujia_ - this.hj - this.shangban_j - this.Cyuyan_j;
        }
        set
        {
            this.hujia_ = value;
        }
    }

    public int mokang
    {
        get
        {
            // Same pattern as Hujia, but fushi_jia_ also lowers magic resist as corrosion builds
            // up.
            return this.mokang_ - this.fushi_jia_ - this.mk - this.shangban_k - this.Cyuyan_k;
        }
        set
        {
            this.mokang_ = value;
        }
    }

    public bool dongjie_
    {
        // Each read advances dongjie. Reads 1 to 9 return false, and the tenth returns true and
        // restarts the count, so a caller polling it gets true once every ten reads.
        get
        {
            this.dongjie++;
            if (this.dongjie <= 9)
            {
                return false;
            }
            this.dongjie = 0;
            return true;
        }
    }

    public int fushi_jia_
    {
        get
        {
            // Drops the fraction, so 2.9 accumulated corrosion removes 2 resist.
            return (int)this.fushi_jia;
        }
    }

    public int hj
    {
        get
        {
            // An empty list gives 0. Because num starts at 0, entries of zero or below never
            // change the result.
            if (this.zs_hj.Count <= 0)
            {
                return 0;
            }
            int num = 0;
            for (int i = 0; i < this.zs_hj.Count; i++)
            {
                if (this.zs_hj[i].INT[0] > num)
                {
                    num = this.zs_hj[i].INT[0];
                }
            }
            return num;
        }
    }

    public int mk
    {
        get
        {
            if (this.zs_mk.Count <= 0)
            {
                return 0;
            }
            int num = 0;
            for (int i = 0; i < this.zs_mk.Count; i++)
            {
                if (this.zs_mk[i].INT[0] > num)
                {
                    num = this.zs_mk[i].INT[0];
                }
            }
            return num;
        }
    }

    /// <summary>
    /// Same largest-entry rule as hj, reading FLOAT[0]. It is added to the hit multiplier in SH.
    /// </summary>
    public float rd
    {
        get
        {
            if (this.zs_rd.Count <= 0)
            {
                return 0f;
            }
            float single = 0f;
            for (int i = 0; i < this.zs_rd.Count; i++)
            {
                if (this.zs_rd[i].FLOAT[0] > single)
                {
                    single = this.zs_rd[i].FLOAT[0];
                }
            }
            return single;
        }
    }

    /// <summary>
    /// Largest slow in zs_xr, subtracted from the speed factor. xf below adds the largest speed-up
    /// the same way.
    /// </summary>
    public float xr
    {
        get
        {
            if (this.zs_xr.Count <= 0)
            {
                return 0f;
            }
            float single = 0f;
            for (int i = 0; i < this.zs_xr.Count; i++)
            {
                if (this.zs_xr[i].FLOAT[0] > single)
                {
                    single = this.zs_xr[i].FLOAT[0];
                }
            }
            return single;
        }
    }

    public float xf
    {
        get
        {
            if (this.zs_xf.Count <= 0)
            {
                return 0f;
            }
            float single = 0f;
            for (int i = 0; i < this.zs_xf.Count; i++)
            {
                if (this.zs_xf[i].FLOAT[0] > single)
                {
                    single = this.zs_xf[i].FLOAT[0];
                }
            }
            return single;
        }
    }

    private int SX_zt
    {
        // Tick length in seconds. Every status step multiplies it by UI_BIANSU.SU, and FixedUpdate
        // uses it to schedule the next tick.
        get
        {
            return 1;
        }
    }

    private void Update()
    {
        // Runs visibility checks only every tenth frame. Each SetActive call is skipped when the
        // object is already in the wanted state.
        if (Time.frameCount % 10 == 0)
        {
            // The health bar shows only when bars are turned on and IS_camera_y_150 is false.
            if (GameData.gamedata.IS_Xuetiao && !GameData.gamedata.gamectrl.IS_camera_y_150)
            {
                if (!this.xuetiao.gameObject.activeInHierarchy)
                {
                    this.xuetiao.gameObject.SetActive(true);
                }
            }
            else if (this.xuetiao.gameObject.activeInHierarchy)
            {
                this.xuetiao.gameObject.SetActive(false);
            }
            // The model is hidden when IS_camera_y_180 is set or FPS mode is on.
            if (GameData.gamedata.gamectrl.IS_camera_y_180 || FPS.fps_open())
            {
                if (this.MX.gameObject.activeInHierarchy)
                {
                    this.MX.gameObject.SetActive(false);
                }
            }
            else if (!this.MX.gameObject.activeInHierarchy)
            {
                this.MX.gameObject.SetActive(true);
            }
        }
    }

    private void FixedUpdate()
    {
        // Runs before the Game_stop check, so damage already queued still lands while the game is
        // stopped.
        this.SH_update();
        if (GameData.gamedata.Game_stop)
        {
            return;
        }
        if (this.zhuangtai_time < Time.time)
        {
            this.chixu();
            this.LIJI_jiansu_();
            this.yanse();
            // Schedules the next tick SX_zt seconds ahead, so the effects below advance once per
            // second of real time. UI_BIANSU.SU scales how much each tick covers.
            this.zhuangtai_time = Time.time + this.SX_zt;
        }
    }

    private void chixu()
    {
        this.hanbing();
        this.zhongdu();
        this.fushi();
        this.dianci();
        this.you_huo();
        this.shangban();
        this.Cyuyan();
    }

    private void zhongdu()
    {
        // Example with du_sh 10, SU 2 and du_time 3. The first tick deals 20 and leaves 1. On the
        // next tick the step 2 is not below 1, so the remainder deals 10 and ends the poison.
        if (this.Du.du_time > 0f && this.Du.tadata)
        {
            if (this.SX_zt * UI_BIANSU.SU < this.Du.du_time)
            {
                this.Du.du_time = this.Du.du_time - this.SX_zt * UI_BIANSU.SU;
                int num = (int)(this.Du.du_sh * this.SX_zt * UI_BIANSU.SU);
                this.mofashanghai(num, this.Du.tadata);
                return;
            }
            this.mofashanghai((int)(this.Du.du_sh * this.Du.du_time), this.Du.tadata);
            this.Du.du_time = 0f;
            return;
        }
        // Reached when the poison has run out or has no source, and clears its damage so a new
        // poison starts clean.
        this.Du.du_time = 0f;
        this.Du.du_sh = 0;
    }

    private void fushi()
    {
        // When time is up, fushi_jia returns to 0, which gives back all the resist it was
        // removing.
        if (this.fushi_time <= 0f)
        {
            this.fushi_time = 0f;
            this.fushi_x = 0f;
            this.fushi_jia = 0f;
            return;
        }
        this.fushi_jia = this.fushi_jia + this.fushi_x * this.SX_zt * UI_BIANSU.SU;
        this.fushi_time = this.fushi_time - this.SX_zt * UI_BIANSU.SU;
    }

    private void hanbing()
    {
        // bing_sh keeps slowing through LIJI_jiansu_ until the time runs out. Only then is it
        // zeroed.
        if (this.Bing.bing_time > 0f)
        {
            this.Bing.bing_time = this.Bing.bing_time - this.SX_zt * UI_BIANSU.SU;
            return;
        }
        this.Bing.bing_time = 0f;
        this.Bing.bing_sh = 0f;
    }

    private void dianci()
    {
        if (this.dianci_time > 0f)
        {
            this.dianci_time = this.dianci_time - this.SX_zt * UI_BIANSU.SU;
        }
    }

    private void you_huo()
    {
        // The burn needs the flag, at least one fuel and a source tower. Failing any of these
        // turns the flag off.
        if (!this.you_huo_dianran || this.you < 1 || this.you_tadata == null)
        {
            this.you_huo_dianran = false;
            return;
        }
        // The step is rounded down but never below 1, so at least one fuel burns each tick.
        int num = (int)(this.SX_zt * UI_BIANSU.SU);
        if (num < 1)
        {
            num = 1;
        }
        // Example: you 5, zong_jineng 32 and step 1 give 5*32/16 = 10 true fire damage, and you
        // drops to 4.
        long zongshang = this.you * this.you_tadata.zong_jineng / 16 * num;
        this.SH(2, zongshang, this.you_tadata, ShuXing.火);
        this.you = this.you - num;
        if (this.you <= 0)
        {
            this.you_huo_dianran = false;
        }
    }

    private void shangban()
    {
        // Runs out on time or on a lost source tower, and clears every shangban field, including
        // the armor and resist cuts.
        if (this.shangban_time <= 0f || this.shangban_tadata == null)
        {
            this.shangban_time = 0f;
            this.shangban_sh = 0;
            this.shangban_buff = 0;
            this.shangban_j = 0;
            this.shangban_k = 0;
            this.shangban_tadata = null;
            this.shangban_zhenshi = false;
            return;
        }
        this.shangban_time = this.shangban_time - this.SX_zt * UI_BIANSU.SU;
        // shangban_zhenshi chooses between magic damage, which mokang reduces, and true damage,
        // which ignores it.
        int num = (int)(this.shangban_sh * this.SX_zt * UI_BIANSU.SU);
        if (!this.shangban_zhenshi)
        {
            this.mofashanghai(num, this.shangban_tadata);
            return;
        }
        this.zhenshi_shanghai(num, this.shangban_tadata);
    }

    private void Cyuyan()
    {
        // Only counts down. The cuts are removed on the first tick after the time has reached
        // zero.
        if (this.Cyuyan_time > 0f)
        {
            this.Cyuyan_time = this.Cyuyan_time - this.SX_zt * UI_BIANSU.SU;
            return;
        }
        this.Cyuyan_j = 0;
        this.Cyuyan_k = 0;
    }

    private void guai_jineng_shezhi_1()
    {
        // Drops any shield first, applies a skill of the 一次 type once, then always calls texiao.
        this.IS_fanghuzhao = false;
        this.fanghuzhao = null;
        if (this.guai_jineng.get_guai_jineng != Guai_JiNeng_enum.无 && this.guai_jineng.leixing() == Guai_JiNeng_leixing.一次)
        {
            this.guai_jineng.xiaoguo(this);
        }
        this.guai_jineng.texiao(this);
    }

    private void guai_jineng_die()
    {
        // Only a skill of the 死亡 type acts here. siwang calls this after the killer is credited.
        if (this.guai_jineng.get_guai_jineng != Guai_JiNeng_enum.无 && this.guai_jineng.leixing() == Guai_JiNeng_leixing.死亡)
        {
            this.guai_jineng.xiaoguo(this);
        }
    }

    /// <summary>
    /// The three wrappers choose SH's damage type: 0 physical, 1 magic, 2 true.
    /// </summary>
    public void shoushang(long shang, TaData tadata)
    {
        this.SH(0, shang, tadata);
    }

    public void mofashanghai(long shang, TaData tadata)
    {
        this.SH(1, shang, tadata);
    }

    public void zhenshi_shanghai(long shang, TaData tadata)
    {
        this.SH(2, shang, tadata);
    }

    public void SH(int S_LEI, long S, TaData tadata)
    {
        // The source tower's JY_data is credited with the raw amount before any reduction.
        tadata.JY_data = tadata.JY_data + S;
        float beishu = 1f;
        switch (S_LEI)
        {
            case 0:
            {
                // Physical damage uses armor reduced by the tower's zong_pojia percent: Hujia 50
                // with zong_pojia 20 feeds 40 into TD_static.hujia_jisuan_shanghai. One is added
                // to its result.
                S = 1 + TD_static.hujia_jisuan_shanghai(this.hujia_leixing, this.Hujia * (100 - tadata.zong_pojia) / 100, tadata.shuxing, S);
                if (this.wumian > 0)
                {
                    S = S * (10 - this.wumian) / 10;
                }
                if (this.momian > 0)
                {
                    S = S * 14 / 10;
                }
                if (this.rd > 0f)
                {
                    beishu += this.rd;
                }
                if (this.dianci_time > 0f)
                {
                    beishu = beishu + TD_static.ZhongJi(TA_FL.电) * xuqiu_shjs;
                }
                // This stack bonus exists only in this overload. The four-argument SH neither adds
                // nor uses xuqiu.
                if (this.xuqiu > 0)
                {
                    beishu = beishu + xuqiu_shjs;
                    this.xuqiu--;
                }
                if (beishu > 1f)
                {
                    // The multiplier is applied as a whole-number percentage. A multiplier of 1.5
                    // turns 200 into 200*150/100 = 300.
                    S = S * (long)(beishu * 100f) / 100;
                }
                break;
            }
            case 1:
            {
                // Magic damage uses mokang directly, with no armor piercing. momian reduces it and
                // wumian raises it, the mirror of the physical case.
                S = 1 + TD_static.hujia_jisuan_shanghai(this.hujia_leixing, this.mokang, tadata.shuxing, S);
                if (this.momian > 0)
                {
                    S = S * (10 - this.momian) / 10;
                }
                if (this.wumian > 0)
                {
                    S = S * 14 / 10;
                }
                if (this.rd > 0f)
                {
                    beishu += this.rd;
                }
                if (this.dianci_time > 0f)
                {
                    beishu = beishu + TD_static.ZhongJi(TA_FL.电) * xuqiu_shjs;
                }
                if (this.xuqiu > 0)
                {
                    beishu = beishu + xuqiu_shjs;
                    this.xuqiu--;
                }
                if (beishu > 1f)
                {
                    S = S * (long)(beishu * 100f) / 100;
                }
                break;
            }
            case 2:
            {
                // True damage goes only through TD_static.zhenshi_shanghai, with no immunity,
                // multiplier or +1 step.
                S = TD_static.zhenshi_shanghai(this.hujia_leixing, tadata.shuxing, S);
                break;
            }
        }
        // Every hit, including an unknown S_LEI that leaves S unchanged, queues at least 1 damage.
        if (S <= 0)
        {
            S = 1;
        }
        this.update_SH = this.update_SH + S;
        this.tadata_SH = tadata;
    }

    /// <summary>
    /// Same as the three-argument SH, but the given attribute replaces tadata.shuxing, as you_huo
    /// does with ShuXing.火, and xuqiu stacks are left alone.
    /// </summary>
    public void SH(int S_LEI, long S, TaData tadata, ShuXing tadata_shuxing)
    {
        tadata.JY_data = tadata.JY_data + S;
        float beishu = 1f;
        switch (S_LEI)
        {
            case 0:
            {
                S = 1 + TD_static.hujia_jisuan_shanghai(this.hujia_leixing, this.Hujia * (100 - tadata.zong_pojia) / 100, tadata_shuxing, S);
                if (this.wumian > 0)
                {
                    S = S * (10 - this.wumian) / 10;
                }
                if (this.momian > 0)
                {
                    S = S * 14 / 10;
                }
                if (this.rd > 0f)
                {
                    beishu += this.rd;
                }
                if (this.dianci_time > 0f)
                {
                    beishu = beishu + TD_static.ZhongJi(TA_FL.电) * xuqiu_shjs;
                }
                if (beishu > 1f)
                {
                    S = S * (long)(beishu * 100f) / 100;
                }
                break;
            }
            case 1:
            {
                S = 1 + TD_static.hujia_jisuan_shanghai(this.hujia_leixing, this.mokang, tadata_shuxing, S);
                if (this.momian > 0)
                {
                    S = S * (10 - this.momian) / 10;
                }
                if (this.wumian > 0)
                {
                    S = S * 14 / 10;
                }
                if (this.rd > 0f)
                {
                    beishu += this.rd;
                }
                if (this.dianci_time > 0f)
                {
                    beishu = beishu + TD_static.ZhongJi(TA_FL.电) * xuqiu_shjs;
                }
                if (beishu > 1f)
                {
                    S = S * (long)(beishu * 100f) / 100;
                }
                break;
            }
            case 2:
            {
                S = TD_static.zhenshi_shanghai(this.hujia_leixing, tadata_shuxing, S);
                break;
            }
        }
        if (S <= 0)
        {
            S = 1;
        }
        this.update_SH = this.update_SH + S;
        this.tadata_SH = tadata;
    }

    public void SH_update()
    {
        // A negative queued total is treated as 1 damage, not as healing.
        if (this.update_SH < 0)
        {
            this.update_SH = 1;
        }
        if (this.update_SH <= 0)
        {
            return;
        }
        // Example: 300 queued on 1000 Hp_now leaves 700. Queued damage of 1000 or more kills
        // instead.
        if (this.update_SH < this.Hp_now)
        {
            this.Hp_now -= this.update_SH;
            this.xuetiao.newxuetiao();
        }
        else
        {
            this.siwang(this.tadata_SH);
            // The killer also gets a fifteenth of Hp_max as JY_data: 3000 max HP gives 200.
            long hpmax = this.Hp_max / 15;
            if (hpmax > 0)
            {
                this.tadata_SH.JY_data += hpmax;
            }
        }
        // Cleared after every applied batch, so each hit is counted once.
        this.update_SH = 0;
    }

    public void ziliao(long zhi)
    {
        // Example: a heal of 200 with zhiliaojianban 25 restores 150, and Hp_now is then capped at
        // Hp_max.
        zhi = zhi * (100 - this.zhiliaojianban) / 100;
        this.Hp_now = this.Hp_now + zhi;
        if (this.Hp_now > this.Hp_max)
        {
            this.Hp_now = this.Hp_max;
        }
        this.xuetiao.newxuetiao();
    }

    public void yanse()
    {
        Color se = new Color();
        // One color wins in this order: stun, then poison, then frost, then burning, then fuel. 霸体
        // turns stun, frost and the no-effect case red.
        if (this.Bing.bing_time > 0f || this.Du.du_time > 0f || this.guaigo.xuanyun_time > 0f || this.you_huo_dianran || this.you > 0)
        {
            if (this.guaigo.xuanyun_time > 0f)
            {
                if (this.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.霸体)
                {
                    se = Color.red;
                }
                else
                {
                    se = Color.yellow;
                }
            }
            else if (this.Du.du_time > 0f)
            {
                se = Color.green;
            }
            else if (this.Bing.bing_time > 0f)
            {
                if (this.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.霸体)
                {
                    se = Color.red;
                }
                else
                {
                    se = new Color(0.5f, 0.5f, 1f, 1f);
                }
            }
            else if (this.you_huo_dianran)
            {
                se = Color.red;
            }
            else if (this.you > 0)
            {
                se = new Color(0.15f, 0f, 0.3f, 1f);
            }
        }
        else if (this.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.霸体)
        {
            se = Color.red;
        }
        else
        {
            se = Color.white;
        }
        // Only the first material of each renderer is recolored.
        for (int i = 0; i < this.renderers.Length; i++)
        {
            this.renderers[i].materials[0].color = se;
        }
    }

    private void speed_jisuan(float xishu)
    {
        // The floor is applied before UI_BIANSU.SU, so enemies never drop below a fifth of base
        // speed before game-speed scaling.
        if (xishu < 0.2f)
        {
            xishu = 0.2f;
        }
        xishu *= UI_BIANSU.SU;
        // Example: max_speed 4, factor 0.5 and SU 1 give speed 2, angularSpeed 1400 and
        // acceleration 100.
        this.nav.speed = this.max_speed * 1f * xishu;
        this.nav.angularSpeed = this.max_speed * 100f * xishu + 1200f;
        this.nav.acceleration = this.max_speed * 10f * xishu + 80f;
        this.now_speed = xishu;
    }

    private void LIJI_jiansu_()
    {
        float xishu = 1f;
        // 霸体 ignores every slow and speed-up and keeps the factor at 1.
        if (this.guai_jineng.get_guai_jineng != Guai_JiNeng_enum.霸体)
        {
            if (this.you > 0)
            {
                xishu = xishu - 0.1f;
            }
            // Example: bing_sh 0.3 and strongest xr 0.2 with nothing else give 0.5. xf, dianci and
            // the fuel and Cyuyan penalties then move it up or down.
            xishu = xishu - this.Bing.bing_sh;
            xishu = xishu - this.xr;
            xishu = xishu + this.xf;
            if (this.Cyuyan_time > 0f)
            {
                xishu = xishu - 0.3f;
            }
            if (this.dianci_time > 0f)
            {
                xishu = xishu + 0.5f;
            }
        }
        // Skips the agent update when the stored factor equals the new one. The stored factor is
        // after the clamp and the SU scaling, while xishu here is before both.
        if (this.now_speed != xishu)
        {
            this.speed_jisuan(xishu);
        }
    }

    /// <summary>
    /// Same factor as LIJI_jiansu_, but always pushes it to the agent without the equality check.
    /// </summary>
    public void LIJI_jiansu()
    {
        float xishu = 1f;
        if (this.guai_jineng.get_guai_jineng != Guai_JiNeng_enum.霸体)
        {
            if (this.you > 0)
            {
                xishu = xishu - 0.1f;
            }
            xishu = xishu - this.Bing.bing_sh;
            xishu = xishu - this.xr;
            xishu = xishu + this.xf;
            if (this.Cyuyan_time > 0f)
            {
                xishu = xishu - 0.3f;
            }
            if (this.dianci_time > 0f)
            {
                xishu = xishu + 0.5f;
            }
        }
        this.speed_jisuan(xishu);
    }

    public void siwang(TaData tadata)
    {
        // Returns early for an enemy that is already dead, so rewards are paid once, and when
        // there is no killer to credit.
        if (this.die || tadata == null)
        {
            return;
        }
        // If this enemy is the current focus target, the focus marker is cleared and a notice is
        // shown.
        if (GameData.gamedata.gamectrl.UI_DIREN.jihuo == this)
        {
            GameData.gamedata.gamectrl.UI_DIREN.jihuo = null;
            GameData.gamedata.gamectrl.UI_DIREN.jihuo_tub.SetActive(false);
            GameData.gamedata.ui_top.top_tishi("集火目标已清除！", Color.white);
        }
        // Set before the chain damage below. If this enemy's own collider is found in the sphere,
        // the not-dead check skips it.
        this.die = true;
        tadata.Shadi += this.Renkou;
        if (tadata.jingxian != null)
        {
            tadata.jingxian_js(this.Renkou);
        }
        if (tadata.linhun != null)
        {
            tadata.linhun_chufa(this.Renkou);
        }
        tadata.void_shengzhi();
        this.guai_jineng_die();
        if (this.dianciti && this.dianciti_buff > 0)
        {
            // Hits each live enemy that CHI can map from a collider within radius 10, using mask
            // 512, for the stored chain damage.
            Collider[] colliders = Physics.OverlapSphere(base.transform.position, 10f, 512);
            long shang = this.dianchiti_SH;
            for (int i = 0; i < colliders.Length; i++)
            {
                GuaiData guaidata = CHI.Get_CHI.GetChi_Guaidata(colliders[i].gameObject);
                if (guaidata != null && !guaidata.die && this.dianciti)
                {
                    guaidata.mofashanghai(shang, this.dianciti);
                }
            }
            if (!FPS.fps_open() && GameData.gamedata.IS_Texiao)
            {
                GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[59], base.transform.position, default(Quaternion));
            }
        }
        // Hands the instance to CHI before the global counters and money change.
        CHI.Get_CHI.Destroy_GuaiData(this);
        CHI.Get_CHI.Remove_Guaidata(this);
        GameData.gamedata.nowGuai -= this.Renkou;
        GameData.gamedata.dieGuai += this.Renkou;
        GameData.gamedata.gamevictory.tijiaorenwu(3, GameData.gamedata.dieGuai);
        GameData.gamedata.tj_tongbi += this.money;
        GameData.gamedata.money += this.money;
        GameData.gamedata.ui_top.ui_new();
        // Extra rewards apply only when chenghao equals the literal it is compared with.
        if (this.chenghao == "老板")
        {
            GameData.gamedata.gamevictory.tijiaorenwu(2, this.caidian);
            GameData.gamedata.ta_renkou_max++;
            string tishi = string.Empty;
            // Adds 3 each time until shibai reaches 1000 or more. The next such kill then pins it
            // at exactly 1000.
            if (GameData.gamedata.gamevictory.shibai >= 1000)
            {
                tishi = "奖励: 1人口, 怪物上限MAX";
                GameData.gamedata.gamevictory.shibai = 1000;
            }
            else
            {
                tishi = "奖励: 1人口, 3怪物上限";
                GameData.gamedata.gamevictory.shibai += 3;
            }
            if (GameData.gamedata.MapGuanli != null)
            {
                // Chooses the argument to jiangli_lingqu from TD_static.guai_shu_chuguai: 1 when
                // it is 5 or more, otherwise 3.
                if (TD_static.guai_shu_chuguai >= 5)
                {
                    tishi += GameData.gamedata.MapGuanli.jiangli_lingqu(1);
                }
                else
                {
                    tishi += GameData.gamedata.MapGuanli.jiangli_lingqu(3);
                }
            }
            GameData.gamedata.ui_top.top_tishi(tishi, Color.yellow);
            GameData.gamedata.ui_top.ui_new();
            GameData.gamedata.gamevictory.renwuK_shezhi();
            GameData.gamedata.tj_boss++;
            tadata.shaboss++;
        }
        if (!FPS.fps_open())
        {
            CHI.Get_CHI.Instantiate_Guai_DIE(this.guai_die, this.tran.position, this.tran.rotation, this.money);
        }
        // Leaves the shared element list and clears yuansu, so a later new_guai does not try to
        // remove it again.
        if (this.yuansu)
        {
            yuansu_guai.Remove(this);
            this.yuansu = false;
        }
    }

    /// <summary>
    /// Returns a reused instance to a clean state: full health, no statuses, no queued damage and
    /// base speed.
    /// </summary>
    private void new_guai()
    {
        this.Guai_Xing = 0;
        this.Hp_now = this.Hp_max;
        this.die = false;
        this.xuetiao.newxuetiao();
        this.momian = 0;
        this.wumian = 0;
        // Runs after guai_jineng was set by new_guai_shezhi, so the new skill's one-time effect
        // applies.
        this.guai_jineng_shezhi_1();
        this.speed_jisuan(1f);
        this.Du.du_time = 0f;
        this.Du.du_sh = 0;
        this.Bing.bing_time = 0f;
        this.Bing.bing_sh = 0f;
        this.fushi_time = 0f;
        this.fushi_x = 0f;
        this.fushi_jia = 0f;
        this.zs_rd.Clear();
        this.zs_xr.Clear();
        this.zs_xf.Clear();
        this.zs_hj.Clear();
        this.zs_mk.Clear();
        this.Shang_buff = 0;
        this.xingbiao = 0;
        this.xingyin = 0;
        this.xingyun = false;
        this.dianciti_buff = 0;
        this.dianchiti_SH = 0;
        this.dianciti = null;
        this.you = 0;
        this.you_tadata = null;
        this.you_huo_dianran = false;
        this.zhiliaojianban = 0;
        this.shangban_buff = 0;
        this.shangban_sh = 0;
        this.shangban_time = 0f;
        this.shangban_tadata = null;
        this.shangban_j = 0;
        this.shangban_k = 0;
        this.shangban_zhenshi = false;
        this.Cyuyan_j = 0;
        this.Cyuyan_k = 0;
        this.Cyuyan_time = 0f;
        this.dongjie = 0;
        if (this.yuansu)
        {
            yuansu_guai.Remove(this);
        }
        this.yuansu = false;
        this.guaigo.xuanyun_time = 0f;
        this.dianci_time = 0f;
        this.update_SH = 0;
        this.tadata_SH = null;
    }

    /// <summary>
    /// Order matters. Hp_max, max_speed and the skill must be set before new_guai, which copies
    /// Hp_max into Hp_now, computes speed from max_speed and runs the skill setup.
    /// </summary>
    public void new_guai_shezhi(long maxhp, ShuXing hujia_lei, int hujia, int mokang, float max_yidong, int renkou, int _money, string ch, Vector3 daxiao, int caid, Guai_JiNeng_enum guaijineng)
    {
        this.caidian = caid;
        this.chenghao = ch;
        this.Hp_max = maxhp;
        this.hujia_leixing = hujia_lei;
        this.hujia_ = hujia;
        this.mokang_ = mokang;
        this.max_speed = max_yidong;
        this.Renkou = renkou;
        this.money = _money;
        base.transform.localScale = daxiao;
        this.guai_jineng.set_guai_jineng = guaijineng;
        CHI.Get_CHI.ADD_Guaidata(this);
        this.new_guai();
    }

    private void Leida_Remove()
    {
        foreach (TaData tadata in CHI.Get_CHI.CHI_Tadata.Values)
        {
            // Removes the collider from each tower's leida list. Element enemies also leave the
            // yuansu_leida list of towers that have yuansu.
            tadata.leida.leida.Remove(this.this_collider);
            if (this.yuansu && tadata.yuansu != null)
            {
                tadata.leida.yuansu_leida.Remove(this);
            }
        }
    }

    private void OnDisable()
    {
        // Disabling the object, as a reused enemy is, takes it out of tower target lists and the
        // tu16 collection.
        this.Leida_Remove();
        if (GameData.gamedata.gamechuguai.tu16)
        {
            GameData.gamedata.gamechuguai.tu16.Tu16_shouji.Remove_guai(this);
        }
    }
}
