/*
 * Shows a bonus summary panel while the pointer is held down and hides it on release. Each bonus
 * line appears only when its GameData list has entries, and values multiplied by 100 read as
 * percents.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Ui_ZhongJi : MonoBehaviour, IPointerDownHandler,IPointerUpHandler {
    public GameObject UI_obj;
    public Text UI;

    public void OnPointerDown(PointerEventData eventData)
    {
        string t_str = "所有塔加成" + ("\\n");
        if (GameData.gamedata.Gs_xstc.Count > 0)
            t_str += "\\n迅速填充:换弹速度+" + GameData.gamedata.xstc_jc * 100 + "%";
        if (GameData.gamedata.Gs_dyck.Count > 0)
            t_str += "\\n弹药仓库:最大弹仓+" + GameData.gamedata.dyck_jc*100 + "% (最少+1)";
        if (GameData.gamedata.Gs_cyjx.Count > 0)
            t_str += "\\n超越极限:最大等级" + GameData.gamedata.cyjx_jc+ " (最少+1)";

        UI.text = t_str;
        // The literal backslash-n pairs built above are turned into real line breaks here.
        UI.text = UI.text.Replace("\\n", "\n");
        UI_obj.gameObject.SetActive(true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        UI_obj.gameObject.SetActive(false);
    }
}
