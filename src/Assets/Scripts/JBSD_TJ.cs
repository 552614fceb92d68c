using System.Collections.Generic;
using UnityEngine;
public class JBSD_TJ : MonoBehaviour
{
    private void OnEnable()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Dictionary<string, string> a = new Dictionary<string, string>();

            string dd = TD_static.static_GAMEDATASAVE.user_name + ";累计金=" + TD_static.static_GAMEDATASAVE.zj_jinbi + ";累计银=" + TD_static.static_GAMEDATASAVE.zj_yinbi;

            a.Add("GAME_MONEY", dd);
        }
    }
    
}
