/*
 * Button hook that calls gamectrl.Close_Allwin on the shared game data.
 */
using UnityEngine;

public class CLOSE_WIN : MonoBehaviour {
    public void colse_windows() {
        GameData.gamedata.gamectrl.Close_Allwin();
    }
}
