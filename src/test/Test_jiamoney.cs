/*
 * jiamoney adds 1,000,000 money and refreshes the top-bar display; xiancheng has an empty body.
 */
using UnityEngine;

public class Test_jiamoney : MonoBehaviour
{
    public void jiamoney()
    {
        GameData.gamedata.money += 1000000;
        GameData.gamedata.ui_top.ui_new_money();
    }
    public void xiancheng()
    {
    }
}
