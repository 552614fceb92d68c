/*
 * Unity component that only holds references to two Text labels, shuliang and money.
 */
using UnityEngine;
using UnityEngine.UI;

//地块操作按钮
public class UI_MapMod_Button : MonoBehaviour
{
    public Text shuliang;
    public Text money;
}
