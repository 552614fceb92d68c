/*
 * Shows this object's Game_Keji on screen. Awake registers it as the only entry of
 * GameData.gamedata.game_keji and seeds keji_now from the map manager, so Map_guanli.Awake_ must
 * run first.
 */
using UnityEngine;
using UnityEngine.UI;
public class JiDi_ui : MonoBehaviour
{
    public Image img;
    public Text text;
    public Game_Keji gamekeji;
    private void Awake()
    {
        gamekeji = GetComponent<Game_Keji>();
        GameData.gamedata.game_keji = new Game_Keji[] { gamekeji };
        gamekeji.keji_now = GameData.gamedata.MapGuanli.game_keji_jidi;
    }
    public void update_jidiui(int max,int now)
    {
        img.fillAmount = (float)now / max;
        text.text = now+"";
    }

    void Start()
    {
        update_jidiui(gamekeji.keji_max, gamekeji.keji_now);
    }
}
