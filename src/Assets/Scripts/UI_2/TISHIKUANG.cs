/*
 * A tooltip panel: da_tishi fills the title and body and shows the panel, optionally with a tech
 * entry and its upgrade button. A left click that is not on UI hides the panel and drops the tech
 * reference. on_button_keji spends money to raise the tech by one level and refreshes the labels,
 * or shows a not-enough-coins message.
 */
using UnityEngine;
using UnityEngine.UI;

public class TISHIKUANG : MonoBehaviour
{
    public Text biaoti;
    public Text neirong;    //注意替换成换行符\n
    public Button button_keji;
    public Text text_keji_name;
    public Text text_keji_dj;
    public string tishi;
    public Game_Keji gamekeji;
    // Update is called once per frame
    void Update()
    {
        // Clicks over UI are ignored so that pressing the panel's own button does not close it.
        if(Input.GetMouseButtonDown(0)&& !TD_static.IsUi())
        {
            gameObject.SetActive(false);
            gamekeji = null;
        }
    }
    public void da_tishi(string bt,string nr,Color bt_ys,Game_Keji gamekeji)
    {
        biaoti.text = bt;
        neirong.text = nr;
        // Content stored with a literal backslash-n pair is turned into real line breaks here.
        neirong.text = neirong.text.Replace("\\n", "\n");
        biaoti.color = bt_ys;
        gameObject.SetActive(true);

        if (gamekeji != null)
        {
            this.gamekeji = gamekeji;
            //科技升级
            if (gamekeji.keji_now < gamekeji.keji_max)
            {
                // Shows the next level, e.g. keji_now 2 gives "name_3"; its price comes from
                // now_money.
                text_keji_name.text = gamekeji.keji_name+"_"+(gamekeji.keji_now+1);
                text_keji_dj.text = gamekeji.now_money + string.Empty;
            }
            else
            {
                text_keji_name.text = gamekeji.keji_name + "_满";
                text_keji_dj.text = "/";
            }
            //未学习科技提示
            tishi = gamekeji.keji_ms;
            //最大科技等级大于0级且不是基地的正常科技才可以升级
            if (gamekeji.keji_max != 0 && gamekeji.keji_name != "基地")
            {
                button_keji.gameObject.SetActive(true);
            }
            else
            {
                button_keji.gameObject.SetActive(false);
            }
        }
        else
        {
            button_keji.gameObject.SetActive(false);
            this.gamekeji = null;
        }
    }
    public void on_button_keji()
    {

        if (gamekeji != null)
        {
            //钱够才可以升级
            if (GameData.gamedata.money >= gamekeji.now_money)
            {
                if (gamekeji.keji_now < gamekeji.keji_max)
                {
                    // Money is deducted before the level rises, so the price labels below read
                    // now_money after the increment.
                    GameData.gamedata.money -= gamekeji.now_money;
                    gamekeji.keji_now++;
                    GameData.gamedata.ui_top.ui_new_money();
                    GameData.gamedata.ui_top.top_tishi("升级-" + gamekeji.keji_name + "!", Color.yellow);
                    GameData.gamedata.gamesource.playsource(10, 0.5f, 1.5f);
                    //升级后刷新
                    if (gamekeji != null)
                    {
                        if (gamekeji.keji_now < gamekeji.keji_max)
                        {
                            text_keji_name.text = gamekeji.keji_name +"_"+ (gamekeji.keji_now + 1);
                            text_keji_dj.text = gamekeji.now_money+string.Empty;
                        }
                        else
                        {
                            text_keji_name.text = gamekeji.keji_name + "_满";
                            text_keji_dj.text = "/";
                        }
                        tishi = gamekeji.keji_ms;
                    }
                }
            }
            else
            {
                GameData.gamedata.ui_top.top_tishi("不够铜币升级科技!", Color.red);
                GameData.gamedata.gamesource.playsource(1, 0.5f, 1f);
            }
        }

    }
}
