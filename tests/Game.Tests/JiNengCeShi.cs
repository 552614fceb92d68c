using UnityEngine;
using Xunit;

// Tower skills (B11): JiNeng.xiaoguo as TaData.NEW calls it (刷新) and each second (计时), on towers of a battle's GameData.
public class JiNengCeShi : YouXi
{
    GameData d;

    void Zhandou(params string[] xingkeji)
    {
        Qidong(false);
        TD_static.static_GAMEDATASAVE = new GAMEDATASAVE();
        foreach (string x in xingkeji) TD_static.static_GAMEDATASAVE.get_xingkeji().Add(new xkj_save(x, 1));
        new GameObject("CHI").AddComponent<CHI>();
        d = new GameObject("GameData").AddComponent<GameData>();
        d.enabled = false;
        UI_BIANSU.SU = 1;
    }

    static TaData Ta(float x, params jineng[] beidong)
    {
        GameObject g = new GameObject("ta" + x);
        g.tag = "Ta";
        g.layer = 8;
        g.AddComponent<SphereCollider>().radius = 1;
        g.transform.position = new Vector3(x, 0, 0);
        TaData t = g.AddComponent<TaData>();
        t.paokou = g.transform;
        t.leida = g.AddComponent<LeiDa>();
        t.jichu_gongji2 = 100;
        t.DNACANG_MAX = 10;
        t.zong_fanwei = 20;
        foreach (jineng j in beidong)
        {
            JiNeng jn = new JiNeng();
            jn.set_jineng(j, null);
            t.beidong.Add(jn);
            jn.xiaoguo(t, JN_SY.刷新);
        }
        return t;
    }

    [Fact]
    public void B11_passive_skills_change_the_tower_by_tier_and_star_tech()
    {
        Zhandou("星技-星标", "强化技能[暴击]暴击率1");
        TaData t = Ta(0, jineng.暴击2, jineng.多重箭1, jineng.强化攻击3, jineng.穿透, jineng.强化弹仓1, jineng.星标, jineng.斩杀1, jineng.毒1, jineng.腐蚀领域2);
        Assert.Equal(17, t.JIACHENG_B_lv);
        Assert.Equal(1f, t.JIACHENG_B_shang);
        Assert.Equal(1, t.JIACHENG_GongJiMuBiaoShu);
        Assert.Equal(30, t.JIACHENG_gongji);
        Assert.Equal(zidan_xiaoguo.暴击穿透, t.B_xiaoguo_no);
        Assert.Equal(2, t.JIACHENG_DNACANG_MAX);
        Assert.Same(t.beidong[5], t.xingbiao);
        Assert.Null(t.zhansha);
        Assert.Equal(10, t.TeXiao_Du.du_sh);
        Assert.Equal(20, t.ZS_HJ.INT[0]);
        Assert.Equal("暴击：暴击率+15%,暴击伤害+100%。", t.beidong[0].get_jineng_miaoshu());
        Assert.Equal(Color.yellow, t.beidong[0].get_jineng_color());
        Assert.Equal(Color.cyan, t.beidong[3].get_jineng_color());
    }

    [Fact]
    public void B11_auras_reach_towers_in_range_each_second_and_stack_with_the_star_tech()
    {
        Zhandou();
        TaData a = Ta(0, jineng.攻击光环1), b = Ta(5), c = Ta(50);
        a.beidong[0].xiaoguo(a, JN_SY.刷新);
        Assert.Equal(10, b.Guanghuan_gongji);
        Assert.Equal(10f, b.Guanghuan_gongji_time);
        Assert.Equal(0, c.Guanghuan_gongji);

        Zhandou("辅助光环叠加");
        a = Ta(0, jineng.攻击光环3);
        b = Ta(5);
        a.beidong[0].xiaoguo(a, JN_SY.刷新);
        Assert.Equal(0, b.Guanghuan_gongji);
        Assert.Equal(20, b.xkj_GH_gongji[a.name]);
    }

    [Fact]
    public void B11_ammo_delivery_flies_to_a_tower_short_of_ammo_when_its_time_comes()
    {
        Zhandou();
        YJ_ZIDAN yj = Player.CreatePrefab("YJzidan").AddComponent<YJ_ZIDAN>();
        yj.G_speed = 50;
        yj.R_speed = 100;
        yj.juli = 1;
        yj.Die_time = 5;
        d.YJzidan = new[] { yj.gameObject, yj.gameObject };
        d.IS_Texiao = false;
        TaData a = Ta(0, jineng.弹药投递1), b = Ta(5);
        b.zong_dancangmax = 5;
        a.beidong[0].xiaoguo(a, JN_SY.计时);
        Assert.Equal(10, a.danyaotoufang_time_now);
        a.beidong[0].xiaoguo(a, JN_SY.计时);
        Assert.Equal(9, a.danyaotoufang_time_now);
        Player.Frames(10);
        Assert.Equal(1, b.DANCANG);
    }
}
