/*
 * Once per new wave, boosts the linked shield; boshu counts waves handled, so a repeat call within
 * a wave does nothing. At wave 3, gedang_now gains 10*3+10 = 40.
 */
using UnityEngine;

public class TU_16 : MonoBehaviour
{
    public Fangyuzhao fanghuzhao;
    public tu_16_shouji Tu16_shouji;
    public void meibo()
    {
        //新的一波
        if (fanghuzhao.boshu < GameData.gamedata.gamechuguai.now_bo)
        {
            fanghuzhao.gedang_now += 10 * GameData.gamedata.gamechuguai.now_bo + 10;
            fanghuzhao.poduen_jiangli += GameData.gamedata.gamechuguai.now_bo;
            fanghuzhao.texiao_.SetActive(true);
            fanghuzhao.boshu++;//增加
        }
    }
}
