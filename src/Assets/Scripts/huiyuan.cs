/*
 * Shows a membership tier panel backed by two web requests. Start runs hy_update now and then
 * every 10 seconds. load_hy posts the game id and device id to read the player's recharge total,
 * and fetches data.html for the tier table. hy parses that table into hy_data. hy_dj then stores
 * the highest reached tier in TD_static.hy and calls OK. OK and yc pick a page, and xs_hy draws
 * it: the amount still needed, the labels of the neighbouring tiers and the reward button state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game;
public class huiyuan : MonoBehaviour
{
    //page
    public int now_jd;
    public Text bt;
    public Text ts;
    public Text nr;//内容
    public GameObject suo;
    public Text suo_text;
    public Button zuo_button;
    public Button you_button;
    public Button jl_button;
    //数据
    public bool IS_CZS;
    public int CZ_JB;
    public bool IS_hy_data;
    string[] data;
    hy_data[] hy_data;
    public bool IS_hy_dj;
    // Use this for initialization
    void Start()
    {   
        hy_update();
        // After the first call, it repeats every 10 seconds, and each call starts a new coroutine.
        InvokeRepeating("hy_update", 10, 10);
       
    }
    void OK()
    {
        zuo_button.interactable = false;
        you_button.interactable = false;
       
        // OK disables both arrows first, and xs_hy then re-enables each one only if a neighbouring
        // tier exists.
        yc();
    }

    void yc()
    {
        // When the title is not active in the hierarchy, the page jumps to the player's tier id
        // minus 1; a result below 0 is clamped to 0.
        if (bt.gameObject.activeInHierarchy== false)
        {
            now_jd = TD_static.hy.id - 1;
        }
        if (now_jd < 0)
        {
            now_jd = 0;
        }
        xs_hy(now_jd);
    }
    public void xs_hy(int x)
    {
        // Draws only when both the recharge total and the tier table have loaded.
        if (IS_hy_data&&IS_CZS)
        {

            hy_data[] now_data = hy_data;

            bt.text = now_data[x].name;
            // j is the amount still needed: a tier at 500 with 320 recharged leaves 180, and 0 or
            // less means the tier is reached.
            int j = now_data[x].tj - CZ_JB;
            if (j <= 0)
            {
                ts.text = "已经获得[" + now_data[x].name + "]称号";
                suo.SetActive(false);
            }
            else
            {
                ts.text = "还需充值" + j + "金币，即可升级[" + now_data[x].name + "]";
                suo.SetActive(true);
                suo_text.text = "还需充值" + j + "金币,即可升级[" + now_data[x].name + "]";
            }
            nr.text = now_data[x].nr;
            // The left arrow is labelled with the previous tier's name and the right arrow with
            // the next tier's name, and each is disabled at its end of the table.
            if (0 <= x - 1)
            {
                zuo_button.interactable = true;
                zuo_button.GetComponent<Text>().text = "<<" + now_data[x - 1].name + "";
            }
            else
            {
                zuo_button.interactable = false;
                zuo_button.GetComponent<Text>().text = "";
            }
            if (now_data.Length > x + 1)
            {
                you_button.interactable = true;
                you_button.GetComponent<Text>().text = ">>" + now_data[x + 1].name + "";
            }
            else
            {
                you_button.interactable = false;
                you_button.GetComponent<Text>().text = "";
            }
            // Rewards can be claimed only when today's claim is not yet taken, the tier is reached
            // and the page is the player's current tier.
            if (TD_static.static_GAMEDATASAVE.IS_hy_qiandao(Nowtime.nowtime) || j > 0)
            {
                jl_button.interactable = false;
            }
            else
            {
                if (now_data[x].id == TD_static.hy.id)
                {
                    jl_button.interactable = true;
                }
                else
                {
                    jl_button.interactable = false;
                }
            }

            // The label first marks passed tiers, then shows today's claim as taken, and otherwise
            // offers the reward.
            if (TD_static.hy.id > now_data[x].id)
            {
                jl_button.GetComponent<Text>().text = "已升级" + TD_static.hy.name;
            }
            else if (TD_static.static_GAMEDATASAVE.IS_hy_qiandao(Nowtime.nowtime))
            {
                jl_button.GetComponent<Text>().text = "今天已领取";
            }
            else
            {
                jl_button.GetComponent<Text>().text = "获取奖励";
            }
        }
        else
        {
            ts.text = "正在加载！请保持网络畅通状态！";
        }
    }
    /// <summary>
    /// Adds x to the page index and redraws, with no range check here; the arrows disabled in xs_hy
    /// keep the index inside the table.
    /// </summary>
    public void j1_hy(int x)
    {
        if(IS_hy_data)
        {
            now_jd += x;
            xs_hy(now_jd);
        }
        else
        {
            ts.text = "正在加载！请保持网络畅通状态！";
        }
        
    }

    public void hy_update()
    {
        StartCoroutine(load_hy());
    }
    IEnumerator load_hy()
    {

        string w = "http://www.game-host.example/KHD/huiyuan/";
         WWWForm wf = new WWWForm();
        wf.AddField("uid",TD_static.gameid);
        wf.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
        WWW CZS;
        // TD_static.qdh() picks between the base URL and hy.php for the recharge query.
        if (TD_static.qdh())
        {
            CZS = new WWW(w, wf);
        }
        else
        {
            CZS = new WWW(w + "hy.php", wf);
        }
        // Both requests start before either is awaited, so they run at the same time.
        WWW hy_data = new WWW(w + "data.html");
        yield return CZS;
        if (CZS.error == null)
        {
            IS_CZS = true;
            // A body that is not an integer throws here and ends the coroutine before the table is
            // read.
            CZ_JB = int.Parse(CZS.text);
        }
        else
        {
            
            IS_CZS = false;
        }

        yield return hy_data;
        if (hy_data.error == null)
        {
            IS_hy_data = true;
            hy(hy_data.text);
        }
        else
        {
            IS_hy_data = false;
        }
        CZS.Dispose();
        hy_data.Dispose();
        hy_dj();
    }
    void hy(string t)
    {
        data = t.Split('|');
        // Each record has 10 pipe-separated fields, and integer division drops a trailing partial
        // record, so 25 fields give 2 records.
        this.hy_data = new hy_data[data.Length / 10];
        for (int i = 0; i < this.hy_data.Length; i++)
        {
            this.hy_data[i] = new hy_data();
            // The field order is id, name, nr, tj, d_j, d_y, sb, ssb, dy, rk, and each numeric
            // field must parse as an int.
            this.hy_data[i].id = int.Parse(data[10 * i]);
            this.hy_data[i].name = data[10 * i + 1];
            this.hy_data[i].nr = data[10 * i + 2];
            this.hy_data[i].tj = int.Parse(data[10 * i + 3]);
            this.hy_data[i].d_j = int.Parse(data[10 * i + 4]);
            this.hy_data[i].d_y = int.Parse(data[10 * i + 5]);
            this.hy_data[i].sb = int.Parse(data[10 * i + 6]);
            this.hy_data[i].ssb = int.Parse(data[10 * i + 7]);
            this.hy_data[i].dy = int.Parse(data[10 * i + 8]);
            this.hy_data[i].rk = int.Parse(data[10 * i + 9]);
        }
      
    }
    void hy_dj()
    {
        if (IS_CZS && IS_hy_data)
        {
            // The loop does not break, so the last tier in table order with tj at or below CZ_JB
            // wins; with tiers 0, 100 and 500 and a total of 320, it picks the tier at 100. If no
            // tier qualifies, TD_static.hy keeps its old value.
            for (int i = 0; i < hy_data.Length; i++)
            {
                if (CZ_JB >= hy_data[i].tj)
                {
                    TD_static.hy = hy_data[i];
                }
            }
            IS_hy_dj = true;
            OK();
        }
        
       
    }
}
