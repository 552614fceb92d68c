/*
 * Tests the leaderboard: a PXB left in TD_static is uploaded once the menu or scene 1 loads and is
 * then cleared to null, and a level page reads its board back. Bang queries PHB.php directly with
 * a map and nd query string, so the stored board can be checked apart from the UI.
 */
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Leaderboards: the record a battle leaves is uploaded back in the menu, and a level's board is read.
public class PaihangCeShi : YouXi
{
    static string Bang(string cha)
    {
        using (HttpClient http = new HttpClient())
        {
            return http.GetStringAsync(Fuwuqi() + "/KHD/PHB.php?" + cha).Result;
        }
    }

    [Fact]
    public void first_upload_asks_for_a_clean_name_then_uploads()
    {
        // A pending record before the menu opens brings up the name entry window, because the save
        // has no name yet.
        TD_static.pxb = new PXB(7, 0, 12, 30, 0);
        Caidan();
        GameObject luru = UnityEngine.Object.FindObjectsOfType(typeof(user_luru), true)[0] is user_luru u ? u.gameObject : null;
        Assert.True(luru.activeSelf);
        InputField name = luru.transform.Find("name_text").GetComponent<InputField>();
        // The field replaces 外挂 with ** as the text is set; the nine-character result is over the
        // limit of 7 quoted in the error, while **王 is accepted.
        name.text = "外挂王者之王者之王";
        Assert.Equal("**王者之王者之王", name.text);
        luru.GetComponent<user_luru>().click_luru_user();
        Assert.Equal("称号长度(7)并不能为空！", GameObject.Find("tishi_neirong").GetComponent<Text>().text);
        name.text = "外挂王";
        luru.GetComponent<user_luru>().click_luru_user();
        Player.Frame();
        Assert.False(luru.activeSelf);
        Assert.True(TD_static.static_GAMEDATASAVE.is_name);
        Assert.Equal("排行榜上传成功", GameObject.Find("tishi_neirong").GetComponent<Text>().text);
        Assert.Null(TD_static.pxb);
        Assert.Equal("1. **王 第12波 击杀30", Bang("map=7&nd=0"));

        // A later record is uploaded on entering scene 1 as well, replacing the score for map 7 at
        // nd 0, while nd 1 stays empty.
        TD_static.pxb = new PXB(7, 0, 15, 40, 0);
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        Player.Frames(10);
        Assert.Null(TD_static.pxb);
        Assert.Equal("1. **王 第15波 击杀40", Bang("map=7&nd=0"));
        Assert.Equal("暂无记录", Bang("map=7&nd=1"));
    }

    [Fact]
    public void a_level_page_shows_its_board_by_difficulty_and_multi_monster_level()
    {
        TD_static.pxb = new PXB(2, 0, 12, 30, 0);
        // A save that is already named lets the record upload without the entry window, and the &
        // in the name must come back as it is.
        Caidan(new GAMEDATASAVE { is_name = true, user_name = "甲 & 乙" });
        GK_map ye = Object.FindObjectOfType<GK_map>();
        map_paixingbang pxb = GameStart.gamestart.pxb;
        Text biaoti = pxb.transform.Find("biaoti").GetComponent<Text>(), neirong = pxb.transform.Find("neirong").GetComponent<Text>();
        // The board shows a loading line until the next frame brings the reply.
        ye.click_pxb(1);
        Assert.True(pxb.gameObject.activeSelf);
        Assert.Equal("正在读取loading....", neirong.text);
        Player.Frame();
        Assert.Equal("<color=#00FF00FF>1-荒野小道(简单)</color>", biaoti.text);
        Assert.Equal("1. 甲 & 乙 第12波 击杀30", neirong.text);
        Assert.False(pxb.lj.activeSelf);
        // A press anywhere closes the board; the press is then released so the next part starts
        // with no button held.
        Input.Press(0);
        Player.Frame();
        Assert.False(pxb.gameObject.activeSelf);
        Input.Release(0);

        // Difficulty 1 with static_duoguai_nd set to 2 adds the multi-monster suffix and reads a
        // different board, which is empty.
        ye.xz_nandu_button(1);
        TD_static.static_duoguai_nd = 2;
        ye.click_pxb(0);
        Player.Frame();
        Assert.Equal("<color=#FFFFFFFF>1-荒野小道(普通)</color>*多怪模式", biaoti.text);
        Assert.Equal("暂无记录", neirong.text);
        // Pointing TD_SERVER at a server that cannot be reached makes the fetch fail, and the
        // board shows 连接失败 within three frames.
        System.Environment.SetEnvironmentVariable("TD_SERVER", "http://127.0.0.1:1");
        ye.click_pxb(1);
        Player.Frames(3);
        Assert.Equal("连接失败", neirong.text);
    }
}
