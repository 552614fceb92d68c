/*
 * Serializable player save: currencies, lifetime stats, tech and level progress, paged star-tech
 * upgrades, and top-up, gift and sign-in records. Its methods total those records and manage the
 * star-tech pages, where xingkeji_jd selects the page that get_xingkeji, xiaofei_xkj and
 * chaxun_xkj work on. TD_static keeps the live instance and stores it as JSON through IOHelper.
 */
using System.Collections.Generic;

//玩家存档
[System.Serializable]
public class GAMEDATASAVE
{
    public string user_id = string.Empty;
    public string user_name = string.Empty;
    public bool is_name;//是否录入过称号
    //-----货币-----
    public int gamebi;//金币
    public int keyanbi;//银币
    public int sb;//双倍卡
    public int ssb;//三倍卡
    //-----战绩累计-----
    public int zj_jinbi;
    public int zj_yinbi;
    public int zj_tongbi;
    public int zj_dieguai;
    public int zj_boss;
    public int zj_renwu;
    public List<string> zj_rw = new List<string>();//已领取的战绩任务
    public int ZD_S;//已领奖的战斗次数
    //-----科技与关卡-----
    public List<keji> kejishu = new List<keji>();
    public List<GK> gk = new List<GK>();
    public int xingkeji_jd;//当前星科技页
    public List<List<xkj_save>> xingkeji = new List<List<xkj_save>>();//每页已升级的星科技
    //-----充值、礼包、签到、广告-----
    public List<cz> cz_jl = new List<cz>();
    public List<lb> cz_lb = new List<lb>();
    public List<string> qiandao = new List<string>();
    public List<string> hy_qiandao = new List<string>();
    public int guanggao_1;
    public int guanggao_2;
    public bool jiqinglianjie;

    //累计充值金币
    public int tj_cz()
    {
        // Sum of money over every top-up record; 0 when there are none.
        int z = 0;
        for (int i = 0; i < cz_jl.Count; i++)
        {
            z += cz_jl[i].money;
        }
        return z;
    }
    //获得的星星总数
    public int tj_xx()
    {
        // Adds every entry of every level's xx list; e.g. levels with xx {3, 2} and {1} give 6.
        int z = 0;
        for (int i = 0; i < gk.Count; i++)
        {
            for (int j = 0; j < gk[i].xx.Count; j++)
            {
                z += gk[i].xx[j];
            }
        }
        return z;
    }
    public int tj_lb_jin()
    {
        int z = 0;
        for (int i = 0; i < cz_lb.Count; i++)
        {
            z += cz_lb[i].jin;
        }
        return z;
    }
    public int tj_lb_yin()
    {
        int z = 0;
        for (int i = 0; i < cz_lb.Count; i++)
        {
            z += cz_lb[i].yin;
        }
        return z;
    }
    //当前页的星科技
    public List<xkj_save> get_xingkeji()
    {
        // Adds empty pages until index xingkeji_jd exists, so a page not yet saved reads as empty;
        // e.g. with no pages and xingkeji_jd 1, two pages are added. This read changes the save
        // object.
        while (xingkeji.Count <= xingkeji_jd)
        {
            xingkeji.Add(new List<xkj_save>());
        }
        return xingkeji[xingkeji_jd];
    }
    //当前页消费的星星
    public int xiaofei_xkj()
    {
        int z = 0;
        // Goes through get_xingkeji, so it may add pages too; sums xkj_feiyong over the current
        // page only.
        List<xkj_save> x = get_xingkeji();
        for (int i = 0; i < x.Count; i++)
        {
            z += x[i].xkj_feiyong;
        }
        return z;
    }
    public bool chaxun_xkj(string name)
    {
        return get_xingkeji().Exists(x => x.xkj_name == name);
    }
    public bool IS_qiandao(string riqi)
    {
        return qiandao.Contains(riqi);
    }
    public void add_qiandao(string riqi)
    {
        // Appends even a date already present; IS_qiandao still just reports true.
        qiandao.Add(riqi);
    }
    public bool IS_hy_qiandao(string riqi)
    {
        return hy_qiandao.Contains(riqi);
    }
    public void add_hy_qiandao(string riqi)
    {
        hy_qiandao.Add(riqi);
    }
}

//充值记录
[System.Serializable]
public class cz
{
    public int id;
    public int money;
}

//已领取的礼包
[System.Serializable]
public class lb
{
    public string jhm;//激活码
    public string libaolei;//礼包类
    public int jin;
    public int yin;
    public lb(string jhm, string libaolei, int jin, int yin)
    {
        this.jhm = jhm;
        this.libaolei = libaolei;
        this.jin = jin;
        this.yin = yin;
    }
}

//已升级的星科技
[System.Serializable]
public class xkj_save
{
    public string xkj_name;
    public int xkj_feiyong;
    public xkj_save(string xkj_name, int xkj_feiyong)
    {
        this.xkj_name = xkj_name;
        this.xkj_feiyong = xkj_feiyong;
    }
}
