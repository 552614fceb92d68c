/*
 * On pointer enter, shows the zhuxi tooltip with the description of UI_SHENGJI.zd_jineng at index
 * zd_jineng, which must be in range.
 */
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// 专业技能
/// </summary>
public class on_zhuxi_zdJineng : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public UI_SHENGJI SHENGJI;
    public zhuxi zhuxi;
    public int zd_jineng;
    public void OnPointerEnter(PointerEventData eventData)
    {
        zhuxi.gameObject.SetActive(true);
        jineng_miaoshu();
    }
    public void OnPointerExit(PointerEventData eventData)
    {
    }
    void jineng_miaoshu()
    {
        zhuxi.NEW(SHENGJI.zd_jineng[zd_jineng].get_jineng_miaoshu(), Color.white);
    }
}
