/*
 * Eases two RectTransforms, zuo and you, toward one shared offset computed from the last mouse
 * position seen while the left button was held, relative to the screen size read in Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class yanjing : MonoBehaviour
{
    [SerializeField]
    float sudu;
    [SerializeField]
    float max;
    [SerializeField]
    RectTransform zuo;
    [SerializeField]
    RectTransform you;

    Vector2 shubiao;
    Vector2 xs = new Vector2(1920, 1080);

    void Start()
    {
        xs = new Vector2(Screen.width, Screen.height);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            shubiao = Input.mousePosition;
        }
        // Example with max 10 on a 1920x1080 screen and the mouse at (960,540): x = 0.5*-10 = -5
        // and y = 1-0.5*10 = -4.
        Vector2 mubiao = new Vector2((1 - shubiao.x / xs.x) * -max, 1 - (1 - shubiao.y / xs.y) * max);
        // A zero target skips the move, and Lerp by deltaTime*sudu makes each frame cover a
        // fraction of the remaining distance.
        if (mubiao != Vector2.zero)
        {
            zuo.anchoredPosition = Vector2.Lerp(zuo.anchoredPosition,mubiao, Time.deltaTime * sudu);
            you.anchoredPosition = Vector2.Lerp(you.anchoredPosition, mubiao, Time.deltaTime * sudu);
        }
    }
}
