/*
 * Drives battles through inherited helpers such as Caidan, Kaishi, Zujian and Dian: Zhandou builds
 * a save, opens the menu and starts a level on a chosen difficulty, and each test then spawns
 * monsters with Chu, builds a machine-gun tower with Ta, taps positions and lets Player advance
 * frames or seconds. All game state is reached through the static GameData.gamedata, so a test
 * touches d only after Zhandou has started a battle. Dai polls a condition frame by frame and Top
 * joins the top-bar texts so a message can be found as a substring. Most tests end by asserting
 * that Player.errors holds nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Monsters in battle: their skills and states, the enemy panel and focus fire, tile info and the in-battle tech.
public class DirenCeShi : YouXi
{
    /// <summary>
    /// Reads GameData.gamedata on every access, so it always points at the instance of the battle
    /// started last, including after a second Zhandou in the same test.
    /// </summary>
    static GameData d { get { return GameData.gamedata; } }

    // Landing, menu with this save, level 1 (2 or 4) on this difficulty, until the battle scene runs.
    void Zhandou(int nandu = 0, int guanka = 1, params (string, int)[] keji)
    {
        // A new save on every call; each keji pair becomes one tech entry, e.g. ("集火攻击", 1) adds
        // an entry named 集火攻击 with nowji 1.
        GAMEDATASAVE save = new GAMEDATASAVE();
        GK gk = new GK();
        gk.newgk(2);
        gk.xx[0] = gk.xx[1] = 3;
        // The level record goes into the save before Caidan opens the menu with it.
        save.gk.Add(gk);
        foreach ((string name, int ji) in keji)
        {
            save.kejishu.Add(new keji { name = name, nowji = ji });
        }
        Caidan(save);
        GuanKa gk_ = Zujian<GuanKa>();
        // Only 2 and 4 touch the dropdown, 2 picking option 0 and 4 picking option 1; any other
        // value, the default 1 included, keeps the level the menu opens on.
        if (guanka == 2) gk_.Dropdown(0);
        if (guanka == 4) gk_.Dropdown(1);
        // The difficulty must be chosen before Kaishi starts the battle; the spawner test passes 2
        // here.
        Zujian<GK_map>().xz_nandu_button(nandu);
        Kaishi(gk_);
    }

    static List<GuaiData> Guai()
    {
        // A snapshot copy of the pool's values, so a test may sort or filter it freely; monsters
        // spawned after the call are not in it.
        return new List<GuaiData>(CHI.Get_CHI.CHI_MapGuaidata.Values);
    }

    // A monster with this skill, standing at (x, z) (20 from the tower's foundation at 20, 20).
    static GuaiData Chu(Guai_JiNeng_enum jineng, string ch = "小兵", long hp = 100, float x = 0, float z = 20)
    {
        // Every monster uses pool index 0 and the model d.Guai[0] at ground height 0.
        GuaiData g = CHI.Get_CHI.Instantiate_GuaiData(0, d.Guai[0], new Vector3(x, 0, z), Quaternion.identity);
        // Other tests here expect a plain monster to read armour 10, magic resist 10, speed 5 and
        // copper 10 and element 地, which come from these fixed arguments; ch sets the title, and
        // 老板 is passed for bosses.
        g.new_guai_shezhi(hp, ShuXing.地, 10, 10, 5, 1, 10, ch, Vector3.one, 1, jineng);
        return g;
    }

    // The machine-gun tower built on the foundation at (20, 20), once it has started.
    static TaData Ta()
    {
        // The foundation is tapped first so the build menu belongs to it.
        Dian(new Vector3(20, 0, 20));
        BUTTON_JIANZAO b = d.gamectrl.UI_JIANZAO.transform.Find("机枪塔").GetComponent<BUTTON_JIANZAO>();
        b.BUTTON();
        b.BUTTON();
        // The helper relies on two button presses and one frame before the upgrade panel holds the
        // new tower, which is then read from the panel rather than from the button.
        Player.Frame();
        return d.gamectrl.UI_SHENGJI.tadata;
    }

    [Fact]
    public void skills_at_spawn_armour_resist_immunity_and_the_boss_shield()
    {
        Zhandou();
        // Spawn-time values against the base 10: 轻甲 gives armour 15, 魔甲 and 大魔甲 give magic resist
        // 15 and 20, and both immunity skills set a count of 6.
        Assert.Equal(15, Chu(Guai_JiNeng_enum.轻甲).Hujia);
        Assert.Equal(15, Chu(Guai_JiNeng_enum.魔甲).mokang);
        Assert.Equal(20, Chu(Guai_JiNeng_enum.大魔甲).mokang);
        Assert.Equal(6, Chu(Guai_JiNeng_enum.魔免).momian);
        Assert.Equal(6, Chu(Guai_JiNeng_enum.物免).wumian);
        GuaiData bati = Chu(Guai_JiNeng_enum.霸体);
        // 霸体 raises speed from the base 5 to 10 on both the stored max and the NavMeshAgent; after
        // 1.1 s the first material is red.
        Assert.Equal(10, bati.max_speed);
        Assert.Equal(10, bati.nav.speed);
        Player.Wait(1.1f);
        Assert.Equal(Color.red, bati.renderers[0].materials[0].color);
        GuaiData boss = Chu(Guai_JiNeng_enum.大护罩, "老板");
        // 大护罩 on a monster titled 老板 starts with 200 blocks and its shield object sits on layer
        // 11.
        Assert.Equal(200, boss.fanghuzhao.gedang_now);
        Assert.Equal(11, boss.fanghuzhao.gameObject.layer);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void the_spawner_gives_the_wave_skill_to_every_third_monster_on_hard()
    {
        Zhandou(2);
        GameData.gamedata.gamevictory.shibai = 1000;
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(2.5f);
        List<GuaiData> guai = Guai();
        Assert.Equal(3, guai.Count);
        // Sorted by x from largest to smallest; of the three monsters spawned in 2.5 s on
        // difficulty 2, only guai[0] is expected to carry the wave skill gjn.
        guai.Sort((a, b) => b.transform.position.x.CompareTo(a.transform.position.x));
        Assert.Equal(d.gamechuguai.gjn, guai[0].guai_jineng.get_guai_jineng);
        Assert.Equal(Guai_JiNeng_enum.无, guai[1].guai_jineng.get_guai_jineng);
        Assert.Equal(Guai_JiNeng_enum.无, guai[2].guai_jineng.get_guai_jineng);
    }

    [Fact]
    public void a_tap_on_a_monster_shows_the_enemy_panel_its_ring_and_focus_fire()
    {
        // Focus fire depends on the 集火攻击 tech, given here at level 1; the last block of this test
        // runs without it to show the button then stays hidden.
        Zhandou(0, 1, ("集火攻击", 1));
        GuaiData guai = Chu(Guai_JiNeng_enum.小护罩);
        // Setting the element after spawning is what the panel reads: the text 水 and a blue icon.
        guai.hujia_leixing = ShuXing.水;
        Dian(guai.transform.position);
        UI_Diren u = d.gamectrl.UI_DIREN;
        Assert.True(u.gameObject.activeSelf);
        Assert.Equal(guai, u.guaidata);
        // The expected name is the title 小兵, then 骷髅兵, then an empty yellow colour tag.
        Assert.Equal("小兵骷髅兵<color=yellow></color>", u.diren_name.text);
        Assert.Equal("水", u.hujia_leixing.text);
        Assert.Equal(Color.blue, u.shuxing.color);
        Assert.Equal("<color=white>10</color>/<color=yellow>10</color>", u.hujia.text);
        Assert.Equal("5", u.yidong.text);
        Assert.Equal("10", u.jinbi.text);
        Assert.Equal("100 / 100", u.hp_text.text);
        // 100 of 100 life gives the bar its full width of 592.
        Assert.Equal(592, u.hp_img.sizeDelta.x);
        // The 小护罩 shield is the first buff, showing 10 blocks; the second buff slot stays hidden.
        Assert.Equal("10", u.buff_text[0].text);
        Assert.False(u.buff_img[1].gameObject.activeSelf);
        // Hovering the first buff opens a tooltip whose text must equal the skill's own
        // description.
        u.buff_img[0].GetComponent<on_zhuxi_Diren_buff>().OnPointerEnter(null);
        zhuxi tishi = u.GetComponentInChildren<zhuxi>();
        Assert.Equal(guai.guai_jineng.get_miaoshu(), tishi.text.text);

        UI_Kuang_Diren kuang = Object.FindObjectOfType<UI_Kuang_Diren>();
        Assert.Equal(guai.gameObject, kuang.guai);
        // The ring follows the monster: after a move and one frame both share the same position.
        guai.transform.position = new Vector3(5, 0, 25);
        Player.Frame();
        Assert.Equal(guai.transform.position, kuang.transform.position);

        Assert.True(u.jihuo_direntub.activeSelf);
        // button_jihuo toggles: the first press sets jihuo to this monster and shows the icon, the
        // second clears both.
        u.button_jihuo();
        Assert.Equal(guai, u.jihuo);
        Assert.True(u.jihuo_tub.activeSelf);
        // The red focus text colour is only applied after a frame has passed.
        Player.Frame();
        Assert.Equal(Color.red, u.jihuo_text.color);
        u.button_jihuo();
        Assert.Null(u.jihuo);
        Assert.False(u.jihuo_tub.activeSelf);

        // A tap on empty ground far from the monster closes the panel and hides the ring.
        Dian(new Vector3(20, 0, -20));
        Assert.False(u.gameObject.activeSelf);
        Assert.False(kuang.gameObject.activeSelf);
        Assert.Empty(Player.errors);

        // A fresh battle without the focus-fire tech; the panel for a tapped monster keeps its
        // focus button hidden.
        Zhandou();
        Dian(Chu(Guai_JiNeng_enum.无).transform.position);
        Player.Frame();
        Assert.False(d.gamectrl.UI_DIREN.jihuo_direntub.activeSelf);
    }

    [Fact]
    public void a_tap_on_a_waypoint_shows_its_info_and_the_bank_tech_pays_copper_up_to_its_max()
    {
        Zhandou();
        TISHIKUANG t = d.gamectrl.TISHIKUANG;
        // (40, 40) holds the 生命泉 waypoint, which offers no tech button.
        Dian(new Vector3(40, 0, 40));
        Assert.True(t.gameObject.activeSelf);
        Assert.Equal("生命泉", t.biaoti.text);
        Assert.Equal("怪物经过时恢复30%生命(老板15%).", t.neirong.text);
        Assert.False(t.button_keji.gameObject.activeSelf);
        // (40, 0) holds the bank, whose tech costs 200 per level.
        Dian(new Vector3(40, 0, 0));
        Assert.Equal("引魂银行", t.biaoti.text);
        Assert.Equal("银行_1", t.text_keji_name.text);
        Assert.Equal("200", t.text_keji_dj.text);
        Assert.True(t.button_keji.gameObject.activeSelf);
        // 500 copper buys two levels at 200 each, leaving 100; the third press fails with a
        // top-bar message and keji_now stays at 2.
        d.money = 500;
        t.on_button_keji();
        t.on_button_keji();
        t.on_button_keji();
        Assert.Equal(100, d.money);
        Assert.Equal(2, t.gamekeji.keji_now);
        Assert.Contains("不够铜币升级科技!", Top());
        Zujian<BUTTON_nextbo>().button_start();
        Player.Frames(2);
        // One monster from the wave is followed for 4.5 s past the bank; its copper is expected to
        // be 7, written as 3 + 4.
        GuaiData guai = Guai()[0];
        Player.Wait(4.5f);
        Assert.Equal(3 + 4, guai.money);
        d.money = 10000;
        Dian(new Vector3(40, 0, 0));
        // From level 2, four presses with ample copper reach level 5 for 600, three levels at 200
        // each; the fourth press finds the tech at its max, shown as 银行_满.
        for (int i = 0; i < 4; i++) t.on_button_keji();
        Assert.Equal(5, t.gamekeji.keji_now);
        Assert.Equal(10000 - 600, d.money);
        Assert.Equal("银行_满", t.text_keji_name.text);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void the_base_tech_mends_base_health_up_to_its_max()
    {
        // Level 2 holds a base with the repair tech.
        Zhandou(0, 2);
        TISHIKUANG t = d.gamectrl.TISHIKUANG;
        JiDi_ui jidi = Object.FindObjectOfType<JiDi_ui>();
        Dian(jidi.transform.position);
        Assert.Equal("基地", t.biaoti.text);
        // At full base health the tech name ends in 满; after 6.2 s of the wave the base shows 2
        // and the name turns to 基地维修_3.
        Assert.Equal("基地维修_满", t.text_keji_name.text);
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(6.2f);
        Assert.Equal("2", jidi.text.text);
        Dian(jidi.transform.position);
        Assert.Equal("基地维修_3", t.text_keji_name.text);
        // One press raises keji_now to 3 and the name is back to 满.
        t.on_button_keji();
        Assert.Equal(3, jidi.gamekeji.keji_now);
        Assert.Equal("基地维修_满", t.text_keji_name.text);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void bullets_break_the_shield_first_and_the_panel_counts_the_blocks_left()
    {
        Zhandou();
        Ta();
        // The tower at (20, 20) targets this monster at (0, 20), 20 units away.
        GuaiData guai = Chu(Guai_JiNeng_enum.小护罩);
        // The tap opens the enemy panel so its buff count can be compared with the shield.
        Dian(guai.transform.position);
        Player.Wait(3);
        Fangyuzhao f = guai.fanghuzhao;
        // After 3 s some of the 10 blocks are gone while life is still full, since bullets hit the
        // shield first.
        Assert.InRange(f.gedang_now, 1, 9);
        Assert.Equal(100, guai.Hp_now);
        Assert.Equal(f.gedang_now.ToString(), d.gamectrl.UI_DIREN.buff_text[0].text);
        // By 7 s the shield is empty and hidden and life has started to fall.
        Player.Wait(4);
        Assert.Equal(0, f.gedang_now);
        Assert.False(f.gameObject.activeSelf);
        Assert.True(guai.Hp_now < 100);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void breaking_the_shield_of_map_16_pays_its_reward()
    {
        // Level 4 is map 16, whose spawner holds the shield tu16.
        Zhandou(0, 4);
        d.gamevictory.shibai = 1000;
        Zujian<BUTTON_nextbo>().button_start();
        Ta();
        Fangyuzhao f = d.gamechuguai.tu16.fanghuzhao;
        // A 100000-life monster keeps the tower firing; the test waits until the shield is up and
        // then until it is broken.
        Chu(Guai_JiNeng_enum.无, "小兵", 100000);
        Dai(() => f.gedang_now > 0);
        Dai(() => f.gedang_now == 0);
        // After the break the reward value reads 0 and the top bar announces 1 copper.
        Assert.Equal(0, f.poduen_jiangli);
        Assert.Contains("打破护盾,获得1铜币!", Top());
        Assert.False(f.gameObject.activeSelf);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void the_black_hole_drains_rounds_dodgers_let_bullets_pass_and_the_dead_split_and_heal()
    {
        Zhandou();
        TaData ta = Ta();
        GuaiData heidong = Chu(Guai_JiNeng_enum.黑洞, "小兵", 1000);
        bool duo = false;
        // Up to 60 frames, looking for a single frame in which DANCANG drops by exactly 2, the
        // effect the test expects from the black hole.
        for (int i = 0; i < 60 && !duo; i++)
        {
            int dancang = ta.DANCANG;
            Player.Frame();
            duo = dancang - ta.DANCANG == 2;
        }
        Assert.True(duo);
        // Monsters are moved to (100, 0, 100), out of range, instead of being killed, so they no
        // longer take part in the next step.
        heidong.transform.position = new Vector3(100, 0, 100);
        GuaiData shanbi = Chu(Guai_JiNeng_enum.闪避2, "小兵", 100000);
        Player.Wait(5);
        // Against the 闪避2 monster at least one bullet must be left with stop set after 5 s.
        Assert.Contains(Object.FindObjectsOfType<ZIDAN>(), z => z.stop);
        shanbi.transform.position = new Vector3(100, 0, 100);

        // A boss at (-12, 26) and a plain monster at (-12, 20), both at 500 of 1000 life, wait for
        // the deaths that follow.
        GuaiData laoban = Chu(Guai_JiNeng_enum.无, "老板", 1000, -12, 26);
        laoban.Hp_now = 500;
        GuaiData shang = Chu(Guai_JiNeng_enum.无, "小兵", 1000, -12);
        shang.Hp_now = 500;
        GuaiData fenlie = Chu(Guai_JiNeng_enum.分裂, "小兵", 5);
        // The 5-life 分裂 monster dies and leaves five 分裂小怪, each with max life 2.
        Dai(() => fenlie.die);
        List<GuaiData> xiao = Guai().FindAll(g => g.chenghao == "分裂小怪");
        Assert.Equal(5, xiao.Count);
        Assert.Equal(2, xiao[0].Hp_max);
        GuaiData huifu = Chu(Guai_JiNeng_enum.生命恢复, "小兵", 5);
        // The 生命恢复 monster's death heals: the plain monster gains 150, 15% of its 1000 max, to
        // 650, and the boss gains 60, 6% of it, to 560.
        Dai(() => huifu.die);
        Assert.Equal(560, laoban.Hp_now);
        Assert.Equal(650, shang.Hp_now);
        // The effect spawned from Texiao_on[74] and bound to shang with NEW must sit on shang
        // after one frame.
        texiao tx = d.chu_GameObject(d.Texiao_on[74], Vector3.zero).GetComponent<texiao>();
        tx.NEW(shang.gameObject, false);
        Player.Frame();
        Assert.Equal(shang.transform.position, tx.transform.position);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void towers_in_range_turn_to_the_focus_target_until_it_dies_and_the_ring_shows_a_towers_range()
    {
        Zhandou(0, 1, ("集火攻击", 1));
        TaData ta = Ta();
        Transform fanwei = GameObject.Find("Kuang_Fanwei(Clone)").transform;
        // The range ring's scale is half the tower's total range and it is centred on the tower.
        Assert.Equal(ta.zong_fanwei * 0.5f, fanwei.localScale.x);
        Assert.Equal(ta.transform.position, fanwei.position);
        // The tough monster a gets 10 frames to become the target; b at (20, 0) then keeps its 50
        // life for a second, so the tower holds on to a.
        GuaiData a = Chu(Guai_JiNeng_enum.无, "小兵", 100000);
        Player.Frames(10);
        GuaiData b = Chu(Guai_JiNeng_enum.无, "小兵", 50, 20, 0);
        Player.Wait(1);
        Assert.Equal(50, b.Hp_now);
        Dian(b.transform.position);
        UI_Diren u = d.gamectrl.UI_DIREN;
        u.button_jihuo();
        // After focus on b and 0.5 s, the turret's flat forward direction must lie within about
        // 2.6 degrees of b (dot product above 0.999).
        Player.Wait(0.5f);
        Vector3 xiang = b.transform.position - ta.paotai.position;
        xiang.y = 0;
        Assert.True(Vector3.Dot(ta.paotai.rotation * Vector3.forward, xiang.normalized) > 0.999f);
        // b's death clears jihuo, hides the icon and posts a message; one frame later the panel is
        // closed and the enemy ring clone is gone.
        Dai(() => b.die);
        Assert.Null(u.jihuo);
        Assert.False(u.jihuo_tub.activeSelf);
        Assert.Contains("集火目标已清除！", Top());
        Player.Frame();
        Assert.False(u.gameObject.activeSelf);
        Assert.Null(GameObject.Find("Kuang_Diren(Clone)"));
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void states_from_hits_tick_each_second_slow_and_tint_and_bati_ignores_stun_and_slow()
    {
        Zhandou();
        TaData ta = Ta();
        // Hand-set effects on the tower: poison 20 for 3 s, chill 0.5 for 3 s, and yetifushi, you
        // and shangban sharing one JiNeng with the timings 3 and 2 and shangban_sh 0.5.
        ta.shuxing = ShuXing.火;
        ta.TeXiao_Du = ta.zong_texiao_du = new du { tadata = ta, du_sh = 20, du_time = 3 };
        ta.TeXiao_Bing = ta.zong_texiao_bing = new bing { bing_sh = 0.5f, bing_time = 3 };
        ta.yetifushi = ta.you = ta.shangban = new JiNeng();
        ta.yetifushi_T = 3;
        ta.yetifushi_X = 2;
        ta.shangban_sh = 0.5f;
        GuaiData guai = Chu(Guai_JiNeng_enum.无, "小兵", 100000);
        // Waits for two stacks of you on the monster, then moves it out of range so no new hits
        // land.
        Dai(() => guai.you >= 2);
        guai.transform.position = new Vector3(100, 0, 100);
        // The monster's poison reads 40, twice the tower's 20, and shangban shows time 60 and
        // value 10.
        Assert.Equal(40, guai.Du.du_sh);
        Assert.True(guai.you_huo_dianran);
        Assert.Equal(60, guai.shangban_time);
        Assert.Equal(10, guai.shangban_sh);
        long hp = guai.Hp_now;
        Player.Wait(1);
        Assert.True(guai.Hp_now < hp);
        // Within a second the speed is 2 of the base 5, the tint green and magic resist below 10.
        Assert.Equal(2f, guai.nav.speed, 3);
        Assert.Equal(Color.green, guai.renderers[0].materials[0].color);
        Assert.True(guai.mokang < 10);
        // After 3 more seconds the poison, chill and you timers are 0 and speed, resist and colour
        // are back to base, yet life still drops the next second.
        Player.Wait(3);
        Assert.Equal(0, guai.Du.du_time);
        Assert.Equal(0, guai.Bing.bing_time);
        Assert.Equal(0, guai.you);
        Assert.Equal(10, guai.mokang);
        Assert.Equal(5f, guai.nav.speed, 3);
        Assert.Equal(Color.white, guai.renderers[0].materials[0].color);
        hp = guai.Hp_now;
        Player.Wait(1);
        Assert.True(guai.Hp_now < hp);

        // Stun chance 100 and no poison; the monster is brought back into range and waited on
        // until stunned, and one frame later its agent is stopped.
        ta.Texiao_duenji = 100;
        ta.TeXiao_Du = null;
        guai.transform.position = new Vector3(0, 0, 20);
        Dai(() => guai.guaigo.xuanyun_time > 0);
        Player.Frame();
        Assert.True(guai.nav.isStopped);
        guai.transform.position = new Vector3(100, 0, 100);
        // A 霸体 monster under the same tower gets chilled but ends with no stun time, keeps moving
        // at 10 and stays red.
        GuaiData bati = Chu(Guai_JiNeng_enum.霸体, "小兵", 100000);
        Dai(() => bati.Bing.bing_time > 0);
        Player.Wait(1);
        Assert.Equal(0, bati.guaigo.xuanyun_time);
        Assert.False(bati.nav.isStopped);
        Assert.Equal(10f, bati.nav.speed, 3);
        Assert.Equal(Color.red, bati.renderers[0].materials[0].color);
        Assert.Empty(Player.errors);
    }

    // Frames until this holds (at most 20 seconds).
    static void Dai(System.Func<bool> ok)
    {
        // At most 600 frames; ok is checked once more after the loop, so a condition that never
        // holds fails the test instead of hanging it.
        for (int i = 0; i < 600 && !ok(); i++) Player.Frame();
        Assert.True(ok());
    }

    static string Top()
    {
        // Every Text under the top bar joined with '|', so Assert.Contains can find one message as
        // a substring.
        return string.Join("|", System.Array.ConvertAll(d.ui_top.GetComponentsInChildren<UnityEngine.UI.Text>(), x => x.text));
    }
}
