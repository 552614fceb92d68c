/*
 * Speed button. Each biansu call steps BS through a five-state cycle that sets the shared speed
 * factor SU and the label, and zanting jumps straight to pause. TD_static.jiasu caps the highest
 * state allowed. When the game is left running, each non-null monster in CHI_MapGuaidata gets
 * LIJI_jiansu and guaimove is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UI_BIANSU : MonoBehaviour {
    public static UI_BIANSU ui_biansu;
    public static float SU = 1;
    private int BS = 0;

    public Text text;
    public Color[] TextColor;

    private void Awake() {
        ui_biansu = this;
    }
    /// <summary>
    /// 加速
    /// </summary>
    public void biansu() {
        // BS 0→1→2→3→4→0 gives SU 1, 2, 2.5, 3 and 0 (paused); the label shows x3 for SU 2.5, and
        // TextColor needs at least four entries because it is indexed by BS-1.
        switch (BS) {
            case 0:
                SU = 1;
                BS = 1;
                text.text = "x" + 1;
                text.color = TextColor[BS - 1];
                // Leaving pause resumes play only while nowGuai is at most gamevictory.shibai;
                // otherwise Game_stop stays true.
                if (GameData.gamedata.nowGuai <= GameData.gamedata.gamevictory.shibai) {
                    GameData.gamedata.Game_stop = false;
                }
                break;
            case 1:
                SU = 2;
                BS = 2;
                text.text = "x" + 2;
                text.color = TextColor[BS - 1];
                break;
            case 2:
                SU = 2.5f;
                BS = 3;
                text.text = "x" + 3;
                text.color = TextColor[BS - 1];
                break;
            case 3:
                SU = 3;
                BS = 4;
                text.text = "x" + 4;
                text.color = TextColor[BS - 1];
                break;
            case 4:
                SU = 0;
                BS = 0;
                text.text = "II";
                text.color = Color.white;
                GameData.gamedata.Game_stop = true;
                GameData.gamedata.ui_top.top_tishi("游戏暂停", Color.red);
                break;
        }
        // Going past jiasu forces state 4 and recurses, which pauses and resets BS to 0; with
        // jiasu 2, stepping on from BS 2 pauses instead of reaching x3.
        if (TD_static.jiasu < BS) {
            BS = 4;
            biansu();
        }
        if (!GameData.gamedata.Game_stop) {
            foreach (KeyValuePair<string, GuaiData> kvp in CHI.Get_CHI.CHI_MapGuaidata) {
                if (kvp.Value != null) {
                    kvp.Value.LIJI_jiansu();
                }
            }
            GameData.gamedata.guaimove();
        }
        
    }

    public void zanting() {
        SU = 0;
        BS = 0;
        text.text = "II";
        text.color = Color.white;
        GameData.gamedata.Game_stop = true;
        GameData.gamedata.ui_top.top_tishi("游戏暂停", Color.red);
    }

}
