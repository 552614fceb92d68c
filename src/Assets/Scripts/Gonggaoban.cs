/*
 * The gg coroutine downloads an announcement title and body for the current TD_static.game_bb,
 * using separate PC pages on the Windows player. Only when both downloads succeed does it fill the
 * texts, show the panel and play a sound. Holding the left mouse button outside UI hides the
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Gonggaoban : MonoBehaviour
{
    [SerializeField]
    private Text biaoti;
    [SerializeField]
    private Text neirong;

    public IEnumerator gg()
    {
        string nr_ = "http://www.game-server.example/KHD/gg/" + TD_static.game_bb + "/gonggao_nr.html";
        string bt_ = "http://www.game-server.example/KHD/gg/" + TD_static.game_bb + "/gonggao_bt.html";

        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            nr_ = "http://www.game-server.example/KHD/gg/" + TD_static.game_bb + "/gonggao_nr_PC.html";
            bt_ = "http://www.game-server.example/KHD/gg/" + TD_static.game_bb + "/gonggao_bt_PC.html";
        }
        

        // Both requests start before either is awaited, so they download in parallel.
        WWW nr = new WWW(nr_);
        WWW bt = new WWW(bt_);

        yield return nr;
        yield return bt;
        if (nr.error == null && bt.error == null)
        {
            biaoti.text = bt.text;
            neirong.text = nr.text;
            // Turns each literal backslash-n in the body into a real line break.
            neirong.text = neirong.text.Replace("\\n", "\n");
            gameObject.SetActive(true);

            if(GameStart.gamestart != null)
            {
                GameStart.gamestart.shengyin_3.Play();
            }
        }
        nr.Dispose();
        bt.Dispose();
        AssetBundle.UnloadAllAssetBundles(false);
    }

    private void Update()
    {
        if (Input.GetMouseButton(0))
        {
            if (!TD_static.IsUi())
            {
                gameObject.SetActive(false);
            }
        }
    }
}
