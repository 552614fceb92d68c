/*
 * Drives the top game HUD from the shared GameData singleton, writing money, interest, monster
 * counts, unit slots, difficulty, power and the huantong button state into UI fields. ui_new is
 * the bulk refresh that calls most of the per-field refreshers. click_goumai_renkou calls it after
 * changing money and slot counts, so the labels match the new state. top_tishi spawns a prefab
 * message under the canvas. Nothing is cached, and every refresh reads GameData.gamedata again, so
 * GameData must exist before any method here runs.
 */
using UnityEngine;
using UnityEngine.UI;
using API;

// 游戏顶部UI
public class UI_Top : MonoBehaviour
{
    [Header("设置")]
    [SerializeField] Transform can;//画布

    [Header("显示信息UI")]
    public Text money;//显示金钱
    public Text money_lixi;//显示金钱利息
    public Text nowguai;//显示现在怪物
    public Text dieguai;//显示死亡怪物
    public Text time;//显示时间
    public Text bo;//显示波数
    public Text nandu;//显示难度
    public Text Dian;//显示电量
    public Text ChongDian;//充电电量

    public GameObject Top_Tishi;//顶部提示信息
    public UI_shezhi shezhi;//设置_UI
    public GameObject jingbaoqi;//警报
    public Text ta_renkou;//腾出的人口
    public Button ta_renkou_goumai;//腾出人口购买
    public Text ta_renkou_goumai_text;//腾出人口购买文本
    [SerializeField] Button huantong;
    [SerializeField] Text huantong_text;
    [SerializeField] Text huantong_money_text;

    public Button button_wujin;//无尽按钮
    public Button xuetiao;

    /// <summary>
    /// Shortcut to the static GameData.gamedata instance; each access reads the static again.
    /// </summary>
    public GameData gamedata//游戏数据
    {
        get { return GameData.gamedata; }
    }

    public void huantong_ui()
    {
        // The cap is copied from TD_static.yin_tong on every call, so the button follows that
        // static value. It is hidden when the cap is 0 or below. Once the used count reaches the
        // cap, it is disabled and its reward label is cleared.
        gamedata.huantong_cishu_max = TD_static.yin_tong;
        if (gamedata.huantong_cishu_max > 0)
        {
            huantong.gameObject.SetActive(true);
        }
        else
        {
            huantong.gameObject.SetActive(false);
        }
        if (gamedata.huantong_cishu_max <= gamedata.huantong_cishu_now)
        {
            huantong.interactable = false;
            huantong_money_text.text = string.Empty;
        }
        else
        {
            huantong.interactable = true;
            // The reward grows with the current wave. For now_bo 4 it shows (+450), which is
            // 4*50+250.
            huantong_money_text.text = "(+" + (gamedata.gamechuguai.now_bo * 50 + 250) + ")";
        }
        // Shows the remaining uses as max minus now. For example, max 3 and now 1 shows 2.
        huantong_text.text = "(" + (gamedata.huantong_cishu_max - gamedata.huantong_cishu_now) + "次)";
    }

    //UI刷新
    public void ui_new()                        
    {
        // Runs every per-field refresher except time, wave and huantong, which are only set
        // through their own calls.
        ui_new_money();
        ui_new_nowguai();
        ui_new_dieguai();
        uinew_tarenkou();
        ui_nandu();
        ui_renkou_jiage();
        ui_dianliang();
    }
    //刷新金钱
    public void ui_new_money()
    {
        money.text = gamedata.money.ToString();
        // money_xs is a fraction, so 0.125 is shown as +12.5%. When it is 0 or negative, the label
        // is cleared.
        if (gamedata.gamechuguai.money_xs > 0)
        {
            money_lixi.text = "+" + (gamedata.gamechuguai.money_xs * 100.0f).ToString("0.0") + "%";
        }
        else
        {
            money_lixi.text = string.Empty;
        }
    }
    /// <summary>
    /// 场上怪物
    /// </summary>
    public void ui_new_nowguai()                
    {
        nowguai.text = "<color=#96FF97FF>" + gamedata.nowGuai + " / " + gamedata.gamevictory.shibai + "</color>";
        // The colour steps by the ratio of nowGuai to shibai: below 0.5 is green, 0.5 up to 0.8 is
        // yellow, and 0.8 or above is red. For example, 40 of 50 gives 0.8, so the text turns red
        // and the alarm shows. The float cast keeps the division from being integer division.
        if ((float)gamedata.nowGuai / gamedata.gamevictory.shibai >= 0.5f)
        {
            nowguai.text = "<color=yellow>" + gamedata.nowGuai + " / " + gamedata.gamevictory.shibai + "</color>";
        }
        // This check runs after the yellow one, so red overrides it. The else hides the alarm
        // whenever the ratio falls back below 0.8.
        if ((float)gamedata.nowGuai / gamedata.gamevictory.shibai >= 0.8f)
        {
            nowguai.text = "<color=red>" + gamedata.nowGuai + " / " + gamedata.gamevictory.shibai + "</color>";
            jingbaoqi.SetActive(true);
        }
        else
        {
            jingbaoqi.SetActive(false);
        }
    }
    public void ui_new_dieguai()                //死亡怪物
    {
        dieguai.text = string.Empty + gamedata.dieGuai + "只";
    }
    public void uitext_new_time(string i)                      //时间
    {
        time.text = i;
    }
    public void uitext_bo(int i)                //波数
    {
        bo.text = string.Empty + i + "波";
    }

