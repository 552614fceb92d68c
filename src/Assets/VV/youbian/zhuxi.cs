/*
 * Shows a message popup whose text and color come from NEW, turning literal backslash-n sequences
 * into line breaks. It hides on a click made at least 0.1 seconds after it was enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class zhuxi : MonoBehaviour
{

    public Text text;
    private float yanchi_time;//展示时间
    public void NEW(string neirong,Color c)
    {
        text.color = c;
        text.text = neirong;
        text.text = text.text.Replace("\\n", "\n");
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && Time.time > yanchi_time)
            gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        yanchi_time = Time.time + 0.1f;
    }
}
