/*
 * Downloads a tip list once and cycles through it, showing one tip every XH_TIME seconds. The
 * response is split on '|' into tishi. Update does nothing until that array exists, then shows the
 * entry at jd, colouring even indices cyan and odd ones white. jd wraps to 0 after the last tip.
 * If the download fails, the object is deactivated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class XiaoTiShi : MonoBehaviour {
    public Text tishi_text;
    string[] tishi;
    public float XH_TIME;
    float t;
    int jd;

    private void Start()
    {
        StartCoroutine(dow_tishi());
    }

    private void Update()
    {
        if (t < 0)
        {
            if (tishi == null)
            {
                return;
            }
            if (jd >= tishi.Length)
            {
                jd = 0;
            }
            tishi_text.text = tishi[jd];
            if (jd % 2 == 0)
            {
                tishi_text.color = Color.cyan;
            }
            else
            {
                tishi_text.color = Color.white;
            }
            jd++;
            t = XH_TIME;
        }
        else
        {
            t -= Time.deltaTime;
        }
    }

    IEnumerator dow_tishi()
    {
        var w = "http://www.tipsgame.example/KHD/tishi/";
        WWW tishi_www = new WWW(w + "data.html"); 
        yield return tishi_www;
        if (tishi_www.error==null)
        {
            data_cj(tishi_www.text);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void data_cj(string shuju)
    {
        tishi = shuju.Split('|');
    }
}
