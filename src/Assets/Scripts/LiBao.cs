/*
 * Redeems a gift code typed into the input field. button_lb rejects empty or already-used codes
 * locally, and www_lb asks the server, decrypts the reply and credits the amounts to the shared
 * save in TD_static.static_GAMEDATASAVE. Each redeemed code is appended to the save's cz_lb list,
 * which both the duplicate-code check and the duplicate-category check in sblb read. After a
 * successful claim a second request with lei 2 is sent and an analytics event is logged.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LiBao : MonoBehaviour
{
    public Text text_zt;
    public InputField jihuoma;
    public Button queding;
    public Button quxiao;

    private void Start()
    {
    }
    public void button_lb()
    {
        bool yz = false;
        // Scans the whole list of claimed entries; a match on the displayed input text marks the
        // code as already used, so the server is not asked again.
        for (int i = 0; i < TD_static.static_GAMEDATASAVE.cz_lb.Count; i++)
        {
            if (TD_static.static_GAMEDATASAVE.cz_lb[i].jhm == jihuoma.textComponent.text)
            {
                yz = true;
            }
        }
        if (jihuoma.textComponent.text != string.Empty)//若填写
        {
            if (!yz)//如果现在激活码列表里不存在这个激活码在执行激活，如果存在则表现为该激活码已经领取过了
            {
                StartCoroutine(www_lb());
            }
            else
            {
                text_zt.text = "该礼包已经领取!!";
            }
        }
        else
        {
            text_zt.text = "请输入礼包激活码!!";
        }
    }
    IEnumerator www_lb()
    {
        // Both buttons stay disabled for the whole request so a second tap cannot start a parallel
        // claim; they are enabled again at the end of the coroutine.
        queding.interactable = false;
        quxiao.interactable = false;
        string url = "http://www.game-server.example/KHD/LIBAO/";
        WWWForm wf = new WWWForm();
        wf.AddField("lei", 1);
        wf.AddField("jhm", jihuoma.textComponent.text);
        wf.AddField("uid", TD_static.gameid);
        WWW w = new WWW(url, wf);
        text_zt.text = "正在核对...请骚等...";
        yield return w;
        if (w.error == null)
        {
            switch (w.text)
            {
                case "null"://激活码无效
                    text_zt.text = "无效激活码！";
                    break;
                default:
                    string zc = IOHelper.RijndaelDecrypt(w.text, "YOUR_GIFT_CODE_KEY");
                    // The decrypted reply is split on '|'. Indexes 1 to 4 are parsed as four
                    // integer amounts, index 5 is the popup text and an optional index 6 is a
                    // category; index 0 is not read. A reply with seven fields supplies a
                    // category, and one with six leaves jlxx null.
                    string[] data_name = zc.Split('|');
                    int cz_jb = 0;
                    cz_jb = int.Parse(data_name[1]);
                    int cz_yb = 0;
                    cz_yb = int.Parse(data_name[2]);
                    int cz_sb = 0;
                    cz_sb = int.Parse(data_name[3]);
                    int cz_ssb = 0;
                    cz_ssb = int.Parse(data_name[4]);
                    string lb_ms = data_name[5];
                    string jlxx = null;
                    if (data_name.Length > 6)
                    {
                        jlxx = data_name[6];
                    }
                    // A claim is accepted only if the decrypted text contains "ok" somewhere and
                    // no earlier claim has the same category; a null category matches any earlier
                    // entry whose category is also null.
                    if (zc.IndexOf("ok") > -1 && !sblb(jlxx))//如果密钥相同 暨数据正常
                    {
                        // The save is loaded again before the amounts are added and then written
                        // back with Save_GAMEDATASAVE, so the credit lands on freshly loaded data.
                        TD_static.Load_GAMESAVEDATA();
                        // Only positive amounts are applied; a zero or negative field leaves the
                        // save unchanged.
                        if (cz_jb > 0)
                        {
                            // Gold goes to both zj_jinbi and gamebi, and silver to both zj_yinbi
                            // and keyanbi; landing.wangluo_save compares these pairs, so crediting
                            // only one side would make a later upload look abnormal.
                            TD_static.static_GAMEDATASAVE.zj_jinbi += cz_jb;
                            TD_static.static_GAMEDATASAVE.gamebi += cz_jb;
                        }
                        if (cz_yb > 0)
                        {
                            TD_static.static_GAMEDATASAVE.zj_yinbi += cz_yb;
                            TD_static.static_GAMEDATASAVE.keyanbi += cz_yb;
                        }
                        if (cz_sb > 0)
                        {
                            TD_static.static_GAMEDATASAVE.sb += cz_sb;
                        }
                        if (cz_ssb > 0)
                        {
                            TD_static.static_GAMEDATASAVE.ssb += cz_ssb;
                        }
                        // Recording the code and its category here is what makes button_lb and
                        // sblb refuse them next time.
                        TD_static.static_GAMEDATASAVE.cz_lb.Add(new lb(jihuoma.textComponent.text, jlxx, cz_jb, cz_yb));
                        TD_static.Save_GAMEDATASAVE();
                        text_zt.text = "核对成功!";
                        GameStart.gamestart.shengyin_3.Play();
                        GameStart.gamestart.tishi.win_text("获取礼包", lb_ms);
                        LB_TD(jihuoma.textComponent.text);
                        WWWForm wf2 = new WWWForm();
                        wf2.AddField("lei", 2);
                        wf2.AddField("jhm", jihuoma.textComponent.text);
                        wf2.AddField("uid", TD_static.gameid);
                        // This second request, with lei 2, is sent without waiting for its
                        // response.
                        WWW w2 = new WWW(url, wf2);
                    }
                    else
                    {
                        text_zt.text = "核对失败....";
                    }
                    break;
            }
        }
        else
        {
            text_zt.text = "网络连接错误...";
        }
        queding.interactable = true;
        quxiao.interactable = true;
    }
    private void LB_TD(string jb)
    {
        string eventId = "6";
        Dictionary<string, string> gData = new Dictionary<string, string>();
        gData["礼包"] = jb;
        game.GameAnalytics.getInstance().logEvent(eventId, gData);
    }
    /// <summary>
    /// Returns true if any claimed entry has the given category; the loop does not stop early, so
    /// the result equals a plain existence check.
    /// </summary>
    private bool sblb(string lbl)
    {
        bool yz = false;
        for (int i = 0; i < TD_static.static_GAMEDATASAVE.cz_lb.Count; i++)
        {
            if (TD_static.static_GAMEDATASAVE.cz_lb[i].libaolei == lbl)
            {
                yz = true;
            }
        }
        return yz;
    }
}
