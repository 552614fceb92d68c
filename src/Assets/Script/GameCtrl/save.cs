/*
 * Holds serializable data classes for a game snapshot. SAVE is the root: it carries session values
 * such as money, wave, population and difficulty, plus lists of per-object records for buildings
 * (JianZhu_save), monsters (GUAI_save) and towers (TA_save), and a list of gamekeji ints. Each
 * record stores transforms as separate float fields instead of Unity structs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

[System.Serializable]
public class JianZhu_save
{
    /// <summary>
    /// Position and the go vector are each flattened to three floats.
    /// </summary>
    public float positon_x;
    public float positon_y;
    public float positon_z;

    public float go_x;
    public float go_y;
    public float go_z;
}

[System.Serializable]
public class GUAI_save
{
    public int moxing;
    public float positon_x;
    public float positon_y;
    public float positon_z;
    /// <summary>
    /// Rotation is stored as the four quaternion components, not as Euler angles.
    /// </summary>
    public float rotation_x;
    public float rotation_y;
    public float rotation_z;
    public float rotation_w;
    public float scale_x;
    public float scale_y;
    public float scale_z;
    public float now_go_x;
    public float now_go_y;
    public float now_go_z;
    public string chenghao;
    public int Guai_Xing;//怪兽形态
    /// <summary>
    /// Health uses long, allowing values beyond the int range.
    /// </summary>
    public long Hp_max;//现在生命上限
    public long Hp_now;
    public ShuXing hujia_leixing;//怪的护甲属性
    public int Hujia;//现在护甲
    public int Mokang;
    public float max_speed;
    public int money;
    public int caidian;
    public int Renkou;
    public int shangkou;
    public bool yuansu;
    public int you;
    public int du_sh;
    public float du_time;
    public Guai_JiNeng_enum guai_jineng;
}
[System.Serializable]
public class TA_save
{
    public int moxing;
    public int suoding;
    public float positon_x;
    public float positon_y;
    public float positon_z;
    public float rotation_x;
    public float rotation_y;
    public float rotation_z;
    public float rotation_w;
    public int JICHU_gongJi;//基础攻击
    public float JICHU_sudu;//普攻速度
    public int JICHU_fanwei;//基础范围
    public int JICHU_jineng;//正常技能
    public int ZUEIHOU_gongji;//终极攻击
    public int ZUEIHOU_sudu;//终极速度
    public int ZUEIHOU_fanwei;//终极范围
    public int ZUEIHOU_jineng;//终极技能
    public float jingyan_beishu;//经验倍数
    public int zong_dengji;
    public int dengji;
    public long exp;
    public int biye;
    public int SJD_Now;
    public bool shengzhi_1;
    public bool shengzhi_2;
    public bool shengzhi_3;
    public int DNACANG_MAX;
    public float DNACANG_HUANDAN_sudu;
    public int Shadi;
    public int ShaBoss;
    public int mairu_money;
    public int maichu_money;
    public int maichu_money_you;
    public bool IS_YD;
    public int YD_on;
    public int diji_on;
    /// <summary>
    /// Initialised empty, so a new TA_save never has a null sueiji list.
    /// </summary>
    public List<jineng> sueiji = new List<jineng>();
}
[System.Serializable]
public class SAVE
{
    public string name;
    public int map;
    public int zz1;
    public int zz2;
    public int zd_cs;
    public int money;
    public int huantong_cishu_now;
    public int tj_tongbi;
    public int tj_boss;
    public int bo;
    public int now_guai;
    public int die_guai;
    public int ta_renkou_max;
    public int ta_renkou_now;
    public int ta_renkou_goumai;
    public float Now_DianLiang;
    public int nandu;
    public float nandu_xishu;
    public bool duoguai;
    public int duoguai_nd;
    public Guai_JiNeng_enum gjn;
    public xiaobo now_xiaobo;
    public bool chuguai_ing;
    public bool game_start;
    public bool renwu1;
    public bool renwu2;
    public bool renwu3;
    public int shibai;
    public ShuXing sx;
    public int fhz;
    public int fhz_money;
    public int fhz_boshu;
    public int zb_shangdian;
    /// <summary>
    /// A two-dimensional array of MapMod; it starts null unless assigned.
    /// </summary>
    public MapMod[,] Map_Chi;
    public int Luzhang;
    public int Luzhang_now;
    public int Taji_1;
    public int Taji_1_now;
    public int Taji_2;
    public int Taji_2_now;
    public int Taji_4;
    public int Taji_4_now;
    public int Taji_6;
    public int Taji_6_now;
    /// <summary>
    /// Unlike the lists below, this array has no initialiser and is null on a new SAVE.
    /// </summary>
    public int[] jianglibiao;
    public int jiangliliqu;
    /// <summary>
    /// The per-object lists start empty, so an empty snapshot has zero-length lists rather than
    /// nulls.
    /// </summary>
    public List<JianZhu_save> jianzhu = new List<JianZhu_save>();
    public List<GUAI_save> guai = new List<GUAI_save>();
    public List<TA_save> ta = new List<TA_save>();
    public List<int> gamekeji = new List<int>();
}
