/*
 * On pointer enter, shows the zhuxi tooltip with entry buff_i of UI_Diren.buff_text_zhuxi; buff_i
 * must be a valid index there.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class on_zhuxi_Diren_buff : MonoBehaviour, IPointerEnterHandler
{
    [SerializeField]
    private UI_Diren ui_diren;
    [SerializeField]
    private zhuxi zhuxi;
    [SerializeField]
    private int buff_i;
    public void OnPointerEnter(PointerEventData eventData)
    {
        zhuxi.gameObject.SetActive(true);
        diren_buff();
    }
    //显示buff提示
    public void diren_buff()
    {
        zhuxi.NEW(ui_diren.buff_text_zhuxi[buff_i], Color.white);
    }
}
