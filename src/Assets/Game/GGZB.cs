/*
 * Every 30th frame, enables the attached Button only while GuangGao.is_ads returns true for GgId,
 * and disables it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class GGZB : MonoBehaviour
{
    public int GgId;
    Button button;
    void Start()
    {
        button = GetComponent<Button>();
    }
    void Update()
    {
        if (Time.frameCount % 30 == 0)
        {
            if (GuangGao.is_ads(GgId))
            {
                button.interactable = true;
            }
            else
            {
                button.interactable = false;
            }
        }
    }
}
