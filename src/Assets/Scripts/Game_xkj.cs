/*
 * Lazily loads and caches whether each saved upgrade is owned, and holds one adjustable number for
 * most of them. Every bool property works the same way: its int backing field starts at 0, and the
 * first read calls TD_static.static_GAMEDATASAVE.chaxun_xkj with a fixed key string. The property
 * then stores 1 for a true answer or 2 for a false one, and later reads answer from that field
 * without querying again. The numeric properties are plain get/set pairs over fields seeded with
 * defaults; they have no range checks and no link to the flags. Once a flag has been read, its
 * answer is fixed for the life of the instance, so picking up changed saved data needs a new
 * instance.
 */
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


//加载时 进行加载 数据库的数据
public class Game_xkj
{
    /// <summary>
    /// Each flag field that backs a bool getter in this class uses one code: 0 means chaxun_xkj has
    /// not been asked yet, 1 means it answered true, and 2 means it answered false. The getters
    /// write no other value.
    /// </summary>
    private int qiankun_ = 0;//乾坤
    private int fuzhu_die_ = 0;//辅助叠加

    private int zhansu_die_ = 0;//战术光环战术叠加
    private int laobing_ = 0;//老兵

    /// <summary>
    /// Only the laobing_x property reads or writes this float. It starts at 1f, and nothing in this
    /// class scales or resets it according to the laobing flag.
    /// </summary>
    private float laobing_x_ = 1f;//护甲增加值

    private int duochong_ = 0;//多重箭
    /// <summary>
    /// Because this value is an int, a caller assigning it from a float must cast, and the cast
    /// drops the fraction: 2.7f stored here becomes 2.
    /// </summary>
    private int duochong_x_ = 1;//增加射击次数

    private int qixi_ = 0;//奇袭
    private int qixi_x_ = 2;//倍数

    private int shangkou_ = 0;//伤口
    private int shangkou_x_ = 2;//倍数

    /// <summary>
    /// These are two separate flags with keys ending in 1 and 2, so owning one tells nothing about
    /// the other; each has its own multiplier below.
    /// </summary>
    private int baojilv1_ = 0;//暴击
    private int baojilv2_ = 0;//暴击
    private int baojilv1_x_ = 2;//暴击倍数
    private int baojilv2_x_ = 2;//暴击倍数

    private int baojish1_ = 0;//暴击
    private int baojish2_ = 0;//暴击
    private int baojish3_ = 0;//暴击
    /// <summary>
    /// These are three damage values, each with its own accessor. The first two start at 0.3F and
    /// the third at 1F, and setting one leaves the other two unchanged.
    /// </summary>
    private float baojish1_x_ = 0.3F;//暴击增加倍数
    private float baojish2_x_ = 0.3F;//暴击增加倍数
    private float baojish3_x_ = 1F;//暴击增加倍数

    private int damudan_ = 0;//达姆弹
    private int damudan_x_ = 1;//倍数

    private int sueijia_ = 0;//碎甲
    private int sueijia_x_ = 1;

    private int jingxian_ = 0;//警衔
    private int jingxian_x_ = 1;//倍数

    private int zhuanquan_ = 0;//转圈
    /// <summary>
    /// The zhuanquan entry is the one flag here with two values: an int starting at 3 and a float
    /// starting at 0.5f, exposed as zhuanquan_x_L and zhuanquan_x_S.
    /// </summary>
    private int zhuanquan_x_L_ = 3;//转圈圈数
    private float zhuanquan_x_S_ = 0.5f;//转圈速度

    private int guafeng1_ = 0;//刮风
    private int guafeng2_ = 0;//刮风
    /// <summary>
    /// Each of the two guafeng flags has its own float, 0.4f and 0.8f, so neither value is derived
    /// from the other.
    /// </summary>
    private float guafeng1_x_ = 0.4f;//定时持续时间和效果
    private float guafeng2_x_ = 0.8f;//定时持续时间和效果

    private int hanbing1_ = 0;//寒冰
    private int hanbing2_ = 0;//寒冰
    private int hanbing3_ = 0;//寒冰
    /// <summary>
    /// hanbing1_x_ and hanbing2_x_ both start at 0.2f but are distinct fields, so changing one does
    /// not move the other; hanbing3_x_ starts at 0.4f.
    /// </summary>
    private float hanbing1_x_ = 0.2f;//攻击速度降低
    private float hanbing2_x_ = 0.2f;//防御力降低
    private float hanbing3_x_ = 0.4f;//定时持续时间和效果

    private int penshe_ = 0;//喷射
    private int penshe_x_ = 3;//指定数量增加

    private int du_ = 0;//毒
    private float du_x_ = 0.02f;//定时持续时间和效果

    private int baozha_ = 0;//爆炸
    private int baozha_x_ = 5;//进度条秒数

    private int huogong1_ = 0;//火攻
    private int huogong2_ = 0;//火攻
    private float huogong1_x_ = 0.6f;//1基础增加伤害数值
    private float huogong2_x_ = 1.2f;//2

    private int dadi1_ = 0;//大地
    /// <summary>
    /// dadi1_ and dadifennu_ are queried under different keys, and their values differ in type:
    /// dadi1_x_ is a float while dadifennu_x_ is an int.
    /// </summary>
    private int dadifennu_ = 0;//大地愤怒
    private float dadi1_x_ = 0.8f;//基础眩晕事件数值
    private int dadifennu_x_ = 3;//进度条秒数

    private int dongjie_ = 0;//冻结
    private float dongjie_x_ = 0.5f;//改变的冷却时间

    private int xianji_ = 0;//火焰献祭
    private float xianji_x_ = 0.3f;//基础补充值

    private int silie_ = 0;//撕裂
    private float silie_x_ = 0.3f;//削弱加成

    /// <summary>
    /// The backing field is named huoqu1_, while its property is huoqu and its value field is
    /// huoqu_x_ without the 1.
    /// </summary>
    private int huoqu1_ = 0;//获取
    private int huoqu_x_ = 1;//获取倍数

    private int lixi_ = 0;//利息
    private int lixi_x_ = 200;//金钱数

    private int gh_gongji_ = 0;//攻击光环
    private float gh_gongji_x_ = 0.05f;//倍数

    private int gh_gongsu_ = 0;//攻速光环
    private float gh_gongsu_x_ = 0.05f;//倍数

    private int gh_fanwei_ = 0;//范围光环
    private float gh_fanwei_x_ = 0.05f;//倍数

    private int gh_zhihui_ = 0;//智慧光环
    private float gh_zhihui_x_ = 0.05f;//倍数

    private int gh_chongneng_ = 0;//充能光环
    private float gh_chongneng_x_ = 0.05f;//倍数

    private int gh_suoyou_ = 0;//所有辅助光环
    /// <summary>
    /// This aura value is separate from the five single aura values above, so setting it to 0.1f
    /// leaves gh_gongji_x_ at 0.05f.
    /// </summary>
    private float gh_suoyou_x_ = 0.05f;//倍数


    private int zs_ruodian_ = 0;//弱点
    private float zs_ruodian_x_ = 0.03f;//倍数

    private int zs_xuruo_ = 0;//虚弱
    private float zs_xuruo_x_ = 0.03f;//倍数

    private int zs_xingfen_ = 0;//兴奋
    private float zs_xingfen_x_ = 0.1f;//倍数

    private int zs_fushi_ = 0;//腐蚀领域
    private int zs_fushi_x_ = 10;//倍数

    private int zs_fushe_ = 0;//辐射区域
    private int zs_fushe_x_ = 10;//倍数

    /// <summary>
    /// This is the only flag in the tactical group without a paired value field; callers get just a
    /// bool from it.
    /// </summary>
    private int zs_suoyou_ = 0;//所有战术


    /// <summary>
    /// These are three independent attack flags, each with its own 0.05f value; no sum of them is
    /// kept anywhere in this class.
    /// </summary>
    private int qh_gongji1_ = 0;//强化 攻击
    private int qh_gongji2_ = 0;//强化 攻击
    private int qh_gongji3_ = 0;//强化 攻击
    private float qh_gongji1_x_ = 0.05f;//强化 攻击
    private float qh_gongji2_x_ = 0.05f;//强化 攻击
    private float qh_gongji3_x_ = 0.05f;//强化 攻击

