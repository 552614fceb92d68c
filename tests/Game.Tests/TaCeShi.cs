/*
 * Drives level 1 of map 2 as the player would and checks the towers' build, combat, upgrade,
 * evolve, sell and display rules. Each test first calls Zhandou, which writes a save, enters the
 * menu, picks a difficulty and waits for the battle scene. The test then taps the map with Dian,
 * calls the same handlers the buttons call, sets tower fields directly, and advances time with
 * Player.Frame or Player.Wait. Assertions read GameData, the upgrade panel UI_SHENGJI and the
 * top-bar text that Tishi gathers. The static d and s properties evaluate GameData.gamedata on
 * every access, so they still follow the live scene after a second Zhandou in the same test.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Towers on level 1 (map 2): build, fire, kill, inspect, points, targeting, evolve, sell, the overhead bar.
public class TaCeShi : YouXi
{
    static GameData d { get { return GameData.gamedata; } }
    /// <summary>
    /// Resolved through gamectrl on every access, so it always returns the upgrade panel of the
    /// current battle scene.
    /// </summary>
    static UI_SHENGJI s { get { return d.gamectrl.UI_SHENGJI; } }

    // The battle of level 1 with a save owning these techs (and star techs); difficulty by page button.
    void Zhandou(string[] keji, string[] xkj = null, int nandu = 0)
    {
        // Each named tech and star tech goes into the save at level 1.
        GAMEDATASAVE save = new GAMEDATASAVE();
        foreach (string k in keji) save.kejishu.Add(new keji { name = k, nowji = 1 });
        // The null-coalescing fallback lets callers leave out star techs.
        foreach (string x in xkj ?? new string[0]) save.get_xingkeji().Add(new xkj_save(x, 1));
        GK gk = new GK();
        gk.newgk(2);
        // Sets three stars on the first slot of map 2's record; ZhanDouCeShi shows that three
        // stars unlock the harder difficulty buttons, so nandu 1 or 2 can be chosen.
        gk.xx[0] = 3;
        save.gk.Add(gk);
        Caidan(save);
        GuanKa guanka = Zujian<GuanKa>();
        // The difficulty is chosen on the page before Kaishi starts the level, so the battle
        // starts with that difficulty.
        Object.FindObjectsOfType<GK_map>()[0].xz_nandu_button(nandu);
        Kaishi(guanka);
    }

    static BUTTON_JIANZAO Anniu(string ta)
    {
        // Transform.Find returns null for an unknown child name, and GetComponent then throws, so
        // a mistyped tower name fails at this line.
        return d.gamectrl.UI_JIANZAO.transform.Find(ta).GetComponent<BUTTON_JIANZAO>();
    }

    static TaData Jianzao(string ta, float x, float z)
    {
        return Jianzao(ta, new Vector3(x, 0, z));
    }

    static string Tishi()
    {
        // Only active Text components are returned by default. Joining them with "|" lets
        // Assert.Contains match a message in whichever top-bar label shows it.
        return string.Join("|", System.Array.ConvertAll(d.ui_top.GetComponentsInChildren<Text>(), t => t.text));
    }

    static string Wenzi(Component c, string ming)
    {
        return c.transform.Find(ming).GetComponent<Text>().text;
    }

    [Fact]
    public void build_pays_copper_and_population_and_refuses_when_short_or_locked()
    {
        Zhandou(new string[0]);
        // Tapping an empty foundation opens the build panel UI_JIANZAO.
        Dian(20, 20);
        Player.Frame();
        UI_JIANZAO jz = d.gamectrl.UI_JIANZAO;
        Assert.True(jz.gameObject.activeSelf);
        Assert.True(Anniu("机枪塔").GetComponent<Button>().interactable);
        // The flamethrower stays locked without the "喷射-解锁" tech, which the flamethrower test
        // grants.
        Assert.False(Anniu("喷火塔").GetComponent<Button>().interactable);
        Assert.Equal("100", Anniu("机枪塔").money.text);
        // The first press only previews the tower: name, attack and range box appear, and the
        // money stays at 250.
        Anniu("机枪塔").BUTTON();
        Player.Frame();
        Assert.Equal("机枪塔", jz.ta_name.text);
        Assert.Equal("10", jz.gongji.text);
        Assert.Equal(30, jz.fanwei_kuang.transform.localScale.x);
        Assert.Equal(250, d.money);
        // A second press on the same button builds the tower: 250 − 100 = 150, and one unit of
        // population is used.
        Anniu("机枪塔").BUTTON();
        Player.Frame();
        Assert.Equal(150, d.money);
        Assert.Equal(1, d.ta_renkou_now);
        Assert.Contains("召唤 机枪塔", Tishi());
        TaData ta = Zujian<TaData>();
        Assert.Equal(new Vector3(20, 0, 20), ta.transform.position);
        Assert.False(ta.diji.activeSelf);
        // After a build, the upgrade panel opens on the new tower.
        Assert.Same(ta, s.tadata);

        // Copper is set below the 100 price. Both presses still run, so the build step itself is
        // refused and not just the preview.
        d.money = 50;
        Dian(20, 8);
        Anniu("机枪塔").BUTTON();
        Anniu("机枪塔").BUTTON();
        Assert.Contains("喂！你铜币不够！ 100", Tishi());
        d.money = 1000;
        // Population is raised to 5, which the test expects to refuse the build.
        d.ta_renkou_now = 5;
        Anniu("机枪塔").BUTTON();
        Anniu("机枪塔").BUTTON();
        Assert.Contains("喂！单位不够了！", Tishi());
        Player.Frame();
        Assert.Single(Object.FindObjectsOfType<TaData>());
        // Exactly one tower and an untouched 1000 copper show that neither refused build charged
        // anything.
        Assert.Equal(1000, d.money);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void a_tower_shoots_monsters_in_its_radar_kills_them_and_gains_experience()
    {
        Zhandou(new string[0]);
        TaData ta = Jianzao("机枪塔", 20, 20);
        Assert.Equal(60, ta.leida.transform.localScale.x);
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(20);
        // includeInactive is true, so bullets that are already hidden still count as fired.
        Assert.NotEmpty(Object.FindObjectsOfType(typeof(ZIDAN), true));
        Assert.True(d.dieGuai > 0);
        // This is the only tower, so every kill GameData counts must be credited to it.
        Assert.Equal(d.dieGuai, ta.Shadi);
        Assert.True(d.money > 150);
        Assert.True(ta.exp > 0);
        Guai_DIE die = (Guai_DIE)Object.FindObjectsOfType(typeof(Guai_DIE), true)[0];
        Assert.Matches("^[0-9]+$", die.text.text);
        //经验够了就升级,每级10点
        int dengji = ta.dengji, dianshu = ta.SJD_Now;
        // Zeroing exp and setting JY_data to the threshold for the current level should give
        // exactly one level on the next frame, plus 10 points.
        ta.exp = 0;
        ta.JY_data = (long)(TD_static.jingyan(dengji) * ta.jingyan_beishu);
        Player.Frame();
        Assert.Equal(dengji + 1, ta.dengji);
        Assert.Equal(dianshu + 10, ta.SJD_Now);
        // The test expects 10 as the top level, and a huge experience surplus must not push the
        // tower past it.
        ta.dengji = ta.zong_maxdengji;
        ta.JY_data = 100000000;
        Player.Frame();
        Assert.Equal(10, ta.dengji);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void the_magazine_empties_then_reloads_for_its_size_over_its_speed()
    {
        Zhandou(new string[0]);
        TaData ta = Jianzao("机枪塔", 20, 20);
        // The target stands 20 units from the tower.
        GuaiData guai = Guai(20, 0);
        while (ta.DANCANG > 0) Player.Frame();
        // The reload time should be about 2 s, compared at one decimal place.
        Assert.Equal(2f, ta.get_cd, 1);
        Player.Wait(1.9f);
        Assert.Equal(0, ta.DANCANG);
        //地属性的子弹打地属性的怪: 1+10*100/(100+0)
        Assert.Equal(1000000 - 20 * 11, guai.Hp_now);
        Player.Wait(0.2f);
        // The magazine holds 20 (the overhead bar divides by 20). A count of 19 means the tower
        // had already fired once more after the reload.
        Assert.Equal(19, ta.DANCANG);
    }

    [Fact]
    public void the_flamethrower_burns_monsters_in_front_through_particle_collisions()
    {
        Zhandou(new[] { "喷射-解锁" });
        TaData ta = Jianzao("喷火塔", 20, 8);
        GuaiData guai = Guai(20, 0);
        // One target stands 8 units in front of the flamethrower and the other stands behind it at
        // z = 30.
        GuaiData beihou = Guai(20, 30);
        // The nozzle stays hidden until there is a target to burn.
        Assert.False(ta.paokou.gameObject.activeSelf);
        Player.Wait(1);
        Assert.True(ta.paokou.gameObject.activeSelf);
        Assert.True(guai.Hp_now < 1000000);
        // The target behind is untouched, so the damage follows the direction the flame faces.
        Assert.Equal(1000000, beihou.Hp_now);
        Assert.True(ta.DANCANG < 30);
        // When the target dies, the nozzle shuts off within 0.3 s.
        guai.siwang(ta);
        Player.Wait(0.3f);
        Assert.False(ta.paokou.gameObject.activeSelf);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void a_boss_kill_adds_population_and_monster_cap_and_tasks_tick_to_victory()
    {
        // The tech "加速" is owned at level 1 and difficulty button 1 is chosen.
        Zhandou(new[] { "加速" }, null, 1);
        Game_Victory v = d.gamevictory;
        Assert.Equal("击败第10波老板", v.renwu[1].RenWu_miaoshu);
        // Lowering the count keeps the victory loop short.
        v.renwu[2].Bo = 30;//(关卡里是100只,测试少一些)
        TaData ta = Jianzao("机枪塔", 20, 20);
        ta.JICHU_gongJi = 3000;
        // NEW() is called after raising the base attack so the tower uses the new value.
        ta.NEW();
        Zujian<BUTTON_nextbo>().button_start();
        Zujian<UI_BIANSU>().biansu();
        Zujian<UI_BIANSU>().biansu();
        int renkou = d.ta_renkou_max, shibai = v.shibai;
        // The loop is capped at 4000 frames and stops once the tower has a boss kill.
        for (int i = 0; i < 4000 && ta.shaboss == 0; i++) Player.Frame();
        Assert.Equal(1, ta.shaboss);
        Assert.Equal(renkou + 1, d.ta_renkou_max);
        Assert.Equal(shibai + 3, v.shibai);
        // The reward is one population and 3 monster cap, and the top bar shows both.
        Assert.Contains("奖励: 1人口, 3怪物上限", Tishi());
        Assert.True(v.renwu[1].IS_wancheng);
        for (int i = 0; i < 4000 && !v.renwu[2].IS_wancheng; i++) Player.Frame();
        // One more frame lets the victory panel appear after the last task completes.
        Player.Frame();
        Assert.True(v.transform.Find("wanjieK/wanjieK_text_wancheng").gameObject.activeSelf);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void inspect_shows_stats_spends_points_and_cycles_the_targeting()
    {
        Zhandou(new string[0]);
        TaData ta = Jianzao("机枪塔", 20, 20);
        // All windows are closed so the tap opens the tower's inspect panel afresh.
        d.gamectrl.Close_Allwin();
        Dian(20, 20);
        Assert.True(s.gameObject.activeSelf);
        Assert.Same(ta, s.tadata);
        Assert.Equal("机枪塔", s.Text_name.text);
        Assert.Equal("10 ", s.Text_gongji.text);
        Assert.Equal("20 / 20 ", s.Text_Baoji_lv.text);
        // The sell price is 50, half of the 100 paid for the tower.
        Assert.Equal("50", s.Text_mai_money.text);
        Assert.Equal("0.00%", s.Text_exp_text.text);
        Assert.Equal("默认锁定", s.suoding.text);
        // The attack-point button is disabled while the tower has no points.
        Assert.False(s.button_j_gong.interactable);
        // JY_data 200 is enough for one level, which gives the 10 points shown next.
        ta.JY_data = 200;
        Player.Frames(2);
        Assert.Equal("点数(10) - - - - - - - - -", s.Text_chanshu.text);
        // All 10 points go to attack: 10 × (1 + 10 × 1%) = 11, as the formula string shows.
        for (int i = 0; i < 10; i++) s.click_jiadian(1);
        Assert.Equal(0, ta.SJD_Now);
        Assert.Equal(11, ta.zong_Gongji);
        Assert.Equal("11=\n基础攻击(10+0)*点数10%+(技能)", s.xx_gongji);

        //锁定老板,随机,集火
        s.click_suoding();
        Assert.Equal("锁定老板", s.suoding.text);
        GuaiData bing = CHI.Get_CHI.Instantiate_GuaiData(0, d.Guai[0], new Vector3(20, 0, 0), Quaternion.identity);
        bing.new_guai_shezhi(1000000, ShuXing.地, 0, 0, 0, 1, 1, "小兵", Vector3.one, 1, Guai_JiNeng_enum.无);
        GuaiData laoban = CHI.Get_CHI.Instantiate_GuaiData(1, d.Guai[1], new Vector3(40, 0, 20), Quaternion.identity);
        // Both monsters stand 20 units from the tower, so distance cannot decide which one the
        // boss mode picks.
        laoban.new_guai_shezhi(1000000, ShuXing.地, 0, 0, 0, 5, 1, "老板", Vector3.one, 1, Guai_JiNeng_enum.无);
        Player.Frame();
        Assert.Same(laoban.gameObject, ta.leida.Mubiao_Suoding().gameObject);
        // Four presses cycle through four modes and return to the default.
        s.click_suoding();
        Assert.Equal("随机锁定", s.suoding.text);
        s.click_suoding();
        Assert.Equal("乱射", s.suoding.text);
        s.click_suoding();
        Assert.Equal("默认锁定", s.suoding.text);
        d.gamectrl.UI_DIREN.guaidata = laoban;
        // Focus fire set from the enemy panel makes the tower target the boss even in default
        // mode.
        d.gamectrl.UI_DIREN.button_jihuo();
        Assert.Same(laoban.gameObject, ta.leida.Mubiao_Suoding().gameObject);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void evolve_pays_keeps_the_points_and_opens_the_gated_branch_by_star_tech()
    {
        Zhandou(new string[0]);
        TaData ta = Jianzao("机枪塔", 20, 20);
        // These values are expected to carry over to the evolved tower.
        ta.ZUEIHOU_sudu = 3;
        ta.SJD_Now = 7;
        ta.Shadi = 12;
        ta.zong_dengji = 4;
        d.money = 500;
        Player.Frames(2);
        Assert.True(s.button_fencha_shengji[0].gameObject.activeSelf);
        Assert.True(s.button_fencha_shengji[1].gameObject.activeSelf);
        Assert.False(s.button_fencha_shengji[2].gameObject.activeSelf);
        Assert.Equal("200", s.button_fencha_shengji[1].money.text);
        // The first press only selects the branch, and db_tadata previews the result; the second
        // press evolves.
        s.button_fencha_shengji[1].BUTTON_SHENGJI();
        Assert.Equal("榴弹塔", s.db_tadata.ta_name);
        s.button_fencha_shengji[1].BUTTON_SHENGJI();
        Player.Frames(2);
        TaData xin = Zujian<TaData>();
        Assert.Equal("榴弹塔", xin.ta_name);
        Assert.Equal(2, xin.moxing);
        Assert.Same(xin, s.tadata);
        Assert.Equal(300, d.money);
        // The evolved tower uses 2 population.
        Assert.Equal(2, d.ta_renkou_now);
        Assert.Equal(3, xin.ZUEIHOU_sudu);
        Assert.Equal(7, xin.SJD_Now);
        Assert.Equal(12, xin.Shadi);
        Assert.Equal(4, xin.zong_dengji);
        // maichu_money totals the copper paid, 100 + 200, and the sell test shows that half of it
        // is returned.
        Assert.Equal(300, xin.maichu_money);
        Assert.Equal(zidan_xiaoguo.爆炸, xin.xiaoguo_no);
        Assert.Contains("升级成功，进化榴弹塔", Tishi());

        // Zhandou boots a new game whose save holds the star tech, so the third branch should
        // open.
        Zhandou(new string[0], new[] { "解锁新段[双枪狂徒]" });
        Jianzao("机枪塔", 20, 20);
        Player.Frames(2);
        Assert.True(s.button_fencha_shengji[2].gameObject.activeSelf);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void sell_gives_half_the_paid_copper_and_the_oil_bonus_back_and_frees_the_foundation()
    {
        Zhandou(new string[0]);
        TaData ta = Jianzao("机枪塔", 20, 20);
        // An oil bonus of 7 is added to the refund.
        ta.maichu_money_you = 7;
        d.money = 500;
        s.button_fencha_shengji[0].BUTTON_SHENGJI();
        // Two presses evolve along branch 0 for 200 copper: 500 → 300.
        s.button_fencha_shengji[0].BUTTON_SHENGJI();
        Player.Frames(2);
        // 300 paid in total / 2 + 7 = 157.
        Assert.Equal("157", s.Text_mai_money.text);
        Assert.Equal(300, d.money);
        // The first press does not sell: the tower is still there.
        s.button_chushou.chushou();
        Assert.Single(Object.FindObjectsOfType<TaData>());
        s.button_chushou.chushou();
        Player.Frame();
        // 300 + 157 = 457, and both units of population are freed.
        Assert.Equal(457, d.money);
        Assert.Equal(0, d.ta_renkou_now);
        Assert.Empty(Object.FindObjectsOfType<TaData>());
        Assert.False(s.gameObject.activeSelf);
        Dian(20, 20);
        // The foundation is free again, so a tap opens the build panel.
        Assert.True(d.gamectrl.UI_JIANZAO.gameObject.activeSelf);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void overhead_bar_tooltips_and_display_toggles()
    {
        Zhandou(new string[0]);
        TaData ta = Jianzao("机枪塔", 20, 20);
        Ta_CDtiao cd = ta.GetComponentInChildren<Ta_CDtiao>();
        GuaiData guai = Guai(20, 0);
        ta.SJD_Now = 3;
        // An aura of 5 attack for 10 s.
        ta.Guanghuan_gongji = 5;
        ta.Guanghuan_gongji_time = 10;
        Player.Wait(1.5f);
        // dc is a non-public instance field, read through reflection.
        Image dc = (Image)cd.GetType().GetField("dc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(cd);
        Assert.Equal(ta.DANCANG / 20f, dc.fillAmount);
        Assert.Equal(0.5f, cd.cd);
        Assert.Equal("3", Wenzi(cd, "Dian"));
        Assert.True(cd.GH[0].gameObject.activeSelf);
        Assert.False(cd.GH[1].gameObject.activeSelf);
        // 15 = base 10 + aura 5. The three points are unspent, so they add 0%.
        Assert.Equal(15, ta.zong_Gongji);

        // The pointer handlers are called with null event data. The test expects the panel's
        // tooltip zhuxi to show each tooltip.
        s.Text_gongji.GetComponent<onText>().OnPointerEnter(null);
        Assert.True(s.zhuxi.gameObject.activeSelf);
        Assert.Equal("15=\n基础攻击(10+0)*点数0%+(技能)", s.zhuxi.text.text);
        s.jili_button.GetComponent<on_zhuxi_BUFF>().OnPointerEnter(null);
        Assert.StartsWith("激励0：额外获得攻速+0%", s.zhuxi.text.text);
        s.Text_shuxing.GetComponent<on_zhuxi_BUFF>().OnPointerEnter(null);
        Assert.StartsWith("【地】属性相克", s.zhuxi.text.text);

        Transform tx = ta.paotai.Find("texiao_open/tx");
        Assert.True(tx.gameObject.activeSelf);
        // guan_texiao(2) hides the tower's effect object.
        Zujian<Button_guan_texiao>().guan_texiao(2);
        Player.Frame();
        Assert.False(tx.gameObject.activeSelf);
        d.IS_Xuetiao = false;
        // Pressing the bar turns IS_Xuetiao back on.
        d.ui_top.xuetiao.GetComponent<open_xuetiao>().OnPointerDown(null);
        Assert.True(d.IS_Xuetiao);
        // With HUAZHI at 2, the test expects a kill to show no Guai_DIE popup.
        PlayerPrefs.SetInt("HUAZHI", 2);
        guai.siwang(ta);
        Assert.Null(Object.FindObjectOfType<Guai_DIE>());
        Assert.Empty(Player.errors);
    }
}
