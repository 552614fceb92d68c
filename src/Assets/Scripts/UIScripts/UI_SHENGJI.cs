/*
 * Redraws a detail panel for the TaData held in tadata on every even frame, and handles the clicks
 * made on that panel. NEW fills in the lock mode label, the stat texts, the experience bar, the
 * stat-point buttons, the skill icons, the upgrade branch buttons, the sell price and the buff
 * icons. While db_tadata is set, NEW also adds comparison percentages, and
 * button_fencha_shengji_quxiao clears them again. NEW builds the xx_ formula strings that
 * click_jiadian shows through zhuxi. NEW also builds zd_jineng in the same order as the visible
 * skill buttons, and click_jineng_1 indexes it, so a skill click relies on the layout from the
 * last NEW.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// References are assigned in the Inspector. The panel stays alive only while tadata is set,
/// because NEW deactivates the whole GameObject when tadata is missing, and that also stops Update.
/// </summary>
public class UI_SHENGJI : MonoBehaviour
{
    //属性文字
    public Text Text_shuxing;
    public Text Text_name;

    //经验条
    public Text Text_shadi;
    public RectTransform exp;
    public Text Text_exp_text;

    //各项文字
    public Text Text_dengji;
    public Text Text_biye;
    public Text Text_biye_0;
    public Text Text_chanshu;
    public Text Text_gongji;
    public Text Text_sudu;
    public Text Text_fanwei;
    public Text Text_jineng;
    public Text Text_Baoji_lv;
    public Text Text_Baoji_sh;
    public Text Text_zong_dengji;
    public Text Text_dancang;
    public Text Text_huandan;

    //特殊UI
    public List<Image> beidong_max;
    public List<Image> beidong_min;
    public List<Image> sueiji_max;
    public List<Image> sueiji_min;

    public Text Text_beidong_fenjie;
    public Text Text_sueiji_fenjie;

    //分割线文字
    public string xx_gongji;
    public string xx_sudu;
    public string xx_fanwei;
    public string xx_jineng;
    public string xx_exp;
    public string xx_chengzhang;
    public string xx_baoji_lv;
    public string xx_baoji_sh;
    public string xx_teshu1;
    public string xx_teshu2;
    public string xx_teshu3;
    public string xx_beidong;

    public Text Text_gong_ji;
    public Text Text_gong_money;
    public Text Text_su_ji;
    public Text Text_su_money;
    public Text Text_fan_ji;
    public Text Text_fan_money;
    public Text Text_ji_ji;
    public Text Text_ji_money;
    public Text Text_mai_money;
    /// <summary>
    /// tadata is the unit being shown. db_tadata is a second TaData whose base stats are compared
    /// against the template of tadata's model, and it is cleared by button_fencha_shengji_quxiao.
    /// </summary>
    public TaData tadata;
    public TaData db_tadata;

    //分叉升级 出售
    public List<BUTTON_fencha_shengji> button_fencha_shengji;
    public BUTTON_fencha_shengji button_biye;
    public BUTTON_chushou button_chushou;

    public Button button_j_gong;
    public Button button_j_sudu;
    public Button button_j_fanwei;
    public Button button_j_zhihui;

    public Text text_j_gong;
    public Text text_j_sudu;
    public Text text_j_fanwei;
    public Text text_j_zhihui;

    public Button yijian_jiadian;
    public Image yijian_jiadian_img;
    public Text shuxingdian;

    /// <summary>
    /// A popup that click_jiadian fills with the formula text of the stat just raised and then
    /// activates.
    /// </summary>
    public zhuxi zhuxi;

    //范围盒子
    public GameObject shengji_fanweikuang;
    /// <summary>
    /// Holds a spawned range-box instance. button_fencha_shengji_quxiao removes it through
    /// GameData.gamedata.shan_GameObject and then nulls the field.
    /// </summary>
    public GameObject shengji_fanweikuang_;

    //---------------------------------------
    //---------------------------------------
    //按键显示颜色之类

    public Button jili_button;
    public Image jili_zhe;

    public Button guwu_button;
    public Image guwu_zhe;

    public Button chengzhang_button;
    public Image chengzhang_zhe;

    public Button tounao_button;
    public Image tounao_zhe;

    public Button fanwei_button;
    public Image fanwei_zhe;

    //---------------------------------------
    //---------------------------------------
    //技能盒子

    public List<JiNeng> zd_jineng;

    /// <summary>
    /// These four arrays are indexed together by yudian in NEW, so each needs at least as many
    /// entries as skills that can be shown at once, which is two.
    /// </summary>
    public Button[] jineng_button;
    public Image[] jineng_tu;
    public Image[] jineng_zhe;
    public Image[] jineng_bian;

    //---------------------------------------
    //---------------------------------------
    //Buff


    public List<BUFF> buff = new List<BUFF>();
    /// <summary>
    /// Only the first buff_ui.Length buffs are displayed. Any extra entries in buff are dropped,
    /// and unused slots are hidden.
    /// </summary>
    public BUFF_UI[] buff_ui;

    public Text suoding;

    void Start()
    {
        // The indicator color comes from the stored PlayerPrefs value, while NEW and click_jiadian
        // read GameData.gamedata.IS_Jiadian. The green state is set only when the stored int is
        // exactly 1.
        if(PlayerPrefs.GetInt("IS_Jiadian")==1) yijian_jiadian_img.color=Color.green;
        else yijian_jiadian_img.color=Color.grey;
    }
    // Update is called once per frame
    void Update()
    {
        // The panel refreshes only on even frame counts (0, 2, 4 and so on), so what it shows can
        // trail the data by one frame. Clicks call NEW directly so their result appears at once.
        if(Time.frameCount%2==0)  NEW();
    }

    public void NEW()
    {
        // This uses Unity's overloaded bool on Object, so a destroyed TaData also counts as
        // missing. Once the panel is hidden, Update stops, and it stays hidden until something
        // re-enables it.
        if(!tadata)
        {
            gameObject.SetActive(false);
            return;
        }

        // click_suoding keeps suoding in the range 0 to 3. Any other value leaves the label text
        // and color exactly as they were.
        switch (tadata.suoding)
        {
            case 0:
            suoding.text="默认锁定";
            suoding.color=Color.white;
            break;

            case 1:
            suoding.text="锁定老板";
            suoding.color=Color.red;
            break;

            case 2:
            suoding.text="随机锁定";
            suoding.color=Color.yellow;
            break;

            case 3:
            suoding.text="乱射";
            suoding.color=Color.cyan;
            break;
        }
    

        // This only builds a display string from current values. For example, zong 120, jichu 50,
        // jiacheng 10 and ZUEIHOU 5 give "120=\n基础攻击(50+10)*点数5%+(技能)".
        xx_gongji = tadata.zong_Gongji + "=\n基础攻击(" + tadata.jichu_gongji2 + "+" + tadata.JIACHENG_gongji + ")*点数" + tadata.ZUEIHOU_gongji + "%+(技能)";
        xx_sudu = tadata.zong_sudu + "=\n基础攻速(" + tadata.jichu_sudui2 + "+" + tadata.JIACHENG_sudu + ")*点数" + tadata.ZUEIHOU_sudu + "%+(技能)";
        xx_fanwei = tadata.zong_fanwei + "=\n基础范围(" + tadata.jichu_fanwei2 + "+" + tadata.JIACHENG_fanwei + ")*点数" + tadata.ZUEIHOU_fanwei + "%+(技能)";
        xx_jineng = tadata.zong_jineng + "=\n基础智慧(" + tadata.jichu_jineng2 + "+" + tadata.JIACHENG_jineng + ")*点数" + tadata.ZUEIHOU_jineng + "%+(技能)";

        // The requirement for the next level is TD_static.jingyan(dengji) multiplied by
        // jingyan_beishu, which is the same divisor the bar uses below. At or above zong_maxdengji
        // the text shows MAX instead.
        if(tadata.dengji<tadata.zong_maxdengji) xx_exp = "经验值 " + tadata.exp + " / " + TD_static.jingyan(tadata.dengji)* tadata.jingyan_beishu + " / 最高等级" + tadata.zong_maxdengji;
        else xx_exp = "经验值 " + tadata.exp + " / M A X / 最高等级" + tadata.zong_maxdengji;

        // A ShuXing value not listed here keeps whatever color the label had on the previous
        // refresh.
        switch (tadata.shuxing)
        {
            case ShuXing.地: Text_shuxing.color = Color.green; break;
            case ShuXing.水: Text_shuxing.color = Color.blue; break;
            case ShuXing.火: Text_shuxing.color = Color.red; break;
            case ShuXing.风: Text_shuxing.color = Color.yellow; break;
        }

        // The four stat buttons and the one-click button are enabled only while unspent points
        // remain. click_jiadian also returns early at zero, so that path is guarded twice.
        if (tadata.SJD_Now > 0) {

            button_j_gong.interactable=true;
            button_j_sudu.interactable=true;
            button_j_fanwei.interactable=true;
            button_j_zhihui.interactable=true;
            yijian_jiadian.interactable=true;
        }
        else 
        {
            button_j_gong.interactable=false;
            button_j_sudu.interactable=false;
            button_j_fanwei.interactable=false;
            button_j_zhihui.interactable=false;
            yijian_jiadian.interactable=false;
        }

        // IS_Jiadian selects the "++" labels, which match click_jiadian spending all points at
        // once. The literal backslash-n is written and then replaced with a real newline, so the
        // net effect is a line break after the number.
        if (GameData.gamedata.IS_Jiadian)
        {
            text_j_gong.text = tadata.ZUEIHOU_gongji+ "\\n攻++";
            text_j_gong.text =text_j_gong.text .Replace("\\n", "\n");
            text_j_sudu.text = tadata.ZUEIHOU_sudu+ "\\n速++";
            text_j_sudu.text =text_j_sudu.text .Replace("\\n", "\n");
            text_j_fanwei.text = tadata.ZUEIHOU_fanwei+ "\\n范++";
            text_j_fanwei.text =text_j_fanwei.text .Replace("\\n", "\n");
            text_j_zhihui.text = tadata.ZUEIHOU_jineng+ "\\n智++";
            text_j_zhihui.text =text_j_zhihui.text .Replace("\\n", "\n");
        }
        else
        {
            text_j_gong.text = tadata.ZUEIHOU_gongji+ "\\n攻+";
            text_j_gong.text =text_j_gong.text .Replace("\\n", "\n");
            text_j_sudu.text = tadata.ZUEIHOU_sudu+ "\\n速+";
            text_j_sudu.text =text_j_sudu.text .Replace("\\n", "\n");
            text_j_fanwei.text = tadata.ZUEIHOU_fanwei+ "\\n范+";
            text_j_fanwei.text =text_j_fanwei.text .Replace("\\n", "\n");
            text_j_zhihui.text = tadata.ZUEIHOU_jineng+ "\\n智+";
            text_j_zhihui.text =text_j_zhihui.text .Replace("\\n", "\n");
        }


        // SJD_Now is shown twice: once in the section header and once beside the one-click button.
        Text_chanshu.text = "点数(" + tadata.SJD_Now + ") - - - - - - - - -";
        shuxingdian.text = "(" + tadata.SJD_Now + ")";

        Text_shuxing.text = "" + tadata.shuxing;
        Text_name.text = tadata.ta_name + "";
        Text_dengji.text = "" + tadata.dengji;

        Text_zong_dengji.text = "总等级 - " + tadata.zong_dengji;

        Text_shadi.text = "" + tadata.Shadi;

        // These stay empty unless db_tadata is set, so without a comparison each stat line ends
        // with just a trailing space.
        string zheng_gongji = string.Empty;
        string zheng_sudu = string.Empty;
        string zheng_fanwei = string.Empty;
        string zheng_jineng = string.Empty;
        string zheng_Baoji_lv = string.Empty;
        string zheng_Baoji_sh = string.Empty;


        // Each ratio divides a base stat of db_tadata by the same stat on the template GameObject
        // at GameData.gamedata.Ta[tadata.moxing]. The comparison is against that template, not
        // against tadata's current values.
        if (db_tadata != null)
        {
            float db_gj = db_tadata.JICHU_gongJi;
            float db_ss = db_tadata.JICHU_sudu;
            float db_fw = db_tadata.JICHU_fanwei;
            float db_zh = db_tadata.JICHU_jineng;
            float db_zd = db_tadata.DNACANG_MAX;
            float db_hd = db_tadata.DNACANG_HUANDAN_sudu;

            float yuan_gj =  GameData.gamedata.Ta[tadata.moxing].GetComponent<TaData>().JICHU_gongJi;
            float yuan_ss = GameData.gamedata.Ta[tadata.moxing].GetComponent<TaData>().JICHU_sudu ;
            float yuan_fw =  GameData.gamedata.Ta[tadata.moxing].GetComponent<TaData>().JICHU_fanwei;
            float yuan_zh =  GameData.gamedata.Ta[tadata.moxing].GetComponent<TaData>().JICHU_jineng;
            float yuan_zd = GameData.gamedata.Ta[tadata.moxing].GetComponent<TaData>().DNACANG_MAX;
            float yuan_hd =  GameData.gamedata.Ta[tadata.moxing].GetComponent<TaData>().DNACANG_HUANDAN_sudu;


            // For example, a db_gj of 60 against a template value of 50 gives 1.2, which prints as
            // "*120%".
            float baifenbi_gj = db_gj / yuan_gj;
            float baifenbi_ss = db_ss / yuan_ss;
            float baifenbi_fw = db_fw / yuan_fw;
            float baifenbi_zh = db_zh / yuan_zh;
            float baifenbi_zd = db_zd / yuan_zd;
            float baifenbi_hd = db_hd / yuan_hd;
            

            // The percentage is rounded to a whole number by ToString("0"), so a ratio of 1.234
            // shows "*123%". The ratio is above 1 for green, exactly 1 for white (a float equality
            // test), and below 1 for red.
            if (baifenbi_gj > 1) zheng_gongji = "<color=#00FF00FF>*" + (baifenbi_gj * 100).ToString("0") + "%</color>";
            else if (baifenbi_gj == 1) zheng_gongji = "<color=#FFFFFFFF>*" + (baifenbi_gj * 100).ToString("0") + "%</color>";
            else zheng_gongji =  "<color=#FF0000FF>*" + (baifenbi_gj * 100).ToString("0") + "%</color>";

            if (baifenbi_ss > 1) zheng_sudu = "<color=#00FF00FF>*" + (baifenbi_ss * 100).ToString("0") + "%</color>";
            else if (baifenbi_ss == 1) zheng_sudu = "<color=#FFFFFFFF>*" + (baifenbi_ss * 100).ToString("0") + "%</color>";
            else zheng_sudu =  "<color=#FF0000FF>*" + (baifenbi_ss * 100).ToString("0") + "%</color>";

            if (baifenbi_fw > 1) zheng_fanwei = "<color=#00FF00FF>*" + (baifenbi_fw * 100).ToString("0") + "%</color>";
            else if (baifenbi_fw == 1) zheng_fanwei = "<color=#FFFFFFFF>*" + (baifenbi_fw * 100).ToString("0") + "%</color>";
            else zheng_fanwei =  "<color=#FF0000FF>*" + (baifenbi_fw * 100).ToString("0") + "%</color>";

            if (baifenbi_zh > 1) zheng_jineng = "<color=#00FF00FF>*" + (baifenbi_zh * 100).ToString("0") + "%</color>";
            else if (baifenbi_zh == 1) zheng_jineng = "<color=#FFFFFFFF>*" + (baifenbi_zh * 100).ToString("0") + "%</color>";
            else zheng_jineng =  "<color=#FF0000FF>*" + (baifenbi_zh * 100).ToString("0") + "%</color>";

            // zheng_Baoji_lv holds the DNACANG_MAX ratio and is appended to the Text_Baoji_lv
            // line, which shows DANCANG and zong_dancangmax.
            if (baifenbi_zd > 1) zheng_Baoji_lv = "<color=#00FF00FF>*" + (baifenbi_zd * 100).ToString("0") + "%</color>";
            else if (baifenbi_zd == 1) zheng_Baoji_lv = "<color=#FFFFFFFF>*" + (baifenbi_zd * 100).ToString("0") + "%</color>";
            else zheng_Baoji_lv = "<color=#FF0000FF>*" + (baifenbi_zd * 100).ToString("0") + "%</color>";

            // Colors are inverted for DNACANG_HUANDAN_sudu. A ratio below 1 is green and above 1
            // is red, so 0.8 shows "*80%" in green.
            if (baifenbi_hd > 1) zheng_Baoji_sh = "<color=#FF0000FF>*" + (baifenbi_hd * 100).ToString("0") + "%</color>";
            else if (baifenbi_hd == 1) zheng_Baoji_sh = "<color=#FFFFFFFF>*" + (baifenbi_hd * 100).ToString("0") + "%</color>";
            else zheng_Baoji_sh = "<color=#00FF00FF>*" + (baifenbi_hd * 100).ToString("0") + "%</color>";
        }



        Text_gongji.text = "" + tadata.zong_Gongji +" "+ zheng_gongji;
        // Only a zong_sudu exactly equal to 20 gets the (最大) tag. Any other value, including one
        // above 20, is printed with two decimals.
        if (tadata.zong_sudu == 20)
            Text_sudu.text = "" + tadata.zong_sudu + "(最大) "+ zheng_sudu;
        else
            Text_sudu.text = ""  + tadata.zong_sudu.ToString("0.00") + " "+zheng_sudu;
        Text_fanwei.text = "" + tadata.zong_fanwei + " " + zheng_fanwei;
        Text_jineng.text = "" + tadata.zong_jineng + " " + zheng_jineng;

        // Labels are rewritten on every refresh, so any text set in the Inspector on these two
        // Text fields does not survive.
        Text_dancang.text="子弹";
        Text_huandan.text="换弹";

        Text_Baoji_lv.text =  tadata.DANCANG + " / " + tadata.zong_dancangmax+" "+ zheng_Baoji_lv;
        Text_Baoji_sh.text =   tadata.zong_huandansudu.ToString("0.00") + " " + zheng_Baoji_sh;

        Text_sueiji_fenjie.text = "组合技能(" + tadata.sueiji.Count + ")- - - - - - ";
        Text_beidong_fenjie.text = "被动技能(" + tadata.beidong.Count + ")- - - - - - ";

        // There are nine fixed slots, so beidong_max and beidong_min need at least nine entries,
        // and any skills past the ninth are not shown. Unused slots hide only the beidong_max
        // image, and the beidong_min sprite is left as it was.
        for (int i = 0; i < 9; i++)
        {
            if (i < tadata.beidong.Count)
            {
                beidong_max[i].gameObject.SetActive(true);
                beidong_max[i].sprite = tadata.beidong[i].get_jineng_tubiao();
                beidong_max[i].GetComponent<Outline>().effectColor = tadata.beidong[i].get_jineng_color();
                beidong_min[i].sprite = tadata.beidong[i].get_jineng_tubiao();
            }
            else
            {
                beidong_max[i].gameObject.SetActive(false);
            }
        }
        // This uses the same nine-slot layout as the passive row above, but applied to the sueiji
        // lists.
        for (int i = 0; i < 9; i++)
        {
            if (i < tadata.sueiji.Count)
            {
                sueiji_max[i].gameObject.SetActive(true);
                sueiji_max[i].sprite = tadata.sueiji[i].get_jineng_tubiao();
                sueiji_max[i].GetComponent<Outline>().effectColor = tadata.sueiji[i].get_jineng_color();
                sueiji_min[i].sprite = tadata.sueiji[i].get_jineng_tubiao();
            }
            else
            {
                sueiji_max[i].gameObject.SetActive(false);
            }
        }

        if (tadata.dengji < tadata.zong_maxdengji)
        {
            // The bar fills 200 units wide at full experience, in proportion to exp over the
            // requirement. For example, exp at 30% of the requirement gives a width of 60 and the
            // text "30.00%".
            exp.sizeDelta = new Vector2(tadata.exp / (TD_static.jingyan(tadata.dengji) *tadata.jingyan_beishu) * 200, exp.rect.height);
            Text_exp_text.text = (tadata.exp / (TD_static.jingyan(tadata.dengji) * tadata.jingyan_beishu) * 100).ToString("0.00") + "%";
        }
        else
        {
            exp.sizeDelta = new Vector2(200, exp.rect.height);
            Text_exp_text.text = "最大等级";
        }
        // This runs after the level check and overrides it. The 辅助 and 战术 classes always show a
        // full bar labelled 最大等级, whatever their level.
        if (tadata.ta_fl == TA_FL.辅助 || tadata.ta_fl == TA_FL.战术 )
        {
            exp.sizeDelta = new Vector2(200, exp.rect.height);
            Text_exp_text.text = "最大等级";
        }

        // Every branch button is hidden first, so slots beyond the current Upgrade_weapons count
        // never keep a stale entry from a previously shown unit.
        for (int i = 0; i < button_fencha_shengji.Count; i++)
        {
            button_fencha_shengji[i].gameObject.SetActive(false);
        }

        // Branch buttons are offered only when diji is set, and the same test decides below
        // whether the sell button is shown.
        if(tadata.diji!=null)
        {
             // Counts 1 to 5 all do the same thing per slot: show the button, point it at the
             // template TaData at GameData.gamedata.Ta[index] and refresh it. A count above 5
             // shows nothing.
             switch (tadata.Upgrade_weapons.Count)
        {
            case 0:
                break;
            case 1:
                button_fencha_shengji[0].gameObject.SetActive(true);
                GameObject g1 = GameData.gamedata.Ta[tadata.Upgrade_weapons[0]];
                button_fencha_shengji[0].new_tadata = g1.GetComponent<TaData>();
                button_fencha_shengji[0].NEW();

                 // The button is hidden again when the branch is a 喷射 with fenzhi 3 and
                 // game_xkj.xj_youta is false, or a 枪 with fenzhi 3 and xj_shuangqiang is false.
                 if (button_fencha_shengji[0].new_tadata.ta_fl==TA_FL.喷射 && button_fencha_shengji[0].new_tadata.fenzhi==3 && !GameData.gamedata.game_xkj.xj_youta ) button_fencha_shengji[0].gameObject.SetActive(false);
            if (button_fencha_shengji[0].new_tadata.ta_fl==TA_FL.枪 && button_fencha_shengji[0].new_tadata.fenzhi==3 && !GameData.gamedata.game_xkj.xj_shuangqiang ) button_fencha_shengji[0].gameObject.SetActive(false);

                break;

            case 2:
                for (int i = 0; i < 2; i++)
                {
                    button_fencha_shengji[i].gameObject.SetActive(true);
                    GameObject g2 = GameData.gamedata.Ta[tadata.Upgrade_weapons[i]];
                    button_fencha_shengji[i].new_tadata = g2.GetComponent<TaData>();
                    button_fencha_shengji[i].NEW();

                     if (button_fencha_shengji[i].new_tadata.ta_fl==TA_FL.喷射 && button_fencha_shengji[i].new_tadata.fenzhi==3 && !GameData.gamedata.game_xkj.xj_youta ) button_fencha_shengji[i].gameObject.SetActive(false);
            if (button_fencha_shengji[i].new_tadata.ta_fl==TA_FL.枪 && button_fencha_shengji[i].new_tadata.fenzhi==3 && !GameData.gamedata.game_xkj.xj_shuangqiang ) button_fencha_shengji[i].gameObject.SetActive(false);
                }
                break;

            case 3:
                for (int i = 0; i < 3; i++)
                {
                    button_fencha_shengji[i].gameObject.SetActive(true);
                    GameObject g3 = GameData.gamedata.Ta[tadata.Upgrade_weapons[i]];
                    button_fencha_shengji[i].new_tadata = g3.GetComponent<TaData>();
                    button_fencha_shengji[i].NEW();

                     if (button_fencha_shengji[i].new_tadata.ta_fl==TA_FL.喷射 && button_fencha_shengji[i].new_tadata.fenzhi==3 && !GameData.gamedata.game_xkj.xj_youta ) button_fencha_shengji[i].gameObject.SetActive(false);
            if (button_fencha_shengji[i].new_tadata.ta_fl==TA_FL.枪 && button_fencha_shengji[i].new_tadata.fenzhi==3 && !GameData.gamedata.game_xkj.xj_shuangqiang ) button_fencha_shengji[i].gameObject.SetActive(false);
                }
                break;

            case 4:
                for (int i = 0; i < 4; i++)
                {
                    button_fencha_shengji[i].gameObject.SetActive(true);
                    GameObject g4 = GameData.gamedata.Ta[tadata.Upgrade_weapons[i]];
                    button_fencha_shengji[i].new_tadata = g4.GetComponent<TaData>();
                    button_fencha_shengji[i].NEW();

                     if (button_fencha_shengji[i].new_tadata.ta_fl==TA_FL.喷射 && button_fencha_shengji[i].new_tadata.fenzhi==3 && !GameData.gamedata.game_xkj.xj_youta ) button_fencha_shengji[i].gameObject.SetActive(false);
            if (button_fencha_shengji[i].new_tadata.ta_fl==TA_FL.枪 && button_fencha_shengji[i].new_tadata.fenzhi==3 && !GameData.gamedata.game_xkj.xj_shuangqiang ) button_fencha_shengji[i].gameObject.SetActive(false);
                }
                break;

            case 5:
                for (int i = 0; i < 5; i++)
                {
                    button_fencha_shengji[i].gameObject.SetActive(true);
                    GameObject g5 = GameData.gamedata.Ta[tadata.Upgrade_weapons[i]];
                    button_fencha_shengji[i].new_tadata = g5.GetComponent<TaData>();
                    button_fencha_shengji[i].NEW();

                     if (button_fencha_shengji[i].new_tadata.ta_fl==TA_FL.喷射 && button_fencha_shengji[i].new_tadata.fenzhi==3 && !GameData.gamedata.game_xkj.xj_youta ) button_fencha_shengji[i].gameObject.SetActive(false);
            if (button_fencha_shengji[i].new_tadata.ta_fl==TA_FL.枪 && button_fencha_shengji[i].new_tadata.fenzhi==3 && !GameData.gamedata.game_xkj.xj_shuangqiang ) button_fencha_shengji[i].gameObject.SetActive(false);
                }
                break;
        }
        }

        
        

        // Selling is offered only when diji is set, which mirrors the condition on the branch
        // buttons.
        if (tadata.diji == null) button_chushou.gameObject.SetActive(false);
        else button_chushou.gameObject.SetActive(true);

        // The displayed price is half of maichu_money plus maichu_money_you. For example, 100 and
        // 20 show 70.
        Text_mai_money.text = (tadata.maichu_money/2+tadata.maichu_money_you)+"";

        //----------------------------------------------buff
        buff.Clear();

        //灵魂
        if (tadata.linhun != null && tadata.linhun_BUFF_time > 0)
        {
            // Each BUFF carries an icon from GameData.gamedata.tupian, a number and a tint. A
            // number of 0 or less is shown with no text in its slot.
            buff.Add(new BUFF(GameData.gamedata.tupian[88], tadata.linhun_BUFF_time,Color.magenta));
        }

        //光环
        if (tadata.Guanghuan_gongji > 0)
        {
            // The aura icons are gated on the Guanghuan_ values, but the number shown is the count
            // of the matching xkj_GH_ list.
            buff.Add(new BUFF(GameData.gamedata.tupian[20], tadata.xkj_GH_gongji.Count,Color.red));
        }

        if (tadata.Guanghuan_sudu > 0)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[21], tadata.xkj_GH_sudu.Count,Color.green));
        }

        if (tadata.Guanghuan_fanwei > 0)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[22], tadata.xkj_GH_fanwei.Count,Color.cyan));
        }

        if (tadata.Guanghuan_jineng > 0)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[23], tadata.xkj_GH_jineng.Count, Color.magenta));
        }

        if (tadata.Guanghuan_chongneng > 0)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[49], tadata.xkj_GH_chongneng.Count, Color.white));
        }

        if (tadata.tuhao_jc_time > 0)
        {
            // The int cast truncates toward zero, so a remaining time of 3.7 shows as 3.
            buff.Add(new BUFF(GameData.gamedata.tupian[57], (int)tadata.tuhao_jc_time, Color.yellow));
        }

        if (tadata.jili != null)
        {
            // These five buffs appear whenever their reference is non-null, and show the truncated
            // dle value of that object.
            buff.Add(new BUFF(GameData.gamedata.tupian[28], (int)tadata.jili.dle, Color.yellow));
        }
        if (tadata.guwu != null)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[27], (int)tadata.guwu.dle, Color.red));
        }
        if (tadata.chengzhang != null)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[29], (int)tadata.chengzhang.dle, Color.red));
        }
        if (tadata.tounao != null)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[62], (int)tadata.tounao.dle, Color.blue));
        }
        if (tadata.fanwei != null)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[4], (int)tadata.fanwei.dle, Color.white));
        }

        if (tadata.Tkuaijian_nowtime > 0)
        {
            // This uses the same icon index as the kuaijian entry below, so both conditions can
            // put two identical icons in the row.
            buff.Add(new BUFF(GameData.gamedata.tupian[98], tadata.Tkuaijian_nowtime, Color.yellow));
        }

        if (tadata.xuqiu!=null)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[94], tadata.xuqiu_time_now, Color.white));
        }
        if (tadata.Cyuyan!=null)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[95], (int)tadata.Cyuyan_time_now, Color.white));
        }
        if (tadata.danyaotoufang!=null)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[97], tadata.danyaotoufang_time_now, Color.white));
        }

        if (tadata.kuaijian !=null)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[98], tadata.kuaijian_time_now, Color.white));
        }

        if (tadata.yuansu != null)
        {
            buff.Add(new BUFF(GameData.gamedata.tupian[100], tadata.yuansuli, Color.white));
        }

        //----------------------------------TEKEYOUJINENGBIAO
        zd_jineng.Clear();

        // yudian is the next free skill button index. It and zd_jineng advance together so that
        // button i always shows zd_jineng[i].
        int yudian=0;
        // All skill buttons are hidden before being re-shown, so a skill that no longer qualifies
        // disappears on the next refresh.
        for (int i = 0; i < jineng_button.Length; i++)
        {
            jineng_button[i].gameObject.SetActive(false);
        }

        //选中被动-------------------------------干坤
        if (tadata.texiao_huihuo != null)
        {
            // Shown only for the 乾坤1 to 乾坤3 variants. While texiao_huihuo_IS is set, the border
            // turns yellow and a number-less buff is appended after the buffs above. This button's
            // interactable state is not changed here.
            if (tadata.texiao_huihuo.get_jineng == jineng.乾坤1|| tadata.texiao_huihuo.get_jineng == jineng.乾坤2|| tadata.texiao_huihuo.get_jineng == jineng.乾坤3)
            {
                jineng_button[yudian].gameObject.SetActive(true);
                jineng_tu[yudian].sprite= tadata.texiao_huihuo.get_jineng_tubiao();
                jineng_tu[yudian].color=tadata.texiao_huihuo.get_jineng_color();

                if(tadata.texiao_huihuo_IS)
                {
                    jineng_bian[yudian].color=Color.yellow;
                    buff.Add(new BUFF(tadata.texiao_huihuo.get_jineng_tubiao(), 0, tadata.texiao_huihuo.get_jineng_color()));
                }
                else jineng_bian[yudian].color=Color.white;
                yudian++;

                zd_jineng.Add(tadata.texiao_huihuo);
            }
        }
         //选中被动-------------------------------土
        if (tadata.texiao_tuhao != null)
        {
            // This button is clickable only when texiao_tuhao_nowcd has reached zero or below.
            // While it is cooling down, the border is grey and the button is disabled.
            if (tadata.texiao_tuhao.get_jineng == jineng.土豪1 ||tadata.texiao_tuhao.get_jineng == jineng.土豪2||tadata.texiao_tuhao.get_jineng == jineng.土豪3)
            {
                jineng_button[yudian].gameObject.SetActive(true);
                jineng_tu[yudian].sprite= tadata.texiao_tuhao.get_jineng_tubiao();
                jineng_tu[yudian].color=tadata.texiao_tuhao.get_jineng_color();

                if(tadata.texiao_tuhao_nowcd<=0)
                {
                    jineng_bian[yudian].color=Color.yellow;
                    jineng_button[yudian].interactable=true;
                }
                else 
                {
                    jineng_bian[yudian].color=Color.gray;
                    jineng_button[yudian].interactable=false;
                }
                 
                yudian++;

                zd_jineng.Add(tadata.texiao_tuhao);
            }
        }



        //----------------------------------------
        for (int i = 0; i < buff_ui.Length; i++)
        {
            if (i < buff.Count)
            {
                buff_ui[i].buff.SetActive(true);
                buff_ui[i].tu.sprite = buff[i].g_tu;
                Color c = buff[i].g_co;
                c.a=0.75f;
                buff_ui[i].tu.color=c;

                if (buff[i].g_text > 0)
                {
                    buff_ui[i].text.text = "" + buff[i].g_text;
                }
                else
                {
                    buff_ui[i].text.text = string.Empty;
                }
            }
            else
            {
                buff_ui[i].buff.SetActive(false);
                buff_ui[i].tu.sprite = null;
                buff_ui[i].text.text = string.Empty;
            }
        }



    }


    /// <summary>
    /// Returns every branch button and the sell button to their button_0 color and clears their
    /// is_button flag. It removes the range preview and drops db_tadata, so the next NEW shows no
    /// comparison percentages.
    /// </summary>
    public void button_fencha_shengji_quxiao()
    {
        for (int i = 0; i < button_fencha_shengji.Count; i++)
        {
            button_fencha_shengji[i].is_button = false;
            button_fencha_shengji[i].the_image.color = button_fencha_shengji[i].button_0;
        }

        button_chushou.is_button = false;
        button_chushou.img.color = button_chushou.button_0;

        // This uses Unity's object bool, so an instance that was already destroyed is skipped
        // rather than passed to shan_GameObject again.
        if (shengji_fanweikuang_)
        {
            GameData.gamedata.shan_GameObject(shengji_fanweikuang_);
            shengji_fanweikuang_ = null;
        }
        db_tadata=null;
    }

    /// <summary>
    /// i from 1 to 4 selects attack, speed, range or wisdom. The popup shows the xx_ text from the
    /// previous NEW, which means the values from before this spend. Any other i changes no stat,
    /// but the popup, sound, z_data and refresh still run.
    /// </summary>
    public void click_jiadian(int i)
    {
        if (tadata.SJD_Now <= 0) return;

        int js = 0;

        // With IS_Jiadian on, all remaining points go into one stat. For example, SJD_Now 5 and a
        // click with i = 1 give ZUEIHOU_gongji +5 and SJD_Now 0. With it off, exactly one point is
        // spent.
        if(GameData.gamedata.IS_Jiadian)  js=tadata.SJD_Now;
        else js=1;

        switch (i)
        {
            case 1:
            tadata.SJD_Now -= js;
            tadata.ZUEIHOU_gongji += js;
            zhuxi.NEW(xx_gongji,Color.white);
            break;
            
            case 2:
            tadata.SJD_Now -= js;
            tadata.ZUEIHOU_sudu += js;
            zhuxi.NEW(xx_sudu, Color.white);
            break;

            case 3:
            tadata.SJD_Now -= js;
            tadata.ZUEIHOU_fanwei += js;
            zhuxi.NEW(xx_fanwei,Color.white);
            // Only a range increase also calls tadata.leida.Chu().
            tadata.leida.Chu();
            break;
            
            case 4:
            tadata.SJD_Now -= js;
            tadata.ZUEIHOU_jineng += js;
            zhuxi.NEW(xx_jineng,Color.white);
            break;
            
        }

        zhuxi.gameObject.SetActive(true);
        GameData.gamedata.gamesource.playsource(8, 1, 1);

        // z_data runs before NEW, and NEW is called right away so the spend is shown at once
        // instead of on the next even frame.
        tadata.z_data();
        NEW();
    }
    public void click_suoding()
    {
        // Cycles the lock mode through 0, 1, 2, 3 and back to 0, which are the values NEW's label
        // switch handles.
        tadata.suoding++;
        if(tadata.suoding>3)
        {
            tadata.suoding=0;
        }
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        NEW();
    }

    public void click_jineng_1(int u)
    {
        // u indexes zd_jineng as built by the latest NEW, so it must equal the position of the
        // clicked skill button. A u at or beyond the count of visible skills is out of range.
        zd_jineng[u].zhudong();
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        NEW();
    }
}
