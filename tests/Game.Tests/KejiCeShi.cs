/*
 * Exercises the tech tree and the star-tech panel in scene 1, and what a battle reads back from
 * them. Each test calls Jinru, which restarts through Qidong(false) and stores a save holding the
 * chosen silver and gold, with one GK whose star list carries the star count. Jinru then presses
 * the landing button to enter scene 1, opens the star-tech panel once, and clears Player.errors,
 * so later Assert.Empty checks only see errors raised by the test's own steps. Private UI fields
 * are read by reflection through Ui, and rows are looked up by the name of their tech. Purchases
 * are checked both in the live save and in the JSON written to PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Scene 1: the tech tree (KEJISHU, KeYan) and the star tech (xingkeji, xkj_kjui, xkj_kuang), and what they hand to a battle.
public class KejiCeShi : YouXi
{
    /// <summary>
    /// Looks up KEJISHU again on each access, so the reference stays valid after a scene load.
    /// </summary>
    KEJISHU kjs { get { return Zujian<KEJISHU>(); } }
    xingkeji xkj { get { return GameStart.gamestart.xkj; } }

    // Enters scene 1 from the landing scene with a save holding that silver, gold and stars.
    void Jinru(int yin, int jin, int xing = 0)
    {
        Qidong(false);
        GAMEDATASAVE save = new GAMEDATASAVE();
        save.keyanbi = yin;
        save.gamebi = jin;
        // The save needs one GK entry so that its xx list can hold the star count xing.
        save.gk.Add(new GK());
        save.gk[0].xx.Add(xing);
        IOHelper.SetData("GAMEDATASAVE", save);
        // Two frames let the landing scene start before its button is pressed, and three more let
        // scene 1 load.
        Player.Frames(2);
        Zujian<landing>().button_go_game();
        Player.Frames(3);
        // This leaves the star-tech panel open; the next call to Xingkeji closes it.
        Xingkeji();
        Player.errors.Clear();
    }

    // The menu's star-tech button: opens or closes the panel.
    static void Xingkeji()
    {
        GameObject.Find("button_xkj").GetComponent<Button>().onClick.Invoke();
        Player.Frame();
    }

    static T Ui<T>(object o, string field)
    {
        // GetField returns null for a wrong name, so GetValue then throws; a wrong T throws
        // InvalidCastException.
        return (T)o.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(o);
    }

    static KeYan Hang(string name)
    {
        // Returns the first active KeYan whose tech name matches, or null; FindObjectsOfType skips
        // inactive objects, so only rows on the open tab are found.
        return Array.Find(UnityEngine.Object.FindObjectsOfType<KeYan>(), k => k.keji.name == name);
    }

    static string Anniu(string name)
    {
        return Ui<Text>(Hang(name), "UI_button_text").text;
    }

    static void Xuan(string name)
    {
        // Selects a star tech by pressing its entry; this throws if no active entry has that name.
        Array.Find(UnityEngine.Object.FindObjectsOfType<xkj_kjui>(), j => j.Xkj.xkj_name == name).xkjbutton();
    }

    [Fact]
    public void panel_opens_and_a_tech_is_bought_with_silver()
    {
        Jinru(1000, 0);
        GameObject kuang = kjs.Get_kejikuang();
        Assert.False(kuang.activeSelf);
        Assert.Equal("45", Ui<Text>(kjs, "hqbz_dow").text);
        kjs.button_open_close();
        Assert.True(kuang.activeSelf);
        Assert.Equal("ALL", Ui<Text>(kjs, "keji_fl").text);
        // The ALL tab lists 16 rows.
        Assert.Equal(16, UnityEngine.Object.FindObjectsOfType<KeYan>().Length);
        Assert.Equal("战斗开局铜币+100", Ui<Text>(Hang("初始资金"), "UI_miaoshu").text);
        Assert.Equal("银币", Ui<Image>(Hang("初始资金"), "UI_huobi").sprite.name);

        Hang("初始资金").button_shengji();
        // Buying 初始资金 costs 500 silver, taking 1000 down to 500, and the save is written to
        // PlayerPrefs straight away, as the JSON check shows.
        Assert.Equal(500, TD_static.static_GAMEDATASAVE.keyanbi);
        Assert.Contains("\"kejishu\":[{\"name\":\"初始资金\",\"ta_fl\":0,", PlayerPrefs.GetString("GAMEDATASAVE"));
        // The row now shows the next level's price of 1000, which is more than the 500 that is
        // left.
        Assert.Equal("1000", Ui<Text>(Hang("初始资金"), "UI_money").text);
        Assert.Equal(new Color(1f, 0.5f, 0f, 1f), Ui<List<Image>>(Hang("初始资金"), "UI_dengji")[0].color);
        Assert.True(GameStart.gamestart.shengyin_1.isPlaying);

        // Against that price the second press changes nothing: the tech stays at level 1 and
        // shengyin_2 plays instead of shengyin_1.
        Hang("初始资金").button_shengji();
        Assert.Equal(500, TD_static.static_GAMEDATASAVE.keyanbi);
        Assert.Equal(1, TD_static.Keji_1("初始资金"));
        Assert.True(GameStart.gamestart.shengyin_2.isPlaying);
        kjs.button_open_close();
        Assert.False(kuang.activeSelf);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void tabs_show_gold_locked_class_prerequisite_and_full_level()
    {
        Jinru(3000, 20);
        kjs.button_KEJISHU_open((int)TA_FL.枪);
        Assert.Equal("枪", Ui<Text>(kjs, "keji_fl").text);
        // The height of the scroll content is 20 plus 140 per row, so four rows give 580.
        Assert.Equal(20 + 4 * 140, Ui<RectTransform>(kjs, "sc_lujing").sizeDelta.y);
        Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<KeYan>().Length);
        Assert.Equal("金币", Ui<Image>(Hang("枪-攻击"), "UI_huobi").sprite.name);
        // 枪 techs are paid in gold; with 20 gold the purchase spends all of it and leaves silver
        // at 3000.
        Hang("枪-攻击").button_shengji();
        Assert.Equal(0, TD_static.static_GAMEDATASAVE.gamebi);
        Assert.Equal(3000, TD_static.static_GAMEDATASAVE.keyanbi);

        kjs.button_KEJISHU_open((int)TA_FL.弓);
        // 弓-终极 stays locked until 弓-解锁 is bought; one purchase takes 弓-解锁 to full level and
        // unlocks the next tech.
        Assert.Equal("未解锁", Anniu("弓-终极"));
        Assert.Equal("1", Ui<List<Text>>(kjs, "hqbz_text")[(int)TA_FL.弓].text);
        Hang("弓-解锁").button_shengji();
        Assert.Equal("满级", Anniu("弓-解锁"));
        Assert.Equal("升级", Anniu("弓-终极"));
        Assert.Equal("1", Ui<List<Text>>(kjs, "hqbz_text")[(int)TA_FL.弓].text);

        kjs.button_KEJISHU_open((int)TA_FL.辅助);
        Assert.Equal("未解锁", Anniu("全能光环效率"));
        Assert.Equal("所有光环效率+1% (需先解锁：攻击光环效率)", Ui<Text>(Hang("全能光环效率"), "UI_miaoshu").text);
        // Buying the prerequisite unlocks 全能光环效率 and leaves 1500 of the 3000 silver.
        Hang("攻击光环效率").button_shengji();
        Assert.Equal("升级", Anniu("全能光环效率"));
        Assert.Equal(1500, TD_static.static_GAMEDATASAVE.keyanbi);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void star_tech_conditions_conflicts_costs_reset_and_pages()
    {
        Jinru(3000, 0, 3);
        // The header starts at 3 / 0; its second figure rises after an upgrade and returns to 0
        // after a reset.
        Assert.Equal("3 / 0", xkj.xkj_xx.text);
        Xuan("属性针对");
        Assert.Equal("属性针对", xkj.biaoti.text);
        Assert.Contains("条件(任一):\n属性强化-火\n属性强化-风", xkj.neirong.text);
        Assert.Equal("2", xkj.xing_text.text);
        Assert.Equal("2000", xkj.yin_text.text);
        Assert.Equal("未解锁", xkj.anniu_text.text);
        // 属性针对 needs 属性强化-火 or 属性强化-风 first, so pressing upgrade now stores nothing.
        xkj.button_shengji();
        Assert.Empty(TD_static.static_GAMEDATASAVE.get_xingkeji());

        Xuan("属性强化-火");
        Assert.Contains("冲突项:\n属性强化-风", xkj.neirong.text);
        Assert.Equal("点击升级", xkj.anniu_text.text);
        // 属性强化-火 costs 1000 silver, taking 3000 down to 2000.
        xkj.button_shengji();
        Assert.Equal("已升级", xkj.anniu_text.text);
        Assert.Equal(2000, TD_static.static_GAMEDATASAVE.keyanbi);
        Assert.Equal("3 / 1", xkj.xkj_xx.text);
        // 火 and 风 conflict, so once 火 is owned, 风 shows 已有冲突项.
        Xuan("属性强化-风");
        Assert.Equal("已有冲突项", xkj.anniu_text.text);
        Xuan("属性针对");
        Assert.Equal("点击升级", xkj.anniu_text.text);
        // With 火 owned, the condition of 属性针对 is met, and buying it spends the last 2000 silver.
        xkj.button_shengji();
        Assert.Equal("已升级", xkj.anniu_text.text);
        Assert.Equal(0, TD_static.static_GAMEDATASAVE.keyanbi);
        Assert.Contains("\"xkj_name\":\"属性针对\"", PlayerPrefs.GetString("GAMEDATASAVE"));

        // Nothing is owned on page 2, so the selected 属性针对 is locked again; 火 shows as upgradable,
        // but with 0 silver the press fails and plays shengyin_2.
        xkj.button_qiehuan(1);
        Assert.Equal("2", xkj.xkj_xingye.text);
        Assert.Equal("未解锁", xkj.anniu_text.text);
        Xuan("属性强化-火");
        Assert.Equal("点击升级", xkj.anniu_text.text);
        xkj.button_shengji();
        Assert.Equal("点击升级", xkj.anniu_text.text);
        Assert.True(GameStart.gamestart.shengyin_2.isPlaying);
        xkj.button_qiehuan(0);
        // A reset on the first page clears its upgrades, and the header returns to 3 / 0.
        xkj.button_czxkj();
        Assert.Equal("3 / 0", xkj.xkj_xx.text);
        Assert.Equal("点击升级", xkj.anniu_text.text);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void second_frame_locked_until_the_page_tech()
    {
        // With 0 silver and 50 gold, 增加星科技页 is bought with gold.
        Jinru(0, 50);
        xkj_kuang[] k = UnityEngine.Object.FindObjectsOfType<xkj_kuang>();
        Assert.False(k[0].suo.activeSelf);
        Assert.True(k[1].suo.activeSelf);
        Assert.True(xkj.xkj_ye[0].gameObject.activeSelf);
        Assert.False(xkj.xkj_ye[1].gameObject.activeSelf);
        kjs.button_open_close();
        Hang("增加星科技页").button_shengji();
        // The first call closes the panel that Jinru opened, and the second reopens it, which now
        // shows the second frame unlocked along with its page.
        Xingkeji();
        Assert.False(xkj.gameObject.activeSelf);
        Xingkeji();
        Assert.False(k[1].suo.activeSelf);
        Assert.True(xkj.xkj_ye[1].gameObject.activeSelf);
    }

    [Fact]
    public void Bought_techs_and_star_techs_change_what_a_battle_reads()
    {
        Jinru(1500, 20, 1);
        // A battle's values are taken from KEJICHI_R, so it runs again after the purchases; before
        // any purchase, chushijin is 0 and jiasu is 1.
        TD_static.KEJICHI_R();
        Assert.Equal(0, TD_static.chushijin);
        Assert.Equal(1, TD_static.jiasu);
        Assert.False(new Game_xkj().shuxing_huo);

        kjs.button_open_close();
        Hang("初始资金").button_shengji();
        Hang("加速").button_shengji();
        Xuan("属性强化-火");
        xkj.button_shengji();
        TD_static.KEJICHI_R();
        Assert.Equal(100, TD_static.chushijin);
        Assert.Equal(2, TD_static.jiasu);
        // A fresh Game_xkj reports only the star tech that was bought: 火 is set and 风 is not.
        Assert.True(new Game_xkj().shuxing_huo);
        Assert.False(new Game_xkj().shuxing_feng);
    }
}
