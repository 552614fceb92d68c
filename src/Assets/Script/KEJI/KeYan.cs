/*
 * Drives one research row: it joins a keji definition with the player's saved record and runs the
 * upgrade button. tianxie looks up the saved record by name, hides the row when its category is
 * not the panel's current ta_fl, colours the level pips and works out the price. It then applies
 * the max-level state and then the two lock states, so a later lock state overrides the button
 * text set earlier. button_shengji reloads the save, re-renders, charges the currency picked by
 * huobi, raises or creates the saved record, saves, plays a sound and asks KEJISHU to recount
 * every row.
 */
using SaveData;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KeYan : MonoBehaviour
{
    /// <summary>
    /// Set by newstart; tianxie reads kjs.ta_fl, so newstart must run before any tianxie call on a
    /// row with a keji.
    /// </summary>
    private KEJISHU kjs;

    [SerializeField]
    private Text UI_KeYan_name;//科研名字
    [SerializeField]
    private Text UI_miaoshu;//科研说明
    [SerializeField]
    private List<Image> UI_dengji;//封级颜色的显示
    [SerializeField]
    private Text UI_money;//所需货币
    [SerializeField]
    private Image UI_huobi;//使用货币模式
    [SerializeField]
    private Sprite ziyuan_huobi_keyanbi;//科研币
    [SerializeField]
    private Sprite ziyuan_huobi_gamebi;//雪莱币
    [SerializeField]
    private Button UI_button;//按钮
    [SerializeField]
    private Text UI_button_text;//按钮文本
    [SerializeField]
    private Image UI_Image;//整体色

    public keji keji;
    /// <summary>
    /// Saved record found by name on each tianxie; null means this research has never been bought.
    /// </summary>
    public keji save_keji;

    public void newstart(keji keji, KEJISHU kjs)
    {
        this.keji = keji;
        this.kjs = kjs;
        tianxie();
    }
    public void tianxie()
    {
        if (keji == null)
        {
            return;
        }
        save_keji = TD_static.chaxun_static_keji(keji.name);

        bool Issave;//判断是否为新科技
        if (save_keji == null)
            Issave = false;
        else
            Issave = true;

        //非同类，冻结退出
        if (kjs.ta_fl != keji.ta_fl)
        {
            // Only hides the row and keeps filling it; the row is shown again by
            // KEJISHU.button_KEJISHU_open when its category is chosen.
            gameObject.SetActive(false);
        }

        UI_KeYan_name.text = keji.name;
        UI_miaoshu.text = keji.miaoshu;
        // Pips from keji.nowji onward are hidden, then the first maxji are shown again, so maxji
        // must not exceed UI_dengji.Count.
        for (int i = keji.nowji; i < UI_dengji.Count; i++)
        {
            UI_dengji[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < keji.maxji; i++)
        {
            UI_dengji[i].gameObject.SetActive(true);
            UI_dengji[i].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            // Example: maxji 5 with a saved level of 2 colours pips 0 and 1 orange and pips 2 to 4
            // grey.
            if (Issave && i + 1 <= save_keji.nowji)
                UI_dengji[i].color = new Color(1f, 0.5f, 0f, 1f);
        }

        if (keji.huobi)
            UI_huobi.sprite = ziyuan_huobi_keyanbi;
        else
            UI_huobi.sprite = ziyuan_huobi_gamebi;

        int xxbi = keji.newmoney;
        //因存档结构原因，使用乘法
        if (Issave)
            xxbi = (int)(keji.newmoney + keji.newmoney * keji.double_money * save_keji.nowji);
        UI_money.text = xxbi + string.Empty;

        // The row is redrawn many times, so the default upgradable look is restored before the
        // state checks below.
        UI_button.interactable = true;
        UI_button_text.text = "升级";
        UI_button_text.color = Color.red;
        UI_Image.color = new Color(0f, 0.5f, 1f, 1f);
        //是否满级
        if (Issave && keji.maxji <= save_keji.nowji)
        {
            UI_button.interactable = false;
            UI_button_text.text = "满级";
            UI_button_text.color = Color.green;
            UI_money.text = "满级";
            UI_Image.color = new Color(1f, 0.5f, 0f, 1f);
        }
        //是否解锁相应图片
        if (keji.IS_suo && !TD_static.ta_suo(keji.ta_fl))
        {
            UI_button.interactable = false;
            UI_button_text.text = "未解锁";
            UI_button_text.color = Color.gray;
            UI_Image.color = Color.gray;
        }
        //是否需要科技配合解锁
        if (keji.name_suo != string.Empty && !TD_static.UP_suo(keji.name_suo))
        {
            UI_button.interactable = false;
            UI_button_text.text = "未解锁";
            UI_button_text.color = Color.gray;
            UI_Image.color = Color.gray;
            // The description was reset from keji.miaoshu above, so this suffix is not repeated
            // across refreshes.
            UI_miaoshu.text += " (需先解锁：" + keji.name_suo + ")";
        }
    }
    //按钮执行
    public void button_shengji()
    {
        // Reloads the save and re-renders before charging, so save_keji and the price are worked
        // out again at click time.
        TD_static.Load_GAMESAVEDATA();
        tianxie();

        int xxbi = keji.newmoney;
        // Without a save record the starting level is the definition's nowji.
        int now = keji.nowji;
        if (save_keji != null)
        {
            xxbi = (int)(keji.newmoney + keji.newmoney * keji.double_money * save_keji.nowji);
            now = save_keji.nowji;
        }

        if (keji.huobi)//科研币
        {
            // Both the level cap and the balance must pass; otherwise only the failure sound plays
            // and nothing changes.
            if (now < keji.maxji && TD_static.static_GAMEDATASAVE.keyanbi >= xxbi)
            {
                TD_static.static_GAMEDATASAVE.keyanbi -= xxbi;
                now++;
                if (save_keji != null)
                {
                    save_keji.nowji++;
                }
                else
                {
                    // The first purchase adds a new record at level 1 carrying the name and
                    // category.
                    keji xdj = new keji();
                    xdj.name = keji.name;
                    xdj.nowji = 1;
                    xdj.ta_fl = keji.ta_fl;
                    TD_static.static_GAMEDATASAVE.kejishu.Add(xdj);
                }
                // Saves right after the change and before the sound.
                TD_static.Save_GAMEDATASAVE();
                GameStart.gamestart.shengyin_1.Play();
            }
            else
            {
                GameStart.gamestart.shengyin_2.Play();
            }
        }
        else//雪莱币
        {
            // Same path as above, but it checks and charges gamebi.
            if (now < keji.maxji && TD_static.static_GAMEDATASAVE.gamebi >= xxbi)
            {
                TD_static.static_GAMEDATASAVE.gamebi -= xxbi;
                now++;
                if (save_keji != null)
                {
                    save_keji.nowji++;
                }
                else
                {
                    keji xdj = new keji();
                    xdj.name = keji.name;
                    xdj.nowji = 1;
                    TD_static.static_GAMEDATASAVE.kejishu.Add(xdj);
                }
                TD_static.Save_GAMEDATASAVE();
                GameStart.gamestart.shengyin_1.Play();
            }
            else
            {
                GameStart.gamestart.shengyin_2.Play();
            }
        }
        // ALL_new calls tianxie on every row, this one included, so the new level and the badge
        // counts show at once.
        kjs.ALL_new();
    }
}
