using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Monsters in battle: their skills and states, the enemy panel and focus fire, tile info and the in-battle tech.
public class DirenCeShi : YouXi
{
    static GameData d { get { return GameData.gamedata; } }

    // Landing, menu with this save, level 1 (or 2) on this difficulty, until the battle scene runs.
    void Zhandou(int nandu = 0, int guanka = 1, params (string, int)[] keji)
    {
        Qidong();
        Player.Frames(3);
        GAMEDATASAVE save = new GAMEDATASAVE();
        GK gk = new GK();
        gk.newgk(2);
        gk.xx[0] = gk.xx[1] = 3;
        save.gk.Add(gk);
        foreach ((string name, int ji) in keji)
        {
            save.kejishu.Add(new keji { name = name, nowji = ji });
        }
        IOHelper.SetData("GAMEDATASAVE", save);
        Zujian<landing>().siyinbaohu.isOn = true;
        Player.Frames(2);
        Zujian<landing>().button_go_game();
        Player.Frames(2);
        GuanKa gk_ = Zujian<GuanKa>();
        if (guanka == 2) gk_.Dropdown(0);
        Zujian<GK_map>().xz_nandu_button(nandu);
        gk_.button_Start();
        for (int i = 0; i < 200 && SceneManager.GetActiveScene().buildIndex == 1; i++) Player.Frame();
        Player.Frames(5);
        Player.errors.Clear();
    }

    // A finger on the map over this point.
    static void Dian(Vector3 p)
    {
        Input.mousePosition = Camera.main.WorldToScreenPoint(p);
        Input.Press(0);
        Player.Frame();
        Input.Release(0);
        Player.Frame();
    }

    static List<GuaiData> Guai()
    {
        return new List<GuaiData>(CHI.Get_CHI.CHI_MapGuaidata.Values);
    }

    static GuaiData Chu(Guai_JiNeng_enum jineng, string ch = "小兵")
    {
        GuaiData g = CHI.Get_CHI.Instantiate_GuaiData(0, d.Guai[0], new Vector3(0, 0, 20), Quaternion.identity);
        g.new_guai_shezhi(100, ShuXing.地, 10, 10, 5, 1, 10, ch, Vector3.one, 1, jineng);
        return g;
    }

