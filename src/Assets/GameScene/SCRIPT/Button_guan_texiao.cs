/*
 * guan_texiao flips one global display flag chosen by i: 1 toggles GameData.gamedata.IS_Xuetiao, 2
 * toggles IS_Texiao, and any other value changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class Button_guan_texiao : MonoBehaviour {
    public void guan_texiao(int i) {
        switch (i) {
            case 1://血条
                if (GameData.gamedata.IS_Xuetiao) {
                    GameData.gamedata.IS_Xuetiao = false;
                } else {
                    GameData.gamedata.IS_Xuetiao = true;
                }
                break;
            case 2://特效
                if (GameData.gamedata.IS_Texiao) {
                    GameData.gamedata.IS_Texiao = false;
                } else {
                    GameData.gamedata.IS_Texiao = true;
                }
                break;
        }
    }
}
