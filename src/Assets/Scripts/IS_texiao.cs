/*
 * Every frame, shows or hides each object in texiao_ctrl to match the global effects flag
 * GameData.gamedata.IS_Texiao.
 */
using UnityEngine;


public class IS_texiao : MonoBehaviour
{
    [SerializeField]
    GameObject[] texiao_ctrl;
    void Update()
    {
        for (int i = 0; i < texiao_ctrl.Length; i++)
        {
            if (GameData.gamedata.IS_Texiao)
            {
                texiao_ctrl[i].SetActive(true);
            }
            else
            {
                texiao_ctrl[i].SetActive(false);
            }
        }
    }
}
