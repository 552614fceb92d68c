/*
 * Name-entry form. It loads a word list from streaming assets and masks any listed word typed into
 * the field with asterisks. On submit, it writes the name into the save data. The word file is
 * split on the '、' separator. Until loading finishes, SentiWords is null and typed text is not
 * checked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class user_luru : MonoBehaviour {
    [SerializeField] InputField name_text;

    void Start()
    {
        StartCoroutine("LoadWWW");
        name_text.onValueChanged.AddListener(OnValueChanged);
    }
    private string[] SentiWords;
    IEnumerator LoadWWW()
    {
        WWW www;
        if (Application.platform == RuntimePlatform.Android)
        {
            www = new WWW(Application.streamingAssetsPath + "/MG_ziku.txt");
            print(Application.streamingAssetsPath);
        }
        else
        {
            www = new WWW("file://" + Application.streamingAssetsPath + "/MG_ziku.txt");
        }



        yield return www;

        if (!www.Equals(string.Empty) && !www.Equals(null))
        {
            SentiWords = www.text.Split('、');
        }
    }
    public void OnValueChanged(string t)
    {
        if (SentiWords == null) { return; }
        foreach (string word in SentiWords)
        {
            // Empty entries, such as one left by a trailing separator, are skipped. Each match
            // becomes one asterisk per character, so a 3-character word becomes three stars.
            if (t.Contains(word) && !word.Equals(string.Empty))
            {
                Debug.Log("包含敏感词汇:" + word + ",需要进行替换");
                string newValue = name_text.text;
                int length = word.ToCharArray().Length;
                string repalceWords = string.Empty;
                for (int i = 0; i < length; i++)
                {
                    repalceWords += "*";
                }
                Debug.Log(newValue.Replace(word, repalceWords));
                newValue = newValue.Replace(word, repalceWords);
                name_text.text = newValue;
            }
        }
    }

    public void click_luru_user()
    {
        // Names must be 1 to 7 characters long; otherwise a hint is shown and nothing is saved.
        if (name_text.text.Length > 7 || name_text.text.Length <= 0)
        {
            GameStart.gamestart.tishi.win_text("提示", "称号长度(7)并不能为空！");
            return;
        }
        // The save is loaded first; only the name and the is_name flag are changed before it is
        // written back.
        TD_static.Load_GAMESAVEDATA();
        TD_static.static_GAMEDATASAVE.user_name = name_text.text;
        TD_static.static_GAMEDATASAVE.is_name = true;
        TD_static.Save_GAMEDATASAVE();
        // If pxb exists and IS_JILU is set, jl_pxb is started on GameStart and the form closes. If
        // pxb exists but IS_JILU is false, the form is left as it is. With no pxb, the form just
        // closes.
        if (TD_static.pxb != null)
        {
            if (TD_static.pxb.IS_JILU)
            {
                if (!TD_static.static_GAMEDATASAVE.is_name)
                {
                    gameObject.SetActive(true);
                }
                else
                {
                    GameStart.gamestart.StartCoroutine(GameStart.gamestart.jl_pxb());
                    gameObject.SetActive(false);
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
        GameStart.gamestart.tishi.win_text("录入成功", TD_static.static_GAMEDATASAVE.user_name);
    }
}
