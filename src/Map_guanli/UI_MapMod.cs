using UnityEngine;
using UnityEngine.UI;

//地块操作窗口
public class UI_MapMod : MonoBehaviour
{
    /// <summary>
    /// Text fields shown in the tile operation window.
    /// </summary>
    public Text Biaoti;
    public Text Miaoshu;
    public UI_MapMod_Button[] Button;//0路障 1塔基1 2塔基2 3塔基4 4塔基6 5拆除
}
