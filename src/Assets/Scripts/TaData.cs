/*
 * Holds one tower's stats and runs its firing loop. Awake snapshots the prefab's bullet, effect
 * and attribute settings. NEW restores them, clears every skill slot and bonus, applies the
 * star-tech base and re-applies each skill in beidong and sueiji, then copies skill numbers and
 * calls z_data to build the totals. Update counts down aura and buff timers, runs meimiao once per
 * game second, turns dealt damage into experience and fires when the cooldown is over. While
 * enabled, the tower is registered in CHI's dictionary by instance id; on disable it leaves
 * GameData's skill lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//防御塔数据
public class TaData : MonoBehaviour
{
    [Header("塔的资料")]
    public string ta_name;
    public string Ta_jieshao;
    public Sprite Ta_LOGO;
    public TA_FL ta_fl;
    public ShuXing shuxing;
    public int fenzhi;//分支
    public int ta_lv;
    public int moxing;//GameData.Ta的下标
    public int renkou;
    public int mairu_money;
    public int maichu_money;
    public int maichu_money_you;//油塔攒下的卖出加成
    public int maichu_money_you_ { get { return maichu_money_you; } set { maichu_money_you = value; } }
    public List<int> Upgrade_weapons = new List<int>();//可进化的塔
    public List<JiNeng> beidong = new List<JiNeng>();//被动技能
    public List<JiNeng> sueiji = new List<JiNeng>();//组合技能

    [Header("部件")]
    public Transform tran;
    public Transform paotai;
    public Transform paokou;
    public Transform paokou_2;
    public Animation paita_donghua;
    public AudioSource shengyin;
    public LeiDa leida;
    public GameObject diji;

    [Header("基础属性")]
    public int JICHU_gongJi;
    public float JICHU_sudu;
    public int JICHU_fanwei;
    public int JICHU_jineng;
    public int DNACANG_MAX;
    public float DNACANG_HUANDAN_sudu;
    public float jingyan_beishu;
    public zidan_leixing zidan_no;
    public zidan_leixing B_zidan_no;
    public zidan_xiaoguo xiaoguo_no;
    public zidan_xiaoguo B_xiaoguo_no;
    public int suoding;//锁定目标方式

    [Header("等级和点数")]
    public int dengji;
    public long exp;
    /// <summary>
    /// Drained into exp by jingyan_js on every frame it is positive, after being multiplied by 1 +
    /// jingyan_jiacheng and any ChengZhang jiacheng.
    /// </summary>
    public long JY_data;//造成的伤害
    public float jingyan_jiacheng;
    public int zong_dengji;
    public int zong_maxdengji;
    /// <summary>
    /// Raised by 10 per level in jingyan_js and by each jingxian_js grant.
    /// </summary>
    public int SJD_Now;//可用点数
    /// <summary>
    /// Percent bonuses that z_data applies as (base + bonus) * (100 + value) / 100, one each for
    /// attack, speed, range and intelligence.
    /// </summary>
    public int ZUEIHOU_gongji;
    public int ZUEIHOU_sudu;
    public int ZUEIHOU_fanwei;
    public int ZUEIHOU_jineng;
    public int Shadi;
    public int shaboss;
    public int jingxian_sy;
    /// <summary>
    /// Set by ZJJN once the ultimate skill is added, so later max-level checks add nothing.
    /// </summary>
    public bool IS_zongJi;
    /// <summary>
    /// Set by void_shengzhi from Shadi and shaboss; the first three never go back to false once
    /// set.
    /// </summary>
    public bool shengzhi_1;
    public bool shengzhi_2;
    public bool shengzhi_3;
    public bool shengzhi_4;

    [Header("加成")]
    public float jichu_gongji2;
    public float jichu_sudui2;
    public float jichu_fanwei2;
    public float jichu_jineng2;
    public int JIACHENG_gongji;
    public float JIACHENG_sudu;
    public int JIACHENG_fanwei;
    public int JIACHENG_jineng;
    public int JIACHENG_Po_jia;
    public int JIACHENG_B_lv;
    public float JIACHENG_B_shang;
    public int JIACHENG_DNACANG_MAX;
    public float JIACHENG_DNACANG_HUANDAN_sudu;
    public int JIACHENG_GongJiMuBiaoShu;
    public int JIACHENG_MAXDENGJI;
    public int x_gj;//星科技加成
    public float x_gs;
    public int x_fw;
    public float x_hd;
    public int x_dc;
    public int x_zh;

    [Header("总属性")]
    public int zong_Gongji;
    public float zong_sudu;//每秒攻击次数
    public float zong_fanwei;
    public int zong_jineng;
    public int zong_pojia;
    public int zong_baoji_lv;
    public float zong_baoji_sh;
    public int zong_dancangmax;
    public float zong_huandansudu;//每秒装填的子弹
    [NonSerialized]
    public du zong_texiao_du;
    [NonSerialized]
    public bing zong_texiao_bing;
    /// <summary>
    /// Rounds left. Refilled to zong_dancangmax when a reload completes, and cut down to it when
    /// z_data lowers the maximum.
    /// </summary>
    public int DANCANG;//弹仓
    /// <summary>
    /// Seconds until the next action, counted down at game speed; set only through cd2.
    /// </summary>
    public float get_cd;

    [Header("光环")]
    public int Guanghuan_gongji;
    public float Guanghuan_gongji_time;
    public float Guanghuan_sudu;
    public float Guanghuan_sudu_time;
    public int Guanghuan_fanwei;
    public float Guanghuan_fanwei_time;
    public int Guanghuan_jineng;
    public float Guanghuan_jineng_time;
    public float Guanghuan_chongneng;
    public float Guanghuan_chongneng_time;
    /// <summary>
    /// Stacked aura sources keyed by string, used only when game_xkj.fuzhu_die is on. The _time
    /// maps hold the Time.time at which each entry expires, and guanghuan_he drops the entry after
    /// that.
    /// </summary>
    public Dictionary<string, int> xkj_GH_gongji = new Dictionary<string, int>();
    public Dictionary<string, float> xkj_GH_gongji_time = new Dictionary<string, float>();
    public Dictionary<string, float> xkj_GH_sudu = new Dictionary<string, float>();
    public Dictionary<string, float> xkj_GH_sudu_time = new Dictionary<string, float>();
    public Dictionary<string, int> xkj_GH_fanwei = new Dictionary<string, int>();
    public Dictionary<string, float> xkj_GH_fanwei_time = new Dictionary<string, float>();
    public Dictionary<string, int> xkj_GH_jineng = new Dictionary<string, int>();
    public Dictionary<string, float> xkj_GH_jineng_time = new Dictionary<string, float>();
    public Dictionary<string, float> xkj_GH_chongneng = new Dictionary<string, float>();
    public Dictionary<string, float> xkj_GH_chongneng_time = new Dictionary<string, float>();

    [Header("BUFF")]
    public JiLi jili;
    public Guwu guwu;
    public ChengZhang chengzhang;
    public Tounao tounao;
    public Fanwei fanwei;
    /// <summary>
    /// z_data multiplies attack by 1 + tuhao_jc_xs while tuhao_jc_time, counted down in Update, is
    /// above 0.
    /// </summary>
    public float tuhao_jc_xs;
    public float tuhao_jc_time;
    /// <summary>
    /// Whole-second counter decremented by meimiao; the linhun speed bonus applies only while it is
    /// above 0.
    /// </summary>
    public int linhun_BUFF_time;
    /// <summary>
    /// Whole seconds of delivered courier bonus. meimiao zeroes Tkuaijian_JC on the tick this
    /// reaches 0, and toudi only delivers to towers where it is 0 or less.
    /// </summary>
    public int Tkuaijian_nowtime;
    public float Tkuaijian_JC;

    //技能(为空则没有)
    [NonSerialized] public JiNeng shuangqiang, yuansu, tuyuansu, jiaxin, shengzhi, kuaijian, danyaotoufang, Cyuyan, xuqiu, shangban;
    [NonSerialized] public JiNeng you, dianciti, xingyun, linhun, jisuzhadan, zhansha, shouji, xingbiao, zhuangtian, tongji;
    [NonSerialized] public JiNeng dongneng, chudian, dianci, jingxian, zaoleipi, dianliao, dianji, fadian, dianchi, xstc;
    [NonSerialized] public JiNeng hlqk, bsyz, yetifushi, dyck, cyjx, gxfc, fengyuansu, shueiyuansu, huoyuansu, silie;
    [NonSerialized] public JiNeng dongjie, huoyanxianji, texiao_tuhao, texiao_huihuo, shangkou, zhisi, she, poduen, huo, zhuanquan;
    [NonSerialized] public JiNeng ZS_HJ, ZS_MK, ZS_RD, ZS_XR, ZS_XF, sougua, lianshe, ranshao, hailiang, guafeng;
    [NonSerialized] public JiNeng dadi, fennu, sueijia;
    [NonSerialized]
    public du TeXiao_Du;
    [NonSerialized]
    public bing TeXiao_Bing;
    [NonSerialized]
    public lixi texiao_lixi;
    [NonSerialized]
    public longjuanfeng texiao_longjuanfeng;

    [Header("技能数值")]
    public bool wushihuduen;//无视护盾
    public bool chuchai;
    public bool texiao_huihuo_IS;
    public int texiao_huihuo_tb;
    public float texiao_tuhao_xs;
    public float texiao_tuhao_cx;
    public float texiao_tuhao_cd;
    /// <summary>
    /// Whole seconds shown for the tuhao cooldown, written in Update.
    /// </summary>
    public int texiao_tuhao_nowcd;
    public int texiao_tuhao_tb;
    public int yuansuli;
    public float kuaijian_xs;
    /// <summary>
    /// Countdowns in seconds, decremented by the owning skill's jishi branch; when one is 0 the
    /// skill acts and sets it again.
    /// </summary>
    public int kuaijian_time_now;
    public int danyaotoufang_xs;
    public int danyaotoufang_time_now;
    public float Cyuyan_sh;
    public float Cyuyan_fw;
    public float Cyuyan_jk;
    public float Cyuyan_time_now;
    public int xuqiu_time_now;
    public float shangban_sh;
    public float shangban_kang;
    public float dianciti_x;
    public int xingyun_L;
    public float xingyun_X;
    public float zhansha_xishu;
    public int tongji_xishu;
    public int tongji_hujia;
    public long chudian_sh;
    public int dianji_DL;
    public float fadian_l;
    public int dianchi_l;
    public float yetifushi_X;
    public float yetifushi_T;
    public int gxfc_L;
    public float fengyuansu_xs;
    public float shueiyuansu_xs;
    public float texiao_silie_xs;
    public float texiao_dongjie_xs;
    public float texiao_xianji_xs;
    public int texiao_shang_L;
    public int texiao_shang_BUFF;
    public float texiao_shang_G;
    public float texiao_shang_Z;
    public int texiao_zhisi_L;
    public float texiao_zhisi_S;
    public int texiao_poduen;
    public float Texiao_huo;
    public float Texiao_huo_gd;
    public int Texiao_zhuanquan;
    public float texiao_zhuanquan_sh;
    public int Texiao_duenji;
    public int texiao_sougua;
    public float texiao_sougua_xs;
    public int texiao_tanshe;
    public float texiao_guafeng_xishu;
    public int texiao_guafeng_chufalv;
    public float texiao_dadi;
    public int texiao_sueijia_jl;
    public int texiao_sueijia_xishu;


    //预制体上的子弹和属性(技能改过后按它还原)
    zidan_leixing zidan_0, B_zidan_0;
    zidan_xiaoguo xiaoguo_0, B_xiaoguo_0;
    ShuXing shuxing_0;
    /// <summary>
    /// Optional child bar; cd2 only writes to it when it is present.
    /// </summary>
    Ta_CDtiao cdtiao;
    /// <summary>
    /// Set when a reload starts; the first kaihuo after that cooldown refills DANCANG before
    /// firing.
    /// </summary>
    bool huandan;//正在换弹
    float miao;//每秒计时

    void Awake()
    {
        // Runs before Start's first NEW, so the snapshot always holds the inspector values from
        // before any skill swapped bullets or attribute.
        tran = transform;
        zidan_0 = zidan_no;
        B_zidan_0 = B_zidan_no;
        xiaoguo_0 = xiaoguo_no;
        B_xiaoguo_0 = B_xiaoguo_no;
        shuxing_0 = shuxing;
    }
    void OnEnable()
    {
        // Keyed by instance id as a string; OnDisable removes the same key.
        CHI.Get_CHI.CHI_Tadata[GetInstanceID().ToString()] = this;
    }
    void OnDisable()
    {
        // Disabling also pulls the tower out of GameData skill lists, the hao_kjj list and the
        // interest list, so it stops affecting others.
        CHI.Get_CHI.CHI_Tadata.Remove(GetInstanceID().ToString());
        qingchu();
        GameData.gamedata.hao_kjj.Remove(texiao_tuhao);
        if (texiao_lixi != null)
        {
            GameData.gamedata.gamechuguai.bo_money_xs.Remove(texiao_lixi);
        }
    }
    void Start()
    {
        cdtiao = GetComponentInChildren<Ta_CDtiao>();
        // NEW must come first because zong_dancangmax is only known after z_data; the tower then
        // starts with a full magazine.
        NEW();
        DANCANG = zong_dancangmax;
    }
    //开火:冷却,弹仓换弹,雷达目标
    void Update()
    {
        // While paused, no timer runs and a spray tower's nozzle is switched off.
        if (GameData.gamedata.Game_stop)
        {
            penshe(false);
            return;
        }
        // Game-speed scaled step used by every countdown below.
        float dt = Time.deltaTime * UI_BIANSU.SU;
        guanghuan_time();
        if (tuhao_jc_time > 0)
        {
            tuhao_jc_time -= dt;
        }
        //土豪的冷却
        if (texiao_tuhao != null && texiao_tuhao.FLOAT[1] > 0)
        {
            texiao_tuhao.FLOAT[1] -= dt;
            // The display rounds up: 2.3 s left shows 3, and 0 or less shows 0.
            texiao_tuhao_nowcd = texiao_tuhao.FLOAT[1] > 0 ? (int)texiao_tuhao.FLOAT[1] + 1 : 0;
        }
        miao += dt;
        if (miao >= 1)
        {
            // Subtracting 1 keeps the leftover fraction, so ticks average one per game second. At
            // most one tick runs per frame, even if miao is above 2.
            miao -= 1;
            meimiao();
        }
        jingyan_js();
        // While cooling down, nothing further runs. On the frame the cooldown passes zero it is
        // clamped, and the tower acts at once.
        if (get_cd > 0)
        {
            get_cd -= dt;
            if (get_cd > 0)
            {
                return;
            }
            get_cd = 0;
        }
        switch (ta_fl)
        {
            case TA_FL.辅助:
                //辅助塔不开火,每轮重建一次,把光环放给周围的塔
                NEW();
                // 辅助 towers rebuild at their attack rate: zong_sudu 0.5 means one rebuild every 2
                // seconds.
                cd2(1f / zong_sudu);
                break;
            // These classes fall through with no shot and no cooldown.
            case TA_FL.战术:
            case TA_FL.元素:
                break;
            default:
                kaihuo();
                break;
        }
    }
    void kaihuo()
    {
        if (huandan)
        {
            huandan = false;
            DANCANG = zong_dancangmax;
        }
        // A zong_dancangmax of 0 means no magazine, so DANCANG is neither checked nor spent.
        if (zong_dancangmax > 0 && DANCANG <= 0)
        {
            huandan_kaishi();
            return;
        }
        Collider mubiao = leida.Mubiao_Suoding();
        if (mubiao == null)
        {
            penshe(false);
            return;
        }
        Vector3 p = mubiao.transform.position;
        // The aim point is levelled to turret height so the turret only turns horizontally.
        p.y = paotai.position.y;
        paotai.LookAt(p);
        // Targets per shot are 1 plus the bonus. One crit roll per shot switches both bullet and
        // effect to the B_ variants.
        int shu = 1 + JIACHENG_GongJiMuBiaoShu;
        bool baoji = TD_static.Is_JiLv(zong_baoji_lv);
        if (ta_fl == TA_FL.喷射)
        {
            penshe(true);
        }
        else if (zong_dancangmax > 0)
        {
            GameData.gamedata.JINENG.sheji_kouzidan(shu, baoji ? B_zidan_no : zidan_no, baoji ? B_xiaoguo_no : xiaoguo_no, this, mubiao);
        }
        else
        {
            GameData.gamedata.JINENG.sheji(shu, baoji ? B_zidan_no : zidan_no, baoji ? B_xiaoguo_no : xiaoguo_no, this, mubiao);
        }
        // With a magazine of 3, shots leave 2, 1 and 0; the third shot starts the reload at once
        // instead of a normal cooldown.
        if (zong_dancangmax > 0 && --DANCANG <= 0)
        {
            huandan_kaishi();
            return;
        }
        // The cooldown is the inverse of attacks per second: zong_sudu 4 waits 0.25 s.
        cd2(1f / zong_sudu);
    }
    //换弹:打空了,按弹仓和换弹速度等一会
    void huandan_kaishi()
    {
        // Reload time is magazine size over rounds per second, so 6 rounds at 2 per second waits 3
        // seconds.
        penshe(false);
        huandan = true;
        cd2(zong_dancangmax / zong_huandansudu);
    }
    //喷射塔的炮口就是喷雾,开火时打开
    void penshe(bool kai)
    {
        // Only spray towers react; the activeSelf check avoids setting the same state every frame.
        if (ta_fl == TA_FL.喷射 && paokou.gameObject.activeSelf != kai)
        {
            paokou.gameObject.SetActive(kai);
        }
    }
    //光环到时消失
    void guanghuan_time()
    {
        float dt = Time.deltaTime * UI_BIANSU.SU;
        // Each countdown runs only while positive and zeroes its value on the frame it ends;
        // totals change on the next z_data.
        if (Guanghuan_gongji_time > 0 && (Guanghuan_gongji_time -= dt) <= 0)
        {
            Guanghuan_gongji = 0;
        }
        if (Guanghuan_sudu_time > 0 && (Guanghuan_sudu_time -= dt) <= 0)
        {
            Guanghuan_sudu = 0;
        }
        if (Guanghuan_fanwei_time > 0 && (Guanghuan_fanwei_time -= dt) <= 0)
        {
            Guanghuan_fanwei = 0;
        }
        if (Guanghuan_jineng_time > 0 && (Guanghuan_jineng_time -= dt) <= 0)
        {
            Guanghuan_jineng = 0;
        }
        if (Guanghuan_chongneng_time > 0 && (Guanghuan_chongneng_time -= dt) <= 0)
        {
            Guanghuan_chongneng = 0;
        }
    }
    //每秒:BUFF计时,重算属性
    void meimiao()
    {
        if (linhun_BUFF_time > 0)
        {
            linhun_BUFF_time--;
        }
        // The prefix decrement clears the bonus exactly on the tick the counter goes from 1 to 0.
        if (Tkuaijian_nowtime > 0 && --Tkuaijian_nowtime == 0)
        {
            Tkuaijian_JC = 0;
        }
        // Refreshed each tick from the size of the radar's yuansu_leida list.
        yuansuli = leida.yuansu_leida.Count;
        //定时技能:投递,C语言,需求,雷电,冷冻,龙卷风,献祭
        for (int i = 0; i < beidong.Count; i++)
        {
            beidong[i].xiaoguo(this, JN_SY.计时);
        }
        for (int i = 0; i < sueiji.Count; i++)
        {
            sueiji[i].xiaoguo(this, JN_SY.计时);
        }
        // Totals are rebuilt every game second, so buff expiries take effect within a second.
        z_data();
    }
    //造成的伤害变成经验,升级得点数
    void jingyan_js()
    {
        if (JY_data <= 0)
        {
            return;
        }
        // JY_data 100, jingyan_jiacheng 0.2 and ChengZhang jiacheng 2 add 240 exp; the cast to
        // long drops any fraction.
        float bei = 1 + jingyan_jiacheng;
        if (chengzhang != null)
        {
            bei *= chengzhang.jiacheng;
        }
        exp += (long)(JY_data * bei);
        JY_data = 0;
        // One batch can give several levels. Each level costs TD_static.jingyan(level) times
        // jingyan_beishu, the rest carries over, and nothing levels past zong_maxdengji.
        while (dengji < zong_maxdengji && exp >= TD_static.jingyan(dengji) * jingyan_beishu)
        {
            exp -= (long)(TD_static.jingyan(dengji) * jingyan_beishu);
            dengji++;
            zong_dengji++;
            SJD_Now += 10;
            if (dengji >= zong_maxdengji)
            {
                ZJJN();
            }
        }
    }
    //冷却(秒),CD条跟着走
    public void cd2(float cd)
    {
        // Replaces any remaining cooldown rather than adding to it.
        get_cd = cd;
        if (cdtiao)
        {
            cdtiao.cd = cd;
        }
    }
    //离开GameData上的技能名单
    void qingchu()
    {
        // Runs at the start of NEW and on disable; NEW re-adds the tower to yuansu_tadata only
        // when yuansu is still set.
        GameData g = GameData.gamedata;
        g.Gs_xstc.Remove(this);
        g.Gs_dyck.Remove(this);
        g.Gs_cyjx.Remove(this);
        g.max_dian.Remove(this);
        g.max_cdian.Remove(this);
        CHI.Get_CHI.yuansu_tadata.Remove(this);
    }
    //按技能重建数据
    public void NEW()
    {
        // Order matters: clear lists, slots and bonuses, restore the prefab bullets, set the
        // star-tech base, re-apply skills, then copy their numbers and compute totals.
        // jineng_shuzhi reads the slots the skills have just filled.
        qingchu();
        shuangqiang = yuansu = tuyuansu = jiaxin = shengzhi = kuaijian = danyaotoufang = Cyuyan = xuqiu = shangban = null;
        you = dianciti = xingyun = linhun = jisuzhadan = zhansha = shouji = xingbiao = zhuangtian = tongji = null;
        dongneng = chudian = dianci = jingxian = zaoleipi = dianliao = dianji = fadian = dianchi = xstc = null;
        hlqk = bsyz = yetifushi = dyck = cyjx = gxfc = fengyuansu = shueiyuansu = huoyuansu = silie = null;
        // texiao_tuhao and texiao_huihuo are left out of this reset and are checked after the
        // skills are re-applied.
        dongjie = huoyanxianji = shangkou = zhisi = she = poduen = huo = zhuanquan = null;
        ZS_HJ = ZS_MK = ZS_RD = ZS_XR = ZS_XF = sougua = lianshe = ranshao = hailiang = guafeng = null;
        dadi = fennu = sueijia = null;
        TeXiao_Du = null;
        TeXiao_Bing = null;
        if (texiao_longjuanfeng != null)
        {
            texiao_longjuanfeng.qk();
        }
        JIACHENG_gongji = JIACHENG_fanwei = JIACHENG_jineng = JIACHENG_Po_jia = JIACHENG_B_lv = 0;
        JIACHENG_DNACANG_MAX = JIACHENG_GongJiMuBiaoShu = JIACHENG_MAXDENGJI = 0;
        JIACHENG_sudu = JIACHENG_B_shang = JIACHENG_DNACANG_HUANDAN_sudu = 0;
        texiao_tanshe = Texiao_duenji = texiao_sueijia_jl = texiao_sueijia_xishu = dianchi_l = 0;
        texiao_dadi = fadian_l = jingyan_jiacheng = 0;
        wushihuduen = false;
        zidan_no = zidan_0;
        B_zidan_no = B_zidan_0;
        xiaoguo_no = xiaoguo_0;
        B_xiaoguo_no = B_xiaoguo_0;
        shuxing = shuxing_0;
        //基础值:星科技加在基础上
        jichu_sudui2 = JICHU_sudu;
        GameData.gamedata.xkeji_ta(this);
        jichu_gongji2 = JICHU_gongJi + x_gj;
        jichu_fanwei2 = JICHU_fanwei + x_fw;
        jichu_jineng2 = JICHU_jineng + x_zh;
        for (int i = 0; i < beidong.Count; i++)
        {
            // set_jineng is given the skill's current value, binding it to this tower before its
            // refresh effect runs.
            beidong[i].set_jineng(beidong[i].get_jineng, this);
            beidong[i].xiaoguo(this, JN_SY.刷新);
        }
        for (int i = 0; i < sueiji.Count; i++)
        {
            sueiji[i].xiaoguo(this, JN_SY.刷新);
        }
        //主动技能留着冷却和开关,技能没了才去掉
        if (texiao_tuhao != null && !beidong.Contains(texiao_tuhao) && !sueiji.Contains(texiao_tuhao))
        {
            GameData.gamedata.hao_kjj.Remove(texiao_tuhao);
            texiao_tuhao = null;
        }
        if (texiao_huihuo != null && !beidong.Contains(texiao_huihuo) && !sueiji.Contains(texiao_huihuo))
        {
            texiao_huihuo = null;
        }
        // Re-added after qingchu removed it, so membership follows whether yuansu is still set.
        if (yuansu != null)
        {
            CHI.Get_CHI.yuansu_tadata.Add(this);
        }
        jineng_shuzhi();
        z_data();
    }
    //技能的数值抄到塔上
    void jineng_shuzhi()
    {
        // Each value comes from the skill in its slot, or is reset to 0 when the slot is empty.
        kuaijian_xs = kuaijian != null ? kuaijian.FLOAT[0] : 0;
        danyaotoufang_xs = danyaotoufang != null ? danyaotoufang.INT[1] : 0;
        Cyuyan_fw = Cyuyan != null ? Cyuyan.INT[1] : 0;
        Cyuyan_sh = Cyuyan != null ? Cyuyan.FLOAT[1] : 0;
        Cyuyan_jk = Cyuyan != null ? Cyuyan.FLOAT[2] : 0;
        shangban_sh = shangban != null ? shangban.FLOAT[0] : 0;
        shangban_kang = shangban != null ? shangban.FLOAT[1] : 0;
        dianciti_x = dianciti != null ? dianciti.FLOAT[0] : 0;
        xingyun_L = xingyun != null ? xingyun.INT[0] : 0;
        xingyun_X = xingyun != null ? xingyun.FLOAT[0] : 0;
        zhansha_xishu = zhansha != null ? zhansha.FLOAT[0] : 0;
        tongji_xishu = tongji != null ? tongji.INT[0] : 0;
        tongji_hujia = tongji != null ? tongji.INT[1] : 0;
        dianji_DL = dianji != null ? dianji.INT[0] : 0;
        fengyuansu_xs = fengyuansu != null ? fengyuansu.FLOAT[0] : 0;
        shueiyuansu_xs = shueiyuansu != null ? shueiyuansu.FLOAT[0] : 0;
        texiao_silie_xs = silie != null ? silie.FLOAT[0] : 0;
        texiao_dongjie_xs = dongjie != null ? dongjie.FLOAT[0] : 0;
        texiao_xianji_xs = huoyanxianji != null ? huoyanxianji.FLOAT[0] : 0;
        texiao_shang_L = shangkou != null ? shangkou.INT[0] : 0;
        texiao_shang_BUFF = shangkou != null ? shangkou.INT[1] : 0;
        texiao_shang_G = shangkou != null ? shangkou.FLOAT[0] : 0;
        texiao_shang_Z = shangkou != null ? shangkou.FLOAT[1] : 0;
        texiao_zhisi_L = zhisi != null ? zhisi.INT[0] : 0;
        texiao_zhisi_S = zhisi != null ? zhisi.FLOAT[0] : 0;
        texiao_poduen = poduen != null ? poduen.INT[0] : 0;
        Texiao_huo = huo != null ? huo.FLOAT[0] : 0;
        Texiao_huo_gd = huo != null ? huo.INT[0] : 0;
        Texiao_zhuanquan = zhuanquan != null ? zhuanquan.INT[0] : 0;
        texiao_zhuanquan_sh = zhuanquan != null ? zhuanquan.FLOAT[0] : 0;
        texiao_sougua = sougua != null ? sougua.INT[0] : 0;
        texiao_sougua_xs = sougua != null ? sougua.FLOAT[0] : 0;
        texiao_guafeng_xishu = guafeng != null ? guafeng.FLOAT[0] : 0;
        texiao_guafeng_chufalv = guafeng != null ? guafeng.INT[0] : 0;
        texiao_huihuo_tb = texiao_huihuo != null ? texiao_huihuo.INT[0] : 0;
        // The tuhao numbers are only written while the skill is present; without it they keep
        // their last values.
        if (texiao_tuhao != null)
        {
            texiao_tuhao_cx = texiao_tuhao.INT[0];
            texiao_tuhao_cd = texiao_tuhao.INT[1];
            texiao_tuhao_tb = texiao_tuhao.INT[2];
            texiao_tuhao_xs = texiao_tuhao.FLOAT[0];
        }
    }
    //计算总属性:(基础+加成)*点数%+光环,再乘BUFF
    public void z_data()
    {
        GameData g = GameData.gamedata;
        // With stacking on, the single aura values are overwritten by the sum of unexpired entries
        // for each stat.
        if (g.game_xkj.fuzhu_die)
        {
            //辅助光环叠加:每座辅助塔的光环相加
            Guanghuan_gongji = (int)guanghuan_he(xkj_GH_gongji, xkj_GH_gongji_time);
            Guanghuan_sudu = guanghuan_he(xkj_GH_sudu, xkj_GH_sudu_time);
            Guanghuan_fanwei = (int)guanghuan_he(xkj_GH_fanwei, xkj_GH_fanwei_time);
            Guanghuan_jineng = (int)guanghuan_he(xkj_GH_jineng, xkj_GH_jineng_time);
            Guanghuan_chongneng = guanghuan_he(xkj_GH_chongneng, xkj_GH_chongneng_time);
        }
        // Base attack 50, bonus 10 and ZUEIHOU_gongji 20 give (50 + 10) * 120 / 100 = 72, plus
        // aura. The buff multipliers below then scale that whole sum.
        float gongji = (jichu_gongji2 + JIACHENG_gongji) * (100 + ZUEIHOU_gongji) / 100f + Guanghuan_gongji;
        float sudu = (jichu_sudui2 + JIACHENG_sudu) * (100 + ZUEIHOU_sudu) / 100f + Guanghuan_sudu + x_gs;
        float fw = (jichu_fanwei2 + JIACHENG_fanwei) * (100 + ZUEIHOU_fanwei) / 100f + Guanghuan_fanwei;
        float jn = (jichu_jineng2 + JIACHENG_jineng) * (100 + ZUEIHOU_jineng) / 100f + Guanghuan_jineng;
        if (guwu != null)
        {
            gongji *= guwu.jiacheng;
        }
        if (tuhao_jc_time > 0)
        {
            gongji *= 1 + tuhao_jc_xs;
        }
        if (jili != null)
        {
            sudu *= jili.jiacheng;
        }
        if (Tkuaijian_nowtime > 0)
        {
            sudu *= 1 + Tkuaijian_JC;
        }
        if (linhun != null && linhun_BUFF_time > 0)
        {
            // Adds a percent of base speed, not of the total: base 2 with INT[0] 20 adds 0.4.
            sudu += jichu_sudui2 * linhun.INT[0] / 100f;
        }
        if (fanwei != null)
        {
            fw *= fanwei.jiacheng;
        }
        if (tounao != null)
        {
            jn *= tounao.jiacheng;
        }
        // The casts truncate. Attack speed is capped at 20 per second and armour pierce at 100.
        zong_Gongji = (int)gongji;
        zong_sudu = Mathf.Min(sudu, 20);
        zong_fanwei = (int)fw;
        zong_jineng = (int)jn;
        zong_pojia = Mathf.Min(JIACHENG_Po_jia, 100);
        zong_baoji_lv = JIACHENG_B_lv;
        zong_baoji_sh = 2 + JIACHENG_B_shang;
        // Non-zero only with the chudian skill, and then equal to total intelligence.
        chudian_sh = chudian != null ? zong_jineng : 0;
        zong_texiao_du = TeXiao_Du;
        zong_texiao_bing = TeXiao_Bing;
        //终极技能的群体加成:迅速填充,弹药仓库,超越极限
        zong_dancangmax = DNACANG_MAX + x_dc + JIACHENG_DNACANG_MAX;
        if (g.Gs_dyck.Count > 0 && zong_dancangmax > 0)
        {
            // While Gs_dyck is non-empty, a tower with a magazine gains at least one round:
            // magazine 10 with dyck_jc 0.05 rounds 0.5 down to 0, then takes 1.
            zong_dancangmax += Mathf.Max(1, (int)(zong_dancangmax * g.dyck_jc));
        }
        // A shrinking maximum drops surplus rounds.
        if (DANCANG > zong_dancangmax)
        {
            DANCANG = zong_dancangmax;
        }
        // The charge aura adds to reload speed before the global 1 + xstc_jc multiplier.
        zong_huandansudu = (DNACANG_HUANDAN_sudu + JIACHENG_DNACANG_HUANDAN_sudu + x_hd + Guanghuan_chongneng) * (1 + g.xstc_jc);
        // The level cap starts at 10 and gains at least 1 while Gs_cyjx is non-empty.
        zong_maxdengji = 10 + JIACHENG_MAXDENGJI;
        if (g.Gs_cyjx.Count > 0)
        {
            zong_maxdengji += Mathf.Max(1, (int)g.cyjx_jc);
        }
        leida.Chu();
    }
    /// <summary>
    /// Loops over a copy of the keys because expired entries are removed from both maps during the
    /// loop. The rest are summed, so sources giving 5 and 3 yield 8. Expiry is compared with
    /// Time.time, not with the speed-scaled countdowns used elsewhere.
    /// </summary>
    static float guanghuan_he<T>(Dictionary<string, T> gh, Dictionary<string, float> time)
    {
        float he = 0;
        foreach (string ta in new List<string>(gh.Keys))
        {
            if (time[ta] < Time.time)
            {
                gh.Remove(ta);
                time.Remove(ta);
            }
            else
            {
                he += Convert.ToSingle(gh[ta]);
            }
        }
        return he;
    }
    //满级后,有这类塔的终极科技就得到终极技能
    public void ZJJN()
    {
        // GameData.ZongJi caches the ultimate tech level for each tower class, with -1 meaning not
        // yet read; 0 or below means no ultimate. Classes without a case return before IS_zongJi
        // is set, so they are checked again on each call.
        if (IS_zongJi || dengji < zong_maxdengji)
        {
            return;
        }
        int[] zongji = GameData.gamedata.ZongJi;
        if (zongji[(int)ta_fl] == -1)
        {
            zongji[(int)ta_fl] = TD_static.ZhongJi(ta_fl);
        }
        if (zongji[(int)ta_fl] <= 0)
        {
            return;
        }
        jineng jn;
        switch (ta_fl)
        {
            case TA_FL.枪: jn = jineng.火力全开; break;
            case TA_FL.近战: jn = jineng.背水一战; break;
            case TA_FL.弓: jn = jineng.迅速填充; break;
            case TA_FL.炸弹: jn = jineng.弹药仓库; break;
            case TA_FL.喷射: jn = jineng.液体腐蚀; break;
            case TA_FL.能量: jn = jineng.超越极限; break;
            case TA_FL.资源: jn = jineng.恭喜发财; break;
            default: return;
        }
        // Added to beidong, then NEW re-applies everything so the skill works at once.
        JiNeng j = new JiNeng();
        j.set_jineng(jn, this);
        beidong.Add(j);
        IS_zongJi = true;
        NEW();
    }
    //升职:实习生杀敌升三级,再杀老板得真实伤害
    public void void_shengzhi()
    {
        if (shengzhi == null)
        {
            return;
        }
        // Ranks 1 to 3 stay once earned. Rank 4 needs rank 3 plus a boss kill: 650 kills and 1
        // boss set all four.
        shengzhi_1 = shengzhi_1 || Shadi >= 100;
        shengzhi_2 = shengzhi_2 || Shadi >= 300;
        shengzhi_3 = shengzhi_3 || Shadi >= 600;
        shengzhi_4 = shengzhi_3 && shaboss > 0;
    }
    //警衔:每杀够数量的敌人得一点属性点
    public void jingxian_js(int renkou)
    {
        // Needs jingxian set; its INT[0] is the kill threshold in population. A threshold of 15
        // with 40 accumulated grants twice and keeps 10, and a threshold of 0 grants nothing. Each
        // grant is 1 point, or 1 + jingxian_x with the star tech.
        jingxian_sy += renkou;
        int sd = jingxian.INT[0];
        while (sd > 0 && jingxian_sy >= sd)
        {
            jingxian_sy -= sd;
            SJD_Now += GameData.gamedata.game_xkj.jingxian ? 1 + GameData.gamedata.game_xkj.jingxian_x : 1;
        }
    }
    //灵魂收割:杀敌后一段时间攻速提高
    public void linhun_chufa(int renkou)
    {
        // Duration is INT[1] seconds per population and never shortens a longer remainder: 2 per
        // population on a 3-population kill gives at least 6. z_data applies the speed at once.
        linhun_BUFF_time = Mathf.Max(linhun_BUFF_time, linhun.INT[1] * renkou);
        z_data();
    }
}
