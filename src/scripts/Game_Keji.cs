/*
 * Unity component made only of public fields: two strings, three ints and a JiDi_ui reference.
 */
using UnityEngine;

//局内科技(基地血量也是)
public class Game_Keji : MonoBehaviour
{
    public string keji_name;
    public string keji_ms;
    public int keji_now;
    public int keji_max;
    public int now_money;//升级价格
    public JiDi_ui jidi_ui;
}
