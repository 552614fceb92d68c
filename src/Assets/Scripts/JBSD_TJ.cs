/*
 * When enabled on Android, builds a GAME_MONEY entry in a local dictionary from the saved user
 * name and the accumulated gold and silver totals.
 */
using System.Collections.Generic;
using UnityEngine;
public class JBSD_TJ : MonoBehaviour
{
    private void OnEnable()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Dictionary<string, string> tongji = new Dictionary<string, string>();

            string game_money = TD_static.static_GAMEDATASAVE.user_name + ";累计金=" + TD_static.static_GAMEDATASAVE.zj_jinbi + ";累计银=" + TD_static.static_GAMEDATASAVE.zj_yinbi;

            tongji.Add("GAME_MONEY", game_money);
        }
    }
    
}
