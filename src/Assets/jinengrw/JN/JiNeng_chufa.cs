/*
 * Applies the effect of one skill to the shared tadata object. Most methods first check a tadata
 * slot; when it points at another JiNeng, this one claims the slot and allocates fresh jineng_int
 * or jineng_float arrays, then keeps the larger value. Other methods add straight onto tadata
 * fields, so repeated calls add up. Research bonuses come from TD_static.GH_GJ by research name
 * and item bonuses from game_xkj flags.
 */
using UnityEngine.UI;
using UnityEngine;
using SaveData;

public partial class JiNeng
{
    /***技能效果的触发***/
    private void jineng_xiaoguo_ruodian(float xishu)//弱点攻击的影响
    {
        //科研单位
        xishu += (TD_static.GH_GJ("弱点强化") + TD_static.GH_GJ("全能战术强化")) * 0.005f;

        //道具效果
        if (game_xkj.zs_ruodian)
            xishu += game_xkj.zs_ruodian_x;

        if (game_xkj.zs_suoyou)
            xishu += game_xkj.zs_ruodian_x;

        // The value is stored only when the slot is claimed; a later call from the same JiNeng
        // does not change jineng_float.
        if (tadata.ZS_RD != this)
        {
            tadata.ZS_RD = this;
            jineng_float = new float[] { xishu };
        }


    }
    //虚弱攻击的影响
    private void jineng_xiaoguo_xuruo(float xishu)
    {
        //科研单位
        xishu += (TD_static.GH_GJ("虚弱强化") + TD_static.GH_GJ("全能战术强化")) * 0.005f;

        //道具效果
        if (game_xkj.zs_xuruo)
            xishu += game_xkj.zs_xuruo_x;

        if (game_xkj.zs_suoyou)
            xishu += game_xkj.zs_xuruo_x;

        if (tadata.ZS_XR != this)
        {
            tadata.ZS_XR = this;
            jineng_float = new float[] { xishu };
        }

    }
    //兴奋攻击的影响
    private void jineng_xiaoguo_xingfen(float xishu)
    {
        //科研单位
        xishu += (TD_static.GH_GJ("兴奋强化") + TD_static.GH_GJ("全能战术强化")) * 0.01f;

        //道具效果
        if (game_xkj.zs_xingfen)
            xishu += game_xkj.zs_xingfen_x;

        if (game_xkj.zs_suoyou)
            xishu += game_xkj.zs_xingfen_x;

        if (tadata.ZS_XF != this)
        {
            tadata.ZS_XF = this;
            jineng_float = new float[] { xishu };
        }
    }
    //悟性攻击的影响
    private void jineng_xiaoguo_wuxing(float xishu)
    {
        //特殊情况特殊效果
        if (game_xkj.qh_wuxing1)
            xishu += game_xkj.qh_wuxing1_x;

        // Adds straight onto tadata, with no slot, so every call adds up.
        tadata.jingyan_jiacheng += xishu;
    }
    //搜刮攻击的影响
    private void jineng_xiaoguo_sougua(int xishu, float sougua_xs)
    {
        // Claiming the slot resets both arrays to zero.
        if (tadata.sougua != this)
        {
            tadata.sougua = this;
            jineng_int = new int[1];
            jineng_float = new float[1];
        }
        float gai = sougua_xs;
        //科研强化
        if (gai > 1)
            gai += tadata.zong_jineng / 3500f;

        // Values are written only when gai beats tadata.texiao_sougua_xs; otherwise the arrays
        // keep their last values, which are zero right after a claim.
        if (gai > tadata.texiao_sougua_xs)
        {
            jineng_int[0] = xishu;
            jineng_float[0] = gai;
        }
    }
    //龙卷风攻击的影响
    private void jineng_xiaoguo_longjuanfeng(int jilv, float fanwei, int gd_sh, float xishu_sh)
    {
        // Created on first use; jilv adds up over calls while the other three keep the largest
        // value seen.
        if (tadata.texiao_longjuanfeng == null)
            tadata.texiao_longjuanfeng = new longjuanfeng();
        tadata.texiao_longjuanfeng.jilv += jilv;
        if (fanwei > tadata.texiao_longjuanfeng.fanwei)
            tadata.texiao_longjuanfeng.fanwei = fanwei;
        if (gd_sh > tadata.texiao_longjuanfeng.gd_sh)
            tadata.texiao_longjuanfeng.gd_sh = gd_sh;
        if (xishu_sh > tadata.texiao_longjuanfeng.xishu_sh)
            tadata.texiao_longjuanfeng.xishu_sh = xishu_sh;
    }
    //连射攻击的影响
    private void jineng_xiaoguo_lianshe(int xishu)
    {
        if (tadata.lianshe != this)
        {
            tadata.lianshe = this;
            jineng_int = new int[1];
        }

        // The item bonus is added before the comparison, so it counts toward the maximum kept.
        if (game_xkj.qh_lianshe1)
            xishu += game_xkj.qh_lianshe1_x;

        if (xishu > jineng_int[0])
            jineng_int[0] = xishu;
    }
    //燃烧攻击的影响
    private void jineng_xiaoguo_ranshao(int xishu)
    {
        if (tadata.ranshao != this)
        {
            tadata.ranshao = this;
            jineng_int = new int[1];
        }

        if (xishu > jineng_int[0])
            jineng_int[0] = xishu;
    }
    //弹射攻击的影响
    private void jineng_xiaoguo_tanshe(int xishu)
    {
        tadata.xiaoguo_no = zidan_xiaoguo.弹跳攻击;
        tadata.B_xiaoguo_no = zidan_xiaoguo.弹跳攻击;

        // Sets both effect fields and adds the count, so several calls add up.
        tadata.texiao_tanshe += xishu;
    }
    //海量攻击的影响
    private void jineng_xiaoguo_hailiang(int chufa, int shuliang)
    {
        if (tadata.hailiang != this)
        {
            tadata.hailiang = this;
            jineng_int = new int[2];
        }

        // The two entries are kept apart: index 0 holds the largest chufa, index 1 the largest
        // shuliang.
        if (chufa > jineng_int[0])
        {
            jineng_int[0] = chufa;
        }
        if (shuliang > jineng_int[1])
        {
            jineng_int[1] = shuliang;
        }
    }
    //刮风攻击的影响
    private void jineng_xiaoguo_guafeng(float xishu, int chufalv)
    {
        if (tadata.guafeng != this)
        {
            tadata.guafeng = this;
            jineng_float = new float[1];
            jineng_int = new int[1];
        }

        // The factor adds up across calls while the rate keeps only the largest value.
        jineng_float[0] += xishu;
        if (chufalv > jineng_int[0])
            jineng_int[0] = chufalv;
    }
    //大地攻击的影响
    private void jineng_xiaoguo_dadi(int xuanyun, float xishu)
    {
        // The slot is taken only when empty; texiao_dadi adds up, then the stun part goes to
        // jineng_xiaoguo_xuanyun.
        if (tadata.dadi == null)
        {
            tadata.dadi = this;
            jineng_float = new float[1];
        }
        tadata.texiao_dadi += xishu;
        jineng_xiaoguo_xuanyun(xuanyun);
    }
    //大地之石攻击的影响
    private void jineng_xiaoguo_sueishi(int xishu)
    {
        tadata.xiaoguo_no = zidan_xiaoguo.大地之石;
        tadata.B_xiaoguo_no = zidan_xiaoguo.大地之石;
        // Sets both effect fields, then hands the count on to jineng_xiaoguo_duochongjian.
        jineng_xiaoguo_duochongjian(xishu);
    }
    //愤怒攻击的影响
    private void jineng_xiaoguo_fennu(int xishu)
    {
        if (tadata.fennu != this)
        {
            tadata.fennu = this;
            jineng_int = new int[1];
        }

        // No comparison here: the last call overwrites the stored value.
        jineng_int[0] = xishu;
    }

    //碎甲攻击的影响
    private void jineng_xiaoguo_sueijia(int jl, int xishu)
    {
        if (tadata.sueijia == null)
        {
            tadata.sueijia = this;
            jineng_int = new int[2];
        }
        // Both values add up on tadata across calls.
        tadata.texiao_sueijia_jl += jl;
        tadata.texiao_sueijia_xishu += xishu;
    }
    //科技突破的影响
    private void jineng_xiaoguo_tupo(int xishu)
    {
        if (game_xkj.qh_tupo1)
            xishu += game_xkj.qh_tupo1_x;

        // The item bonus is added first, and the total raises tadata.JIACHENG_MAXDENGJI.
        tadata.JIACHENG_MAXDENGJI += xishu;
    }
}
