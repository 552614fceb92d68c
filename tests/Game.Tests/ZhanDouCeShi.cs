/*
 * Checks level select and the battle flow through ZhanDouYouXi's helpers. Caidan writes a save
 * with stars and techs and enters the menu, and Kaishi starts the chosen page and waits until the
 * battle scene loads. Tests then call the handlers the UI buttons call and advance game time with
 * Player.Frame and Player.Wait. Assertions read GameData, the wave spawner GameChuguai,
 * Game_Victory's tasks and panels, static TD_static state, and the top-bar text joined by Tishi.
 * When a test calls Caidan a second time, it looks up its objects again afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Level select (GuanKa, GK_map, GameLoad) and the battle scenes: waves, the road, speed, tasks, results.
public class ZhanDouCeShi : ZhanDouYouXi
{
    static List<GK_map> Ye()
    {
        // Every level page in the menu; tests use index 0 as map 1.
        return new List<GK_map>(Object.FindObjectsOfType<GK_map>());
    }

    [Fact]
    public void pages_lock_and_start_the_level_with_the_loading_text()
    {
        // No stars and no techs.
        GuanKa guanka = Caidan();
        List<GK_map> ye = Ye();
        Assert.Equal(4, ye.Count);
        Assert.Equal("地图ID：1-荒野小道", ye[0].transform.Find("mapid").GetComponent<Text>().text);
        Assert.Equal("坚持到第3波", ye[0].transform.Find("renwu2").GetComponent<Text>().text);
        Assert.Equal("历史最高（空）", ye[0].transform.Find("max_bo").GetComponent<Text>().text);
        // The pt difficulty button is locked without stars.
        Assert.False(ye[0].transform.Find("pt").GetComponent<Button>().interactable);
        // Entry 0 stays locked, with "3" shown in suo_text, while entry 1 can start. With three
        // stars, the base test starts entry 0 into scene 3.
        guanka.Dropdown(0);
        Assert.False(guanka.transform.Find("start_game").GetComponent<Button>().interactable);
        Assert.Equal("3", guanka.transform.Find("suo_text").GetComponent<Text>().text);
        guanka.Dropdown(1);
        Assert.True(guanka.transform.Find("start_game").GetComponent<Button>().interactable);
        guanka.button_Start();
        Player.Frames(30);
        // The loading text appears while the menu hides.
        Assert.StartsWith("正在加载....", Zujian<StartUi_Dow>().loading_text.text);
        Assert.False(guanka.gameObject.activeSelf);
        Player.Frames(100);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, TD_static.nandu);
        Assert.Equal(1, TD_static.ZD_CS);
        // Only errors with GameData or GuanKa in their stack trace fail this test.
        Assert.Empty(Player.errors.FindAll(e => e.StackTrace.Contains("GameData") || e.StackTrace.Contains("GuanKa")));
    }

    [Fact]
    public void three_stars_open_normal_hard_and_the_next_level()
    {
        // Three stars, and Caidan also records a best wave of 12.
        GuanKa guanka = Caidan(3);
        GK_map ye = Ye()[0];
        Assert.True(ye.transform.Find("pt").GetComponent<Button>().interactable);
        Assert.True(ye.transform.Find("xing2").gameObject.activeSelf);
        Assert.Equal("历史最高（12）", ye.transform.Find("max_bo").GetComponent<Text>().text);
        // Difficulty 2 changes the task text and hides the first star icon.
        ye.xz_nandu_button(2);
        Assert.Equal("击败300只怪物", ye.transform.Find("renwu2").GetComponent<Text>().text);
        Assert.False(ye.transform.Find("xing0").gameObject.activeSelf);
        guanka.Dropdown(0);
        Assert.True(guanka.transform.Find("start_game").GetComponent<Button>().interactable);
        guanka.Dropdown(1);
        Kaishi(guanka);
        // Starting on hard gives 150 copper and a monster limit of 10.
        Assert.Equal(150, d.money);
        Assert.Equal(10, v.shibai);
        Assert.Equal("困难", d.ui_top.nandu.text);
    }

    [Fact]
    public void multi_monster_mode_needs_its_tech_and_makes_waves_bigger()
    {
        GuanKa guanka = Caidan(0, ("多怪模式", 5));
        GK_map ye = Ye()[0];
        Assert.True(ye.transform.Find("dg").GetComponent<Button>().interactable);
        // Multi-monster mode starts at the tech's level, 5.
        ye.duoguai_C();
        Assert.True(TD_static.Static_duoguai);
        Assert.Equal(5, TD_static.static_duoguai_nd);
        // NDC wraps from 5 to 1; four more presses step it 2, 3, 4, 5.
        ye.duoguai_NDC();
        Assert.Equal(1, TD_static.static_duoguai_nd);
        for (int i = 0; i < 4; i++)
        {
            ye.duoguai_NDC();
        }
        Assert.Equal("5级", ye.transform.Find("dg_ND").GetComponent<Text>().text);
        Kaishi(guanka);
        // The difficulty label adds the multi-monster level.
        Assert.Equal("简单多5", d.ui_top.nandu.text);
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(6);
        Assert.Equal(4, Guai().Count);
        Assert.Equal(4, d.nowGuai);

        // A fresh save without the tech locks the dg button again.
        Caidan();
        Assert.False(Ye()[0].transform.Find("dg").GetComponent<Button>().interactable);
    }

    [Fact]
    public void battle_start_sets_money_limit_tasks_population_and_the_top_bar()
    {
        // The techs are monster limit 4, starting copper 1 and starting population 2.
        Kaishi(Caidan(0, ("怪物上限", 4), ("初始资金", 1), ("初始人口", 2)));
        // The easy base of 250 plus the "初始金额 +100" bonus gives 350.
        Assert.Equal(350, d.money);
        Assert.Equal(24, v.shibai);
        Assert.Equal(7, d.ta_renkou_max);
        Assert.Equal("坚持到第2波", v.renwu[1].RenWu_miaoshu);
        Assert.Equal(3, v.renwu[2].Bo);
        // Easy uses 0.75 as the spawner's difficulty factor.
        Assert.Equal(0.75f, chuguai.nandu_xishu);
        string top = Tishi();
        foreach (string s in new[] { "350", "0 / 24", "0只", "0波", "简单", "0 / 7", "等待游戏\n开始", "初始金额 +100" })
        {
            Assert.Contains(s, top);
        }
        Assert.False(d.ui_top.Dian.gameObject.activeSelf);
    }

    [Fact]
    public void waves_count_down_spawn_scaled_monsters_and_pay_between_waves()
    {
        Kaishi(Caidan());
        // A high limit keeps this run from being lost while monsters pile up.
        v.shibai = 1000;
        Assert.Equal(0, chuguai.now_bo);
        Zujian<BUTTON_nextbo>().button_start();
        Player.Frames(2);
        Assert.Equal(1, chuguai.now_bo);
        GuaiData guai = Guai()[0];
        // 10 × 0.75^3.7 ≈ 3.45, so the (long) cast gives 3.
        Assert.Equal((long)(10 * Mathf.Pow(0.75f, 2.5f + 1.2f)), guai.Hp_max);
        Assert.Equal("小兵", guai.chenghao);
        Assert.Equal(3, guai.money);
        Player.Wait(3);
        Assert.Equal(3, Guai().Count);
        Assert.Contains("下一波怪物", Tishi());
        // There are no towers, so 266 is the easy 250 plus only the +16 reward between waves.
        Player.Wait(11);
        Assert.Equal(2, chuguai.now_bo);
        Assert.Equal(266, d.money);
        Assert.Contains("奖励+16", Tishi());

        chuguai.now_bo = 9;
        // A 2% interest entry produces the "利息+5" line.
        chuguai.bo_money_xs.Add(new lixi(0.02f));
        Player.Wait(16);
        Assert.Equal(10, chuguai.now_bo);
        Assert.Contains("利息+5", Tishi());
        Assert.Contains("第10老板！！来啦", Tishi());
        GuaiData boss = Guai().Find(g => g.chenghao == "老板");
        // The boss HP is 150 × 0.75^(2.5 + WEB_HP) × 10 × 1.15. The skills 生命值1 and 生命值2 then
        // multiply it by 1.5 or 2 in integer math.
        long hp = (long)(150f * Mathf.Pow(0.75f, 2.5f + TD_static.WEB_HP) * 10f * 1.15f);
        switch (boss.guai_jineng.get_guai_jineng)
        {
            case Guai_JiNeng_enum.生命值1: hp = hp * 15 / 10; break;
            case Guai_JiNeng_enum.生命值2: hp = hp * 20 / 10; break;
        }
        Assert.Equal(hp, boss.Hp_max);
        Assert.Equal(2.5f, boss.transform.localScale.x);

        // At wave 100, the "多强精英" elite is expected among the spawns.
        chuguai.now_bo = 100;
        Player.Wait(16);
        Assert.Contains(Guai(), g => g.chenghao == "多强精英");
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void the_spawner_hands_out_skills_that_act_on_the_monster()
    {
        Kaishi(Caidan());
        GuaiData guai = CHI.Get_CHI.Instantiate_GuaiData(0, d.Guai[0], Vector3.zero, Quaternion.identity);
        // The same monster is reset by each call, and each assertion checks only the latest
        // skill's effect.
        guai.new_guai_shezhi(100, ShuXing.地, 10, 10, 5, 1, 10, "小兵", Vector3.one, 1, Guai_JiNeng_enum.小护罩);
        Assert.Equal(10, guai.fanghuzhao.gedang_now);
        guai.new_guai_shezhi(100, ShuXing.地, 10, 10, 5, 1, 10, "小兵", Vector3.one, 1, Guai_JiNeng_enum.生命值2);
        Assert.Equal(200, guai.Hp_now);
        guai.new_guai_shezhi(100, ShuXing.地, 10, 10, 5, 1, 10, "小兵", Vector3.one, 1, Guai_JiNeng_enum.无双甲);
        Assert.Equal(20, guai.Hujia);
        Assert.Equal(20, guai.mokang);
        guai.new_guai_shezhi(100, ShuXing.地, 10, 10, 5, 1, 10, "小兵", Vector3.one, 1, Guai_JiNeng_enum.疾走2);
        Assert.Equal(15, guai.max_speed);
        guai.new_guai_shezhi(100, ShuXing.地, 10, 10, 5, 1, 10, "小兵", Vector3.one, 1, Guai_JiNeng_enum.有钱人1);
        Assert.Equal(15, guai.money);
        // Twenty random draws never return 无.
        for (int i = 0; i < 20; i++)
        {
            Assert.NotEqual(Guai_JiNeng_enum.无, chuguai.sueiji_guaijineng());
        }
        Player.Frames(3);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void monsters_walk_the_road_and_its_tags_act_on_them()
    {
        Kaishi(Caidan());
        Zujian<BUTTON_nextbo>().button_start();
        Player.Frames(2);
        GuaiData guai = Guai()[0];
        // The armour type is forced so the road tags' changes can be seen.
        guai.hujia_leixing = ShuXing.地;
        Player.Wait(4.5f);
        Assert.True(guai.money > 3);
        // After 4.5 s the monster has earned more than its base money of 3, and it is heading for
        // (40, 0, 40).
        Assert.Equal(new Vector3(40, 0, 40), guai.guaigo.now_go);
        Player.Wait(8);
        Assert.Equal(2, guai.hujia_);
        Assert.Equal(ShuXing.地, guai.hujia_leixing);
        Player.Wait(4);
        // The armour type turns to 火 at one tag and back to 地 at the next.
        Assert.Equal(ShuXing.火, guai.hujia_leixing);
        Player.Wait(4);
        Assert.Equal(ShuXing.地, guai.hujia_leixing);
        Player.Wait(4);
        Assert.True(v.shibai < 20);
        // A monster that reaches the end costs one unit of monster cap.
        Assert.Contains("怪物容纳上限-1", Tishi());
        Assert.True(guai.transform.position.x > 0 && guai.transform.position.z < 1);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void the_base_loses_health_and_at_zero_the_battle_is_lost()
    {
        GuanKa guanka = Caidan(3);
        guanka.Dropdown(0);
        Kaishi(guanka);
        // Entry 0 with three stars loads scene 3, whose base has 3 health.
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Text jidi = Object.FindObjectOfType<JiDi_ui>().text;
        Assert.Equal("3", jidi.text);
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(6.2f);
        Assert.Equal("2", jidi.text);
        Assert.Contains("怪物入侵基地,基地血量还剩2", Tishi());
        Player.Wait(2);
        Assert.Equal("0", jidi.text);
        // At 0 base health the limit drops to 0, the failure panel shows without a continue
        // button, and the game stops.
        Assert.Equal(0, v.shibai);
        Assert.Contains("基地已经被怪物入侵....任务失败", Tishi());
        Transform wanjie = v.transform.Find("wanjieK");
        Assert.True(wanjie.gameObject.activeSelf);
        Assert.True(wanjie.Find("wanjieK_text_shibai").gameObject.activeSelf);
        Assert.False(wanjie.Find("wanjieK_Button_jixu").gameObject.activeSelf);
        Assert.True(d.Game_stop);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void speed_steps_up_to_the_tech_then_pauses_and_monsters_follow()
    {
        Kaishi(Caidan(0, ("加速", 3)));
        UI_BIANSU biansu = Zujian<UI_BIANSU>();
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(5);
        GuaiData guai = Guai()[0];
        List<string> buzhou = new List<string>();
        for (int i = 0; i < 5; i++)
        {
            biansu.biansu();
            buzhou.Add(biansu.text.text + " " + UI_BIANSU.SU + " " + guai.nav.speed);
        }
        // The step pattern is text, SU, then nav speed. nav speed is 10 × SU, and the pause step
        // keeps the last speed of 30.
        Assert.Equal(new[] { "x1 1 10", "x2 2 20", "x3 2.5 25", "x4 3 30", "II 0 30" }, buzhou);
        Assert.True(d.Game_stop);
        float bo = chuguai.next_time_CHUGUAI;
        Vector3 p = guai.transform.position;
        Player.Wait(1);
        Assert.Equal(bo, chuguai.next_time_CHUGUAI);
        // While paused, neither the spawn timer nor the monster moves.
        Assert.Equal(p, guai.transform.position);
        biansu.biansu();
        Player.Wait(1);
        // The next press resumes play, and the timer then drops by about 1 per second.
        Assert.InRange(bo - chuguai.next_time_CHUGUAI, 0.9f, 1.1f);

        Kaishi(Caidan());
        Zujian<UI_BIANSU>().biansu();
        Zujian<UI_BIANSU>().biansu();
        // Without the tech, the second press already reaches the pause "II".
        Assert.Equal("II", Zujian<UI_BIANSU>().text.text);
    }

    [Fact]
    public void tasks_victory_endless_rewards_once_and_back_to_the_menu()
    {
        Kaishi(Caidan(0, ("加速", 1)));
        UI_BIANSU biansu = Zujian<UI_BIANSU>();
        biansu.biansu();
        biansu.biansu();
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(10);
        Assert.True(v.renwu[1].IS_wancheng);
        Assert.False(v.renwu[2].IS_wancheng);
        Player.Wait(5);
        Transform wanjie = v.transform.Find("wanjieK");
        Assert.True(wanjie.Find("wanjieK_text_wancheng").gameObject.activeSelf);
        // Victory at wave 3 with 0 kills sets the speed to 0 and stops the game.
        Assert.Equal("你坚持了（3）波 怪物，共击败（0）怪物。", wanjie.Find("wanjieK_text_zhanji").GetComponent<Text>().text);
        Assert.Equal(0, UI_BIANSU.SU);
        Assert.True(d.Game_stop);

        // Endless mode resumes at speed 1 and shows the wujin button.
        v.button_xunhuan();
        Assert.Equal(1, UI_BIANSU.SU);
        Assert.False(d.Game_stop);
        Assert.True(d.ui_top.button_wujin.gameObject.activeSelf);
        Player.Wait(12);
        Assert.Equal(4, chuguai.now_bo);
        // Leaving endless mode opens the end panel again.
        d.ui_top.out_wujin();
        Assert.True(wanjie.gameObject.activeSelf);

        v.button_zhanli();
        Transform jiesuan = v.transform.Find("jiesuanK");
        // The settlement reward is 1500.
        Assert.Equal("1500", jiesuan.Find("jiesuanK_text_jiangli").GetComponent<Text>().text);
        // With no doubling, the reward is 1500 research coins. The map 2 record gets 3 stars and a
        // best wave of 4.
        v.button_huojiang(false);
        Assert.Equal(1500, TD_static.static_GAMEDATASAVE.keyanbi);
        Assert.Equal(1, TD_static.static_GAMEDATASAVE.ZD_S);
        GK gk = TD_static.CX_gk(2);
        Assert.Equal(3, gk.xx[0]);
        Assert.Equal(4, gk.max_bo[0]);
        Assert.Equal(4, TD_static.pxb.bo);
        Assert.True(TD_static.pxb.IS_JILU);
        Player.Frames(120);
        // After 120 frames the game is back in the menu, scene 1.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("3", GameStart.gamestart.transform.Find("xing_text").GetComponent<Text>().text);
    }

    // Level 1 on easy until its three tasks are done.
    static void Shengli(GuanKa guanka)
    {
        // 30 s on easy is enough to complete all three tasks.
        Kaishi(guanka);
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(30);
    }

    [Fact]
    public void rewards_double_by_the_ad_or_a_membership_ticket()
    {
        GuanKa guanka = Caidan();
        Zujian<test_GG>().button_gg();
        Shengli(guanka);
        v.button_zhanli();
        Player.Frames(5);
        Transform jiesuan = v.transform.Find("jiesuanK");
        Assert.True(jiesuan.Find("jiesuank_button_GuangGao").gameObject.activeSelf);
        // After the ad, the double button is enabled and the ad count goes to 1.
        v.GG_BUTTON();
        Player.Wait(2);
        Assert.True(jiesuan.Find("jiesuank_button_2").GetComponent<Button>().interactable);
        Assert.Equal(1, TD_static.static_GAMEDATASAVE.guanggao_2);
        v.button_huojiang(true);
        // Doubling gives 2 × 1500.
        Assert.Equal(3000, TD_static.static_GAMEDATASAVE.keyanbi);

        guanka = Caidan();
        GAMEDATASAVE save = TD_static.static_GAMEDATASAVE;
        // One membership ticket is saved before the battle.
        save.sb = 1;
        TD_static.Save_GAMEDATASAVE();
        Shengli(guanka);
        // TD_SERVER is pointed away from the test server before settlement. The test then expects
        // the link row hidden, the double button disabled and the ticket row shown.
        System.Environment.SetEnvironmentVariable("TD_SERVER", "http://127.0.0.1:1");
        v.button_zhanli();
        Player.Frames(2);
        Assert.False(v.transform.Find("jiesuanK/jiesuank_lianjie").gameObject.activeSelf);
        Assert.False(v.transform.Find("jiesuanK/jiesuank_button_2").GetComponent<Button>().interactable);
        Assert.True(v.transform.Find("jiesuanK/hy_sb").gameObject.activeSelf);
        Assert.False(v.transform.Find("jiesuanK/hy_ssb").gameObject.activeSelf);
        Assert.Equal("两倍x1会员", v.transform.Find("jiesuanK/hy_sb/hy_sb_text").GetComponent<Text>().text);
        Assert.True(v.transform.Find("jiesuanK/hy_sb/hy_sb_text").gameObject.activeInHierarchy);
        v.hy_sb_click(1);
        // Using the ticket adds 1500.
        Assert.Equal("+1500", v.transform.Find("jiesuanK/jl_tishi").GetComponent<Text>().text);
        v.button_huojiang(false);
        Assert.Equal(0, TD_static.static_GAMEDATASAVE.sb);
        // The ticket is spent, and 3000 is the base 1500 plus the ticket's 1500.
        Assert.Equal(3000, TD_static.static_GAMEDATASAVE.keyanbi);
    }

    [Fact]
    public void too_many_monsters_is_defeat_without_continue()
    {
        Kaishi(Caidan());
        // A monster limit of 2 makes the third monster end the game.
        v.shibai = 2;
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(4);
        Transform wanjie = v.transform.Find("wanjieK");
        Assert.True(wanjie.gameObject.activeSelf);
        Assert.True(wanjie.Find("wanjieK_text_shibai").gameObject.activeSelf);
        Assert.Equal("失败原因：地场上怪物超过2只，游戏结束。", wanjie.Find("wanjieK_text_shibai_yuanyin").GetComponent<Text>().text);
        Assert.False(wanjie.Find("wanjieK_Button_jixu").gameObject.activeSelf);
        // Defeat also sets the speed to 0.
        Assert.Equal(0, UI_BIANSU.SU);
    }
}
