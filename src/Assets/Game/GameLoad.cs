/*
 * Loads a game scene asynchronously while showing a percentage on StartUi_Dow. load() resumes from
 * a saved battle and New_Game starts a fresh one. Both start the loading coroutine, which holds
 * scene activation. Update then walks the shown percentage up by one per frame and activates the
 * scene once it reaches 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameLoad : MonoBehaviour
{

    private StartUi_Dow ui_dow;
    private AsyncOperation async;
    /// <summary>
    /// process is never read. nowProcess is the percentage currently shown and only ever grows.
    /// </summary>
    private int process, nowProcess;
    void Awake()
    {
        ui_dow = GetComponent<StartUi_Dow>();
    }

    // Update is called once per frame
    void Update()
    {
        //显示百分比的过程
        if (async == null)
        {
            return;
        }
        int value;
        // With allowSceneActivation false, Unity holds progress at 0.9. So anything from 0.9
        // upward counts as 100, or the bar would stop at 90. For example, progress 0.45 gives a
        // target of 45.
        if (async.progress < 0.9f)
        {
            value = (int)(async.progress * 100);
        }
        else
        {
            value = 100;
        }

        // One step per frame means at least 100 frames before activation, even if the load
        // finishes at once.
        if (nowProcess < value)
        {
            nowProcess += 1;
        }

        ui_dow.loading_text.text = "正在加载...." + nowProcess + "%";

        // Activation is released only here, so the new scene appears after the shown count has
        // reached 100.
        if (nowProcess == 100)
        {
            async.allowSceneActivation = true;
        }
    }
    public void load()
    {
        // Without a saved battle under this key the call does nothing, and the loading UI stays
        // hidden.
        if (PlayerPrefs.HasKey(TD_static.gameid + "zhandou_save"))
        {
            SAVE save = (SAVE)IOHelper.GetData(TD_static.gameid + "zhandou_save", typeof(SAVE));
            int map = save.map;
            // If either saved value is 0, both are replaced with 6 and 5 rather than mixing a
            // saved value with a default.
            if (save.zz1 != 0 && save.zz2 != 0)
            {
                TD_static.zz1 = save.zz1;
                TD_static.zz2 = save.zz2;
            }
            else
            {
                TD_static.zz1 = 6;
                TD_static.zz2 = 5;
            }
            StartCoroutine(loading(map));
            TD_static.IS_load = true;
            ui_dow.loading_wawa.SetActive(true);
            ui_dow.button_Close();
        }
    }

    public void New_Game(int map, int nandu)
    {
        // The coroutine sets async on its first step, so Update starts tracking it from the next
        // frame.
        StartCoroutine(loading(map));
        TD_static.IS_load = false;
        TD_static.nandu = nandu;
        TD_static.ZD_CS = TD_static.static_GAMEDATASAVE.ZD_S + 1;
        ui_dow.loading_wawa.SetActive(true);
        ui_dow.windows_Close();
        ui_dow.button_Close();
    }

    IEnumerator loading(int map)
    {
        async = SceneManager.LoadSceneAsync(map);
        async.allowSceneActivation = false;
        yield return async;
    }
}
