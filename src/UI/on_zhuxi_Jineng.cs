/*
 * On pointer enter, shows the zhuxi tooltip with the description of one skill of the tower open in
 * UI_SHENGJI. The skill is chosen by list and index.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class on_zhuxi_Jineng : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public UI_SHENGJI SHENGJI;
    public zhuxi zhuxi;
    public int beidong_sueiji;//0被动，1随机
    public int jineng;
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
        // 0 reads the beidong list and 1 the sueiji list, both at index jineng; other values leave
        // the tooltip with its earlier text.
        switch (beidong_sueiji)
        {
            case 0:
                zhuxi.NEW(SHENGJI.tadata.beidong[jineng].get_jineng_miaoshu(), Color.white);
                break;
            case 1:
                zhuxi.NEW(SHENGJI.tadata.sueiji[jineng].get_jineng_miaoshu(), Color.white);
                break;
        }
    }
}
