/*
 * Represents one achievement tile in the ZhanJi grid. new_zjrw stores the ZhanJi_renwu data and
 * redraws the tile's markers and lock. pdtj decides whether the achievement can be claimed now.
 * click makes this tile ZhanJi.jd and fills ZhanJi's detail panel. Claimed state always comes from
 * ZhanJi.pdwc, so these methods read the save and need GameStart.gamestart.zhanji to exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class zhanjirenwu : MonoBehaviour
{
    [SerializeField]//任务属性
    private ZhanJi_renwu zjrw;
    [SerializeField]
    private Image tu_img;
    [SerializeField]
    private Image yanse_img;
    [SerializeField]
    private Button button;
    [SerializeField]
    private GameObject biaoji;
    [SerializeField]
    private GameObject biaoji_1;

    [SerializeField]
    private GameObject biaoji_x;
    public ZhanJi_renwu get_zjrw { get { return zjrw; } }

    public void new_zjrw(ZhanJi_renwu zj)
    {
        zjrw = zj;
        tu_img.sprite = zj.tu;
        yanse_img.color = zj.yanse;
        // A claimed achievement shows biaoji_x. An unclaimed one shows biaoji when its condition
        // holds.
        if (GameStart.gamestart.zhanji.pdwc(zjrw.name))//是否已完成
        {
            biaoji.SetActive(false);
            biaoji_x.SetActive(true);
        }
        else
        {
            biaoji_x.SetActive(false);
            if (pdtj())
                biaoji.SetActive(true);
        }
        // An empty suo_name never locks the tile. Otherwise the tile stays locked, with its icon
        // hidden and its button disabled, until the achievement named by suo_name is claimed.
        if (GameStart.gamestart.zhanji.pdwc(zjrw.suo_name) == false && zjrw.suo_name != string.Empty)//判断展示
        {
            button.interactable = false;
            biaoji_1.SetActive(true);
            tu_img.gameObject.SetActive(false);
        }
        else
        {
            button.interactable = true;
            biaoji_1.SetActive(false);
            tu_img.gameObject.SetActive(true);
        }
    }

    public bool pdtj()//判断条件
    {
        bool sf = false;
        int sz = 0;
        // leixing picks which counter is compared with renwushu. An unknown type leaves sz at 0,
        // so the condition passes only when renwushu is 0 or less.
        switch (zjrw.leixing)//判断条件
        {
            case 1:
                sz = TD_static.static_GAMEDATASAVE.zj_dieguai;
                break;

            case 2:
                sz = TD_static.static_GAMEDATASAVE.zj_tongbi;
                break;

            case 3:
                sz = TD_static.static_GAMEDATASAVE.zj_yinbi;
                break;

            case 4:
                sz = TD_static.static_GAMEDATASAVE.tj_cz();
                break;

            case 5:
                sz = TD_static.static_GAMEDATASAVE.zj_boss;
                break;

            case 6:
                sz = GameStart.gamestart.xing;
                break;

            case 7:
                sz = GameStart.gamestart.sj_keji;
                break;

            case 8:
                sz = TD_static.static_GAMEDATASAVE.zj_renwu;
                break;
        }
        // Example: leixing 1, renwushu 100 and zj_dieguai 120 give true until the reward is
        // claimed, and false after that.
        if (GameStart.gamestart.zhanji.pdwc(zjrw.name) == false && sz >= zjrw.renwushu)//未领取且达到条件
            sf = true;
        return sf;
    }

    public void click()//点击显示到右侧
    {
        GameStart.gamestart.shengyin_1.Play();
        ZhanJi zj = GameStart.gamestart.zhanji;
        // Makes this tile the target of ZhanJi.click_huoqujl.
        zj.jd = gameObject.GetComponent<zhanjirenwu>();
        zj.g_text_you_name.text = zjrw.name;
        zj.g_text_you_name.color = zjrw.yanse;
        zj.g_text_you_neirong.text = zjrw.neirong;
        zj.g_text_you_neirong.color = zjrw.yanse;
        zj.g_text_you_money.text = "+" + zjrw.jiangli;
        // For a jiangli_leixing other than 1 or 2, the reward icon keeps whatever sprite it
        // already had.
        switch (zjrw.jiangli_leixing)
        {
            case 1:
                zj.g_img_you_money.sprite = zj.g_yinbi;
                break;

            case 2:
                zj.g_img_you_money.sprite = zj.g_jinbi;
                break;
        }
        // The Text is read from the button's own GameObject, so it must sit on the same object as
        // the Button.
        Text button_t = zj.g_button_you.GetComponent<Text>();
        if (GameStart.gamestart.zhanji.pdwc(zjrw.name) == false)//是否已完成
        {
            if (pdtj())//判断条件
            {
                zj.g_img_you_money.gameObject.SetActive(true);
                zj.g_button_you.interactable = true;
                button_t.color = Color.green;
                button_t.text = "获取奖励";
            }
            else//判断条件
            {
                zj.g_img_you_money.gameObject.SetActive(true);
                zj.g_button_you.interactable = false;
                button_t.color = Color.white;
                button_t.text = "条件未满足";
            }
        }
        else
        {
            zj.g_img_you_money.gameObject.SetActive(false);
            zj.g_button_you.interactable = false;
            button_t.color = Color.yellow;
            button_t.text = "已获取";
        }
    }
}
