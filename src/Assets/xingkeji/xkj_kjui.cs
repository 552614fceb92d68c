/*
 * One tech-tree node. Start takes its xkj from GameStart.gamestart.xkj.XKJ by xkj_no, draws
 * itself, and registers in xkj_ui so later xxc calls redraw it. new_xkj colours the outline red
 * when the node is selected, yellow when it is bought and gray otherwise, while the lines turn
 * yellow only when it is bought. xkjbutton makes the node the selection and redraws the whole
 * screen.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class xkj_kjui : MonoBehaviour {
    public Button button;
    public Outline outline;
    public Image logo;
    public Text xing;
    public Image[] xian;
    public int xkj_no;
    public xkj Xkj;
    // Use this for initialization
    void Start () {
        Xkj = GameStart.gamestart.xkj.XKJ[xkj_no];
        new_xkj();
        // Each node registers once, after its first draw.
        GameStart.gamestart.xkj.xkj_ui.Add(this);
    }

    public void new_xkj () {
        logo.sprite = Xkj.xkj_img;
        xing.text = string.Empty + Xkj.xkj_feiyong;
        if (GameStart.gamestart.xkj.jiaodian==this)
        {
            outline.effectColor = Color.red;
            if (TD_static.static_GAMEDATASAVE.chaxun_xkj(Xkj.xkj_name) == true)
            {
                xian_yanse(Color.yellow);
            }
            else
            {
                xian_yanse(Color.gray);
            }
        }
        else
        {
            if (TD_static.static_GAMEDATASAVE.chaxun_xkj(Xkj.xkj_name) == true)
            {
                outline.effectColor = Color.yellow;
                xian_yanse(Color.yellow);
            }
            else
            {
                outline.effectColor = Color.gray;
                xian_yanse(Color.gray);
            }
        }

    }
    public void xkjbutton()
    {
        GameStart.gamestart.xkj.jiaodian = this;
        GameStart.gamestart.xkj.xxc();
        GameStart.gamestart.shengyin_5.Play();
    }

    void xian_yanse(Color c)
    {
        for (int i = 0; i < xian.Length; i++)
        {
            xian[i].color = c;
        }
    }

}
