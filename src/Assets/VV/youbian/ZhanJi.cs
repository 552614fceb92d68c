/*
 * Builds the achievement grid and the summary panel, and pays achievement rewards. On Start,
 * sc_zj_rw instantiates one tile per entry of zj_rw, keeps each tile's zhanjirenwu in zjrw_list,
 * and zhanji_shuju then fills in the totals. Clicking a tile stores that tile in jd and fills the
 * right-hand detail panel through the g_ accessors. click_huoqujl then pays the reward for jd,
 * records the achievement's name in the save's zj_rw list, saves and redraws every tile. pdwc is
 * the claimed check that both the tiles and this class use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class ZhanJi_renwu
{
    public string name;//姓名
    public string suo_name;//锁展示
    public string neirong;//内容
    public int leixing;//击败怪物：：1；//铜币：：2；//银币：：3；//充值总金：：4//老板：：5//星星：：6//升级科技：：7//累计完成任务：：8
    public int renwushu;//需要击杀怪物、等多少钱等
    public int jiangli_leixing;//银币：：1；//金币：：2
    public int jiangli;//奖励数量
    public Color yanse;//字体颜色
    public Sprite tu;//图片，数量不用，类型确定
}

public class ZhanJi : MonoBehaviour
{
    [SerializeField]
    private GameObject zhanji_windows;//窗口
    [SerializeField]
    private GameObject zhanji_renwu_ui;//任务UI
    [SerializeField]
    private Transform lujing;
    [SerializeField]
    private Text text_dieguai;
    [SerializeField]
    private Text text_tongbi;
    [SerializeField]
    private Text text_yinbi;
    [SerializeField]
    private Text text_jinbi;
    [SerializeField]
    private Text text_boss;
    [SerializeField]
    private Text text_xx;
    [SerializeField]
    private Text text_shengji;
    [SerializeField]
    private Text text_renwu;
    [SerializeField]//点击右侧详细信息
    private Text text_you_name;
    [SerializeField]
    private Text text_you_neirong;
    [SerializeField]
    private Image img_you_money;
    [SerializeField]
    private Text text_you_money;
    [SerializeField]
    private Button button_you;
    [SerializeField]
    private Sprite yinbi;
    [SerializeField]
    private Sprite jinbi;
    /// <summary>
    /// The tile shown in the detail panel. zhanjirenwu.click sets it, and it stays null until a
    /// tile is clicked; while it is null, click_huoqujl does nothing.
    /// </summary>
    public zhanjirenwu jd;

    public List<ZhanJi_renwu> zj_rw;

    private List<zhanjirenwu> zjrw_list = new List<zhanjirenwu>();
    public Text g_text_you_name {  get { return text_you_name; } }
    public Text g_text_you_neirong { get { return text_you_neirong; } }
    public Image g_img_you_money {  get { return img_you_money;} }
    public Text g_text_you_money { get { return text_you_money; } }
    public Button g_button_you { get { return button_you;} }

    public Sprite g_yinbi { get { return yinbi; } }
    public Sprite g_jinbi { get { return jinbi; } }

    public void sc_zj_rw()//生成任务
    {
        // Tiles are laid out in rows of eight, 120 apart. i=0 lands at (60,-70), i=7 at (900,-70),
        // and i=8 starts the next row at (60,-190). The first tile also takes the zx -= 120 step,
        // so the first row sits 120 below the starting 50.
        float sx = 60;//横向位置
        float zx = 50;//纵向位置
        for (int i=0;i<zj_rw.Count;i++)
        {
            GameObject obj= Instantiate(zhanji_renwu_ui,lujing);
            RectTransform r_2d = obj.GetComponent<RectTransform>();
            if (i % 8 == 0)
            {
                sx = 60;
                zx -= 120;
            }
            else
                sx += 120;
            r_2d.anchoredPosition = new Vector2(sx, zx);
            zhanjirenwu zjrw = obj.GetComponent<zhanjirenwu>();
            zjrw_list.Add(zjrw);
            zjrw.new_zjrw(zj_rw[i]);
        }
    }

    public void zhanji_shuju()//战绩数据
    {
        text_dieguai.text = "击败怪物：" + TD_static.static_GAMEDATASAVE.zj_dieguai;
        text_tongbi.text = "获得铜币：" + TD_static.static_GAMEDATASAVE.zj_tongbi;
        text_yinbi.text = "获得银币：" + TD_static.static_GAMEDATASAVE.zj_yinbi;
        text_jinbi.text = "获得金币：" + TD_static.static_GAMEDATASAVE.tj_cz();
        text_boss.text = "击败老板：" + TD_static.static_GAMEDATASAVE.zj_boss;
        text_xx.text = "获得星星：" + GameStart.gamestart.xing;
        text_shengji.text = "升级科技：" + GameStart.gamestart.sj_keji;
        text_renwu.text = "累计获得星星：" + TD_static.static_GAMEDATASAVE.zj_renwu;
    }

    /// <summary>
    /// Searches the names already claimed in the save, one by one. A name counts as done only after
    /// its reward has been taken.
    /// </summary>
    public bool pdwc(string zjrw)//判断是否完成
    {
        bool sf = false;
        for (int i = 0; i < TD_static.static_GAMEDATASAVE.zj_rw.Count; i++)
            if (TD_static.static_GAMEDATASAVE.zj_rw[i] == zjrw)
            {
                sf = true;
                    break;
            }
        return sf;
    }
    public void click_huoqujl()//点击获取奖励
    {
        // Pays only an achievement that is unclaimed and whose condition holds. Each payout raises
        // a balance and its running total by the same amount, which keeps keyanbi within zj_yinbi
        // and gamebi close to zj_jinbi, as the check in youbian requires. A jiangli_leixing other
        // than 1 or 2 pays nothing but is still marked as claimed.
        if (jd != null && pdwc(jd.get_zjrw.name) == false && jd.pdtj() == true)
        {
            switch (jd.get_zjrw.jiangli_leixing)
            {
                case 1:
                    TD_static.static_GAMEDATASAVE.keyanbi += jd.get_zjrw.jiangli;
                    TD_static.static_GAMEDATASAVE.zj_yinbi += jd.get_zjrw.jiangli;
                    break;

                case 2:
                    TD_static.static_GAMEDATASAVE.gamebi += jd.get_zjrw.jiangli;
                    TD_static.static_GAMEDATASAVE.zj_jinbi += jd.get_zjrw.jiangli;
                    break;
            }
            TD_static.static_GAMEDATASAVE.zj_rw.Add(jd.get_zjrw.name);
            TD_static.Save_GAMEDATASAVE();
            new_zhanjirenwu_ui();
            GameStart.gamestart.shengyin_3.Play();
        }

        // Runs even when nothing was paid, so the selected tile and the state of the detail
        // panel's button are redrawn either way.
        if (jd != null)
        {
            jd.new_zjrw(jd.get_zjrw);
            jd.click();
        }
    }
    private void new_zhanjirenwu_ui()//更新战绩面板
    {
        for (int i = 0; i < zjrw_list.Count; i++)
            zjrw_list[i].new_zjrw(zjrw_list[i].get_zjrw);
        zhanji_shuju();
    }
    public void click_openwindows()//点击打开战绩窗口
    {
        zhanji_windows.SetActive(true);
        // Redraws every time the window opens, because totals and claims may have changed while it
        // was hidden.
        new_zhanjirenwu_ui();
    }
    void Start()
    {
        sc_zj_rw();
        zhanji_shuju();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