    [Fact]
    public void B14_skills_at_spawn_armour_resist_immunity_and_the_boss_shield()
    {
        Zhandou();
        Assert.Equal(15, Chu(Guai_JiNeng_enum.轻甲).Hujia);
        Assert.Equal(15, Chu(Guai_JiNeng_enum.魔甲).mokang);
        Assert.Equal(20, Chu(Guai_JiNeng_enum.大魔甲).mokang);
        Assert.Equal(6, Chu(Guai_JiNeng_enum.魔免).momian);
        Assert.Equal(6, Chu(Guai_JiNeng_enum.物免).wumian);
        GuaiData bati = Chu(Guai_JiNeng_enum.霸体);
        Assert.Equal(10, bati.max_speed);
        Assert.Equal(10, bati.nav.speed);
        Player.Wait(1.1f);
        Assert.Equal(Color.red, bati.renderers[0].materials[0].color);
        GuaiData boss = Chu(Guai_JiNeng_enum.大护罩, "老板");
        Assert.Equal(200, boss.fanghuzhao.gedang_now);
        Assert.Equal(11, boss.fanghuzhao.gameObject.layer);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void B14_the_spawner_gives_the_wave_skill_to_every_third_monster_on_hard()
    {
        Zhandou(2);
        GameData.gamedata.gamevictory.shibai = 1000;
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(2.5f);
        List<GuaiData> guai = Guai();
        Assert.Equal(3, guai.Count);
        guai.Sort((a, b) => b.transform.position.x.CompareTo(a.transform.position.x));
        Assert.Equal(d.gamechuguai.gjn, guai[0].guai_jineng.get_guai_jineng);
        Assert.Equal(Guai_JiNeng_enum.无, guai[1].guai_jineng.get_guai_jineng);
        Assert.Equal(Guai_JiNeng_enum.无, guai[2].guai_jineng.get_guai_jineng);
    }

    [Fact]
    public void B15_a_tap_on_a_monster_shows_the_enemy_panel_its_ring_and_focus_fire()
    {
        Zhandou(0, 1, ("集火攻击", 1));
        GuaiData guai = Chu(Guai_JiNeng_enum.小护罩);
        guai.hujia_leixing = ShuXing.水;
        Dian(guai.transform.position);
        UI_Diren u = d.gamectrl.UI_DIREN;
        Assert.True(u.gameObject.activeSelf);
        Assert.Equal(guai, u.guaidata);
        Assert.Equal("小兵骷髅兵<color=yellow></color>", u.diren_name.text);
        Assert.Equal("水", u.hujia_leixing.text);
        Assert.Equal(Color.blue, u.shuxing.color);
        Assert.Equal("<color=white>10</color>/<color=yellow>10</color>", u.hujia.text);
        Assert.Equal("5", u.yidong.text);
        Assert.Equal("10", u.jinbi.text);
        Assert.Equal("100 / 100", u.hp_text.text);
        Assert.Equal(592, u.hp_img.sizeDelta.x);
        Assert.Equal("10", u.buff_text[0].text);
        Assert.False(u.buff_img[1].gameObject.activeSelf);
        u.buff_img[0].GetComponent<on_zhuxi_Diren_buff>().OnPointerEnter(null);
        zhuxi tishi = u.GetComponentInChildren<zhuxi>();
        Assert.Equal(guai.guai_jineng.get_miaoshu(), tishi.text.text);

        UI_Kuang_Diren kuang = Object.FindObjectOfType<UI_Kuang_Diren>();
        Assert.Equal(guai.gameObject, kuang.guai);
        guai.transform.position = new Vector3(5, 0, 25);
        Player.Frame();
        Assert.Equal(guai.transform.position, kuang.transform.position);

        Assert.True(u.jihuo_direntub.activeSelf);
        u.button_jihuo();
        Assert.Equal(guai, u.jihuo);
        Assert.True(u.jihuo_tub.activeSelf);
        Player.Frame();
        Assert.Equal(Color.red, u.jihuo_text.color);
        u.button_jihuo();
        Assert.Null(u.jihuo);
        Assert.False(u.jihuo_tub.activeSelf);

        Dian(new Vector3(20, 0, -20));
        Assert.False(u.gameObject.activeSelf);
        Assert.False(kuang.gameObject.activeSelf);
        Assert.Empty(Player.errors);

        Zhandou();
        Dian(Chu(Guai_JiNeng_enum.无).transform.position);
        Player.Frame();
        Assert.False(d.gamectrl.UI_DIREN.jihuo_direntub.activeSelf);
    }

    [Fact]
    public void B23_a_tap_on_a_waypoint_shows_its_info_and_the_bank_tech_pays_copper_up_to_its_max()
    {
        Zhandou();
        TISHIKUANG t = d.gamectrl.TISHIKUANG;
        Dian(new Vector3(40, 0, 40));
        Assert.True(t.gameObject.activeSelf);
        Assert.Equal("生命泉", t.biaoti.text);
        Assert.Equal("怪物经过时恢复30%生命(老板15%).", t.neirong.text);
        Assert.False(t.button_keji.gameObject.activeSelf);
        Dian(new Vector3(40, 0, 0));
        Assert.Equal("引魂银行", t.biaoti.text);
        Assert.Equal("银行_1", t.text_keji_name.text);
        Assert.Equal("200", t.text_keji_dj.text);
        Assert.True(t.button_keji.gameObject.activeSelf);
        d.money = 500;
        t.on_button_keji();
        t.on_button_keji();
        t.on_button_keji();
        Assert.Equal(100, d.money);
        Assert.Equal(2, t.gamekeji.keji_now);
        Assert.Contains("不够铜币升级科技!", Top());
        Zujian<BUTTON_nextbo>().button_start();
        Player.Frames(2);
        GuaiData guai = Guai()[0];
        Player.Wait(4.5f);
        Assert.Equal(3 + 4, guai.money);
        d.money = 10000;
        Dian(new Vector3(40, 0, 0));
        for (int i = 0; i < 4; i++) t.on_button_keji();
        Assert.Equal(5, t.gamekeji.keji_now);
        Assert.Equal(10000 - 600, d.money);
        Assert.Equal("银行_满", t.text_keji_name.text);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void B23_the_base_tech_mends_base_health_up_to_its_max()
    {
        Zhandou(0, 2);
        TISHIKUANG t = d.gamectrl.TISHIKUANG;
        JiDi_ui jidi = Object.FindObjectOfType<JiDi_ui>();
        Dian(jidi.transform.position);
        Assert.Equal("基地", t.biaoti.text);
        Assert.Equal("基地维修_满", t.text_keji_name.text);
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(6.2f);
        Assert.Equal("2", jidi.text.text);
        Dian(jidi.transform.position);
        Assert.Equal("基地维修_3", t.text_keji_name.text);
        t.on_button_keji();
        Assert.Equal(3, jidi.gamekeji.keji_now);
        Assert.Equal("基地维修_满", t.text_keji_name.text);
        Assert.Empty(Player.errors);
    }

    static string Top()
    {
        return string.Join("|", System.Array.ConvertAll(d.ui_top.GetComponentsInChildren<UnityEngine.UI.Text>(), x => x.text));
    }
}
