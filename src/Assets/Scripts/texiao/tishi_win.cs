/*
 * A popup that win_text fills with a title and body before showing it. In any frame where the left
 * button is held outside UI, it hides itself and plays GameStart's sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class tishi_win : MonoBehaviour
{
    [SerializeField]
    private Text tishi_name;
    [SerializeField]
    private Text tishi_neirong;
    public void win_text(string name,string neirong)
    {
        tishi_name.text = name;
        tishi_neirong.text = neirong;

        gameObject.SetActive(true);
    }

    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetMouseButton(0)&&!TD_static.IsUi())
        {
            gameObject.SetActive(false);
            GameStart.gamestart.shengyin_1.Play();
        }
    }
}
