/*
 * Keeps GameData.gamedata.IS_Xuetiao true while the pointer is held down on this element and sets
 * it false on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class open_xuetiao : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public void OnPointerDown(PointerEventData eventData)//按住设置，松开关闭
    {
        GameData.gamedata.IS_Xuetiao = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        GameData.gamedata.IS_Xuetiao = false;
    }
}
