/*
 * Shows a percentage while scene 1 loads in the background, and holds scene activation until the
 * counted progress reaches 100.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

    [SerializeField] private Text text_jindu;
    [SerializeField] private Button button_jindu;
    [SerializeField] private GameObject eve;
    private AsyncOperation async;
    private int nowProcess = 0;//当前进程
    void Start () {
	}
	
	void Update () {
    }

    private void async_Process()
    {
        if (async == null && nowProcess == 100)
        {
            return;
        }
        int toProgress;//下一进度
        // Unity stops reporting progress at 0.9 while activation is held, so any value from 0.9 up
        // is treated as 100.
        if (async.progress < 0.9f)//加载进度小于0.9时的正常加载
        {
            toProgress = (int)(async.progress * 100);
        }
        else
        {
            toProgress = 100;//直接补满
        }

        // The shown value climbs by at most one per call: with progress 0.45 and nowProcess 30 it
        // moves to 31, not 45.
        if (nowProcess < toProgress)
        {
            nowProcess++;
        }
        if (nowProcess < 100)
        {
            text_jindu.text = "正在加载中......   " + nowProcess + "%";
        }
        else
        {
            text_jindu.text = "... 登陆后进入游戏 ...";
            button_jindu.interactable = true;
        }

        if (nowProcess == 100)
        {
            async.allowSceneActivation = true;
        }
    }
    IEnumerator load_start()
    {
        async = SceneManager.LoadSceneAsync(1);
        async.allowSceneActivation = false;
        yield return async;
    }
}
