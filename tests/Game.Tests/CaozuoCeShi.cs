/*
 * Starts a battle with Kaishi(Caidan()) in each fact and drives it by taps (Dian), scripted
 * touches (Hua) and direct calls to the battle's UI handlers. The tests check panels, the camera
 * transform, money and population. Taps take map x and z, as the selection box landing at (20, 0,
 * 20) shows. Three of the four facts end by asserting that Player.errors is empty, so any
 * exception the player loop reports fails them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// In battle: the camera, tapping the map, buying population, silver for copper, the test spawner.
public class CaozuoCeShi : ZhanDouYouXi
{
    [Fact]
    public void a_tap_opens_the_foundation_waypoint_or_monster_panel()
    {
        Kaishi(Caidan());
        GameCtrl ctrl = d.gamectrl;
        Dian(20, 20);
        Player.Frame();
        Assert.True(ctrl.UI_JIANZAO.gameObject.activeSelf);
        Assert.Equal("选择要建造防御塔", ctrl.UI_JIANZAO.ta_name.text);
        Assert.Equal(new Vector3(20, 0, 20), GameObject.Find("Kuang_Xuanding(Clone)").transform.position);
        // A tap at (40, 40) closes the building panel, removes the selection box and opens the
        // info box instead.
        Dian(40, 40);
        Player.Frame();
        Assert.False(ctrl.UI_JIANZAO.gameObject.activeSelf);
        Assert.Null(GameObject.Find("Kuang_Xuanding(Clone)"));
        Assert.True(ctrl.TISHIKUANG.gameObject.activeSelf);
        Assert.Equal("生命泉", ctrl.TISHIKUANG.biaoti.text);
        // After the wave starts and 2 seconds pass, tapping a monster's x and z opens the enemy
        // panel bound to that same GuaiData, with hp written as max / now.
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(2);
        GuaiData guai = Guai()[0];
        Dian(guai.transform.position.x, guai.transform.position.z);
        Player.Frame();
        Assert.True(ctrl.UI_DIREN.gameObject.activeSelf);
        Assert.Same(guai, ctrl.UI_DIREN.guaidata);
        Assert.Equal("小兵", ctrl.UI_DIREN.diren_name.text.Substring(0, 2));
        Assert.Equal(guai.Hp_max + " / " + guai.Hp_now, ctrl.UI_DIREN.hp_text.text);
        // With Input.overUI set, a map tap is ignored and the enemy panel stays open; a tap far
        // off the map at (-100, -100) closes it.
        Input.overUI = true;
        Dian(20, 20);
        Player.Frame();
        Assert.True(ctrl.UI_DIREN.gameObject.activeSelf);
        Input.overUI = false;
        Dian(-100, -100);
        Player.Frame();
        Assert.False(ctrl.UI_DIREN.gameObject.activeSelf);
        Assert.Empty(Player.errors);
    }

    // One finger moved by (dx, dy) pixels, or two fingers whose distance is now juli, for n frames.
    static void Hua(int n, float dx, float dy, float juli = 0)
    {
        // On frame i the second finger sits at x = juli + i*dx. With juli 100 and dx 10 the spread
        // is 100, then 110, so a positive dx spreads the fingers and a negative one pinches them.
        for (int i = 0; i < n; i++)
        {
            Touch yi = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, dy) };
            Input.SetTouches(juli == 0 ? new[] { yi } : new[] { yi, new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(juli + i * dx, 0) } });
            Player.Frame();
        }
        Player.Frames(2);
    }

    [Fact]
    public void the_camera_pans_and_zooms_within_its_limits()
    {
        Kaishi(Caidan());
        Transform camera = d.camera_1.transform;
        // One (100, 50) pixel drag moves the camera by (-24, -12), 0.24 units per pixel against
        // the drag. Twenty-one drags would reach x -504, but x stops at -300 while z shows the
        // full -252.
        Hua(1, 100, 50);
        Assert.Equal("(-24.00, 150.00, -12.00)", camera.position.ToString());
        Hua(20, 100, 50);
        Assert.Equal("(-300.00, 150.00, -252.00)", camera.position.ToString());
        // Spreading lowers the camera from 150 to 140 in two frames and to a floor of 60; pinching
        // raises it to a ceiling of 250.
        Hua(2, 10, 0, 100);
        Assert.Equal(140, camera.position.y);
        Hua(30, 10, 0, 200);
        Assert.Equal(60, camera.position.y);
        Hua(1, -10, 0, 500);
        Hua(40, -10, 0, 400);
        Assert.Equal(250, camera.position.y);
        Assert.True(d.gamectrl.IS_camera_y_150);
        Assert.False(d.gamectrl.IS_camera_y_180);
    }

    [Fact]
    public void population_is_bought_with_copper_and_silver_swaps_for_copper_as_often_as_the_tech_allows()
    {
        Kaishi(Caidan(0, ("银币换铜币", 1), ("人口价格", 3)));
        Text huantong = d.ui_top.transform.Find("huantong_text").GetComponent<Text>();
        Assert.Equal("(1次)", huantong.text);
        // The first swap leaves money at 250. Once keyanbi is 1500 and saved, a swap takes 1000
        // for 250 copper (250 to 500), uses up the one allowed swap and disables the button.
        d.Cick_huantong();
        Assert.Equal(250, d.money);
        TD_static.static_GAMEDATASAVE.keyanbi = 1500;
        TD_static.Save_GAMEDATASAVE();
        d.Cick_huantong();
        Assert.Equal(500, d.money);
        Assert.Equal(500, TD_static.static_GAMEDATASAVE.keyanbi);
        Assert.Equal("(0次)", huantong.text);
        Assert.False(d.ui_top.transform.Find("huantong").GetComponent<Button>().interactable);
        d.Cick_huantong();
        Assert.Equal(500, d.money);

        // Population costs 282: buying leaves 500 - 282 = 218 and raises the cap to 6. The price
        // then doubles to 564, so the next buy with 218 fails and its notice names 564.
        Assert.Equal("282", d.ui_top.ta_renkou_goumai_text.text);
        d.ui_top.click_goumai_renkou();
        Assert.Equal(218, d.money);
        Assert.Equal(6, d.ta_renkou_max);
        Assert.Equal("564", d.ui_top.ta_renkou_goumai_text.text);
        d.ui_top.click_goumai_renkou();
        Assert.Equal(6, d.ta_renkou_max);
        Assert.Contains("购买失败！！你铜币不足564", Tishi());
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void the_test_spawner_sends_test_monsters_and_the_money_button_pays()
    {
        Kaishi(Caidan());
        Zujian<Test_jiamoney>().jiamoney();
        Assert.Equal("1000250", d.ui_top.money.text);
        CHUGUAIKOU kou = chuguai.chuguaikou;
        Button x1 = kou.ui_chuguai_button_x1.GetComponent<Button>();
        // Three test monsters disable the x1 button until they are out; five frames later it is
        // enabled again, nowGuai counts 3 and the wave counter stays 0.
        kou.ui_chuguai_button_x10.chuguai(3);
        Player.Frame();
        Assert.False(x1.interactable);
        Player.Frames(5);
        Assert.True(x1.interactable);
        Assert.Equal(3, Guai().Count);
        Assert.All(Guai(), g => Assert.True(g.chenghao == "测试怪-" && g.Hp_max >= 10000 && g.caidian == 9999));
        Assert.Equal(3, d.nowGuai);
        Assert.Equal(0, chuguai.now_bo);

        // Each press of the test panel toggles its animation between open and close.
        Test_button mianban = Zujian<Test_button>();
        mianban.test_button();
        Assert.Equal("open", mianban.GetComponentInChildren<Animation>().playing);
        mianban.test_button();
        Assert.Equal("close", mianban.GetComponentInChildren<Animation>().playing);
        Assert.Contains("null", shuchu);//test_wwwform 的测试上传, 服务器的回答
        Assert.Empty(Player.errors);
    }
}
