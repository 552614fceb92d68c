/*
 * Plays maps 15 and 16 and the grid map through Ditu, which opens the menu, turns the level select
 * left ye times, starts the battle and its first wave. Tests then tap waypoints and tiles and
 * check the spawner's per-map objects tu15 and tu16, the grid manager Map_guanli and the moving
 * building yidong_jianzhu. GameData.gamedata and Map_guanli.Get_Map_guanli are shared statics, so
 * each test reads them only after Ditu. Dikuai turns grid indices into tap positions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Maps with their own rules: 15 (shop crossing, reward element, growing shield), 16 (fusion base).
public class DituCeShi : YouXi
{
    /// <summary>
    /// Read through GameData on every access, so it points at the spawner of the running battle.
    /// </summary>
    static GameChuguai chuguai { get { return GameData.gamedata.gamechuguai; } }

    // The level on this page of the level select (turning left from the first), its battle, its waves started.
    void Ditu(int ye, GAMEDATASAVE cundang = null)
    {
        Caidan(cundang);
        GuanKa guanka = Zujian<GuanKa>();
        // Page 1 is map 16 and page 2 map 15, as the buildIndex checks confirm; page 3 is the grid
        // map.
        for (int i = 0; i < ye; i++) guanka.Dropdown(1);
        Kaishi(guanka);
        GameData.gamedata.gamevictory.shibai = 1000;
        Zujian<BUTTON_nextbo>().button_start();
    }

    [Fact]
    public void map_15_reroutes_at_the_crossing_and_the_shield_grows_each_wave()
    {
        // On wave 1 the crossing's next stop is one of the three shops and the arrow points at it;
        // the reward element reads 地 and the shield starts at 20 blocks with a reward of 1.
        Ditu(2);
        Assert.Equal(15, SceneManager.GetActiveScene().buildIndex);
        Player.Wait(1);
        Tu15 tu = chuguai.tu15;
        Assert.Equal(1, chuguai.now_bo);
        Transform lukou = tu.Guaiwu_shangdian_4.next_lubiao[0];
        Assert.Contains(lukou, new[] { tu.Guaiwu_shangdian_1.transform, tu.Guaiwu_shangdian_2.transform, tu.Guaiwu_shangdian_3.transform });
        Assert.Equal(lukou.position, tu.jiantou.transform.position);
        Assert.Equal("地", tu.sx_text.text);
        Assert.Equal(20, tu.fanghuzhao.gedang_now);
        Assert.Equal(1, tu.fanghuzhao.poduen_jiangli);
        while (chuguai.now_bo < 2) Player.Frame();
        // Six seconds into wave 2 the shield has grown from 20 to 50, with boshu 2.
        Player.Wait(6);
        Assert.Equal(50, tu.fanghuzhao.gedang_now);
        Assert.Equal(2, tu.fanghuzhao.boshu);
    }

    // A still target put on this waypoint, of element 水, with 9 copper, its life at 100.
    static GuaiData Guai(LuBiao lb)
    {
        // The fixed copper 9 and life 100 give the shop test known starting values.
        GuaiData g = Guai(lb.transform.position.x, lb.transform.position.z);
        g.hujia_leixing = ShuXing.水;
        g.money = 9;
        g.Hp_now = 100;
        return g;
    }

    [Fact]
    public void map_15s_shops_take_their_toll_the_crossing_gives_its_element_and_the_shield_shows_and_pays()
    {
        Ditu(2);
        Tu15 tu = chuguai.tu15;
        TISHIKUANG ts = GameData.gamedata.gamectrl.TISHIKUANG;
        // The crossing is titled 路口; a second later the third shop's title shows 20 in red and $1.
        Dian(tu.Guaiwu_shangdian_4.transform.position);
        Assert.Equal("路口", ts.biaoti.text);
        Player.Wait(1);
        Dian(tu.Guaiwu_shangdian_3.transform.position);
        Assert.Equal("幻形化意:<color=red>20</color> $1", ts.biaoti.text);

        GuaiData diqi = Guai(tu.Guaiwu_shangdian_1), huichun = Guai(tu.Guaiwu_shangdian_2), huanxing = Guai(tu.Guaiwu_shangdian_3), lukou = Guai(tu.Guaiwu_shangdian_4);
        // One frame after the four targets are placed, shop 1 adds 20% of armour, rounded down,
        // plus 1: armour 10 becomes 10 + 2 + 1 = 13.
        int jia = diqi.hujia_;
        Player.Frame();
        Assert.Equal(jia + (int)(jia * 0.2f) + 1, diqi.hujia_);
        // Shop 2 heals 30% of max life, shop 3 leaves life at 100, and all three take 3 copper, 9
        // down to 6.
        Assert.Equal(100 + huichun.Hp_max * 30 / 100, huichun.Hp_now);
        Assert.Equal(100, huanxing.Hp_now);
        Assert.All(new[] { diqi, huichun, huanxing }, g => Assert.Equal(6, g.money));
        Assert.All(new[] { diqi, huichun, huanxing }, g => Assert.Equal(new Vector3(0, 0, 40), g.guaigo.now_go));//商店之后经铁匠铺走向传送门
        // The crossing only gives its element tu.sx and its next waypoint; copper stays 9.
        Assert.Equal(9, lukou.money);
        Assert.Equal(tu.sx, lukou.hujia_leixing);
        Assert.Equal(tu.Guaiwu_shangdian_4.next_lubiao[0].position, lukou.guaigo.now_go);

        // Three targets die so huanxing is the only target for a tower raised to attack 100000,
        // speed 20 and range 200; NEW is called after the JICHU values change.
        diqi.siwang(null);
        huichun.siwang(null);
        lukou.siwang(null);
        TaData ta = Jianzao("机枪塔", new Vector3(35, 0, 35));
        ta.JICHU_gongJi = 100000;
        ta.JICHU_sudu = 20;
        ta.JICHU_fanwei = 200;
        ta.NEW();
        for (int i = 0; i < 600 && tu.fanghuzhao.gedang_now > 0; i++) Player.Frame();
        Assert.Equal(0, tu.fanghuzhao.gedang_now);
        Assert.Contains(GameData.gamedata.ui_top.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == "打破护盾,获得1铜币!");
        Assert.Equal(100, huanxing.Hp_now);//子弹打在防护罩上
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void map_16_fuses_three_alike_monsters_into_a_stronger_one()
    {
        // Map 16's shield shows 20 blocks and is named on a tap at (0, 20).
        Ditu(1);
        Assert.Equal(16, SceneManager.GetActiveScene().buildIndex);
        Player.Wait(1);
        Assert.Equal(20, chuguai.tu16.fanghuzhao.gedang_now);
        Dian(0, 20);
        Assert.Equal("防护罩:<color=red>20</color> $1", GameData.gamedata.gamectrl.TISHIKUANG.biaoti.text);
        // Max life of the first monster is read before any fusion; within 600 frames a monster
        // with Guai_Xing 1 must appear with three times that life and be the only one in the pool.
        long hp = new List<GuaiData>(CHI.Get_CHI.CHI_MapGuaidata.Values)[0].Hp_max;
        GuaiData xing = null;
        for (int i = 0; i < 600 && xing == null; i++)
        {
            Player.Frame();
            xing = new List<GuaiData>(CHI.Get_CHI.CHI_MapGuaidata.Values).Find(g => g.Guai_Xing == 1);
        }
        Assert.NotNull(xing);
        Assert.Equal(3 * hp, xing.Hp_max);
        Assert.Equal(1, CHI.Get_CHI.CHI_MapGuaidata.Count);
        Assert.Contains(GameData.gamedata.ui_top.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text.StartsWith("融合基地：三只怪物融合成一只"));
    }

    // A tap on the grid tile [h, l] (tiles are laid 30 apart from -240).
    static void Dikuai(int h, int l)
    {
        // h picks z and l picks x; e.g. Dikuai(2, 2) taps (-180, -180).
        Dian(l * 30 - 240, h * 30 - 240);
    }

    [Fact]
    public void grid_tiles_take_roadblocks_from_stock_and_keep_a_road_open()
    {
        Ditu(3, Xingxing(3));
        Map_guanli m = Map_guanli.Get_Map_guanli;
        // Tile [2, 2] starts as road with 2 roadblocks in stock; button 1 places one and closes
        // the UI.
        Dikuai(2, 2);
        Assert.True(m.UI.gameObject.activeSelf);
        Assert.Equal("路面", m.UI.Biaoti.text);
        Assert.Equal("2", m.UI.Button[0].shuliang.text);
        m.Map_button(1);
        Assert.Equal(MapMod.路障, m.Map_chi[2, 2].mod);
        Assert.False(m.UI.gameObject.activeSelf);
        // Two taps bring the panel back, now titled 路障(1); button 0 returns the tile to road and
        // Luzhang_now to 0.
        Dikuai(2, 2);
        Dikuai(2, 2);
        Assert.Equal("路障(1)", m.UI.Biaoti.text);
        m.Map_button(0);
        Assert.Equal(MapMod.路面, m.Map_chi[2, 2].mod);
        Assert.Equal(0, m.Luzhang_now);

        int money = GameData.gamedata.money;
        // Blocking [2, 2] and [3, 2] costs 50 in all; the test then expects (1, 2) in fengdian and
        // (3, 3) not in it.
        foreach (int h in new[] { 2, 3 })
        {
            Dikuai(h, 2);
            Dikuai(h, 2);
            m.Map_button(1);
        }
        Assert.Equal(money - 50, GameData.gamedata.money);
        Assert.Contains(new Vector2Int(1, 2), m.fengdian);
        Assert.DoesNotContain(new Vector2Int(3, 3), m.fengdian);
        m.JiaoDian = null;
        // With JiaoDian cleared, a tap on tile [1, 2] leaves no tile in focus.
        Dikuai(1, 2);
        Assert.Null(m.JiaoDian);
        // The stock is spent, so a third roadblock is refused with (路障)存量不够.
        Dikuai(3, 3);
        m.Map_button(1);
        Assert.Contains(GameData.gamedata.ui_top.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == "(路障)存量不够.");

        // Button 2 puts 塔基1 on [3, 3]; once a tower stands on it, button 0 refuses and the tile
        // keeps 塔基1.
        m.Map_button(2);
        Assert.Equal(MapMod.塔基1, m.Map_chi[3, 3].mod);
        Jianzao("机枪塔", m.Map_chi[3, 3].jianzhu.get_diji[0].transform.position);
        m.JiaoDian = m.Map_chi[3, 3];
        m.Map_button(0);
        Assert.Equal(MapMod.塔基1, m.Map_chi[3, 3].mod);
        Assert.Contains(GameData.gamedata.ui_top.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == "建筑上有防御塔,不能拆除.");
    }

    [Fact]
    public void the_car_drives_once_it_carries_a_tower_and_takes_the_road_tags()
    {
        Ditu(2);
        JianZhu che = GameData.gamedata.yidong_jianzhu[0];
        Vector3 qidian = che.transform.position;
        Player.Wait(2);
        // The empty car stays at its start for 2 s and only moves after a tower is built on it.
        Assert.Equal(qidian, che.transform.position);
        Jianzao("机枪塔", qidian);
        bool yinhang = false, jiasu = false, chuansong = false;
        Vector3 last = che.transform.position;
        // Up to 1200 frames, watching for a bank message or speed factor 2 and for a jump of over
        // 20 units in one frame, counted as a teleport.
        for (int i = 0; i < 1200 && !(chuansong && (yinhang || jiasu)); i++)
        {
            Player.Frame();
            yinhang |= System.Array.Exists(GameData.gamedata.ui_top.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text.StartsWith("路过银行+"));
            jiasu |= che.yinqin.jiasu_xishu == 2;
            chuansong |= (che.transform.position - last).magnitude > 20;
            last = che.transform.position;
        }
        Assert.NotEqual(qidian, che.transform.position);
        Assert.True(yinhang || jiasu);
        Assert.True(chuansong);
    }

    [Fact]
    public void a_boss_killed_on_the_grid_adds_building_stock()
    {
        GAMEDATASAVE save = Xingxing(3);
        // The save carries 加速 at level 3; biansu is then pressed four times.
        save.kejishu.Add(new keji { name = "加速", nowji = 3 });
        Ditu(3, save);
        Map_guanli m = Map_guanli.Get_Map_guanli;
        Dikuai(2, 2);
        m.Map_button(2);
        TaData ta = Jianzao("机枪塔", m.Map_chi[2, 2].jianzhu.get_diji[0].transform.position);
        ta.JICHU_gongJi = 3000;
        ta.JICHU_sudu = 20;
        ta.JICHU_fanwei = 200;
        ta.NEW();
        for (int i = 0; i < 4; i++) Zujian<UI_BIANSU>().biansu();
        // Total stock of the five building kinds, taken before the boss is killed.
        int kucun = m.Luzhang + m.Taji_1 + m.Taji_2 + m.Taji_4 + m.Taji_6;
        System.Func<UnityEngine.UI.Text> jiangli = () => System.Array.Find(GameData.gamedata.ui_top.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text.StartsWith("奖励: 1人口, 怪物上限MAX,"));
        for (int i = 0; i < 6000 && jiangli() == null; i++) Player.Frame();
        // The reward text splits on '[' into 4 parts, a header and three rewards; each reward
        // other than 怪物上限+10] adds one to the stock, so the total rises by 3 minus their count.
        string[] jl = jiangli().text.Split('[');
        Assert.Equal(4, jl.Length);
        Assert.Equal(kucun + 3 - System.Array.FindAll(jl, x => x.StartsWith("怪物上限+10]")).Length, m.Luzhang + m.Taji_1 + m.Taji_2 + m.Taji_4 + m.Taji_6);
    }
}
