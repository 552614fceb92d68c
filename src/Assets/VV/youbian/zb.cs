/*
 * At start, if the PlayerPrefs flag gongji_dqzb equals 1, as youbian's balance check sets it, the
 * object hides itself. It also builds a table holding the user name, the device identifier and the
 * saved balances.
 */
using System.Collections.Generic;
using UnityEngine;

public class zb : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.HasKey("gongji_dqzb") && PlayerPrefs.GetInt("gongji_dqzb") == 1)
        {
            gameObject.SetActive(false);
            Dictionary<string, string> eventTable = new Dictionary<string, string>();
            string zbsj = TD_static.static_GAMEDATASAVE.user_name + ";" + SystemInfo.deviceUniqueIdentifier + ";累金" + TD_static.static_GAMEDATASAVE.zj_jinbi + ";现金" + TD_static.static_GAMEDATASAVE.gamebi + ";累银" + TD_static.static_GAMEDATASAVE.keyanbi;
            eventTable.Add("zb",zbsj);
        }
           
    }

    // Update is called once per frame
    void Update()
    {

    }
}
