/*
 * Holds the loading screen's text, figure and GameLoad reference, and offers two button handlers:
 * one disables every listed button so nothing is pressed during loading, the other hides the level
 * window.
 */
using UnityEngine;
using UnityEngine.UI;

//前往游戏：加载界面
public class StartUi_Dow : MonoBehaviour
{
    public Text loading_text;
    public GameObject loading_wawa;
    public GameLoad load;
    [SerializeField]
    private GameObject guanka_windows;//关卡窗口
    [SerializeField]
    private Button[] buttons;//加载时禁用的按钮

    void Awake()
    {
        // Fetched from the same object, replacing any value set in the inspector.
        load = GetComponent<GameLoad>();
    }
    public void button_Close()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].interactable = false;
        }
    }
    public void windows_Close()
    {
        guanka_windows.SetActive(false);
    }
}