    private int qh_gongsu1_ = 0;//强化 攻速
    private int qh_gongsu2_ = 0;//强化 攻速
    private float qh_gongsu1_x_ = 0.05f;//强化 攻速
    private float qh_gongsu2_x_ = 0.05f;//强化 攻速

    private int qh_fanwei1_ = 0;//强化 范围
    private int qh_fanwei2_ = 0;//强化 范围
    private float qh_fanwei1_x_ = 0.05f;//强化 范围
    private float qh_fanwei2_x_ = 0.05f;//强化 范围

    private int qh_zhihui1_ = 0;//强化 智慧
    private int qh_zhihui2_ = 0;//强化 智慧
    private int qh_zhihui3_ = 0;//强化 智慧
    private float qh_zhihui1_x_ = 0.05f;//强化 智慧
    private float qh_zhihui2_x_ = 0.05f;//强化 智慧
    private float qh_zhihui3_x_ = 0.05f;//强化 智慧

    private int qh_chongneng1_ = 0;//强化 充能
    private int qh_chongneng2_ = 0;//强化 充能
    private float qh_chongneng1_x_ = 0.1f;//强化 充能
    private float qh_chongneng2_x_ = 0.1f;//强化 充能

    private int qh_dancang1_ = 0;//强化 弹仓
    private float qh_dancang1_x_ = 0.5f;//强化 弹仓

    private int qh_wuxing1_ = 0;//强化 悟性
    private float qh_wuxing1_x_ = 1f;//强化 悟性

    private int qh_lianshe1_ = 0;//强化 连射
    private int qh_lianshe1_x_ = 10;//强化 连射

    private int qh_zhuangtian1_ = 0;//强化 装填
    private int qh_zhuangtian1_x_ = 20;//强化 装填

    private int qh_tupo1_ = 0;//强化 突破等级
    private int qh_tupo1_x_ = 3;//强化 突破等级

    private int dian_lengque_ = 0;//电
    private float dian_lengque_x_ = 0.8f;//降低

    private int dian_jineng_ = 0;//电
    private float dian_jineng_x_ = 0.2f;//改变技能属性概率

    //电
    private int fadian_ = 0;//电
    private float fadian_x_ = 0.3f;//发电

    private int dianchi_ = 0;//电
    private int dianchi_x_ = 5;//电池

    //属性
    private int shuxing_di_ = 0;
    private int shuxing_shui_ = 0;
    private int shuxing_huo_ = 0;
    private int shuxing_feng_ = 0;
    private int shuxing_zhenduei_ = 0;

    private int shuxing_di_x_ = 1;
    private int shuxing_shui_x_ = 1;
    private int shuxing_huo_x_ = 1;
    private int shuxing_feng_x_ = 1;
    private int shuxing_zhenduei_x_ = 1;

    //快件
    private int qh_kuaijian_ = 0;
    private float qh_kuaijian_x_ = 0.1f;

    //弹药投递
    private int qh_danyaotoudi_ = 0;
    private int qh_danyaotoudi_x_ = 1;

    //C语言
    private int qh_Cyuyan_ = 0;
    private float qh_Cyuyan_x_ = 0.05f;

    //需求
    private int qh_xuqiu_ = 0;
    private int qh_xuqiu_x_ = 1;


    //星技

    //星标
    private int xj_xingbiao_ = 0;//星标

    //首级
    private int xj_shouji_ = 0;//首级

    //斩杀
    private int xj_zhansha_ = 0;//斩杀

    //油塔
    private int xj_youta_ = 0;//油塔

    //双枪
    private int xj_shuangqiang_ = 0;//双枪

    //集束炸弹
    private int xj_jisuzhadan_ = 0;//集束炸弹

    //灵魂收割
    private int xj_linghunshouge_ = 0;//灵魂收割

    //幸运一击
    private int xj_xingyun_ = 0;//幸运一击

    //电磁体
    private int xj_dianciti_ = 0;//电磁体

    //加薪
    private int xj_jiaxin_ = 0;//加薪


    //元素
    private int qh_yuansu_1_ = 0;//元素
    /// <summary>
    /// qh_yuansu_1_x_ is an int starting at 50, while its sibling qh_yuansu_2_x_ is a float
    /// starting at 0.5f.
    /// </summary>
    private int qh_yuansu_1_x_ = 50;//元素

    private int qh_yuansu_2_ = 0;//元素
    private float qh_yuansu_2_x_ = 0.5f;//元素

    /// <summary>
    /// The constructor does nothing. All starting state comes from the field initializers, so a new
    /// instance has every flag at 0 and every value at its default.
    /// </summary>
    public Game_xkj()
    {

    }


