/*
 * True only when the stored HUAZHI value is exactly 2.
 */
using UnityEngine;

//省电模式:画质设为最低(HUAZHI=2)时少放特效
public static class FPS
{
    public static bool fps_open()
    {
        return PlayerPrefs.GetInt("HUAZHI") == 2;
    }
}