    /// <summary>
    /// 顶部提示信息
    /// </summary>
    public void top_tishi(string str, Color co)     
    {
        // Spawns the hint prefab through GameData's chu_GameObject at a fixed screen position,
        // then parents it to the canvas so it renders with the UI.
        GameObject o = GameData.gamedata.chu_GameObject(Top_Tishi, new Vector3(960, 910, 0), default(Quaternion));
        o.transform.SetParent(can);
        Text t = o.GetComponent<Text>();
        t.color = co;
        t.text = str;
    }

    public void uinew_tarenkou()        //刷新腾出人口
    {
        ta_renkou.text = "<color=#96FF97FF>" + gamedata.ta_renkou_now + " / " + gamedata.ta_renkou_max + "</color>";
        // Uses the same green, yellow and red thresholds as the monster counter, but shows no
        // alarm.
        if ((float)gamedata.ta_renkou_now / gamedata.ta_renkou_max >= 0.5f)
        {
            ta_renkou.text = "<color=yellow>" + gamedata.ta_renkou_now + " / " + gamedata.ta_renkou_max + "</color>";
        }
        if ((float)gamedata.ta_renkou_now / gamedata.ta_renkou_max >= 0.8f)
        {
            ta_renkou.text = "<color=red>" + gamedata.ta_renkou_now + " / " + gamedata.ta_renkou_max + "</color>";
        }
    }

    public void ui_nandu()
    {
        string str = string.Empty;
        if (TD_static.Static_duoguai)
        {
            // In multi-monster mode, a suffix with TD_static.guai_shu_chuguai is appended to the
            // difficulty name.
            str = "多" + TD_static.guai_shu_chuguai + "";
        }
        // Only values 0, 1 and 2 are handled; any other nandu leaves the label's text and colour
        // unchanged.
        switch (gamedata.gamechuguai.nandu)
        {
            case 0:
                nandu.text = "简单" + str;
                nandu.color = Color.green;
                break;
            case 1:
                nandu.text = "普通" + str;
                nandu.color = Color.white;
                break;
            case 2:
                nandu.text = "困难" + str;
                nandu.color = Color.red;
                break;
        }
    }

    int danwei_jiage          //单位价格
    {
        // Each point of TD_static.danwei_jiage takes 2% off the base of 300, and the result is
        // truncated to int. For example, 5 points give 300*0.9 = 270.
        get { return (int)(300.0f * (1 - TD_static.danwei_jiage * 0.02f)); }
    }

    //购买腾出人口
    public void click_goumai_renkou()
    {
        // The price rises linearly with past purchases: base*(1+bought). With a base of 300 and 2
        // bought, the next one costs 900.
        int jiage = danwei_jiage + gamedata.ta_renkou_goumai * danwei_jiage;
        if (gamedata.money >= jiage)
        {
            top_tishi("增加单位1！！", Color.green);
            gamedata.gamesource.playsource(2, 1, 2.5f);
            // The max and the purchase count are raised together, so the next price is one base
            // step higher.
            gamedata.ta_renkou_max++;
            gamedata.ta_renkou_goumai++;
            gamedata.money -= jiage;
        }
        else
        {
            top_tishi("购买失败！！你铜币不足" + jiage, Color.red);
            gamedata.gamesource.playsource(1, 1, 2.5f);
        }
        // The refresh runs in both branches so that the price and counts shown stay current.
        ui_new();
    }

    public void ui_renkou_jiage()
    {
        // Uses the same formula as click_goumai_renkou, so the label shows the price of the next
        // purchase.
        ta_renkou_goumai_text.text = danwei_jiage + gamedata.ta_renkou_goumai * danwei_jiage + string.Empty;

    }

    public void out_wujin()
    {
        // Hides the endless button, clears the loop flag on gamevictory, and passes 3 and the
        // death count to tijiaorenwu.
        button_wujin.gameObject.SetActive(false);
        gamedata.gamevictory.xunhuan_open = false;
        gamedata.gamevictory.tijiaorenwu(3, gamedata.dieGuai);
    }

    public void ui_dianliang()
    {
        // The power labels appear only when max_dian has entries. The current value is truncated
        // to int, while the charge rate keeps two decimals.
        if (gamedata.max_dian.Count > 0)
        {
            Dian.gameObject.SetActive(true);
            ChongDian.gameObject.SetActive(true);
            Dian.text = (int)gamedata.Now_DianLiang + " / " + gamedata.Max_DianLiang;
            ChongDian.text = "+" + gamedata.Max_CDianLiang.ToString("0.00");
        }
        else
        {
            Dian.gameObject.SetActive(false);
            ChongDian.gameObject.SetActive(false);
        }
    }


}
