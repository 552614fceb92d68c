/*
 * Drives a level-detail panel. newmap stores a GK, and mapUpdate repaints the map id, picture,
 * stars, task texts, failure limit and best wave for the selected difficulty index nandu, reading
 * saved progress through TD_static.CX_gk. The dropdown and the difficulty buttons set nandu and
 * repaint, and nd_ys recolors the three buttons to mark the selection. A separate multi-monster
 * toggle and level button read and write static fields on TD_static, and Update repaints those two
 * buttons every 20 frames from that shared state. click_pxb starts the pxb_web coroutine, which
 * fetches leaderboard text from a server and hands it to GameStart.gamestart.pxb.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GK_map : MonoBehaviour
{
    /// <summary>
    /// Level data set by newmap. It is null until then, and mapUpdate does nothing while it is
    /// null.
    /// </summary>
    private GK gk;
    [SerializeField]
    private int nandu;
    [SerializeField]
    private Dropdown Dropdown_nandu;

    [SerializeField]
    private Button jd;
    [SerializeField]
    private Button pt;
    [SerializeField]
    private Button kn;
    [SerializeField]
    private Button dg;
    [SerializeField]
    private Button dg_ND;

    [SerializeField]
    private Text mapid;
    [SerializeField]
    private Image maptu;
    [SerializeField]
    private List<Image> xing;
    [SerializeField]
    private List<Text> renwu;
    [SerializeField]
    private Text shibai;
    [SerializeField]
    private Text max_bo;
    /// <summary>
    /// Extra marker shown only at difficulty 2, once the saved best wave there reaches 666.
    /// </summary>
    public Image xing_4;

    public GK Get_gk { get { return gk; } }
    public int Get_nandu { get { return nandu; } }
    /// <summary>
    /// Throws if read before newmap, because gk is still null then.
    /// </summary>
    public float Get_nandu_xishu { get { return gk.get_nandu[nandu]; } }

    private void Update()
    {
        // Repaints every 20th frame (about three times a second at 60 fps), so the multi-monster
        // buttons follow TD_static even when another script changes it.
        if (Time.frameCount % 20 == 0)
        {
            Text dg_tex = dg_ND.GetComponent<Text>();
            if (TD_static.Static_duoguai)
            {
                dg.GetComponent<Text>().color = Color.red;
                dg_tex.color = Color.red;
                dg_tex.text = TD_static.static_duoguai_nd + "级";
                dg_ND.interactable = true;
            }
            else
            {
                dg.GetComponent<Text>().color = Color.gray;
                dg_tex.color = Color.gray;
                dg_tex.text = "关";
                dg_ND.interactable = false;
            }
        }
    }

    private void Start()
    {
        // Highlights button 0 and applies the multi-monster unlock state; nandu itself keeps its
        // serialized value.
        nd_ys(0);
        dg_jc();
    }

    private void OnEnable()
    {
    }

    // 启用这个GK数据
    public void newmap(GK g)
    {
        gk = g;
        mapUpdate();
    }

    // 我们的ui直接想这个页面全部刷新
    private void mapUpdate()
    {
        if (gk == null)
        {
            return;
        }

        // 只有通过了才可以解锁困难或普通
        Dropdown_nandu.interactable = false;
        pt.interactable = false;
        kn.interactable = false;
        // The selectors unlock only when the saved record for this map has at least 3 in xx[0].
        // Without a record they stay locked.
        if (TD_static.CX_gk(gk.map) != null && TD_static.CX_gk(gk.map).xx[0] >= 3)
        {
            Dropdown_nandu.interactable = true;
            pt.interactable = true;
            kn.interactable = true;
        }

        // 地图id
        mapid.text = "地图ID：" + gk.get_ms;

        // 地图图片
        maptu.sprite = gk.get_map_tu;

        // 星星亮了几个
        if (TD_static.CX_gk(gk.map) != null)
        {
            for (int i = 0; i < xing.Count; i++)
            {
                // A star lights when its index is below the saved count. For example, xx[nandu] =
                // 2 shows xing[0] and xing[1] and hides xing[2].
                if (TD_static.CX_gk(gk.map).xx[nandu] > i)
                {
                    xing[i].gameObject.SetActive(true);
                }
                else
                {
                    xing[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // With no saved record the first three stars are hidden, so xing must hold at least
            // three images.
            xing[0].gameObject.SetActive(false);
            xing[1].gameObject.SetActive(false);
            xing[2].gameObject.SetActive(false);
        }


        // 任务是什么
        for (int i = 0; i < 3; i++)
        {
            // Assumes renwu and get_renwu(nandu) each have at least three entries.
            renwu[i].text = gk.get_renwu(nandu)[i].RenWu_miaoshu;
        }

        // 游戏失败的条件X
        shibai.text = "场上怪物超过(初始值" + gk.get_shibai[nandu] + ")";

        // 历史最高波次数
        if (TD_static.CX_gk(gk.map) != null)
        {
            max_bo.text = "历史最高（" + TD_static.CX_gk(gk.map).max_bo[nandu] + "）";
        }
        else
        {
            max_bo.text = "历史最高（空）";
        }

        if(nandu == 2 && TD_static.CX_gk(gk.map) != null && TD_static.CX_gk(gk.map).max_bo[2] >= 666)
        {
            xing_4.gameObject.SetActive(true);
        }
        else
        {
            xing_4.gameObject.SetActive(false);
        }
    }

    // 这个是选择难度的ui控制（下拉框版）
    public void xz_nandu()
    {
        // The dropdown option order must match the difficulty indices 0, 1, 2.
        nandu = Dropdown_nandu.value;
        mapUpdate();
    }

    // 这个是选择难度的ui控制（另外一种按钮形式）
    public void xz_nandu_button(int nd)
    {
        // nd is expected to be 0, 1 or 2; nd_ys leaves the colors unchanged for any other value.
        nd_ys(nd);
        nandu = nd;
        mapUpdate();
        GameStart.gamestart.shengyin_1.Play();

        dg_jc();
    }

    // 这个是选择难度的ui控制中改变的颜色
    private void nd_ys(int nd)
    {
        // ColorBlock is a struct, so each block is copied, edited and assigned back at the end.
        // Without those final assignments the edits are lost.
        ColorBlock jd_i = jd.colors;
        ColorBlock pt_i = pt.colors;
        ColorBlock kn_i = kn.colors;
        switch (nd)
        {
            case 0:
                jd_i.normalColor = Color.green;
                pt_i.normalColor = Color.white;
                kn_i.normalColor = Color.white;
                break;
            case 1:
                jd_i.normalColor = Color.white;
                pt_i.normalColor = new Color(0, 0.7f, 1, 1);
                kn_i.normalColor = Color.white;
                break;
            case 2:
                jd_i.normalColor = Color.white;
                pt_i.normalColor = Color.white;
                kn_i.normalColor = Color.red;
                break;
        }
        jd.colors = jd_i;
        pt.colors = pt_i;
        kn.colors = kn_i;
    }

    // 这里是点击排行板按钮的反应
    public void click_pxb(int bb)
    {
        string bt = string.Empty;
        string bt_1 = string.Empty;
        switch (nandu)
        {
            case 0:
                bt = "简单";
                bt_1 = "<color=#00FF00FF>";
                break;
            case 1:
                bt = "普通";
                bt_1 = "<color=#FFFFFFFF>";
                break;
            case 2:
                bt = "困难";
                bt_1 = "<color=#FF0000FF>";
                break;
        }

        // At difficulty 2 the title is the map id followed by (困难), wrapped in a red rich-text
        // color tag. bb == 0 adds a trailing *.
        string s = bt_1 + gk.get_ms + "(" + bt + ")</color>";
        if (bb == 0) {
            s = s + "*";
        }
        GameStart.gamestart.pxb.NEW_pxb(s, "正在读取loading....");
        GameStart.gamestart.pxb.lj.SetActive(true);
        // The current multi-monster level is captured at click time and decides which leaderboard
        // the coroutine queries.
        StartCoroutine(pxb_web(s, bb, TD_static.static_duoguai_nd));
        GameStart.gamestart.shengyin_1.Play();
    }

    // 这个是链接的进程，网络排行版
    IEnumerator pxb_web(string bt, int bb, int dg_nd)   
    {
        WWW www_phb = null;
        // Level 0 queries the normal endpoint. Any other level queries the multi-monster endpoint,
        // adds the level as an extra parameter and appends a suffix to the title.
        if (dg_nd == 0)
        {
            www_phb = new WWW("http://www.game-server.example/KHD/PHB.php" + "?" + "map=" + gk.map + "&" + "nd=" + nandu + "&" + "sbm=" + SystemInfo.deviceUniqueIdentifier + "&" + "uid=" + TD_static.gameid + "&" + "BB=" + bb);
        }
        else
        {
            www_phb = new WWW("http://www.game-server.example/KHD/PHB_DG.php" + "?" + "map=" + gk.map + "&" + "nd=" + nandu + "&" + "sbm=" + SystemInfo.deviceUniqueIdentifier + "&" + "uid=" + TD_static.gameid + "&" + "BB=" + bb + "&" + "DuoGuai=" + dg_nd);
            bt = bt + "多怪模式";
        }
        
        // Suspends until the download finishes. The URL was built before this point, so it uses
        // nandu as it was when the coroutine started.
        yield return www_phb;
        // In both branches the loading indicator lj is hidden; the body text is shown on success
        // and a failure message otherwise.
        if (www_phb.error == null)
        {
            GameStart.gamestart.pxb.NEW_pxb(bt, www_phb.text);
            GameStart.gamestart.pxb.lj.SetActive(false);
        }
        else
        {
            GameStart.gamestart.pxb.NEW_pxb(bt, "连接失败");
            GameStart.gamestart.pxb.lj.SetActive(false);
        }
        www_phb.Dispose();
        // Passing false unloads the bundles but keeps objects already loaded from them.
        AssetBundle.UnloadAllAssetBundles(false);
    }

    //  这个是多怪的开启按钮
    public void duoguai_C()
    {
        // Turning off resets the level to 0, and turning on starts at the highest level, guai_shu.
        // These colors and texts match what Update paints for the same state.
        if (TD_static.Static_duoguai)
        {
            dg.GetComponent<Text>().color = Color.gray;
            dg_ND.GetComponent<Text>().color = Color.gray;
            dg_ND.GetComponent<Text>().text = "关";
            dg_ND.interactable = false;

            TD_static.static_duoguai_nd = 0;
            TD_static.Static_duoguai = false;
        }
        else
        {
            dg.GetComponent<Text>().color = Color.red;
            dg_ND.GetComponent<Text>().color = Color.red;
            dg_ND.GetComponent<Text>().text = TD_static.guai_shu + "级";
            dg_ND.interactable = true;

            TD_static.static_duoguai_nd = TD_static.guai_shu;
            TD_static.Static_duoguai = true;
        }
    }

    // 这个多怪ND按钮增加台头
    public void duoguai_NDC()
    {
        // Cycles the level from 1 to guai_shu. With guai_shu = 3, a level of 3 becomes 4 and wraps
        // to 1. With guai_shu 0 nothing increments, and a level of 0 stays 0.
        if (TD_static.guai_shu > 0)
        {
            TD_static.static_duoguai_nd++;
        }
        if (TD_static.static_duoguai_nd > TD_static.guai_shu)
        {
            TD_static.static_duoguai_nd = 1;
        }

        Text dg_tex = dg_ND.GetComponent<Text>();
        dg_tex.color = Color.red;
        dg_tex.text = TD_static.static_duoguai_nd + "级";
        dg_ND.interactable = true;
    }

    // 判断多怪是否解锁
    public void dg_jc()
    {
        // Unlocked when TD_static.Keji_1 returns a positive value for this key. Otherwise both
        // buttons are disabled and the level text is cleared.
        if (TD_static.Keji_1("多怪模式") > 0)
        {
            dg.interactable = true;
            dg_ND.interactable = true;
        }
        else
        {
            dg.interactable = false;
            dg_ND.interactable = false;
            dg_ND.GetComponent<Text>().text = string.Empty;
        }
    }
}
