/*
 * Sell button with a two-click confirm: the first click cancels any pending upgrade choice on
 * ui_shengji and highlights itself, and the second sells ui_shengji.tadata and closes the windows.
 */
using UnityEngine;
using UnityEngine.UI;
public class BUTTON_chushou : MonoBehaviour {
    public UI_SHENGJI ui_shengji;
    public bool is_button;
    
    public Image img;
    public Color button_0;
    public Color button_1;
    public void chushou() {
        if (is_button) {
            chushou_shijian();
            is_button = false;
            img.color = button_0;
            GameData.gamedata.gamectrl.Close_Allwin();
        } else {
            ui_shengji.button_fencha_shengji_quxiao();
            is_button = true;
            img.color = button_1;
        }
    }

    void chushou_shijian() {
        // The refund is half of maichu_money, rounded down by integer division, plus
        // maichu_money_you; for example, 150 and 20 give 75 + 20 = 95.
        GameData.gamedata.money+= ui_shengji.tadata.maichu_money/2+ui_shengji.tadata.maichu_money_you;
        GameData.gamedata.ta_renkou_now -= ui_shengji.tadata.renkou;
        GameData.gamedata.ui_top.ui_new();
        GameData.gamedata.gamesource.playsource(2, 1f, 0.5f);
        DIJI _d = ui_shengji.tadata.diji.GetComponent<DIJI>();
        _d.tadata = null;
        _d.g_jianzhu.pp();
        ui_shengji.tadata.diji.SetActive(true);
        Destroy(ui_shengji.tadata.gameObject);
    }
}
