/*
 * Settings panel that mirrors toggles stored in PlayerPrefs as int keys, where 1 shows green and
 * any other value red. A missing key reads as 0, so a toggle shows as off until it is first
 * pressed. Start paints the icons, loads sensitivity and quality, sets the save label, and finally
 * calls GameData.gamedata.new_shezhi. Every toggle handler flips its key and calls Start again, so
 * Start is the panel's refresh rather than a one-time setup. Opening the panel also calls zanting
 * on UI_BIANSU.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using API;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_shezhi : MonoBehaviour {
    [SerializeField] Image texiao;
    [SerializeField] Image jingbao;
    [SerializeField] Image xuetiao;
    [SerializeField] Image shengyin;
    [SerializeField] Image jiadian;
    [SerializeField] Image jiadian_2;
    [SerializeField] Image yinle;//音乐
    [SerializeField] Text baocun;//存档
    [SerializeField] Dropdown huazhi;//画质
    [SerializeField] Slider mingan;//灵敏度

    void Start()
    {
        //特效判断
        if (PlayerPrefs.GetInt("IS_Texiao") == 1)
        {
            texiao.color = Color.green;
        }
        else
        {
            texiao.color = Color.red;
        }
        //警报判断
        if (PlayerPrefs.GetInt("IS_Jingbao") == 1)
        {
            jingbao.color = Color.green;
        }
        else
        {
            jingbao.color = Color.red;
        }
        //血条判断
        if (PlayerPrefs.GetInt("IS_Xuetiao") == 1)
        {
            xuetiao.color = Color.green;
        }
        else
        {
            xuetiao.color = Color.red;
        }
        //声音设置
        if (PlayerPrefs.GetInt("IS_Shengyin") == 1)
        {
            shengyin.color = Color.green;
        }
        else
        {
            shengyin.color = Color.red;
        }
        //音乐
        if (PlayerPrefs.GetInt("IS_Yinle") == 1)
        {
            yinle.color = Color.green;
        }
        else
        {
            yinle.color = Color.red;
        }
        //加点
        if (PlayerPrefs.GetInt("IS_Jiadian") == 1)
        {
            // Both jiadian icons turn green when the toggle is on. When it is off, the second icon
            // turns grey rather than red.
            jiadian.color = Color.green;
            jiadian_2.color = Color.green;
        }
        else
        {
            jiadian.color = Color.red;
            jiadian_2.color = Color.grey;
        }
        //灵敏度
        if (PlayerPrefs.HasKey("YIDONG_MINGAN"))
        {
            // The sensitivity goes into GameData.mingandu as well as the slider. With no stored
            // key, a default of 1.0 is written first.
            mingan.value = PlayerPrefs.GetFloat("YIDONG_MINGAN");
            GameData.gamedata.mingandu = mingan.value;
        }
        else
        {
            PlayerPrefs.SetFloat("YIDONG_MINGAN", 1.0f);
            mingan.value = 1.0f;
            GameData.gamedata.mingandu = mingan.value;
        }
        //画质
        if (PlayerPrefs.HasKey("HUAZHI"))
        {
            // With no HUAZHI key, the dropdown keeps its scene value and click_huazhi is not
            // called. A stored value outside 0 to 2 leaves the dropdown unchanged, but
            // click_huazhi still applies whatever it shows.
            switch (PlayerPrefs.GetInt("HUAZHI"))
            {
                case 0:
                    huazhi.value = 0;
                    break;
                case 1:
                    huazhi.value = 1;
                    break;
                case 2:
                    huazhi.value = 2;
                    break;
            }
            // click_huazhi also plays the click sound, so every Start call with a stored quality
            // plays it.
            click_huazhi();
        }
        //存档

        if (PlayerPrefs.HasKey(TD_static.gameid + "zhandou_save"))
        {
            // The save label shows the name from GameData.Load only when a key built from
            // TD_static.gameid plus a fixed suffix exists.
            baocun.text = GameData.gamedata.Load().name;
        }
        else
        {
            baocun.text = "暂无存档";
        }
        // new_shezhi is called last, after all keys and the sensitivity have been applied.
        GameData.gamedata.new_shezhi();
    }
    public void button_shezhi()             //打开关闭设置页面
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        // Closing only hides the panel. Opening also calls zanting and re-runs Start so the panel
        // shows current values.
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            UI_BIANSU.ui_biansu.zanting();
            Start();
        }
    }
    public void button_texiao()             //特效开关按钮
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        // Every toggle handler below follows this shape: flip the key between 0 and 1, then re-run
        // Start to recolour the icons. Because a missing key reads as 0, the first press turns it
        // on.
        if (PlayerPrefs.GetInt("IS_Texiao") == 1)
        {

            PlayerPrefs.SetInt("IS_Texiao", 0);
        }
        else
        {

            PlayerPrefs.SetInt("IS_Texiao", 1);
        }
        Start();
    }
    public void button_jingbao()            //警报开关
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        if (PlayerPrefs.GetInt("IS_Jingbao") == 1)
        {

            PlayerPrefs.SetInt("IS_Jingbao", 0);
        }
        else
        {

            PlayerPrefs.SetInt("IS_Jingbao", 1);
        }
        Start();
    }
    public void button_xuetiao()            //血条开关
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        if (PlayerPrefs.GetInt("IS_Xuetiao") == 1)
        {

            PlayerPrefs.SetInt("IS_Xuetiao", 0);
        }
        else
        {

            PlayerPrefs.SetInt("IS_Xuetiao", 1);
        }
        Start();
    }
    public void button_shengyin()           //声音设置
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        if (PlayerPrefs.GetInt("IS_Shengyin") == 1)
        {

            PlayerPrefs.SetInt("IS_Shengyin", 0);
        }
        else
        {

            PlayerPrefs.SetInt("IS_Shengyin", 1);
        }
        Start();
    }
    public void button_yinle()               //音乐设置
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        if (PlayerPrefs.GetInt("IS_Yinle") == 1)
        {

            PlayerPrefs.SetInt("IS_Yinle", 0);
        }
        else
        {

            PlayerPrefs.SetInt("IS_Yinle", 1);
        }
        Start();
    }
    public void button_jiadian()              //加点开关
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        if (PlayerPrefs.GetInt("IS_Jiadian") == 1)
        {

            PlayerPrefs.SetInt("IS_Jiadian", 0);
        }
        else
        {

            PlayerPrefs.SetInt("IS_Jiadian", 1);
        }
        Start();
    }
    public void button_save()               //保存存档按钮
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        GameData.gamedata.now_save = true;
        // Start is invoked one second after now_save is set, so the save label is read again then
        // rather than at once.
        Invoke("Start", 1.0f);
    }
    public void button_return()             //返回按钮
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        // The time scale is set back to 1 before the scene at build index 1 is loaded.
        Time.timeScale = 1;
        StartCoroutine(loading());
    }
    public void click_huazhi()              //画质设置
    {
        GameData.gamedata.gamesource.playsource(8, 1, 1);
        // The dropdown index maps to a quality level: 0 gives level 5, 1 gives level 3, and 2
        // gives level 0. Each case stores the index in HUAZHI and sets a 60 fps target.
        switch (huazhi.value)
        {
            case 0:
                QualitySettings.SetQualityLevel(5);
                PlayerPrefs.SetInt("HUAZHI", 0);
                Application.targetFrameRate = 60;
                break;
            case 1:
                QualitySettings.SetQualityLevel(3);
                PlayerPrefs.SetInt("HUAZHI", 1);
                Application.targetFrameRate = 60;
                break;
            case 2:
                QualitySettings.SetQualityLevel(0);
                PlayerPrefs.SetInt("HUAZHI", 2);
                Application.targetFrameRate = 60;
                break;
        }
    }
    public void mingandu()                          //灵敏度
    {
        // The slider value is stored and pushed into GameData right away.
        PlayerPrefs.SetFloat("YIDONG_MINGAN", mingan.value);
        GameData.gamedata.mingandu = mingan.value;
    }

    IEnumerator loading()           //返回加载页面
    {
        // Loads build index 1 as a single scene, which replaces the current one; the coroutine
        // waits on the async operation.
        yield return SceneManager.LoadSceneAsync(1, LoadSceneMode.Single);
    }
}
