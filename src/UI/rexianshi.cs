/*
 * Coroutine that reads a custom parameter from game.Game, prints it and shows it in the text
 * object named test_jiqima_text. It then posts it with RE = 1 to a remote endpoint. The reply
 * decides whether this object stays active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
public class rexianshi : MonoBehaviour
{
    void Awake()
    {
    }
    IEnumerator re()
    {
        //热重载网址
        string url = "http://www.studio.example/KHD/RE/";
        string QDID = game.Game.getInstance().getCustomParam();
        print(QDID);
        Text test_text = GameObject.Find("test_jiqima_text").GetComponent<Text>();
        test_text.text = QDID;
        WWWForm form = new WWWForm();
        form.AddField("RE", 1);
        form.AddField("QDID", QDID);
        WWW www = new WWW(url, form);
        yield return www;
        // On a request error the active state is left as it was; otherwise only a reply of exactly
        // "1" hides the object, and any other reply shows it.
        if (www.error == null)
        {
            if (www.text == "1")
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
            print(www.text);
        }
        www.Dispose();
    }
}
