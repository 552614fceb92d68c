/*
 * On pointer enter, shows the shared zhuxi tooltip and fills it with one of seven UI_SHENGJI
 * description strings chosen by shuxing_no. Any other value shows the tooltip without calling NEW,
 * so it keeps its earlier text. The exit handler does nothing; the tooltip is not hidden here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// 文字影子
/// </summary>
public class onText : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public UI_SHENGJI SHENGJI;
    public zhuxi zhuxi;
    public int shuxing_no;//1攻击,2速度,3范围,4技能,5经验,6成长,7被动
    public void OnPointerEnter(PointerEventData eventData)
    {
        zhuxi.gameObject.SetActive(true);
        ifshuxing_on();
    }
    public void OnPointerExit(PointerEventData eventData)
    {
    }
    void ifshuxing_on()
    {
        switch (shuxing_no)
        {
            case 1:
                zhuxi.NEW(SHENGJI.xx_gongji, Color.white);
                break;
            case 2:
                zhuxi.NEW(SHENGJI.xx_sudu, Color.white);
                break;
            case 3:
                zhuxi.NEW(SHENGJI.xx_fanwei, Color.white);
                break;
            case 4:
                zhuxi.NEW(SHENGJI.xx_jineng, Color.white);
                break;
            case 5:
                zhuxi.NEW(SHENGJI.xx_exp, Color.white);
                break;
            case 6:
                zhuxi.NEW(SHENGJI.xx_chengzhang, Color.white);
                break;
            case 7:
                zhuxi.NEW(SHENGJI.xx_beidong, Color.white);
                break;
        }
    }
}
