/*
 * Builds the recipe list for four footprint sizes (1, 2, 4 and 6 cells) and switches between them.
 * Start first instantiates one entry per item of each gamezuhe list under lujing, keeping each
 * group in its own list. It then calls xianshi(4), so the size-4 group shows first. xianshi
 * highlights the chosen button, sets the caption and content height, and activates only that
 * group's entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class zuhe_peifang : MonoBehaviour
{
    [SerializeField]
    private Text shiyong;
    [SerializeField]
    private GameObject dange_zh;
    [SerializeField]
    private RectTransform lujing;
    public Sprite[] tubiao;
    [SerializeField]
    private Image button_1;
    [SerializeField]
    private Image button_2;
    [SerializeField]
    private Image button_4;
    [SerializeField]
    private Image button_6;

    /// <summary>
    /// Each list holds the entries of one size group; xianshi switches all of them together.
    /// </summary>
    private List<GameObject> zu_1 = new List<GameObject>();
    private List<GameObject> zu_2 = new List<GameObject>();
    private List<GameObject> zu_4 = new List<GameObject>();
    private List<GameObject> zu_6 = new List<GameObject>();

    private void shengcheng()
    {
        for (int i = 0; i < GameData.gamedata.gamezuhe.zuhe_1.Count; i++)
        {
            GameObject zh1 = Instantiate(dange_zh, lujing);
            zu_1.Add(zh1);
            // Entries stack downward 110 apart, starting from 45: i=0 sits at y -65 and i=1 at
            // -175. Every group uses the same positions, which works because only one group is
            // active at a time.
            Vector2 pos = new Vector2(0, 45 - (i + 1) * 110);
            zh1.GetComponent<ZUHE_ZHANSHI>().NEW(this, 1, GameData.gamedata.gamezuhe.zuhe_1[i], pos);
        }
        for (int i = 0; i < GameData.gamedata.gamezuhe.zuhe_2.Count; i++)
        {
            GameObject zh2 = Instantiate(dange_zh, lujing);
            zu_2.Add(zh2);
            Vector2 pos = new Vector2(0, 45 - (i + 1) * 110);
            zh2.GetComponent<ZUHE_ZHANSHI>().NEW(this, 1, GameData.gamedata.gamezuhe.zuhe_2[i], pos);
        }
        for (int i = 0; i < GameData.gamedata.gamezuhe.zuhe_4.Count; i++)
        {
            GameObject zh4 = Instantiate(dange_zh, lujing);
            zu_4.Add(zh4);
            Vector2 pos = new Vector2(0, 45 - (i + 1) * 110);
            zh4.GetComponent<ZUHE_ZHANSHI>().NEW(this, 1, GameData.gamedata.gamezuhe.zuhe_4[i], pos);
        }
        for (int i = 0; i < GameData.gamedata.gamezuhe.zuhe_6.Count; i++)
        {
            GameObject zh6 = Instantiate(dange_zh, lujing);
            zu_6.Add(zh6);
            Vector2 pos = new Vector2(0, 45 - (i + 1) * 110);
            zh6.GetComponent<ZUHE_ZHANSHI>().NEW(this, 1, GameData.gamedata.gamezuhe.zuhe_6[i], pos);
        }
    }

    /// <summary>
    /// xs must be 1, 2, 4 or 6. Any other value leaves every button white, keeps the old caption
    /// and hides all groups.
    /// </summary>
    public void xianshi(int xs)
    {
        button_1.color = Color.white;
        button_2.color = Color.white;
        button_4.color = Color.white;
        button_6.color = Color.white;
        switch (xs)
        {
            case 1:
                button_1.color = Color.yellow;
                shiyong.text = "适用1格(车)";
                // Content heights are fixed per group rather than computed from entry counts, so
                // they do not follow changes in the list sizes.
                lujing.sizeDelta = new Vector2(0, 1000);
                break;
            case 2:
                button_2.color = Color.yellow;
                shiyong.text = "适用2格(车)";
                lujing.sizeDelta = new Vector2(0, 3200);
                break;
            case 4:
                button_4.color = Color.yellow;
                shiyong.text = "适用4格(建筑)";
                lujing.sizeDelta = new Vector2(0, 4100);
                break;
            case 6:
                button_6.color = Color.yellow;
                shiyong.text = "适用6格(建筑)";
                lujing.sizeDelta = new Vector2(0, 1850);
                break;
        }
        for (int i = 0; i < zu_1.Count; i++)
            if (xs == 1)
                zu_1[i].SetActive(true);
            else
                zu_1[i].SetActive(false);
        for (int i = 0; i < zu_2.Count; i++)
            if (xs == 2)
                zu_2[i].SetActive(true);
            else
                zu_2[i].SetActive(false);
        for (int i = 0; i < zu_4.Count; i++)
            if (xs == 4)
                zu_4[i].SetActive(true);
            else
                zu_4[i].SetActive(false);
        for (int i = 0; i < zu_6.Count; i++)
            if (xs == 6)
                zu_6[i].SetActive(true);
            else
                zu_6[i].SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        shengcheng();
        // Must run after shengcheng, because xianshi only switches entries that already exist.
        xianshi(4);
    }
}
