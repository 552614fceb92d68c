/*
 * On start, posts a form with two fixed test fields and the save string from PlayerPrefs using the
 * legacy WWW class. It then logs either the request error or the response text.
 */
using System.Collections;
using UnityEngine;
public class test_wwwform : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        www_form();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void www_form()
    {
        string url = "http://www.game-save.example/KHD/gamesave.php";
        WWWForm wForm = new WWWForm();
         wForm.AddField("uid", "UidTest");
        wForm.AddField("sbm", "sbm_666");
        wForm.AddField("save", PlayerPrefs.GetString("GAMEDATASAVE"));
        // A coroutine is needed because WWW completes asynchronously.
        StartCoroutine(www_form(url, wForm));
    }
    IEnumerator www_form(string _url, WWWForm _wForm)
    {
        WWW postData = new WWW(_url, _wForm);
        // Execution resumes here only after the request has finished.
        yield return postData;
        if (postData.error != null)
        {
            Debug.Log(postData.error);
        }
        else
        {
            Debug.Log(postData.text);
        }
    }
}
