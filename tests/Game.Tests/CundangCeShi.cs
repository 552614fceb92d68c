/*
 * Runs a battle and saves it, either at the fifth wave or from the settings panel, then returns to
 * the menu and checks what the continue button restores or refuses. A restored battle is compared
 * with the SAVE read back by d.Load(): money, monster count, titles, hp, path targets and
 * positions. The last fact checks which settings carry over into a later battle started from the
 * menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Battle saves (every 5th wave, from the settings), resuming from the menu, and the battle settings.
public class CundangCeShi : ZhanDouYouXi
{
    static UI_shezhi shezhi { get { return d.ui_top.shezhi; } }

    // The menu's continue button: loads the battle save and runs the battle's first frame.
    static void Jixu()
    {
        Zujian<GameLoad>().load();
        // The cap of 200 frames ends the wait if scene 1 never changes, so the asserts that follow
        // fail instead of the loop running forever.
        for (int i = 0; i < 200 && SceneManager.GetActiveScene().buildIndex == 1; i++)
        {
            Player.Frame();
        }
        Player.Frame();
    }

    static Text Wenzi(string ming)
    {
        return shezhi.transform.Find(ming).GetComponent<Text>();
    }

    [Fact]
    public void the_fifth_wave_saves_and_the_menu_resumes_it()
    {
        Kaishi(Caidan());
        v.shibai = 1000;
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(8);
        // With now_bo jumped to 4, waiting 13 seconds starts wave 5, which writes
        // GAMEDATASAVEzhandou_save.
        chuguai.now_bo = 4;
        Player.Wait(13);
        Assert.Equal(5, chuguai.now_bo);
        Assert.True(PlayerPrefs.HasKey("GAMEDATASAVEzhandou_save"));
        SAVE save = d.Load();
        Assert.Equal(save.guai.Count, Guai().Count);
        shezhi.button_shezhi();
        shezhi.button_return();
        Player.Frames(10);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        Jixu();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(6, chuguai.now_bo);//存档在第5波, 接着就是下一波
        // 5*13*5 = 325, and 325/4 truncated is 81.
        Assert.Equal(save.money + 81, d.money);//加上第6波的奖励 5*13*5/4
        Assert.Equal(save.now_guai, d.nowGuai);
        Assert.Equal(1000, v.shibai);
        Assert.True(v.renwu[0].IS_wancheng);
        Assert.False(v.renwu[1].IS_wancheng);
        // Monsters must come back in the same order with the same title, hp and path target, and
        // each must stand within 1 unit of some saved position.
        Assert.Equal(save.guai.ConvertAll(g => g.chenghao + g.Hp_now + new Vector3(g.now_go_x, 0, g.now_go_z)), Guai().ConvertAll(g => g.chenghao + g.Hp_now + g.guaigo.now_go));
        Assert.All(Guai(), g => Assert.Contains(save.guai, s => Vector3.Distance(new Vector3(s.positon_x, 0, s.positon_z), g.transform.position) < 1));
        DIJI diji = Object.FindObjectOfType<DIJI>();
        Assert.Null(diji.tadata);
        Assert.True(diji.gameObject.activeSelf);
        Assert.Empty(Player.errors);
    }

    [Fact]
    public void the_settings_save_it_and_a_taken_reward_ends_it()
    {
        Kaishi(Caidan());
        shezhi.button_shezhi();
        // Before any save the slot shows 暂无存档; after button_save and 1.1 s it shows the save's
        // name, a timestamp of the form yyyy/MM/dd - HH:mm:ss.
        Assert.Equal("暂无存档", Wenzi("baocun").text);
        shezhi.button_save();
        Player.Wait(1.1f);
        Assert.Equal(d.Load().name, Wenzi("baocun").text);
        Assert.Matches(@"^\d{4}/\d\d/\d\d - \d\d:\d\d:\d\d$", Wenzi("baocun").text);

        shezhi.button_shezhi();
        Zujian<UI_BIANSU>().biansu();
        Zujian<BUTTON_nextbo>().button_start();
        Player.Wait(30);
        v.button_zhanli();
        // Taking the reward deletes the battle save, and setting now_save and running a frame does
        // not write it back, so the menu's load stays in scene 1.
        v.button_huojiang(false);
        Assert.False(PlayerPrefs.HasKey("GAMEDATASAVEzhandou_save"));
        d.now_save = true;
        Player.Frame();
        Assert.False(PlayerPrefs.HasKey("GAMEDATASAVEzhandou_save"));
        Player.Frames(120);
        Zujian<GameLoad>().load();
        Player.Frames(20);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void settings_pause_and_switch_effects_bars_sound_quality_and_sensitivity_for_later_battles()
    {
        Kaishi(Caidan());
        shezhi.button_shezhi();
        Assert.True(shezhi.gameObject.activeSelf);
        // Opening the settings pauses the battle, and the speed button shows II meanwhile.
        Assert.True(d.Game_stop);
        Assert.Equal("II", Zujian<UI_BIANSU>().text.text);
        Image texiao = shezhi.transform.Find("texiao").GetComponent<Image>();
        Assert.Equal(Color.green, texiao.color);
        shezhi.button_texiao();
        shezhi.button_xuetiao();
        shezhi.button_shengyin();
        shezhi.button_jiadian();
        Assert.Equal(Color.red, texiao.color);
        Assert.Equal(Color.green, shezhi.transform.Find("jiadian_2").GetComponent<Image>().color);
        Assert.False(d.IS_Texiao);
        Player.Frame();
        Assert.False(Zujian<IS_texiao>().transform.Find("texiao").gameObject.activeSelf);
        Assert.True(d.IS_Xuetiao);
        Assert.False(d.ui_top.xuetiao.gameObject.activeSelf);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(d.IS_Jiadian);
        // Dropdown value 2 gives quality level 0, the same level a stored HUAZHI of 2 gives at the
        // menu.
        shezhi.transform.Find("huazhi").GetComponent<Dropdown>().value = 2;
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        shezhi.transform.Find("mingan").GetComponent<Slider>().value = 0.3f;
        Assert.Equal(0.3f, d.mingandu);
        shezhi.button_return();
        Player.Frames(10);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        // A new battle started from GuanKa keeps effects off, the bar hidden and sensitivity 0.3,
        // and the panel shows quality 2 and sensitivity 0.3 again.
        Kaishi(Zujian<GuanKa>());
        Assert.False(d.IS_Texiao);
        Assert.False(d.ui_top.xuetiao.gameObject.activeSelf);
        Assert.Equal(0.3f, d.mingandu);
        shezhi.button_shezhi();
        Assert.Equal(2, shezhi.transform.Find("huazhi").GetComponent<Dropdown>().value);
        Assert.Equal(0.3f, shezhi.transform.Find("mingan").GetComponent<Slider>().value);
        Assert.Empty(Player.errors);
    }
}
