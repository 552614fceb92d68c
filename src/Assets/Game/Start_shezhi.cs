/*
 * Applies the saved quality choice and opens the new-game confirmation window.
 */
using UnityEngine;

//主菜单设置：画质与新游戏窗口
public class Start_shezhi : MonoBehaviour
{
    [SerializeField]
    private GameObject new_game_windows;//新游戏确认窗口

    public void huazhi_start()
    {
        // With no saved key, neither quality nor frame rate is touched.
        if (PlayerPrefs.HasKey("HUAZHI"))
        {
            // Saved choices 0, 1 and 2 map to quality levels 5, 3 and 0. Any other value leaves
            // quality unchanged but still sets the 60 fps target.
            switch (PlayerPrefs.GetInt("HUAZHI"))
            {
                case 0:
                    QualitySettings.SetQualityLevel(5);
                    break;
                case 1:
                    QualitySettings.SetQualityLevel(3);
                    break;
                case 2:
                    QualitySettings.SetQualityLevel(0);
                    break;
            }
            Application.targetFrameRate = 60;
        }
    }
    public void new_game_windows_open()
    {
        new_game_windows.SetActive(true);
    }
}
