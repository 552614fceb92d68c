/*
 * Shows the stats and active effects of one monster, guaidata, and rebuilds the whole panel every
 * frame, because Update calls NEW unconditionally. NEW hides the panel when no monster is bound.
 * Otherwise it writes the name, armor, speed, bounty and population labels, scales the health bar,
 * then fills effect slots in a fixed order. The lists buff_img, buff_text and buff_text_zhuxi are
 * indexed in parallel by one running counter, so an effect's icon, badge text and tooltip share an
 * index. button_jihuo toggles jihuo, the focus-fire target, which NEW shows by tinting the focus
 * label and icon red.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//怪物信息
public class UI_Diren : MonoBehaviour
{
    public GuaiData guaidata;//绑定怪物名字
    public Text diren_name;//怪物名字
    public Text hujia_leixing;//类型
    public Text shuxing;//护甲魔抗
    public Text hujia;//护甲类型
    public Text yidong;//移动力
    public Text jinbi;//赏金
    public Text caidian;//被抢走的金钱4个币
    public Text renkou;//占用人口
    public Text hp_text;//生命值
    public RectTransform hp_img;//生命值
    public List<Image> buff_img;//buff_图片
    public List<Text> buff_text;//buff_文字
    public string[] buff_text_zhuxi;//buff_说明
    /// <summary>
    /// Focus-fire target held by this panel; NEW compares it by reference with guaidata, and
    /// button_jihuo sets or clears it.
    /// </summary>
    public GuaiData jihuo;
    public Text jihuo_text;
    public Image jihuo_img;
    public GameObject jihuo_tub;
    public GameObject jihuo_direntub;

    private void Start()
    {
        // Evaluated once, when the component starts, so the focus-fire button shows only if the
        // 集火攻击 tech level is above zero at that moment.
        if (TD_static.Keji("集火攻击") > 0) { jihuo_direntub.SetActive(true); } else { jihuo_direntub.SetActive(false); }
    }

    //刷新
    private void Update()
    {
        NEW();
    }
    //更新
    public void NEW()
    {
        // Unity's Object bool conversion is false for null and for destroyed objects, so either
        // case hides the panel and skips all field access.
        if (!guaidata)
        {
            base.gameObject.SetActive(false);
            return;
        }
        if (!guaidata.gameObject.activeInHierarchy)
        {
            base.gameObject.SetActive(false);
        }
        // Reference comparison: red when the shown monster is the current focus-fire target, white
        // otherwise, refreshed every frame.
        if (guaidata == jihuo)
        {
            jihuo_text.color=Color.red;
            jihuo_img.color = Color.red;
        }
        else
        {
            jihuo_text.color = Color.white;
            jihuo_img.color = Color.white;
        }
        string str = string.Empty;
        // Adds one ★ per Guai_Xing, so Guai_Xing 3 appends ★★★ in yellow rich text after title and
        // name; 0 or less appends nothing.
        for (int i = 0; i < guaidata.Guai_Xing; i++)
        {
            str += "★";
        }
        diren_name.text = guaidata.chenghao + guaidata.guai_name + "<color=yellow>" + str + "</color>";
        hujia_leixing.text = string.Empty + guaidata.hujia_leixing;
        shuxing.text = string.Empty + guaidata.hujia_leixing;
        hujia.text = "<color=white>" + guaidata.Hujia + "</color>/<color=yellow>" + guaidata.mokang + "</color>";
        yidong.text = string.Empty + guaidata.max_speed;
        jinbi.text = string.Empty + guaidata.money;
        caidian.text = string.Empty + guaidata.caidian;
        renkou.text = string.Empty + guaidata.Renkou;
        // Colors both labels by element; a ShuXing value not listed keeps the color from the
        // previous frame.
        switch (guaidata.hujia_leixing)
        {
            case ShuXing.地: shuxing.color = Color.green; hujia_leixing.color = Color.green; break;
            case ShuXing.水: shuxing.color = Color.blue;  hujia_leixing.color = Color.blue; break;
            case ShuXing.火: shuxing.color = Color.red; hujia_leixing.color = Color.red; break;
            case ShuXing.风: shuxing.color = Color.yellow; hujia_leixing.color = Color.yellow; break;
        }
        hp_text.text = guaidata.Hp_now + " / " +  guaidata.Hp_max;
        // The bar is 592 by 32 at full health, and its width scales with the health ratio; e.g.
        // 300 of 1200 gives 592 * 0.25 = 148. The float casts stop the ratio from truncating to 0.
        Vector2 sh = new Vector2(592, 32);
        sh.x *= (float)(guaidata.Hp_now) / (float)(guaidata.Hp_max);
        hp_img.sizeDelta = sh;
        // i2 is the next free slot. Each active effect below claims one and increments it, so slot
        // order follows the order of these checks, not when the effects were applied.
        int i2 = 0; 
        // All slots are hidden first so effects that ended since the last frame drop out; only
        // slots claimed below are shown again.
        for (int ib = 0; ib < buff_img.Count; ib++) buff_img[ib].gameObject.SetActive(false);
        //技能
        if (guaidata.guai_jineng.get_guai_jineng != Guai_JiNeng_enum.无)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = guaidata.guai_jineng.get_tubiao();
            // Skill level picks the icon tint: 1 white, 2 yellow, 3 red, anything else white.
            switch (guaidata.guai_jineng.dengji) { case 1: buff_img[i2].color = Color.white; break; case 2: buff_img[i2].color = Color.yellow; break; case 3: buff_img[i2].color = Color.red; break;default: buff_img[i2].color = Color.white;  break; }
            // Only the two shield skills show a badge number, the shield's current gedang_now;
            // every other skill clears the badge.
            switch (guaidata.guai_jineng.get_guai_jineng)
            {
                case Guai_JiNeng_enum.小护罩: buff_text[i2].text = guaidata.fanghuzhao.gedang_now + ""; break;
                case Guai_JiNeng_enum.大护罩: buff_text[i2].text = guaidata.fanghuzhao.gedang_now + ""; break;
                default: buff_text[i2].text = ""; break;
            }
            buff_text_zhuxi[i2] = guaidata.guai_jineng.get_miaoshu();
            i2++;
        }
        //毒
        if (guaidata.Du.du_time > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            // Sprites come from the shared GameData.gamedata.tupian table at a fixed index per
            // effect, so that table must hold every index used here.
            buff_img[i2].sprite = GameData.gamedata.tupian[5];
            buff_img[i2].color = Color.red;
            // The badge truncates remaining time to whole seconds (3.7 shows 3), while the tooltip
            // prints the untruncated value.
            buff_text[i2].text = (int)guaidata.Du.du_time + "";
            buff_text_zhuxi[i2] = "毒：每秒伤害" + guaidata.Du.du_sh + "，持续" + guaidata.Du.du_time + "秒.";
            i2++;
        }
        if (guaidata.Bing.bing_time > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[6];
            buff_img[i2].color = Color.red;
            buff_text[i2].text = (int)guaidata.Bing.bing_time + "";
            // bing_sh is a fraction printed as a percent: 0.3 becomes 30%.
            buff_text_zhuxi[i2] = "减慢移动速度" + guaidata.Bing.bing_sh * 100 + "%,持续" + guaidata.Bing.bing_time + "秒";
            i2++;
        }
        //玄晕
        if (guaidata.guaigo.xuanyun_time > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[16];
            buff_img[i2].color = Color.red;
            buff_text[i2].text = (int)guaidata.guaigo.xuanyun_time + "";
            buff_text_zhuxi[i2] = "眩晕" + (int)guaidata.guaigo.xuanyun_time+"秒" ;
            i2++;
        }
        //虚弱
        if (guaidata.xr > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[25];
            buff_img[i2].color = Color.red;
            // The value is cast to int after scaling, so 0.255 shows 25, not 25.5.
            buff_text[i2].text = (int)(guaidata.xr * 100) + "";
            buff_text_zhuxi[i2] = "虚弱：减低移动速度" + (int)(guaidata.xr * 100) + "%";
            i2++;
        }
        //弱点
        if (guaidata.rd > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[24];
            buff_img[i2].color = Color.red;
            // rd * 100 is not cast to int here, so a fractional result keeps its decimals in the
            // badge.
            buff_text[i2].text = (guaidata.rd * 100) + "";
            buff_text_zhuxi[i2] = "弱点：伤害加深" + guaidata.rd * 100 + "%";
            i2++;
        }
        //兴奋
        if (guaidata.xf > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[26];
            buff_img[i2].color = Color.white;
            buff_text[i2].text = (int)(guaidata.xf * 100) + "";
            buff_text_zhuxi[i2] = "兴奋：加快移动速度" + (int)(guaidata.xf * 100) + "%";
            i2++;
        }
        //护甲减少
        if (guaidata.hj > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[79];
            buff_img[i2].color = Color.red;
            buff_text[i2].text = guaidata.hj + "";
            buff_text_zhuxi[i2] = "腐蚀领域：降低护甲" + guaidata.hj + "";
            i2++;
        }
        //魔抗减少
        if (guaidata.mk > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[80];
            buff_img[i2].color = Color.red;
            buff_text[i2].text = guaidata.mk + "";
            buff_text_zhuxi[i2] = "辐射区域：降低魔抗" + guaidata.mk + "";
            i2++;
        }
        //伤口
        if (guaidata.Shang_buff > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[53];
            buff_img[i2].color = Color.red;
            buff_text[i2].text = guaidata.Shang_buff + "";
            buff_text_zhuxi[i2] = "伤口：" + guaidata.Shang_buff;
            i2++;
        }
        //冻结
        if (guaidata.dongjie > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[59];
            buff_img[i2].color = Color.red;
            buff_text[i2].text = guaidata.dongjie + "";
            buff_text_zhuxi[i2] = "冻结：" + guaidata.dongjie;
            i2++;
        }
        //腐蚀
        if (guaidata.fushi_time > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[68];
            buff_img[i2].color = Color.red;
            // Gated on fushi_time, but the badge and tooltip show the amount fushi_jia rather than
            // the time.
            buff_text[i2].text = (int)guaidata.fushi_jia + "";
            buff_text_zhuxi[i2] = "腐蚀：" + guaidata.fushi_jia + "魔抗";
            i2++;
        }
        //电次
        if (guaidata.dianci_time > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[75];
            buff_img[i2].color = Color.red;
            buff_text[i2].text = (int)guaidata.dianci_time + "";
            // The badge shows remaining time. The tooltip percent is 20 per level of
            // TD_static.ZhongJi(TA_FL.电), e.g. 2 gives 40%, and reads none of the monster's own
            // values.
            buff_text_zhuxi[i2] = "电磁：受到伤害增加" + TD_static.ZhongJi(TA_FL.电)*20 + "%";
            i2++;
        }
        //星标
        if (guaidata.xingbiao > 0||guaidata.xingyin>0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[84];
            buff_img[i2].color = Color.red;
            buff_text[i2].text = guaidata.xingbiao + "";
            buff_text_zhuxi[i2] = "星标:" + guaidata.xingbiao+"  星印:"+guaidata.xingyin;
            i2++;
        }
        //油
        if (guaidata.you > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[92];
            buff_img[i2].color = Color.black;
            buff_text[i2].text = guaidata.you + "";
            buff_text_zhuxi[i2] = "油" + guaidata.you+":一身肥油,肥腾腾.降低移动速度10%.";
            i2++;
        }
        //油燃烧
        if (guaidata.you_huo_dianran&&guaidata.you>0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[34];
            buff_img[i2].color = Color.red;
            buff_text[i2].text = "";
            // Both factors are widened to long before multiplying, so the product is computed in
            // 64 bits; e.g. 50 oil and zong_jineng 1000 give 50 * 1000 / 20 = 2500 per second.
            long jishuan_sh = (long)guaidata.you * (long)guaidata.you_tadata.zong_jineng / 20;
            buff_text_zhuxi[i2] = "燃烧:身上的油越多伤害越高燃烧越久.(现伤害"+ jishuan_sh + "每秒)";
            i2++;
        }
        //治疗减半
        if (guaidata.zhiliaojianban > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[19];
            buff_img[i2].color = Color.black;
            buff_text[i2].text = guaidata.zhiliaojianban + "";
            buff_text_zhuxi[i2] = "治疗效果削弱" + guaidata.zhiliaojianban + "%.";
            i2++;
        }
        if (guaidata.dianciti_buff > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[90];
            buff_img[i2].color = Color.red;
            buff_text[i2].text = guaidata.dianciti_buff + "";
            // The tooltip combines the stack count with the accumulated damage dianchiti_SH.
            buff_text_zhuxi[i2] = "电磁体:怪物死亡后对附加怪物造成成吨的伤害.(" + guaidata.dianciti_buff + "层:累积伤害<color=red>" + guaidata.dianchiti_SH + "</color>)";
            i2++;
        }
        //加班
        if (guaidata.shangban_time > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[93];
            buff_img[i2].color = Color.red;
            buff_text[i2].text = guaidata.shangban_buff + "";
            buff_text_zhuxi[i2] = "加班<color=red>(" + guaidata.shangban_buff + ")</color>小时:每秒造成伤害<color=red>" + guaidata.shangban_sh + "</color>,并且减少护甲" + guaidata.shangban_j+"/"+"<color=red>魔抗"+ guaidata.shangban_k + "</color>.\n<color=yellow>上班对于我来说是一种伤害.</color>";
            i2++;
        }
        //攻略
        if (guaidata.xuqiu > 0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[94];
            buff_img[i2].color = Color.red;
            buff_text[i2].text = guaidata.xuqiu + "";
            buff_text_zhuxi[i2] = "需：受到伤害增加20%，每次受伤减少1层。\n<color=yellow>需求多多，亚历山大。</color>";
            i2++;
        }
        //C语言
        if (guaidata.Cyuyan_time>0)
        {
            buff_img[i2].gameObject.SetActive(true);
            buff_img[i2].sprite = GameData.gamedata.tupian[95];
            buff_img[i2].color = Color.red;
            // The badge holds two values as rich text, armor reduction and red-tinted magic-resist
            // reduction.
            buff_text[i2].text = guaidata.Cyuyan_j+"/<color=red>"+guaidata.Cyuyan_k+"</color>";
            buff_text_zhuxi[i2] = "C语言：降低护甲" + guaidata.Cyuyan_j + "/<color=red>魔抗" + guaidata.Cyuyan_k + "</color>。\n<color=yellow>从入门到劝退.</color>";
            i2++;
        }

    }
    /// <summary>
    /// Toggles focus fire. Clicking the monster that is already focused clears jihuo and hides
    /// jihuo_tub; any other monster replaces the previous target, so the panel holds at most one
    /// target.
    /// </summary>
    public void button_jihuo()
    { if (jihuo == guaidata)
        {
            jihuo = null;
            GameData.gamedata.ui_top.top_tishi("取消集火" , Color.white);
            jihuo_tub.SetActive(false);
        }
      else if (jihuo != guaidata)
        {
            jihuo = guaidata;
            GameData.gamedata.ui_top.top_tishi("集火目标" ,Color.red);
            jihuo_tub.SetActive(true);
        }
    }

}
