/*
 * Tech-tree screen driven by TD_static.static_GAMEDATASAVE. xxc redraws everything: the
 * spent/total counter, the hint finger, every registered xkj_kjui, the details and button state
 * for the selected jiaodian, and the page tabs. button_shengji checks the same unlock and conflict
 * rules that xxc displays, then deducts both costs and saves. button_czxkj clears every bought
 * entry, and button_qiehuan stores the selected page. Each handler reloads the save before
 * changing it, saves it, and calls xxc so the display matches the stored data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class xingkeji : MonoBehaviour {


    public Sprite[] tafl_img;
        
    /// <summary>
    /// Filled by each xkj_kjui in its Start, so xxc can redraw all nodes.
    /// </summary>
    public List<xkj_kjui> xkj_ui;
    public xkj[] XKJ;

    public GameObject xkj_kuang;
    public RectTransform lujing;
    public Text xkj_xx;
    /// <summary>
    /// Set by xkj_kjui.xkjbutton. While it is null the detail panel is blanked and the button is
    /// disabled.
    /// </summary>
    public xkj_kjui jiaodian;
    public Text biaoti, neirong;
    public GameObject xing;
    public Text xing_text;
    public Animation xing_dh,xing_dh2;//星星动画

    public GameObject yin;
    public Text yin_text;
    public Animation yin_dh;

    public Button anniu;
    public Text anniu_text;
    public Animation cz_dh;//重置动画
    public Text tishi;
    public GameObject shouzhi;//手指

    public Image[] xkj_ye;
    public Text[] xkj_ye_text;
    public Text xkj_xingye;
    void Start () {
        xxc();
    }
    
    public void xxc()
    {
        xkj_xx.text = TD_static.static_GAMEDATASAVE.tj_xx() + " / " + TD_static.static_GAMEDATASAVE.xiaofei_xkj();
        // The finger shows only when tj_xx is at least 9, nothing has been spent, and keyanbi is
        // above 3000.
        if (TD_static.static_GAMEDATASAVE.tj_xx() >= 9 && TD_static.static_GAMEDATASAVE.xiaofei_xkj() == 0 && TD_static.static_GAMEDATASAVE.keyanbi > 3000)
        {
            shouzhi.SetActive(true);
        }
        else
        {
            shouzhi.SetActive(false);
        }
        new_xkjui();//刷新科技UI

        if (jiaodian != null)
        {
            string jiesuo_tiaojian = string.Empty;
            string chongtu_xiang = string.Empty;
            for (int i = 0; i < jiaodian.Xkj.xkj_jiesuo.Count; i++)
            {
                jiesuo_tiaojian = jiesuo_tiaojian + "\\n" + jiaodian.Xkj.xkj_jiesuo[i] + string.Empty;
            }
            for (int i = 0; i < jiaodian.Xkj.xkj_chongtu.Count; i++)
            {
                chongtu_xiang = chongtu_xiang + "\\n" + jiaodian.Xkj.xkj_chongtu[i] + string.Empty;
            }

            biaoti.text = jiaodian.Xkj.xkj_name;
            neirong.text = jiaodian.Xkj.xkj_jieshao  + "\\n";
            if (jiesuo_tiaojian != string.Empty)
            {
                neirong.text += "\\n<color=red><size=28>" + "条件(任一):" + jiesuo_tiaojian + "</size></color>";
            }
            if (chongtu_xiang != string.Empty)
            {
                neirong.text += "\\n<color=red><size=28>冲突项:" + chongtu_xiang + "</size></color>";
            }
            neirong.text = neirong.text.Replace("\\n", "\n");//通过此方法解决换行
            // The coin cost shown is xkj_feiyong*1000, the same amount button_shengji deducts from
            // keyanbi.
            yin_text.text = jiaodian.Xkj.xkj_feiyong * 1000 + string.Empty;
            xing_text.text = jiaodian.Xkj.xkj_feiyong + string.Empty;
            xing.SetActive(true);
            yin.SetActive(true);
            // The checks run in order: already bought, then unlocked, then conflicts. xkj_chongtu
            // returns true only when no conflicting entry is owned.
            if (TD_static.static_GAMEDATASAVE.chaxun_xkj(jiaodian.Xkj.xkj_name)==true)
            {
                anniu.interactable = false;
                anniu_text.text = "已升级";
                anniu_text.color = Color.green;
            }
            else
            {
                if (xkj_jiesuo()==true)
                {
                    //优先判断 不能升级
                    if (xkj_chongtu()==true)
                    {
                        anniu.interactable = true;
                        anniu_text.text = "点击升级";
                        anniu_text.color = Color.yellow;
                    }
                    else
                    {
                        anniu.interactable = false;
                        anniu_text.text = "已有冲突项";
                        anniu_text.color = Color.gray;
                    }
                }
                else
                {
                    anniu.interactable = false;
                    anniu_text.text = "未解锁";
                    anniu_text.color = Color.gray;
                }
            }
        }
        else
        {
            biaoti.text = string.Empty;
            neirong.text = string.Empty;
            anniu.interactable = false;
            anniu_text.text = string.Empty;
        }
        Color c2 = new Color(1, 0.75f, 0, 1);
        for (int i = 0; i < xkj_ye.Length; i++)
        {
            xkj_ye[i].color = Color.gray;
            xkj_ye_text[i].color = c2;
        }
        // xingkeji_jd indexes both tab arrays, so it must stay within their bounds. The page
        // number is shown one-based.
        xkj_ye[TD_static.static_GAMEDATASAVE.xingkeji_jd].color = Color.white;
        xkj_ye_text[TD_static.static_GAMEDATASAVE.xingkeji_jd].color = Color.green;
        xkj_xingye.text = (TD_static.static_GAMEDATASAVE.xingkeji_jd + 1).ToString();
    }
    //刷新所有科技按钮的显示
    void new_xkjui()
    {
        for (int i = 0; i < xkj_ui.Count; i++)
        {
            xkj_ui[i].new_xkj();
        }
    }

    //判断能否升级
    bool xkj_jiesuo()
    {
        // An empty prerequisite list counts as unlocked, and owning any one prerequisite is
        // enough.
        if (jiaodian.Xkj.xkj_jiesuo.Count == 0)
        {
            return true;
        }
        for (int i = 0; i < jiaodian.Xkj.xkj_jiesuo.Count; i++)
        {
            if (TD_static.static_GAMEDATASAVE.chaxun_xkj(jiaodian.Xkj.xkj_jiesuo[i])==true)
            {
                return true;
            }
        }
        return false;
    }

    //冲突项以及判断
    bool xkj_chongtu()
    {
        for (int i = 0; i < jiaodian.Xkj.xkj_chongtu.Count; i++)
        {
            if (TD_static.static_GAMEDATASAVE.chaxun_xkj(jiaodian.Xkj.xkj_chongtu[i])==true)
            {
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// 升级按键
    /// </summary>
    public void button_shengji() {
        if (jiaodian == null)
        {
            return;
        }
        if (TD_static.static_GAMEDATASAVE.chaxun_xkj(jiaodian.Xkj.xkj_name) == true) {
            return;
        }
        //判断能否升级
        if (xkj_jiesuo()==false)
        {
            return;
        }
        //判断有没有冲突
        if (xkj_chongtu()==false)
        {
            return;
        }
        // Example: tj_xx 12 minus xiaofei_xkj 5 leaves 7, which covers xkj_feiyong 3 as long as
        // keyanbi is at least 3000.
        if (TD_static.static_GAMEDATASAVE.tj_xx() - TD_static.static_GAMEDATASAVE.xiaofei_xkj() >= jiaodian.Xkj.xkj_feiyong&&TD_static.static_GAMEDATASAVE.keyanbi >= jiaodian.Xkj.xkj_feiyong*1000) {
            // Reloading before Add makes the change apply to freshly loaded data, which is then
            // saved.
            TD_static.Load_GAMESAVEDATA();
            TD_static.static_GAMEDATASAVE.get_xingkeji().Add(new xkj_save(jiaodian.Xkj.xkj_name, jiaodian.Xkj.xkj_feiyong));
            TD_static.static_GAMEDATASAVE.keyanbi -= jiaodian.Xkj.xkj_feiyong*1000;
            TD_static.Save_GAMEDATASAVE();
            GameStart.gamestart.shengyin_4.Play();
            if (GameData.gamedata) {
                // A running game's Game_xkj is replaced after the purchase.
                GameData.gamedata.game_xkj = new Game_xkj();
            }
        }
        else
        {
            // When resources fall short, the code plays a sound and the star and coin animations
            // instead of buying.
            GameStart.gamestart.shengyin_2.Play();
            xing_dh.Play();
            xing_dh2.Play();
            yin_dh.Play();
        }
        xxc();
    }

    /// <summary>
    /// 重置科技
    /// </summary>
    public void button_czxkj() {
        if (GameData.gamedata) {
            GameData.gamedata.game_xkj = new Game_xkj();
        }
        TD_static.Load_GAMESAVEDATA();
        TD_static.static_GAMEDATASAVE.get_xingkeji().Clear();
        TD_static.Save_GAMEDATASAVE();
        xxc();
        cz_dh.Play();
    }
//切换科技页按键
    public void button_qiehuan(int ye) {
        TD_static.Load_GAMESAVEDATA();
        TD_static.static_GAMEDATASAVE.xingkeji_jd = ye;
        TD_static.Save_GAMEDATASAVE();
        xxc();
    }

    //解锁科技页按键状态
    public void keji_fenye() {
        for (int i = 0; i < xkj_ye.Length; i++) {
            // Page i is shown when the tech value is at least i. A value of 1 shows pages 0 and 1.
            if (TD_static.Keji_1("增加星科技页") >= i) {
                xkj_ye[i].gameObject.SetActive(true);
            } else {
                xkj_ye[i].gameObject.SetActive(false);
            }
        }
    }
    
}