    /// <summary>
    /// Answers whether the saved data holds "技能强化[乾坤]". Example: on the first read, chaxun_xkj
    /// returns true, so qiankun_ becomes 1 and true is returned; a tenth read returns true straight
    /// from qiankun_ with no query.
    /// </summary>
    public bool qiankun
    {
        get
        {
            if (qiankun_ == 0)
            {
                // If chaxun_xkj throws here, qiankun_ is still 0, so the exception reaches the
                // caller and the next read asks again.
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[乾坤]"))
                {
                    qiankun_ = 1;
                    return true;
                }
                else
                {
                    // Storing 2 instead of leaving 0 is what stops a false answer from being
                    // queried again on every read.
                    qiankun_ = 2;
                    return false;
                }
            }
            else
            {
                // This branch runs only when the field is 1 or 2; anything other than 1 falls
                // through to false.
                if (qiankun_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in fuzhu_die_ under key "辅助光环叠加". It has no value property and no
    /// setter, so its answer lasts until a new instance is made.
    /// </summary>
    public bool fuzhu_die
    {
        get
        {
            if (fuzhu_die_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("辅助光环叠加"))
                {
                    fuzhu_die_ = 1;
                    return true;
                }
                else
                {
                    fuzhu_die_ = 2;
                    return false;
                }
            }
            else
            {
                if (fuzhu_die_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in zhansu_die_ under key "强化技能[战术光环]". Like fuzhu_die, it has no numeric
    /// partner in this class.
    /// </summary>
    public bool zhansu_die
    {
        get
        {
            if (zhansu_die_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[战术光环]"))
                {
                    zhansu_die_ = 1;
                    return true;
                }
                else
                {
                    zhansu_die_ = 2;
                    return false;
                }
            }
            else
            {
                if (zhansu_die_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in laobing_ under key "强化技能[老兵]". Reading it never touches laobing_x,
    /// which keeps its own value either way.
    /// </summary>
    public bool laobing
    {
        get
        {
            if (laobing_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[老兵]"))
                {
                    laobing_ = 1;
                    return true;
                }
                else
                {
                    laobing_ = 2;
                    return false;
                }
            }
            else
            {
                if (laobing_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This is a plain accessor over a float that starts at 1f. The setter accepts any value,
    /// including zero or negative, without a check.
    /// </summary>
    public float laobing_x
    {
        get
        {
            return laobing_x_;
        }

        set
        {
            laobing_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in duochong_ under key "强化技能[多重箭]". It is independent of duochong_x,
    /// which can be set whether or not the flag is true.
    /// </summary>
    public bool duochong
    {
        get
        {
            if (duochong_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[多重箭]"))
                {
                    duochong_ = 1;
                    return true;
                }
                else
                {
                    duochong_ = 2;
                    return false;
                }
            }
            else
            {
                if (duochong_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 1. The setter stores whatever it is given, so a negative count would be
    /// kept as is.
    /// </summary>
    public int duochong_x
    {
        get
        {
            return duochong_x_;
        }

        set
        {
            duochong_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in qixi_ under key "强化技能[奇袭]"; after the first read it is resolved from
    /// the field alone.
    /// </summary>
    public bool qixi
    {
        get
        {
            if (qixi_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[奇袭]"))
                {
                    qixi_ = 1;
                    return true;
                }
                else
                {
                    qixi_ = 2;
                    return false;
                }
            }
            else
            {
                if (qixi_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int multiplier starts at 2 and is read and written directly, with no clamping.
    /// </summary>
    public int qixi_x
    {
        get
        {
            return qixi_x_;
        }

        set
        {
            qixi_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in shangkou_ under key "强化技能[伤口]". A false first answer is remembered as
    /// 2 and is not rechecked.
    /// </summary>
    public bool shangkou
    {
        get
        {
            if (shangkou_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[伤口]"))
                {
                    shangkou_ = 1;
                    return true;
                }
                else
                {
                    shangkou_ = 2;
                    return false;
                }
            }
            else
            {
                if (shangkou_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int multiplier starts at 2. It matches qixi_x in value but is a separate field, so
    /// setting one does not change the other.
    /// </summary>
    public int shangkou_x
    {
        get
        {
            return shangkou_x_;
        }

        set
        {
            shangkou_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in baojilv1_ under key "强化技能[暴击]暴击率1"; the trailing 1 is part of the key
    /// string.
    /// </summary>
    public bool baojilv1
    {
        get
        {
            if (baojilv1_ == 0)
            {
                // The key differs from baojilv2's key only in its last character, so the two are
                // looked up and cached separately.
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[暴击]暴击率1"))
                {
                    baojilv1_ = 1;
                    return true;
                }
                else
                {
                    baojilv1_ = 2;
                    return false;
                }
            }
            else
            {
                if (baojilv1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 2 and belongs only to baojilv1; baojilv2_x has its own copy.
    /// </summary>
    public int baojilv1_x
    {
        get
        {
            return baojilv1_x_;
        }

        set
        {
            baojilv1_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in baojilv2_ under key "强化技能[暴击]暴击率2". Its value does not depend on
    /// whether baojilv1 is true.
    /// </summary>
    public bool baojilv2
    {
        get
        {
            if (baojilv2_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[暴击]暴击率2"))
                {
                    baojilv2_ = 1;
                    return true;
                }
                else
                {
                    baojilv2_ = 2;
                    return false;
                }
            }
            else
            {
                if (baojilv2_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 2. Setting it to 3 leaves baojilv1_x at whatever it held before.
    /// </summary>
    public int baojilv2_x
    {
        get
        {
            return baojilv2_x_;
        }

        set
        {
            baojilv2_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in baojish1_ under key "强化技能[暴击]暴击伤害1", the first of three separately
    /// queried damage flags.
    /// </summary>
    public bool baojish1
    {
        get
        {
            if (baojish1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[暴击]暴击伤害1"))
                {
                    baojish1_ = 1;
                    return true;
                }
                else
                {
                    baojish1_ = 2;
                    return false;
                }
            }
            else
            {
                if (baojish1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.3F and is stored without limits.
    /// </summary>
    public float baojish1_x
    {
        get
        {
            return baojish1_x_;
        }

        set
        {
            baojish1_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in baojish2_ under key "强化技能[暴击]暴击伤害2"; the first read queries once and
    /// then fixes the answer.
    /// </summary>
    public bool baojish2
    {
        get
        {
            if (baojish2_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[暴击]暴击伤害2"))
                {
                    baojish2_ = 1;
                    return true;
                }
                else
                {
                    baojish2_ = 2;
                    return false;
                }
            }
            else
            {
                if (baojish2_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.3F, the same as baojish1_x, but it is held in its own field.
    /// </summary>
    public float baojish2_x
    {
        get
        {
            return baojish2_x_;
        }

        set
        {
            baojish2_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in baojish3_ under key "强化技能[暴击]暴击伤害3". It is the last of the three
    /// damage flags.
    /// </summary>
    public bool baojish3
    {
        get
        {
            if (baojish3_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[暴击]暴击伤害3"))
                {
                    baojish3_ = 1;
                    return true;
                }
                else
                {
                    baojish3_ = 2;
                    return false;
                }
            }
            else
            {
                if (baojish3_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 1F, unlike the 0.3F of the other two damage values.
    /// </summary>
    public float baojish3_x
    {
        get
        {
            return baojish3_x_;
        }

        set
        {
            baojish3_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in damudan_ under key "强化技能[达姆弹]"; after the first read, the field alone
    /// decides the result.
    /// </summary>
    public bool damudan
    {
        get
        {
            if (damudan_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[达姆弹]"))
                {
                    damudan_ = 1;
                    return true;
                }
                else
                {
                    damudan_ = 2;
                    return false;
                }
            }
            else
            {
                if (damudan_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int multiplier starts at 1, so with the default it leaves a product unchanged: 40 × 1 =
    /// 40.
    /// </summary>
    public int damudan_x
    {
        get
        {
            return damudan_x_;
        }

        set
        {
            damudan_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in sueijia_ under key "强化技能[碎甲]". Like every flag here, it has no
    /// setter.
    /// </summary>
    public bool sueijia
    {
        get
        {
            if (sueijia_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[碎甲]"))
                {
                    sueijia_ = 1;
                    return true;
                }
                else
                {
                    sueijia_ = 2;
                    return false;
                }
            }
            else
            {
                if (sueijia_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 1. Its field carries no description, and it is reached only through this
    /// accessor.
    /// </summary>
    public int sueijia_x
    {
        get
        {
            return sueijia_x_;
        }

        set
        {
            sueijia_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in jingxian_ under key "强化技能[警衔]", and it is queried at most once per
    /// instance when the query does not throw.
    /// </summary>
    public bool jingxian
    {
        get
        {
            if (jingxian_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[警衔]"))
                {
                    jingxian_ = 1;
                    return true;
                }
                else
                {
                    jingxian_ = 2;
                    return false;
                }
            }
            else
            {
                if (jingxian_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int multiplier starts at 1 and accepts any int on set.
    /// </summary>
    public int jingxian_x
    {
        get
        {
            return jingxian_x_;
        }

        set
        {
            jingxian_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in zhuanquan_ under key "强化技能[转圈]". It is the only flag here paired with
    /// two value properties.
    /// </summary>
    public bool zhuanquan
    {
        get
        {
            if (zhuanquan_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[转圈]"))
                {
                    zhuanquan_ = 1;
                    return true;
                }
                else
                {
                    zhuanquan_ = 2;
                    return false;
                }
            }
            else
            {
                if (zhuanquan_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 3 and is independent of zhuanquan_x_S; changing the count does not alter
    /// the speed value.
    /// </summary>
    public int zhuanquan_x_L
    {
        get
        {
            return zhuanquan_x_L_;
        }

        set
        {
            zhuanquan_x_L_ = value;
        }
    }

    /// <summary>
    /// This float starts at 0.5f. It is a float, so fractional values such as 0.25f are kept
    /// exactly as assigned.
    /// </summary>
    public float zhuanquan_x_S
    {
        get
        {
            return zhuanquan_x_S_;
        }

        set
        {
            zhuanquan_x_S_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in guafeng1_ under key "强化技能[刮风]1"; guafeng2 uses a separate key and
    /// field.
    /// </summary>
    public bool guafeng1
    {
        get
        {
            if (guafeng1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[刮风]1"))
                {
                    guafeng1_ = 1;
                    return true;
                }
                else
                {
                    guafeng1_ = 2;
                    return false;
                }
            }
            else
            {
                if (guafeng1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.4f, half of guafeng2_x's default of 0.8f, but the two are not linked.
    /// </summary>
    public float guafeng1_x
    {
        get
        {
            return guafeng1_x_;
        }

        set
        {
            guafeng1_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in guafeng2_ under key "强化技能[刮风]2". Reading it does not trigger a query
    /// for guafeng1.
    /// </summary>
    public bool guafeng2
    {
        get
        {
            if (guafeng2_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[刮风]2"))
                {
                    guafeng2_ = 1;
                    return true;
                }
                else
                {
                    guafeng2_ = 2;
                    return false;
                }
            }
            else
            {
                if (guafeng2_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.8f and is stored without range checks.
    /// </summary>
    public float guafeng2_x
    {
        get
        {
            return guafeng2_x_;
        }

        set
        {
            guafeng2_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in hanbing1_ under key "强化技能[寒冰攻击]1", the first of three flags sharing
    /// that key prefix.
    /// </summary>
    public bool hanbing1
    {
        get
        {
            if (hanbing1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[寒冰攻击]1"))
                {
                    hanbing1_ = 1;
                    return true;
                }
                else
                {
                    hanbing1_ = 2;
                    return false;
                }
            }
            else
            {
                if (hanbing1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.2f and belongs only to hanbing1.
    /// </summary>
    public float hanbing1_x
    {
        get
        {
            return hanbing1_x_;
        }

        set
        {
            hanbing1_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in hanbing2_ under key "强化技能[寒冰攻击]2". It is resolved independently of
    /// hanbing1 and hanbing3.
    /// </summary>
    public bool hanbing2
    {
        get
        {
            if (hanbing2_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[寒冰攻击]2"))
                {
                    hanbing2_ = 1;
                    return true;
                }
                else
                {
                    hanbing2_ = 2;
                    return false;
                }
            }
            else
            {
                if (hanbing2_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.2f. It is a distinct field from hanbing1_x despite the equal default.
    /// </summary>
    public float hanbing2_x
    {
        get
        {
            return hanbing2_x_;
        }

        set
        {
            hanbing2_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in hanbing3_ under key "强化技能[寒冰攻击]3"; a thrown query leaves hanbing3_ at
    /// 0 for a retry on the next read.
    /// </summary>
    public bool hanbing3
    {
        get
        {
            if (hanbing3_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[寒冰攻击]3"))
                {
                    hanbing3_ = 1;
                    return true;
                }
                else
                {
                    hanbing3_ = 2;
                    return false;
                }
            }
            else
            {
                if (hanbing3_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.4f, double the other two hanbing values.
    /// </summary>
    public float hanbing3_x
    {
        get
        {
            return hanbing3_x_;
        }

        set
        {
            hanbing3_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in penshe_ under key "强化技能[喷射]". After the first read, the answer comes
    /// from penshe_.
    /// </summary>
    public bool penshe
    {
        get
        {
            if (penshe_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[喷射]"))
                {
                    penshe_ = 1;
                    return true;
                }
                else
                {
                    penshe_ = 2;
                    return false;
                }
            }
            else
            {
                if (penshe_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 3. The setter stores it directly, so a caller setting 0 gets 0 back.
    /// </summary>
    public int penshe_x
    {
        get
        {
            return penshe_x_;
        }

        set
        {
            penshe_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in du_ under key "强化技能[毒]". Each new instance starts it unqueried.
    /// </summary>
    public bool du
    {
        get
        {
            if (du_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[毒]"))
                {
                    du_ = 1;
                    return true;
                }
                else
                {
                    du_ = 2;
                    return false;
                }
            }
            else
            {
                if (du_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.02f, the smallest default among the value fields here.
    /// </summary>
    public float du_x
    {
        get
        {
            return du_x_;
        }

        set
        {
            du_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in baozha_ under key "强化技能[爆炸]"; a false result is cached as 2, just
    /// like a true one is cached as 1.
    /// </summary>
    public bool baozha
    {
        get
        {
            if (baozha_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[爆炸]"))
                {
                    baozha_ = 1;
                    return true;
                }
                else
                {
                    baozha_ = 2;
                    return false;
                }
            }
            else
            {
                if (baozha_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 5. It is an int, so half-second amounts cannot be stored here.
    /// </summary>
    public int baozha_x
    {
        get
        {
            return baozha_x_;
        }

        set
        {
            baozha_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in huogong1_ under key "强化技能[火攻]1". It is separate from huogong2 in both
    /// key and field.
    /// </summary>
    public bool huogong1
    {
        get
        {
            if (huogong1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[火攻]1"))
                {
                    huogong1_ = 1;
                    return true;
                }
                else
                {
                    huogong1_ = 2;
                    return false;
                }
            }
            else
            {
                if (huogong1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.6f and has no connection to huogong2_x.
    /// </summary>
    public float huogong1_x
    {
        get
        {
            return huogong1_x_;
        }

        set
        {
            huogong1_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in huogong2_ under key "强化技能[火攻]2". It is true or false regardless of
    /// huogong1.
    /// </summary>
    public bool huogong2
    {
        get
        {
            if (huogong2_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[火攻]2"))
                {
                    huogong2_ = 1;
                    return true;
                }
                else
                {
                    huogong2_ = 2;
                    return false;
                }
            }
            else
            {
                if (huogong2_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 1.2f, twice huogong1_x's default, but it is stored on its own.
    /// </summary>
    public float huogong2_x
    {
        get
        {
            return huogong2_x_;
        }

        set
        {
            huogong2_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in dadi1_ under key "强化技能[大地]"; the property name carries a 1 that the
    /// key does not.
    /// </summary>
    public bool dadi1
    {
        get
        {
            if (dadi1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[大地]"))
                {
                    dadi1_ = 1;
                    return true;
                }
                else
                {
                    dadi1_ = 2;
                    return false;
                }
            }
            else
            {
                if (dadi1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.8f and is exposed for both read and write.
    /// </summary>
    public float dadi1_x
    {
        get
        {
            return dadi1_x_;
        }

        set
        {
            dadi1_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in dadifennu_ under key "强化技能[大地愤怒]". It is a separate query from dadi1.
    /// </summary>
    public bool dadifennu
    {
        get
        {
            if (dadifennu_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[大地愤怒]"))
                {
                    dadifennu_ = 1;
                    return true;
                }
                else
                {
                    dadifennu_ = 2;
                    return false;
                }
            }
            else
            {
                if (dadifennu_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 3. Unlike dadi1_x, it cannot hold a fraction.
    /// </summary>
    public int dadifennu_x
    {
        get
        {
            return dadifennu_x_;
        }

        set
        {
            dadifennu_x_ = value;
        }
    }




    /// <summary>
    /// This flag is cached in dongjie_ under key "强化技能[冻结]", and it is settled on its first read.
    /// </summary>
    public bool dongjie
    {
        get
        {
            if (dongjie_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[冻结]"))
                {
                    dongjie_ = 1;
                    return true;
                }
                else
                {
                    dongjie_ = 2;
                    return false;
                }
            }
            else
            {
                if (dongjie_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.5f and is stored without validation.
    /// </summary>
    public float dongjie_x
    {
        get
        {
            return dongjie_x_;
        }

        set
        {
            dongjie_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in xianji_ under key "强化技能[火焰献祭]". Once it has been read, later changes
    /// in saved data are not seen by this instance.
    /// </summary>
    public bool xianji
    {
        get
        {
            if (xianji_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[火焰献祭]"))
                {
                    xianji_ = 1;
                    return true;
                }
                else
                {
                    xianji_ = 2;
                    return false;
                }
            }
            else
            {
                if (xianji_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.3f. Its setter replaces the value outright rather than adding to it.
    /// </summary>
    public float xianji_x
    {
        get
        {
            return xianji_x_;
        }

        set
        {
            xianji_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in silie_ under key "强化技能[撕裂]"; the first read queries, and the rest
    /// read silie_.
    /// </summary>
    public bool silie
    {
        get
        {
            if (silie_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[撕裂]"))
                {
                    silie_ = 1;
                    return true;
                }
                else
                {
                    silie_ = 2;
                    return false;
                }
            }
            else
            {
                if (silie_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.3f, the same default as xianji_x, but it lives in its own field.
    /// </summary>
    public float silie_x
    {
        get
        {
            return silie_x_;
        }

        set
        {
            silie_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in the field huoqu1_ under key "技能强化[获取]". The key prefix is ordered
    /// differently from the "强化技能" keys, so a key edit must keep each string as it is.
    /// </summary>
    public bool huoqu
    {
        get
        {
            if (huoqu1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[获取]"))
                {
                    huoqu1_ = 1;
                    return true;
                }
                else
                {
                    huoqu1_ = 2;
                    return false;
                }
            }
            else
            {
                if (huoqu1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int multiplier starts at 1 and is backed by huoqu_x_, not by the flag's huoqu1_.
    /// </summary>
    public int huoqu_x
    {
        get
        {
            return huoqu_x_;
        }

        set
        {
            huoqu_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in lixi_ under key "技能强化[利息]". A false answer is cached like a true one.
    /// </summary>
    public bool lixi
    {
        get
        {
            if (lixi_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[利息]"))
                {
                    lixi_ = 1;
                    return true;
                }
                else
                {
                    lixi_ = 2;
                    return false;
                }
            }
            else
            {
                if (lixi_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 200, the largest default here. Being an int, it is stored exactly, with
    /// no float rounding.
    /// </summary>
    public int lixi_x
    {
        get
        {
            return lixi_x_;
        }

        set
        {
            lixi_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in gh_gongji_ under key "强化技能[攻击光环]". It is the first of six aura flags.
    /// </summary>
    public bool gh_gongji
    {
        get
        {
            if (gh_gongji_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[攻击光环]"))
                {
                    gh_gongji_ = 1;
                    return true;
                }
                else
                {
                    gh_gongji_ = 2;
                    return false;
                }
            }
            else
            {
                if (gh_gongji_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f. For example, if a caller multiplies a base of 100 by (1 + this
    /// value), the result is 105.
    /// </summary>
    public float gh_gongji_x
    {
        get
        {
            return gh_gongji_x_;
        }

        set
        {
            gh_gongji_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in gh_gongsu_ under key "强化技能[攻速光环]"; it is queried independently of the
    /// other auras.
    /// </summary>
    public bool gh_gongsu
    {
        get
        {
            if (gh_gongsu_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[攻速光环]"))
                {
                    gh_gongsu_ = 1;
                    return true;
                }
                else
                {
                    gh_gongsu_ = 2;
                    return false;
                }
            }
            else
            {
                if (gh_gongsu_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f. It shares that default with the other aura values but is not
    /// tied to them.
    /// </summary>
    public float gh_gongsu_x
    {
        get
        {
            return gh_gongsu_x_;
        }

        set
        {
            gh_gongsu_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in gh_fanwei_ under key "强化技能[范围光环]"; after the first read, the answer
    /// is fixed.
    /// </summary>
    public bool gh_fanwei
    {
        get
        {
            if (gh_fanwei_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[范围光环]"))
                {
                    gh_fanwei_ = 1;
                    return true;
                }
                else
                {
                    gh_fanwei_ = 2;
                    return false;
                }
            }
            else
            {
                if (gh_fanwei_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f and can be set to any float.
    /// </summary>
    public float gh_fanwei_x
    {
        get
        {
            return gh_fanwei_x_;
        }

        set
        {
            gh_fanwei_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in gh_zhihui_ under key "强化技能[智慧光环]". It has no setter, like every flag
    /// here.
    /// </summary>
    public bool gh_zhihui
    {
        get
        {
            if (gh_zhihui_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[智慧光环]"))
                {
                    gh_zhihui_ = 1;
                    return true;
                }
                else
                {
                    gh_zhihui_ = 2;
                    return false;
                }
            }
            else
            {
                if (gh_zhihui_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f. Its setter affects only the gh_zhihui value.
    /// </summary>
    public float gh_zhihui_x
    {
        get
        {
            return gh_zhihui_x_;
        }

        set
        {
            gh_zhihui_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in gh_chongneng_ under key "强化技能[充能光环]"; a thrown query leaves the field
    /// at 0 for a retry.
    /// </summary>
    public bool gh_chongneng
    {
        get
        {
            if (gh_chongneng_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[充能光环]"))
                {
                    gh_chongneng_ = 1;
                    return true;
                }
                else
                {
                    gh_chongneng_ = 2;
                    return false;
                }
            }
            else
            {
                if (gh_chongneng_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f and is independent of qh_chongneng1_x, which has a default of
    /// 0.1f.
    /// </summary>
    public float gh_chongneng_x
    {
        get
        {
            return gh_chongneng_x_;
        }

        set
        {
            gh_chongneng_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in gh_suoyou_ under key "强化技能[所有辅助光环]". Its answer does not set or read
    /// any of the five single aura flags.
    /// </summary>
    public bool gh_suoyou
    {
        get
        {
            if (gh_suoyou_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[所有辅助光环]"))
                {
                    gh_suoyou_ = 1;
                    return true;
                }
                else
                {
                    gh_suoyou_ = 2;
                    return false;
                }
            }
            else
            {
                if (gh_suoyou_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f. It is a separate field, so changing it leaves each single aura
    /// value untouched.
    /// </summary>
    public float gh_suoyou_x
    {
        get
        {
            return gh_suoyou_x_;
        }

        set
        {
            gh_suoyou_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in zs_ruodian_ under key "强化技能[弱点]", the first of the tactical flags.
    /// </summary>
    public bool zs_ruodian
    {
        get
        {
            if (zs_ruodian_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[弱点]"))
                {
                    zs_ruodian_ = 1;
                    return true;
                }
                else
                {
                    zs_ruodian_ = 2;
                    return false;
                }
            }
            else
            {
                if (zs_ruodian_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.03f and is stored as given.
    /// </summary>
    public float zs_ruodian_x
    {
        get
        {
            return zs_ruodian_x_;
        }

        set
        {
            zs_ruodian_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in zs_xuruo_ under key "强化技能[虚弱]"; it is queried at most once for each
    /// instance when the query succeeds.
    /// </summary>
    public bool zs_xuruo
    {
        get
        {
            if (zs_xuruo_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[虚弱]"))
                {
                    zs_xuruo_ = 1;
                    return true;
                }
                else
                {
                    zs_xuruo_ = 2;
                    return false;
                }
            }
            else
            {
                if (zs_xuruo_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.03f, equal to zs_ruodian_x, but it is held apart.
    /// </summary>
    public float zs_xuruo_x
    {
        get
        {
            return zs_xuruo_x_;
        }

        set
        {
            zs_xuruo_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in zs_xingfen_ under key "强化技能[兴奋]". After the first read, it returns
    /// the cached result.
    /// </summary>
    public bool zs_xingfen
    {
        get
        {
            if (zs_xingfen_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[兴奋]"))
                {
                    zs_xingfen_ = 1;
                    return true;
                }
                else
                {
                    zs_xingfen_ = 2;
                    return false;
                }
            }
            else
            {
                if (zs_xingfen_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.1f and has no bounds on set.
    /// </summary>
    public float zs_xingfen_x
    {
        get
        {
            return zs_xingfen_x_;
        }

        set
        {
            zs_xingfen_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in zs_fushi_ under key "强化技能[腐蚀领域]"; the answer comes from chaxun_xkj
    /// only on the first read.
    /// </summary>
    public bool zs_fushi
    {
        get
        {
            if (zs_fushi_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[腐蚀领域]"))
                {
                    zs_fushi_ = 1;
                    return true;
                }
                else
                {
                    zs_fushi_ = 2;
                    return false;
                }
            }
            else
            {
                if (zs_fushi_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 10. Unlike the float tactical values above it, it holds whole numbers
    /// only.
    /// </summary>
    public int zs_fushi_x
    {
        get
        {
            return zs_fushi_x_;
        }

        set
        {
            zs_fushi_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in zs_fushe_ under key "强化技能[辐射区域]". It is independent of zs_fushi
    /// despite the similar name.
    /// </summary>
    public bool zs_fushe
    {
        get
        {
            if (zs_fushe_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[辐射区域]"))
                {
                    zs_fushe_ = 1;
                    return true;
                }
                else
                {
                    zs_fushe_ = 2;
                    return false;
                }
            }
            else
            {
                if (zs_fushe_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 10 and is stored separately from zs_fushi_x.
    /// </summary>
    public int zs_fushe_x
    {
        get
        {
            return zs_fushe_x_;
        }

        set
        {
            zs_fushe_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in zs_suoyou_ under key "强化技能[所有战术光环]". No value accessor exists for it,
    /// so callers get only true or false.
    /// </summary>
    public bool zs_suoyou
    {
        get
        {
            if (zs_suoyou_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[所有战术光环]"))
                {
                    zs_suoyou_ = 1;
                    return true;
                }
                else
                {
                    zs_suoyou_ = 2;
                    return false;
                }
            }
            else
            {
                if (zs_suoyou_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }




    /// <summary>
    /// This flag is cached in qh_gongji1_ under key "技能强化[强化攻击]1", one of three attack flags that
    /// are each queried on their own.
    /// </summary>
    public bool qh_gongji1
    {
        get
        {
            if (qh_gongji1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[强化攻击]1"))
                {
                    qh_gongji1_ = 1;
                    return true;
                }
                else
                {
                    qh_gongji1_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_gongji1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f and is specific to qh_gongji1.
    /// </summary>
    public float qh_gongji1_x
    {
        get
        {
            return qh_gongji1_x_;
        }

        set
        {
            qh_gongji1_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in qh_gongji2_ under key "技能强化[强化攻击]2"; owning it does not imply
    /// qh_gongji1 in this class.
    /// </summary>
    public bool qh_gongji2
    {
        get
        {
            if (qh_gongji2_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[强化攻击]2"))
                {
                    qh_gongji2_ = 1;
                    return true;
                }
                else
                {
                    qh_gongji2_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_gongji2_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f and is held apart from the other two attack values.
    /// </summary>
    public float qh_gongji2_x
    {
        get
        {
            return qh_gongji2_x_;
        }

        set
        {
            qh_gongji2_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in qh_gongji3_ under key "技能强化[强化攻击]3". It is resolved once and then
    /// read from the field.
    /// </summary>
    public bool qh_gongji3
    {
        get
        {
            if (qh_gongji3_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[强化攻击]3"))
                {
                    qh_gongji3_ = 1;
                    return true;
                }
                else
                {
                    qh_gongji3_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_gongji3_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f. For example, if a caller adds all three attack values, the total
    /// is 0.15f.
    /// </summary>
    public float qh_gongji3_x
    {
        get
        {
            return qh_gongji3_x_;
        }

        set
        {
            qh_gongji3_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in qh_gongsu1_ under key "技能强化[强化攻速]". The key has no trailing 1, unlike
    /// the property name.
    /// </summary>
    public bool qh_gongsu1
    {
        get
        {
            if (qh_gongsu1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[强化攻速]"))
                {
                    qh_gongsu1_ = 1;
                    return true;
                }
                else
                {
                    qh_gongsu1_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_gongsu1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f and is writable without limits.
    /// </summary>
    public float qh_gongsu1_x
    {
        get
        {
            return qh_gongsu1_x_;
        }

        set
        {
            qh_gongsu1_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in qh_gongsu2_ under key "技能强化[强化攻速]2"; it is a separate lookup from
    /// qh_gongsu1.
    /// </summary>
    public bool qh_gongsu2
    {
        get
        {
            if (qh_gongsu2_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[强化攻速]2"))
                {
                    qh_gongsu2_ = 1;
                    return true;
                }
                else
                {
                    qh_gongsu2_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_gongsu2_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f and is a distinct field from qh_gongsu1_x.
    /// </summary>
    public float qh_gongsu2_x
    {
        get
        {
            return qh_gongsu2_x_;
        }

        set
        {
            qh_gongsu2_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in qh_fanwei1_ under key "技能强化[强化探测]". The key word differs from the
    /// property name, so a search by name will not find the key.
    /// </summary>
    public bool qh_fanwei1
    {
        get
        {
            if (qh_fanwei1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[强化探测]"))
                {
                    qh_fanwei1_ = 1;
                    return true;
                }
                else
                {
                    qh_fanwei1_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_fanwei1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f and is paired only with qh_fanwei1.
    /// </summary>
    public float qh_fanwei1_x
    {
        get
        {
            return qh_fanwei1_x_;
        }

        set
        {
            qh_fanwei1_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in qh_fanwei2_ under key "技能强化[强化探测]2", the numbered sibling of
    /// qh_fanwei1's key.
    /// </summary>
    public bool qh_fanwei2
    {
        get
        {
            if (qh_fanwei2_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[强化探测]2"))
                {
                    qh_fanwei2_ = 1;
                    return true;
                }
                else
                {
                    qh_fanwei2_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_fanwei2_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f and is stored independently.
    /// </summary>
    public float qh_fanwei2_x
    {
        get
        {
            return qh_fanwei2_x_;
        }

        set
        {
            qh_fanwei2_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in qh_zhihui1_ under key "技能强化[强化智慧]1". Like qh_gongji, this group has
    /// three numbered flags.
    /// </summary>
    public bool qh_zhihui1
    {
        get
        {
            if (qh_zhihui1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[强化智慧]1"))
                {
                    qh_zhihui1_ = 1;
                    return true;
                }
                else
                {
                    qh_zhihui1_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_zhihui1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f and is read and written directly.
    /// </summary>
    public float qh_zhihui1_x
    {
        get
        {
            return qh_zhihui1_x_;
        }

        set
        {
            qh_zhihui1_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in qh_zhihui2_ under key "技能强化[强化智慧]2"; it is queried only when first
    /// read.
    /// </summary>
    public bool qh_zhihui2
    {
        get
        {
            if (qh_zhihui2_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[强化智慧]2"))
                {
                    qh_zhihui2_ = 1;
                    return true;
                }
                else
                {
                    qh_zhihui2_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_zhihui2_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f. Setting it does not touch qh_zhihui1_x or qh_zhihui3_x.
    /// </summary>
    public float qh_zhihui2_x
    {
        get
        {
            return qh_zhihui2_x_;
        }

        set
        {
            qh_zhihui2_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in qh_zhihui3_ under key "技能强化[强化智慧]3", the last of that group.
    /// </summary>
    public bool qh_zhihui3
    {
        get
        {
            if (qh_zhihui3_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[强化智慧]3"))
                {
                    qh_zhihui3_ = 1;
                    return true;
                }
                else
                {
                    qh_zhihui3_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_zhihui3_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f and has no range check.
    /// </summary>
    public float qh_zhihui3_x
    {
        get
        {
            return qh_zhihui3_x_;
        }

        set
        {
            qh_zhihui3_x_ = value;
        }
    }



    /// <summary>
    /// This flag is cached in qh_chongneng1_ under key "技能强化[充能强化]"; like qh_gongsu1, its key has
    /// no trailing 1.
    /// </summary>
    public bool qh_chongneng1
    {
        get
        {
            if (qh_chongneng1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[充能强化]"))
                {
                    qh_chongneng1_ = 1;
                    return true;
                }
                else
                {
                    qh_chongneng1_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_chongneng1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.1f, twice the 0.05f used by most enhancement values.
    /// </summary>
    public float qh_chongneng1_x
    {
        get
        {
            return qh_chongneng1_x_;
        }

        set
        {
            qh_chongneng1_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in qh_chongneng2_ under key "技能强化[充能强化]2"; it is a separate query from
    /// qh_chongneng1.
    /// </summary>
    public bool qh_chongneng2
    {
        get
        {
            if (qh_chongneng2_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[充能强化]2"))
                {
                    qh_chongneng2_ = 1;
                    return true;
                }
                else
                {
                    qh_chongneng2_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_chongneng2_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.1f and lives in its own field.
    /// </summary>
    public float qh_chongneng2_x
    {
        get
        {
            return qh_chongneng2_x_;
        }

        set
        {
            qh_chongneng2_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in qh_dancang1_ under key "技能强化[强化弹仓]1", and its answer is fixed after
    /// the first read.
    /// </summary>
    public bool qh_dancang1
    {
        get
        {
            if (qh_dancang1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[强化弹仓]1"))
                {
                    qh_dancang1_ = 1;
                    return true;
                }
                else
                {
                    qh_dancang1_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_dancang1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.5f and is stored as assigned.
    /// </summary>
    public float qh_dancang1_x
    {
        get
        {
            return qh_dancang1_x_;
        }

        set
        {
            qh_dancang1_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in qh_wuxing1_ under key "技能强化[悟性]1". A false result is cached as 2.
    /// </summary>
    public bool qh_wuxing1
    {
        get
        {
            if (qh_wuxing1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[悟性]1"))
                {
                    qh_wuxing1_ = 1;
                    return true;
                }
                else
                {
                    qh_wuxing1_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_wuxing1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 1f. Used as a factor it leaves values unchanged by default: 30 × 1f =
    /// 30.
    /// </summary>
    public float qh_wuxing1_x
    {
        get
        {
            return qh_wuxing1_x_;
        }

        set
        {
            qh_wuxing1_x_ = value;
        }
    }


    /// <summary>
    /// This flag is cached in qh_lianshe1_ under key "技能强化[连射]1"; it is queried once and then
    /// answered from the field.
    /// </summary>
    public bool qh_lianshe1
    {
        get
        {
            if (qh_lianshe1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[连射]1"))
                {
                    qh_lianshe1_ = 1;
                    return true;
                }
                else
                {
                    qh_lianshe1_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_lianshe1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 10 and accepts any int through its setter.
    /// </summary>
    public int qh_lianshe1_x
    {
        get
        {
            return qh_lianshe1_x_;
        }

        set
        {
            qh_lianshe1_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in qh_zhuangtian1_ under key "技能强化[装填]1". It has no setter, so it cannot
    /// be forced to true.
    /// </summary>
    public bool qh_zhuangtian1
    {
        get
        {
            if (qh_zhuangtian1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[装填]1"))
                {
                    qh_zhuangtian1_ = 1;
                    return true;
                }
                else
                {
                    qh_zhuangtian1_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_zhuangtian1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 20, double qh_lianshe1_x's default, with no link between them.
    /// </summary>
    public int qh_zhuangtian1_x
    {
        get
        {
            return qh_zhuangtian1_x_;
        }

        set
        {
            qh_zhuangtian1_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in qh_tupo1_ under key "技能强化[突破等级]1"; it is settled on first read unless
    /// the query throws.
    /// </summary>
    public bool qh_tupo1
    {
        get
        {
            if (qh_tupo1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[突破等级]1"))
                {
                    qh_tupo1_ = 1;
                    return true;
                }
                else
                {
                    qh_tupo1_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_tupo1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 3 and is stored without limits.
    /// </summary>
    public int qh_tupo1_x
    {
        get
        {
            return qh_tupo1_x_;
        }

        set
        {
            qh_tupo1_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in dian_lengque_ under key "电-降低冷却". That key uses a dash format rather
    /// than the bracket format used by most keys here.
    /// </summary>
    public bool dian_lengque
    {
        get
        {
            if (dian_lengque_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("电-降低冷却"))
                {
                    dian_lengque_ = 1;
                    return true;
                }
                else
                {
                    dian_lengque_ = 2;
                    return false;
                }
            }
            else
            {
                if (dian_lengque_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.8f. For example, if a caller multiplies a cooldown of 10 by it, the
    /// result is 8.
    /// </summary>
    public float dian_lengque_x
    {
        get
        {
            return dian_lengque_x_;
        }

        set
        {
            dian_lengque_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in dian_jineng_ under key "强化技能[电击、电疗、遭雷劈]". One key covers all three
    /// names inside the brackets.
    /// </summary>
    public bool dian_jineng
    {
        get
        {
            if (dian_jineng_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[电击、电疗、遭雷劈]"))
                {
                    dian_jineng_ = 1;
                    return true;
                }
                else
                {
                    dian_jineng_ = 2;
                    return false;
                }
            }
            else
            {
                if (dian_jineng_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.2f and is writable without checks.
    /// </summary>
    public float dian_jineng_x
    {
        get
        {
            return dian_jineng_x_;
        }

        set
        {
            dian_jineng_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in fadian_ under key "强化技能[发电]"; it is queried once for each instance.
    /// </summary>
    public bool fadian
    {
        get
        {
            if (fadian_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[发电]"))
                {
                    fadian_ = 1;
                    return true;
                }
                else
                {
                    fadian_ = 2;
                    return false;
                }
            }
            else
            {
                if (fadian_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.3f and is independent of the other electric values.
    /// </summary>
    public float fadian_x
    {
        get
        {
            return fadian_x_;
        }

        set
        {
            fadian_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in dianchi_ under key "强化技能[电池]". After the first read, the result comes
    /// from dianchi_.
    /// </summary>
    public bool dianchi
    {
        get
        {
            if (dianchi_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[电池]"))
                {
                    dianchi_ = 1;
                    return true;
                }
                else
                {
                    dianchi_ = 2;
                    return false;
                }
            }
            else
            {
                if (dianchi_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 5. It holds whole numbers only, so 5.5 cannot be represented here.
    /// </summary>
    public int dianchi_x
    {
        get
        {
            return dianchi_x_;
        }

        set
        {
            dianchi_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in shuxing_di_ under key "属性强化-地", the first of four attribute keys that
    /// differ only in their last character.
    /// </summary>
    public bool shuxing_di
    {
        get
        {
            if (shuxing_di_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("属性强化-地"))
                {
                    shuxing_di_ = 1;
                    return true;
                }
                else
                {
                    shuxing_di_ = 2;
                    return false;
                }
            }
            else
            {
                if (shuxing_di_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 1 and is specific to the shuxing_di flag.
    /// </summary>
    public int shuxing_di_x
    {
        get
        {
            return shuxing_di_x_;
        }

        set
        {
            shuxing_di_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in shuxing_shui_ under key "属性强化-水"; it is a separate lookup from the
    /// other attributes.
    /// </summary>
    public bool shuxing_shui
    {
        get
        {
            if (shuxing_shui_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("属性强化-水"))
                {
                    shuxing_shui_ = 1;
                    return true;
                }
                else
                {
                    shuxing_shui_ = 2;
                    return false;
                }
            }
            else
            {
                if (shuxing_shui_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 1. Setting it to 2 leaves the other attribute values at 1.
    /// </summary>
    public int shuxing_shui_x
    {
        get
        {
            return shuxing_shui_x_;
        }

        set
        {
            shuxing_shui_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in shuxing_huo_ under key "属性强化-火". Its answer is fixed after the first
    /// read.
    /// </summary>
    public bool shuxing_huo
    {
        get
        {
            if (shuxing_huo_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("属性强化-火"))
                {
                    shuxing_huo_ = 1;
                    return true;
                }
                else
                {
                    shuxing_huo_ = 2;
                    return false;
                }
            }
            else
            {
                if (shuxing_huo_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 1 and is stored directly.
    /// </summary>
    public int shuxing_huo_x
    {
        get
        {
            return shuxing_huo_x_;
        }

        set
        {
            shuxing_huo_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in shuxing_feng_ under key "属性强化-风"; a thrown query leaves it unqueried
    /// for a retry.
    /// </summary>
    public bool shuxing_feng
    {
        get
        {
            if (shuxing_feng_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("属性强化-风"))
                {
                    shuxing_feng_ = 1;
                    return true;
                }
                else
                {
                    shuxing_feng_ = 2;
                    return false;
                }
            }
            else
            {
                if (shuxing_feng_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 1 and accepts any int.
    /// </summary>
    public int shuxing_feng_x
    {
        get
        {
            return shuxing_feng_x_;
        }

        set
        {
            shuxing_feng_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in shuxing_zhenduei_ under key "属性针对". The key does not follow the
    /// "属性强化-" pattern of the four attribute keys above.
    /// </summary>
    public bool shuxing_zhenduei
    {
        get
        {
            if (shuxing_zhenduei_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("属性针对"))
                {
                    shuxing_zhenduei_ = 1;
                    return true;
                }
                else
                {
                    shuxing_zhenduei_ = 2;
                    return false;
                }
            }
            else
            {
                if (shuxing_zhenduei_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 1 and belongs only to shuxing_zhenduei.
    /// </summary>
    public int shuxing_zhenduei_x
    {
        get
        {
            return shuxing_zhenduei_x_;
        }

        set
        {
            shuxing_zhenduei_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in qh_kuaijian_ under key "技能强化[快件]"; it is resolved on first read.
    /// </summary>
    public bool qh_kuaijian
    {
        get
        {
            if (qh_kuaijian_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[快件]"))
                {
                    qh_kuaijian_ = 1;
                    return true;
                }
                else
                {
                    qh_kuaijian_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_kuaijian_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.1f and is stored without range checks.
    /// </summary>
    public float qh_kuaijian_x
    {
        get
        {
            return qh_kuaijian_x_;
        }

        set
        {
            qh_kuaijian_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in qh_danyaotoudi_ under key "技能强化[弹药投递]". A false result is cached, so
    /// the key is not rechecked.
    /// </summary>
    public bool qh_danyaotoudi
    {
        get
        {
            if (qh_danyaotoudi_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[弹药投递]"))
                {
                    qh_danyaotoudi_ = 1;
                    return true;
                }
                else
                {
                    qh_danyaotoudi_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_danyaotoudi_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 1. It is an int, so only whole counts are kept.
    /// </summary>
    public int qh_danyaotoudi_x
    {
        get
        {
            return qh_danyaotoudi_x_;
        }

        set
        {
            qh_danyaotoudi_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in qh_Cyuyan_ under key "技能强化[C语言]"; the key contains a Latin letter
    /// inside the Chinese text and must match it exactly.
    /// </summary>
    public bool qh_Cyuyan
    {
        get
        {
            if (qh_Cyuyan_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[C语言]"))
                {
                    qh_Cyuyan_ = 1;
                    return true;
                }
                else
                {
                    qh_Cyuyan_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_Cyuyan_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.05f and is writable without limits.
    /// </summary>
    public float qh_Cyuyan_x
    {
        get
        {
            return qh_Cyuyan_x_;
        }

        set
        {
            qh_Cyuyan_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in qh_xuqiu_ under key "技能强化[需求]". It is queried once for each instance.
    /// </summary>
    public bool qh_xuqiu
    {
        get
        {
            if (qh_xuqiu_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("技能强化[需求]"))
                {
                    qh_xuqiu_ = 1;
                    return true;
                }
                else
                {
                    qh_xuqiu_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_xuqiu_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 1 and is stored as given.
    /// </summary>
    public int qh_xuqiu_x
    {
        get
        {
            return qh_xuqiu_x_;
        }

        set
        {
            qh_xuqiu_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in xj_xingbiao_ under key "星技-星标". It is the first of the star flags,
    /// none of which has a value property.
    /// </summary>
    public bool xj_xingbiao
    {
        get
        {
            if (xj_xingbiao_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("星技-星标"))
                {
                    xj_xingbiao_ = 1;
                    return true;
                }
                else
                {
                    xj_xingbiao_ = 2;
                    return false;
                }
            }
            else
            {
                if (xj_xingbiao_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in xj_shouji_ under key "星技-首级"; after the first read, the field decides
    /// the answer.
    /// </summary>
    public bool xj_shouji
    {
        get
        {
            if (xj_shouji_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("星技-首级"))
                {
                    xj_shouji_ = 1;
                    return true;
                }
                else
                {
                    xj_shouji_ = 2;
                    return false;
                }
            }
            else
            {
                if (xj_shouji_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in xj_zhansha_ under key "星技-斩杀". A false result is stored as 2 and kept
    /// for the instance's life.
    /// </summary>
    public bool xj_zhansha
    {
        get
        {
            if (xj_zhansha_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("星技-斩杀"))
                {
                    xj_zhansha_ = 1;
                    return true;
                }
                else
                {
                    xj_zhansha_ = 2;
                    return false;
                }
            }
            else
            {
                if (xj_zhansha_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in xj_youta_ under key "分支解锁-油塔". Despite its xj_ prefix, its key does
    /// not start with "星技-".
    /// </summary>
    public bool xj_youta
    {
        get
        {
            if (xj_youta_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("分支解锁-油塔"))
                {
                    xj_youta_ = 1;
                    return true;
                }
                else
                {
                    xj_youta_ = 2;
                    return false;
                }
            }
            else
            {
                if (xj_youta_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in xj_shuangqiang_ under key "解锁新段[双枪狂徒]". It is another xj_ property
    /// whose key uses a different prefix and bracket format.
    /// </summary>
    public bool xj_shuangqiang
    {
        get
        {
            if (xj_shuangqiang_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("解锁新段[双枪狂徒]"))
                {
                    xj_shuangqiang_ = 1;
                    return true;
                }
                else
                {
                    xj_shuangqiang_ = 2;
                    return false;
                }
            }
            else
            {
                if (xj_shuangqiang_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in xj_jisuzhadan_ under key "星技-集束炸弹"; it is queried only on first read.
    /// </summary>
    public bool xj_jisuzhadan
    {
        get
        {
            if (xj_jisuzhadan_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("星技-集束炸弹"))
                {
                    xj_jisuzhadan_ = 1;
                    return true;
                }
                else
                {
                    xj_jisuzhadan_ = 2;
                    return false;
                }
            }
            else
            {
                if (xj_jisuzhadan_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in xj_linghunshouge_ under key "星技-灵魂收割". It has no setter and no paired
    /// value.
    /// </summary>
    public bool xj_linghunshouge
    {
        get
        {
            if (xj_linghunshouge_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("星技-灵魂收割"))
                {
                    xj_linghunshouge_ = 1;
                    return true;
                }
                else
                {
                    xj_linghunshouge_ = 2;
                    return false;
                }
            }
            else
            {
                if (xj_linghunshouge_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in xj_xingyun_ under key "星技-幸运一击"; once resolved, it is not rechecked
    /// against saved data.
    /// </summary>
    public bool xj_xingyun
    {
        get
        {
            if (xj_xingyun_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("星技-幸运一击"))
                {
                    xj_xingyun_ = 1;
                    return true;
                }
                else
                {
                    xj_xingyun_ = 2;
                    return false;
                }
            }
            else
            {
                if (xj_xingyun_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in xj_dianciti_ under key "星技-电磁体". A thrown query leaves the field at 0
    /// so a later read can retry.
    /// </summary>
    public bool xj_dianciti
    {
        get
        {
            if (xj_dianciti_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("星技-电磁体"))
                {
                    xj_dianciti_ = 1;
                    return true;
                }
                else
                {
                    xj_dianciti_ = 2;
                    return false;
                }
            }
            else
            {
                if (xj_dianciti_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in xj_jiaxin_ under key "星技-加薪". It is the last star flag, and it
    /// returns only a bool.
    /// </summary>
    public bool xj_jiaxin
    {
        get
        {
            if (xj_jiaxin_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("星技-加薪"))
                {
                    xj_jiaxin_ = 1;
                    return true;
                }
                else
                {
                    xj_jiaxin_ = 2;
                    return false;
                }
            }
            else
            {
                if (xj_jiaxin_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This flag is cached in qh_yuansu_1_ under key "强化技能[元素]1"; it is separate from qh_yuansu_2
    /// in key and field.
    /// </summary>
    public bool qh_yuansu_1
    {
        get
        {
            if (qh_yuansu_1_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[元素]1"))
                {
                    qh_yuansu_1_ = 1;
                    return true;
                }
                else
                {
                    qh_yuansu_1_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_yuansu_1_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This int starts at 50 and is stored directly. Its type differs from the float used by
    /// qh_yuansu_2_x.
    /// </summary>
    public int qh_yuansu_1_x
    {
        get
        {
            return qh_yuansu_1_x_;
        }

        set
        {
            qh_yuansu_1_x_ = value;
        }
    }

    /// <summary>
    /// This flag is cached in qh_yuansu_2_ under key "强化技能[元素]2". It is resolved on first read
    /// regardless of qh_yuansu_1.
    /// </summary>
    public bool qh_yuansu_2
    {
        get
        {
            if (qh_yuansu_2_ == 0)
            {
                if (TD_static.static_GAMEDATASAVE.chaxun_xkj("强化技能[元素]2"))
                {
                    qh_yuansu_2_ = 1;
                    return true;
                }
                else
                {
                    qh_yuansu_2_ = 2;
                    return false;
                }
            }
            else
            {
                if (qh_yuansu_2_ == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// This float starts at 0.5f and accepts any float on set. It is the last value accessor in the
    /// class.
    /// </summary>
    public float qh_yuansu_2_x
    {
        get
        {
            return qh_yuansu_2_x_;
        }

        set
        {
            qh_yuansu_2_x_ = value;
        }
    }



}
