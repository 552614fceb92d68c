/*
 * Builds towers on level 1 and on some later pages and checks their skills through the upgrade
 * panel s and the shared GameData d. Zhandou makes a save with the given techs at level 1 and star
 * techs, starts the battle and sets 2000 copper. Jianzao places a tower and Jinhua evolves
 * whatever tower the panel holds, in these tests the one just built, so the order of the two calls
 * matters. Values are read straight from tower and monster fields after frames or seconds pass.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Tower skills on level 1 (map 2): passive and on-hit skills, auras, debuffs, deliveries, area skills,
// combos, active skills, timed boosts, power and group skills.
public class JiNengCeShi : YouXi
{
    /// <summary>
    /// Both read the live instances on every access, so they follow a second Zhandou in the same
    /// test.
    /// </summary>
    static GameData d { get { return GameData.gamedata; } }
    static UI_SHENGJI s { get { return d.gamectrl.UI_SHENGJI; } }

    // The battle of level 1 (or a later one) with a save owning these techs and star techs.
    void Zhandou(string[] keji, params string[] xkj)
    {
        // Page 0 is level 1 on map 2.
        Zhandou(0, keji, xkj);
    }

    void Zhandou(int ye, string[] keji, params string[] xkj)
    {
        GAMEDATASAVE save = new GAMEDATASAVE();
        foreach (string k in keji) save.kejishu.Add(new keji { name = k, nowji = 1 });
        // Star techs go in through get_xingkeji, each at level 1.
        foreach (string x in xkj) save.get_xingkeji().Add(new xkj_save(x, 1));
        GK gk = new GK();
        gk.newgk(2);
        save.gk.Add(gk);
        Caidan(save);
        for (int i = 0; i < ye; i++) Zujian<GuanKa>().Dropdown(1);
        Kaishi(Zujian<GuanKa>());
        // Copper is set after the battle has started, so every test can build and evolve towers.
        d.money = 2000;
    }

    static TaData Jianzao(string ta, float x, float z)
    {
        return Jianzao(ta, new Vector3(x, 0, z));
    }

    // Evolves the tower shown in the panel into its N-th branch.
    static TaData Jinhua(int fencha)
    {
        // One frame, two presses of the branch button, then two frames before the evolved tower is
        // read from the panel.
        Player.Frame();
        s.button_fencha_shengji[fencha].BUTTON_SHENGJI();
        s.button_fencha_shengji[fencha].BUTTON_SHENGJI();
        Player.Frames(2);
        return s.tadata;
    }

    [Fact]
    public void passive_skills_show_in_the_panel_and_hits_poison_chill_oil_and_corrode()
    {
        Zhandou(new[] { "喷射-解锁" });
        Jianzao("机枪塔", 20, 20);
        // Branch 0 of the machine gun is 穿甲塔, with 破甲 +10; without the star tech 斩杀 stays null,
        // unlike the star-tech test.
        TaData cj = Jinhua(0);
        Assert.Equal("穿甲塔", cj.ta_name);
        Assert.Equal(10, cj.JIACHENG_Po_jia);
        Assert.Equal(10, cj.tongji_xishu);
        Assert.Equal(1, cj.texiao_zhisi_L > 0 ? 1 : 0);
        Assert.Null(cj.zhansha);
        // The panel header counts 9 passive skills.
        Assert.Equal("被动技能(9)- - - - - - ", s.Text_beidong_fenjie.text);
        s.beidong_max[1].GetComponent<on_zhuxi_Jineng>().OnPointerEnter(null);
        Assert.Equal("破甲：护甲穿透+10。", s.zhuxi.text.text);
        Assert.Equal(Color.yellow, s.beidong_max[1].GetComponent<Outline>().effectColor);

        // A 喷火塔 at (20, 8) near a monster at (20, 0) applies poison, chill, oil and corrosion
        // within a second.
        Jianzao("喷火塔", 20, 8);
        GuaiData g = Guai(20, 0);
        Player.Wait(1);
        Assert.True(g.Du.du_time > 0);
        Assert.True(g.Bing.bing_time > 0);
        Assert.True(g.you > 0);
        Assert.True(g.fushi_time > 0);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void an_earth_stone_deals_crit_damage_only_on_a_crit()
    {
        Zhandou(new string[0]);
        TaData jq = Jianzao("机枪塔", 20, 20);
        GuaiData g = Guai(80, 80);
        jq.zong_baoji_sh = 10;
        long[] sh = new long[2];
        // Forty direct calls of xiaoguo with 大地之石 alternate crit rate 0 and 100, keeping the
        // largest damage of each kind; crit damage must exceed twice the plain damage.
        for (int i = 0; i < 40; i++)
        {
            jq.zong_baoji_lv = i % 2 * 100;
            g.update_SH = 0;
            d.JINENG.xiaoguo(zidan_xiaoguo.大地之石, jq, g, d.chu_GameObject(d.JINENG.GameObject_zidan[0], g.transform.position).GetComponent<ZIDAN>());
            sh[i % 2] = System.Math.Max(sh[i % 2], g.update_SH);
        }
        Assert.True(sh[1] > 2 * sh[0], sh[0] + " " + sh[1]);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void star_techs_open_star_skills_and_raise_skill_values()
    {
        Zhandou(new string[0], "解锁新段[双枪狂徒]", "星技-斩杀", "强化技能[暴击]暴击率1");
        Jianzao("机枪塔", 20, 20);
        TaData cj = Jinhua(0);
        // With 星技-斩杀, 斩杀 is beidong[3] and 破甲 grows to 50.
        Assert.Same(cj.beidong[3], cj.zhansha);
        Assert.Equal(50, cj.JIACHENG_Po_jia);
        Jianzao("机枪塔", 30, 20);
        // 双枪塔, branch 2, is opened by the 解锁新段 star tech, and 暴击率1 lifts crit rate to 17.
        TaData sq = Jinhua(2);
        Assert.Equal("双枪塔", sq.ta_name);
        Assert.NotNull(sq.shuangqiang);
        Assert.Equal(17, sq.zong_baoji_lv);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void auras_reach_towers_in_range_and_stack_by_star_tech_and_tactics_weaken_monsters()
    {
        Zhandou(new[] { "辅助-解锁" });
        TaData jq = Jianzao("机枪塔", 30, 20);
        Jianzao("鼓舞塔", 20, 20);
        Player.Wait(1.5f);
        // The 鼓舞塔 at (20, 20) lifts the machine gun at (30, 20) by 1 attack, 10 to 11, and speed
        // by 0.2.
        Assert.Equal(1, jq.Guanghuan_gongji);
        Assert.Equal(11, jq.zong_Gongji);
        Assert.Equal(0.2f, jq.Guanghuan_sudu, 3);
        Assert.Empty(jq.xkj_GH_gongji);
        TaData zs = Jinhua(0);
        GuaiData g = Guai(20, 0);
        Player.Frames(2);
        Assert.Equal("战术塔", zs.ta_name);
        // Evolved to 战术塔, it sets hj to 20 and rd and xr to 0.2 on the monster at (20, 0).
        Assert.Equal(20, g.hj);
        Assert.Equal(0.2f, g.rd, 3);
        Assert.Equal(0.2f, g.xr, 3);

        // A new battle with 辅助光环叠加 adds one xkj_GH_gongji entry while Guanghuan_gongji stays 1.
        Zhandou(new[] { "辅助-解锁" }, "辅助光环叠加");
        jq = Jianzao("机枪塔", 30, 20);
        Jianzao("鼓舞塔", 20, 20);
        Player.Wait(1.5f);
        Assert.Single(jq.xkj_GH_gongji);
        Assert.Equal(1, jq.Guanghuan_gongji);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void deliveries_fly_to_towers_and_area_skills_strike_monsters_in_range()
    {
        Zhandou(new[] { "辅助-解锁", "喷射-解锁" });
        TaData jq = Jianzao("机枪塔", 30, 20);
        Jianzao("鼓舞塔", 20, 20);
        TaData sx = Jinhua(2);
        // 实习生塔, branch 2 of 鼓舞塔: DANCANG set to 5 is 7 after 1.5 s, Tkuaijian_nowtime is above 28
        // and Tkuaijian_JC is 0.3.
        Assert.Equal("实习生塔", sx.ta_name);
        jq.DANCANG = 5;
        Player.Wait(1.5f);
        Assert.Equal(7, jq.DANCANG);
        Assert.True(jq.Tkuaijian_nowtime > 28);
        Assert.Equal(0.3f, jq.Tkuaijian_JC, 2);
        Assert.Equal(8, sx.danyaotoufang_time_now);

        GuaiData g = Guai(20, 0);
        Player.Wait(1);
        // Once a monster is near, Cyuyan_time and xuqiu_time_now start and a texiao_jineng effect
        // exists.
        Assert.True(g.Cyuyan_time > 0);
        Assert.True(sx.xuqiu_time_now > 0);
        Assert.NotEmpty(Object.FindObjectsOfType<texiao_jineng>());

        Jianzao("喷火塔", 20, 8);
        TaData ys = Jinhua(0);
        // 元素塔, branch 0 of 喷火塔, spawns a texiao_lengdong within a second.
        Assert.Equal("元素塔", ys.ta_name);
        Player.Wait(1);
        Assert.NotEmpty(Object.FindObjectsOfType<texiao_lengdong>());
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void a_recipe_on_the_building_gives_its_skills_and_floats_its_name_and_losing_it_takes_them_away()
    {
        Zhandou(new[] { "辅助-解锁" });
        TaData gw = Jianzao("鼓舞塔", 20, 20);
        // A lone 鼓舞塔 completes 独当一面: five combo skills, the first 强化攻击1, and a yellow floating
        // name; evolving to 战术塔 empties sueiji.
        Assert.Equal(5, gw.sueiji.Count);
        Assert.Equal(jineng.强化攻击1, gw.sueiji[0].get_jineng);
        Assert.Equal(1, gw.JIACHENG_jineng);
        Assert.Contains(Object.FindObjectsOfType<TextMesh>(), t => t.text == "独当一面" && t.color == Color.yellow);
        Assert.Equal("组合技能(5)- - - - - - ", s.Text_sueiji_fenjie.text);
        s.sueiji_max[0].GetComponent<on_zhuxi_Jineng>().OnPointerEnter(null);
        Assert.Equal("强化攻击：攻击+10%。", s.zhuxi.text.text);
        TaData zs = Jinhua(0);
        Assert.Empty(zs.sueiji);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void two_towers_on_map_15s_car_fill_its_two_foundation_recipe_until_one_is_sold()
    {
        Zhandou(2, new[] { "辅助-解锁" });
        DIJI[] diji = d.yidong_jianzhu[0].get_diji;
        // Page 2 is map 15, whose car has two foundations; one tower alone has no combo skills.
        TaData jq = Jianzao("机枪塔", diji[0].transform.position.x, diji[0].transform.position.z);
        Assert.Empty(jq.sueiji);
        TaData gw = Jianzao("鼓舞塔", diji[1].transform.position.x, diji[1].transform.position.z);
        // The second tower completes 火力支援: the machine gun fires 爆炸 and Gs_xstc gains 2 entries.
        Assert.Equal(5, jq.sueiji.Count);
        Assert.Equal(jineng.爆炸, gw.sueiji[0].get_jineng);
        Assert.Equal(zidan_xiaoguo.爆炸, jq.xiaoguo_no);
        Assert.Equal(2, d.Gs_xstc.Count);
        Assert.Contains(Object.FindObjectsOfType<TextMesh>(), t => t.text == "火力支援");
        // Two chushou presses sell the tower in the panel; after a frame the combo, the 爆炸 effect
        // and Gs_xstc are all gone.
        s.button_chushou.chushou();
        s.button_chushou.chushou();
        Player.Frame();
        Assert.Empty(jq.sueiji);
        Assert.Equal(zidan_xiaoguo.普攻, jq.xiaoguo_no);
        Assert.Empty(d.Gs_xstc);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void the_flamethrowers_spray_carries_its_combo_bottle_with_no_bullet()
    {
        Zhandou(2, new[] { "喷射-解锁" });
        DIJI[] diji = d.yidong_jianzhu[0].get_diji;
        Jianzao("机枪塔", diji[0].transform.position.x, diji[0].transform.position.z);
        Vector3 p = diji[1].transform.position;
        TaData ph = Jianzao("喷火塔", p);
        // With a machine gun on the first foundation, the 喷火塔 gets 燃烧瓶; its spray alone puts down
        // a texiao_ranshaoping effect and hurts the monster 8 units away.
        Assert.Equal(zidan_xiaoguo.燃烧瓶, ph.xiaoguo_no);
        GuaiData g = Guai(p.x, p.z - 8);
        Player.Wait(1);
        Assert.Contains(Object.FindObjectsOfType<texiao_jineng>(), t => t.name.StartsWith("texiao_ranshaoping"));
        Assert.True(g.Hp_now < g.Hp_max);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void tuhao_pays_and_boosts_towers_in_range_with_cooldown_and_qiankun_shoots_coins()
    {
        Zhandou(new[] { "辅助-解锁" });
        TaData jq = Jianzao("机枪塔", 30, 20);
        Jianzao("鼓舞塔", 20, 20);
        TaData zy = Jinhua(3);
        Assert.Equal("资源塔", zy.ta_name);
        // 资源塔, branch 3: its texiao_tuhao is d.hao_kjj[0] and the quick button hao_kj is shown.
        Assert.Same(zy.texiao_tuhao, d.hao_kjj[0]);
        Assert.True(d.hao_kj.gameObject.activeSelf);
        s.NEW();
        Assert.True(s.jineng_button[0].gameObject.activeSelf);
        Assert.True(s.jineng_button[1].interactable);

        d.money = 1000;
        int gongji = jq.zong_Gongji;
        // Skill 1 costs 150, 1000 to 850, and gives the machine gun a 15 s boost of factor 0.30375
        // that raises its attack.
        s.click_jineng_1(1);
        Assert.Equal(850, d.money);
        Assert.Equal(15f, jq.tuhao_jc_time);
        Assert.Equal(0.30375f, jq.tuhao_jc_xs, 4);
        Assert.True(jq.zong_Gongji > gongji);
        Player.Frames(3);
        // After 3 frames the skill is on cooldown and hao_kj charges nothing.
        Assert.False(s.jineng_button[1].interactable);
        d.hao_kj.button_kjj();
        Assert.Equal(850, d.money);
        // With FLOAT[1] at 0.5, a second later hao_kj charges another 150.
        zy.texiao_tuhao.FLOAT[1] = 0.5f;
        Player.Wait(1);
        d.hao_kj.button_kjj();
        Assert.Equal(700, d.money);

        // Skill 0 fires coins (钱) at 2 targets and spends copper; at 1 copper it turns off and
        // goes back to 石头.
        s.click_jineng_1(0);
        Assert.True(zy.texiao_huihuo_IS);
        Assert.Equal(zidan_leixing.钱, zy.zidan_no);
        Assert.Equal(2, zy.JIACHENG_GongJiMuBiaoShu);
        GuaiData g = Guai(20, 0);
        Player.Wait(1);
        Assert.True(d.money < 700);
        d.money = 1;
        Player.Wait(1);
        Assert.False(zy.texiao_huihuo_IS);
        Assert.Equal(zidan_leixing.石头, zy.zidan_no);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void boosts_raise_the_selected_towers_stats_for_their_time_then_go_with_cooldown()
    {
        Zhandou(new[] { "激励", "鼓舞", "成长", "头脑风暴", "范围探测" });
        TaData jq = Jianzao("机枪塔", 20, 20);
        // The boost buttons become usable only after about 60 s.
        Assert.False(s.jili_button.interactable);
        Player.Wait(60.5f);
        Assert.True(s.jili_button.interactable);
        d.jili_click();
        d.guwu_click();
        d.chengzhang_click();
        d.tounao_click();
        d.fanwei_click();
        // Together the boosts give speed 2 to 2.2, attack 10 to 11, range 66 and skill 10.
        Player.Wait(1);
        Assert.NotNull(jq.jili);
        Assert.NotNull(jq.chengzhang);
        Assert.Equal(2.2f, jq.zong_sudu, 3);
        Assert.Equal(11, jq.zong_Gongji);
        Assert.Equal(66, (int)jq.zong_fanwei);
        Assert.Equal(10, jq.zong_jineng);
        Assert.False(s.jili_button.interactable);
        // A press during cooldown adds no second JiLi; 34 s later JiLi and Guwu are gone and speed
        // is 2 again.
        d.jili_click();
        Assert.Single(jq.GetComponents<JiLi>());
        Player.Wait(34);
        Assert.True(jq.jili == null);
        Assert.Empty(jq.GetComponents<Guwu>());
        Assert.Equal(2f, jq.zong_sudu, 3);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void generators_fill_the_store_to_its_cap_lightning_spends_it_and_group_skills_lift_all_towers()
    {
        Zhandou(new[] { "辅助-解锁", "能量-终极", "炸弹-终极" });
        Jianzao("鼓舞塔", 20, 20);
        TaData dt = Jinhua(1);
        Assert.Equal("电塔", dt.ta_name);
        // 电塔, branch 1 of 鼓舞塔, joins max_dian and charges in steps of 2, shown on the top bar out
        // of 100.
        Assert.Contains(dt, d.max_dian);
        Player.Wait(2);
        Assert.True(d.Now_DianLiang >= 4);
        Assert.Equal(0, d.Now_DianLiang % 2);
        Assert.Equal(d.Now_DianLiang + " / 100", d.ui_top.Dian.text);
        // From 99.5 the store stops at exactly 100; lightning on a monster then spends at least 8.
        d.Now_DianLiang = 99.5f;
        Player.Wait(1);
        Assert.Equal(100f, d.Now_DianLiang);
        GuaiData g = Guai(20, 0);
        Player.Wait(1);
        Assert.True(d.Now_DianLiang <= 92);
        Assert.True(g.Hp_now < 1000000);

        // A second 鼓舞塔 adds one Gs_cyjx group, max level 10 to 11; a 战术塔 adds one Gs_dyck group,
        // giving dancangmax 11.
        Assert.Equal(10, dt.zong_maxdengji);
        TaData gw = Jianzao("鼓舞塔", 30, 20);
        Player.Wait(1);
        Assert.Single(d.Gs_cyjx);
        Assert.Equal(11, dt.zong_maxdengji);
        TaData zs = Jianzao("鼓舞塔", 20, 8);
        Jinhua(0);
        Player.Wait(1);
        Assert.Single(d.Gs_dyck);
        Assert.Equal(11, dt.zong_dancangmax);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void the_recipe_list_shows_the_recipes_of_one_building_size()
    {
        Zhandou(new string[0]);
        zuhe_peifang pf = Zujian<zuhe_peifang>();
        // The list starts with 2 entries; xianshi(2) switches to the 2-tile car recipes, 3 entries
        // with 火力支援 first.
        Assert.Equal(2, pf.GetComponentsInChildren<ZUHE_ZHANSHI>().Length);
        pf.xianshi(2);
        ZUHE_ZHANSHI[] tiao = pf.GetComponentsInChildren<ZUHE_ZHANSHI>();
        Assert.Equal(3, tiao.Length);
        Assert.Equal("适用2格(车)", pf.transform.Find("shiyong").GetComponent<Text>().text);
        Assert.Equal("火力支援", tiao[0].transform.Find("zuhe_name").GetComponent<Text>().text);
        Assert.StartsWith("全员1级: 爆炸 集束炸弹1", tiao[0].transform.Find("jiangli").GetComponent<Text>().text);
    }
}
