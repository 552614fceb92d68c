/*
 * Shows the tower chosen for the selected foundation, diji, and builds it. Update calls NEW every
 * frame to copy tadata's base stats into the labels, or placeholders when nothing is chosen, and
 * hides the panel once diji is cleared. jianzao(on) charges money and population, instantiates
 * prefab GameData.gamedata.Ta[on] at the foundation, and links tower and foundation both ways. It
 * then zeroes the bonus fields before applying tech and opens the upgrade panel for the new tower.
 * color_huanyuan resets the build buttons and removes the range marker.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//建造界面UI 绑定到脚本UI_Hander
public class UI_JIANZAO : MonoBehaviour {
    public  GameObject diji;//绑定要显示的地基
    public  TaData tadata;//要建造的塔的属性
    public GameObject fanwei_kuang;//画出选中塔的范围

    public GameObject lujing;//建造路径 自动绑定ta_box
    //建造界面组件
    public Text shuxing;
    public Text ta_name;
    public Text gongji;
    public Text sudu;
    public Text fanwei;
    public Text jiqiao;
    public Text baojilv;
    public Text baojish;

    public List<Image> beidong;
    public Color button_0;
    public Color button_1;
    public List<Image> button_jianzao;
 

    public zhuxi zhuxi;

    private void Update()
    {
        NEW();
      
    }

    /// <summary>
    /// 获取实时数据
    /// </summary>
    public void NEW()
    {
        if (!diji) { base.gameObject.SetActive(false); return; }
        if (!tadata)
        {
            ta_name.text = "选择要建造防御塔";
            gongji.text = "0";
            sudu.text = "0";
            fanwei.text = "0";
            jiqiao.text = "0";
            baojilv.text = "0%";
            baojish.text = "0%";
       
            shuxing.text = string.Empty;

            // With no tower chosen, every passive icon is hidden.
            for (int i = 0; i < beidong.Count; i++) beidong[i].gameObject.SetActive(false);
        }
        else
        {

            switch (tadata.shuxing)
            {
                case ShuXing.地:  shuxing.color = Color.green;  break;
                case ShuXing.水:  shuxing.color = Color.blue;   break;
                case ShuXing.火:  shuxing.color = Color.red;    break;
                case ShuXing.风:  shuxing.color = Color.yellow; break;
            }
            shuxing.text = string.Empty + tadata.shuxing;
            ta_name.text = string.Empty + tadata.ta_name;
            gongji.text = string.Empty + tadata.JICHU_gongJi;
            sudu.text = string.Empty + tadata.JICHU_sudu;
            fanwei.text = string.Empty + tadata.JICHU_fanwei;
            jiqiao.text = string.Empty + tadata.JICHU_jineng;
            // The labels baojilv and baojish are filled from zong_dancangmax and zong_huandansudu,
            // the latter with a per-second suffix.
            baojilv.text = string.Empty + tadata.zong_dancangmax;
            baojish.text = string.Empty + tadata.zong_huandansudu + "/秒";
           
            for (int i = 0; i < beidong.Count; i++) beidong[i].gameObject.SetActive(false);
            // beidong must hold at least as many Images as the tower has passives, and each needs
            // an Outline, whose color is set to the passive's color.
            for (int i = 0; i < tadata.beidong.Count; i++)
            {
                beidong[i].gameObject.SetActive(true);
                beidong[i].sprite = tadata.beidong[i].get_jineng_tubiao();
                beidong[i].GetComponent<Outline>().effectColor = tadata.beidong[i].get_jineng_color();
            }

        }
    }

    /// <summary>
    /// 决定要建造防御塔
    /// </summary>
    public void jianzao(int on)
    {
        // Money and population must both fit; e.g. max 10, current 8 and a tower costing 3 gives
        // 11 > 10, so the build is refused even with enough money.
        if (GameData.gamedata.money >= tadata.mairu_money && GameData.gamedata.ta_renkou_max >= GameData.gamedata.ta_renkou_now + tadata.renkou)
        {
            GameData.gamedata.ui_top.top_tishi("召唤 " + tadata.name, Color.green);
            GameData.gamedata.money -= tadata.mairu_money;
            GameData.gamedata.ta_renkou_now += tadata.renkou;
            GameData.gamedata.ui_top.ui_new();
            GameData.gamedata.gamesource.playsource(0, 0.2F, 0.5f);//播放建造音效
            diji.SetActive(false);//隐藏地基
            //创建起防御塔
            GameObject ta=Instantiate(GameData.gamedata.Ta[on],diji.transform.position,diji.transform.rotation,lujing.transform);
            TaData tadatas = ta.GetComponent<TaData>();
            // moxing stores the prefab index used, and diji the foundation this tower stands on.
            tadatas.moxing = on;
            tadatas.diji = diji;
            //防御塔建造
            DIJI d_diji = diji.GetComponent<DIJI>();
            d_diji.tadata = tadatas;
            d_diji.g_jianzhu.pp();
            ta.transform.SetParent(d_diji.g_jianzhu.transform);
            // The sale value starts from whatever the prefab holds plus the purchase price.
            tadatas.maichu_money += tadatas.mairu_money;//出货价格初始化
            //科技加成
            tadatas.ZUEIHOU_gongji = 0;
            tadatas.ZUEIHOU_sudu = 0;
            tadatas.ZUEIHOU_fanwei = 0;
            tadatas.ZUEIHOU_jineng = 0;
            tadatas.SJD_Now = 0;
            //科技
            GameData.gamedata.keji_ta(tadatas);
            GameData.gamedata.gamectrl.Close_Allwin();
            GameData.gamedata.gamectrl.shengjikuang(tadatas);

        }
        else
        {
            // Population is checked first, so when both limits fail only the population message
            // shows.
            if (GameData.gamedata.ta_renkou_max < GameData.gamedata.ta_renkou_now + tadata.renkou)
            {
                GameData.gamedata.ui_top.top_tishi("喂！单位不够了！ ", Color.red);
            }
            else
            {
                GameData.gamedata.ui_top.top_tishi("喂！你铜币不够！ " + tadata.mairu_money, Color.red);
            }
            GameData.gamedata.gamesource.playsource(1, 0.4f, 0.5f);
        }

    }


    /// <summary>
    /// Returns every build button to the button_0 color and an unpressed state, then hides the
    /// zhuxi tooltip; each button needs a BUTTON_JIANZAO component.
    /// </summary>
    public void color_huanyuan()
    { 
        for (int i = 0; i < button_jianzao.Count; i++)
        {
           
            button_jianzao[i].color = button_0;
            BUTTON_JIANZAO b_j = button_jianzao[i].GetComponent<BUTTON_JIANZAO>();
            b_j.isbutton = false;
            if (fanwei_kuang != null)
            {
                // fanwei_kuang is nulled after removal, so the marker is removed at most once even
                // though the check sits inside the loop.
                GameData.gamedata.shan_GameObject(fanwei_kuang);
                fanwei_kuang = null;
            }
        }
        zhuxi.gameObject.SetActive(false);
    }
}
