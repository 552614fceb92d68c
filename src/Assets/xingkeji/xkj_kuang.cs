/*
 * Shows a logo and title and toggles the suo lock overlay. shezhi runs in both Start and OnEnable,
 * so the lock state is checked again every time the panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class xkj_kuang : MonoBehaviour {
    public Sprite logo;
    public Image logo_img;
    public string biaoti;
    public Text biaoti_text;

    public string keji_suo;//判断解锁是否
    public GameObject suo;//解锁还是未解锁

    // Use this for initialization
    void Start () {
        shezhi();
    }

    private void OnEnable()
    {
        shezhi();
    }

    //判断解锁还是未解锁
    private bool is_suo() {
        // True means unlocked, which hides suo. That happens when keji_suo is empty or Keji_1
        // returns a positive value.
        if (keji_suo == string.Empty || TD_static.Keji_1(keji_suo) > 0) {
            return true;
        }
        return false;
    }

    void shezhi() {
        if (is_suo()==false)
        {
            suo.SetActive(true);
        }
        else
        {
            suo.SetActive(false);
        }
        biaoti_text.text = biaoti;
        logo_img.sprite = logo;
    }
}
