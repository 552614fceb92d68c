/*
 * On start, registers itself as the ads listener for AdsExternalCall and begins loading an ad.
 * Each callback message is parsed into key-value pairs. Known codes set the matching GuangGao
 * flags and append a marker to a text object found by name. button_gg asks GuangGao to show ad 1.
 */
using System.Collections.Generic;
using UnityEngine;
using game;
using UnityEngine.UI;

public class test_GG : MonoBehaviour
{
    public Text text_s;
    public Text text_x;
    void Start()
    {
        GameAds.getInstance().setListener(this, "AdsExternalCall");
        GuangGao.as_load();
    }

    void Update()
    {

    }

    /**
    * 监听广告响应事件
    */
    void AdsExternalCall(string msg)
    {
        Debug.Log("AdsExternalCall(" + msg + ")");
        // The message must hold "code" and "msg" keys; the dictionary indexer throws if a key is
        // absent, and ToInt32 throws on a non-numeric code.
        Dictionary<string, string> dic = GameUtil.stringToDictionary(msg);
        int code = System.Convert.ToInt32(dic["code"]);
        string desc = dic["msg"];

        switch (code)
        {
            case 40001://加载激励视频广告缓存完成
                GuangGao.IS_ads_load = true;
                t.text += "|41";
                break;
            case 40004://激励视频播放完成
                GuangGao.IS_ads_ok = true;
                t.text += "|44";
                break;
            case 40005://激励视频广告领取奖励
                GuangGao.IS_ads_jiangli = true;
                t.text += "|45";
                break;
            default:
                break;
        }
    }

    Text t
    {
        get
        {
            // Finds the object by name on every access, and fails if no object with that name is
            // active.
            return GameObject.Find("test_jiqima_text").GetComponent<Text>();
        }
    }
    public void button_gg()
    {
        GuangGao.guanggao(1);
    }
}
