/*
 * Keeps the game's global state in statics: the live save and its key, network and battle
 * settings, and tech lookups that most stat properties scale. Keji reads the battle pool KEJICHI,
 * which KEJICHI_R refills from the save, while Keji_1 reads the save itself; both give 0 for a
 * tech that is missing. Damage goes through armour first and then the element matchup from
 * xiangke, which also reads the star-tech state on GameData.gamedata. Loading and saving go
 * through IOHelper under the key in gameid.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

//全局静态数据：存档、网络参数、战斗设置、科技查询、伤害计算
public static class TD_static
{
    //-----存档-----
    public static GAMEDATASAVE static_GAMEDATASAVE = new GAMEDATASAVE();
    public static string gameid;//存档ID(PlayerPrefs键)
    public static string game_banben;
    public static int game_bb;

    public static void Load_GAMESAVEDATA()
    {
        // Replaces the whole save object with what IOHelper reads under gameid, so gameid must be
        // set first.
        static_GAMEDATASAVE = (GAMEDATASAVE)IOHelper.GetData(gameid, typeof(GAMEDATASAVE));
    }
    public static void Save_GAMEDATASAVE()
    {
        IOHelper.SetData(gameid, static_GAMEDATASAVE);
    }

    //是否渠道包(渠道包不走SDK账号流程)
    private const bool qudaobao = false;
    public static bool qdh()
    {
        return qudaobao;
    }

    //-----网络参数-----
    public static int GG_J;
    public static int GG_Y;
    public static int Day_J;
    public static bool GG;
    public static int GG_BI;
    public static int GG_SHU;
    /// <summary>
    /// Read from PlayerPrefs on every access; GetFloat gives 0 for a key never set.
    /// </summary>
    public static float WEB_HP { get { return PlayerPrefs.GetFloat("WEB_HP"); } }
    public static float WEB_JIA { get { return PlayerPrefs.GetFloat("WEB_JIA"); } }

    //-----战斗设置-----
    public static bool IS_load;
    public static int nandu;
    public static int ZD_CS;
    public static List<GK> static_gk;
    public static hy_data hy = new hy_data();
    public static PXB pxb;
    public static bool Static_duoguai;
    public static int static_duoguai_nd;
    public static bool GongJi;
    public static int zz1;
    public static int zz2;

    public static GK CX_gk(int map)
    {
        return static_GAMEDATASAVE.gk.Find(g => g.map == map);
    }
    /// <summary>
    /// guai_shu reads the save through Keji_1, while the Keji-based properties below read the
    /// battle pool.
    /// </summary>
    public static int guai_shu { get { return Keji_1("多怪模式"); } }
    public static int guai_shu_chuguai { get { return Static_duoguai ? static_duoguai_nd : 0; } }
    public static int guaimax { get { return Keji("怪物上限"); } }
    /// <summary>
    /// E.g. level 3 gives 300.
    /// </summary>
    public static int chushijin { get { return Keji("初始资金") * 100; } }
    public static int chushirenkou { get { return Keji("初始人口"); } }
    public static float chuguai_cd { get { return Keji("出怪间隔"); } }
    /// <summary>
    /// 1 plus the level, so 1 when the tech is absent.
    /// </summary>
    public static int jiasu { get { return 1 + Keji("加速"); } }
    public static int yin_tong { get { return Keji("银币换铜币"); } }
    public static float danwei_jiage { get { return Keji("人口价格"); } }
    public static float zhanli { get { return Keji("战利品") * 0.01f; } }
    public static int jili { get { return Keji("激励"); } }
    public static int guwu { get { return Keji("鼓舞"); } }
    public static int chengzhang { get { return Keji("成长"); } }
    public static int tounao { get { return Keji("头脑风暴"); } }
    public static int fanwei { get { return Keji("范围探测"); } }

    public static int SuiJi(int min, int max)
    {
        // Integer Random.Range excludes max: SuiJi(0, 3) gives 0, 1 or 2.
        return Random.Range(min, max);
    }
    public static bool Is_JiLv(int jilv)
    {
        // jilv 30 is true for rolls 0 to 29, about 30%; 0 or less is never true, 100 or more
        // always.
        return Random.Range(0, 100) < jilv;
    }

    //-----科技-----
    public static List<keji> KEJICHI = new List<keji>();//战斗中使用的科技池

    public static void KEJICHI_R()
    {
        KEJICHI.Clear();
        // The pool then holds the same keji objects as the save; until this runs it is empty and
        // every Keji query gives 0.
        KEJICHI.AddRange(static_GAMEDATASAVE.kejishu);
    }
    public static keji chaxun_static_keji(string name)
    {
        return static_GAMEDATASAVE.kejishu.Find(k => k.name == name);
    }
    //战斗中科技等级
    public static int Keji(string name)
    {
        keji k = KEJICHI.Find(x => x.name == name);
        return k == null ? 0 : k.nowji;
    }
    //存档中科技等级
    public static int Keji_1(string name)
    {
        keji k = chaxun_static_keji(name);
        return k == null ? 0 : k.nowji;
    }
    public static int GH_GJ(string name)
    {
        return Keji(name);
    }
    public static bool UP_suo(string name)
    {
        return Keji_1(name) > 0;
    }
    //塔类是否解锁(枪为初始塔类)
    public static bool ta_suo(TA_FL ta_fl)
    {
        // The tech name is the enum value's name plus a suffix; the 枪 type needs no unlock.
        return ta_fl == TA_FL.枪 || Keji_1(ta_fl + "-解锁") > 0;
    }
    public static float ta_Gongji(TA_FL ta_fl)
    {
        // Percent bonus: level 25 gives 1.25.
        return 1 + Keji(ta_fl + "-攻击") * 0.01f;
    }
    public static float zhihui(TA_FL ta_fl)
    {
        return 1 + Keji(ta_fl + "-智慧") * 0.01f;
    }
    public static float teshu(TA_FL ta_fl)
    {
        return Keji(ta_fl + "-特殊");
    }
    public static int ZhongJi(TA_FL ta_fl)
    {
        return Keji(ta_fl + "-终极");
    }
    public static float fuzhu_fanwei(TA_FL ta_fl)
    {
        return Keji(ta_fl + "-范围") * 0.01f;
    }
    public static float jiage(TA_FL ta_fl)
    {
        // Percent discount: level 20 gives 0.8.
        return 1 - Keji(ta_fl + "-价格") * 0.01f;
    }

    //升到下一级所需经验
    public static long jingyan(int dengji)
    {
        // Quadratic in the next level: dengji 0 needs 1000, dengji 2 needs 9000.
        return 1000L * (dengji + 1) * (dengji + 1);
    }

    //-----伤害-----
    //属性相克：地>水>火>风>地，克制200%，被克40%
    static ShuXing kezhi(ShuXing sx)
    {
        // Returns the element that sx beats.
        switch (sx)
        {
            case ShuXing.地: return ShuXing.水;
            case ShuXing.水: return ShuXing.火;
            case ShuXing.火: return ShuXing.风;
            default: return ShuXing.地;
        }
    }
    /// <summary>
    /// Attacker beats armour: 200, plus 10 per point of the matching strengthening level when it is
    /// on, plus 50 with shuxing_zhenduei; e.g. 地 against 水 with shuxing_di_x 3 and shuxing_zhenduei
    /// gives 280. Armour beats attacker: 40, or 30 with shuxing_zhenduei. Anything else, including
    /// 地 against 火 or the same element, gives 100.
    /// </summary>
    static int xiangke(ShuXing hujia_sx, ShuXing gongji_sx)
    {
        Game_xkj xkj = GameData.gamedata.game_xkj;
        if (kezhi(gongji_sx) == hujia_sx)
        {
            int max = 200;
            switch (gongji_sx)//属性强化
            {
                case ShuXing.地: if (xkj.shuxing_di) max += xkj.shuxing_di_x * 10; break;
                case ShuXing.水: if (xkj.shuxing_shui) max += xkj.shuxing_shui_x * 10; break;
                case ShuXing.火: if (xkj.shuxing_huo) max += xkj.shuxing_huo_x * 10; break;
                case ShuXing.风: if (xkj.shuxing_feng) max += xkj.shuxing_feng_x * 10; break;
            }
            if (xkj.shuxing_zhenduei)//属性针对
                max += 50;
            return max;
        }
        if (kezhi(hujia_sx) == gongji_sx)
            return xkj.shuxing_zhenduei ? 30 : 40;
        return 100;
    }
    public static long hujia_jisuan_shanghai(ShuXing hujia_sx, int hujia, ShuXing gongji_sx, long shanghai)
    {
        // Integer maths, truncated: armour 50 turns 300 into 200, armour -20 turns 300 into 360;
        // the matchup percentage is applied afterwards.
        if (hujia >= 0)
            shanghai = shanghai * 100 / (100 + hujia);
        else
            shanghai = shanghai * (100 - hujia) / 100;
        return shanghai * xiangke(hujia_sx, gongji_sx) / 100;
    }
    public static long zhenshi_shanghai(ShuXing hujia_sx, ShuXing gongji_sx, long shanghai)
    {
        // Skips armour; only the matchup percentage applies.
        return shanghai * xiangke(hujia_sx, gongji_sx) / 100;
    }

    //指针或触摸是否在UI上
    public static bool IsUi()
    {
        // With a touch, the first touch's finger id is checked; otherwise the mouse pointer.
        if (Input.touchCount > 0)
            return EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId);
        return EventSystem.current.IsPointerOverGameObject();
    }
}
