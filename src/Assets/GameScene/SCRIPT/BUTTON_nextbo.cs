/*
 * Click handler: sets the wave spawner's start flag, then hides this button.
 */
using UnityEngine;

//开始出怪按钮
public class BUTTON_nextbo : MonoBehaviour
{
    public void button_start()
    {
        GameData.gamedata.gamechuguai.game_start = true;
        gameObject.SetActive(false);
    }
}
