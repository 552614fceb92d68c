/*
 * Builds a horizontal carousel of level pages, one per entry in gk, placed 1920 units apart inside
 * lujing. Dropdown moves nowmapid around the pages with wraparound, and Update eases lujing toward
 * the selected page each frame. zuoyousuo enables the start button only when the player's star
 * total reaches the level's Xing_suo requirement. Start publishes gk to TD_static.static_gk before
 * building the pages. button_Start passes the selected page's map and difficulty to New_Game.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GuanKa : MonoBehaviour
{
    //关卡地图提示信息
    #region 关卡
    [SerializeField]
    GameObject xuanze_map;
    [SerializeField]
    RectTransform lujing;
    [SerializeField]
    float speed;
    [SerializeField]
    Button zuo;
    [SerializeField]
    Button you;
    [SerializeField]
    Button start_game;
    [SerializeField]
    GameObject suo;
    [SerializeField]
    Text suo_text;
    [SerializeField]
    StartUi_Dow dow;//前往游戏
    public int nowmapid;
    List<GK_map> gk_map = new List<GK_map>();
    [SerializeField]
    List<GK> gk = new List<GK>();
    public void Dropdown(int i)
    {
        switch (i)
        {
            case 0://左
                // Case 0 advances the index and wraps from the last page back to the first, so
                // with 3 pages the index goes 2 to 0.
                if (nowmapid == gk_map.Count - 1)
                {
                    nowmapid = 0;
                }
                else
                {
                    nowmapid++;
                }
                break;
            case 1://右
                // Case 1 steps back and wraps from 0 to the last page.
                if (nowmapid == 0)
                {
                    nowmapid = gk_map.Count - 1;
                }
                else
                {
                    nowmapid--;
                }
                break;

        }
        // Refreshes the lock state for the newly selected level; the carousel itself catches up in
        // Update.
        zuoyousuo();
    }
    public void button_Start()
    {
        dow.load.New_Game(gk_map[nowmapid].Get_gk.map, gk_map[nowmapid].Get_nandu);

    }

    void NEW_GK()
    {
        for (int i=0;i<gk.Count;i++)
        {
            GameObject obj = Instantiate(xuanze_map, lujing);
            RectTransform r = obj.GetComponent<RectTransform>();
            // Page i sits at x = i*1920, so shifting lujing by -nowmapid*1920 brings the selected
            // page into view.
            r.anchoredPosition = new Vector2(i*1920, 0);
           GK_map map =  obj.GetComponent<GK_map>();
            map.newmap(gk[i]);
            gk_map.Add(map);
        }
        fuwei();
        zuoyousuo();
    }
    void fuwei()
    {
        // Snaps straight to the selected page without easing, so the carousel starts in place
        // after the pages are built.
        lujing.anchoredPosition = new Vector2(nowmapid * -1920, 0);
    }
    void zuoyousuo()
    {
        //按钮
        zuo.interactable = true;
        you.interactable = true;
        // The requirement is compared with GameStart.gamestart.xing, and an equal count unlocks
        // the level.
        if (gk[nowmapid].Xing_suo <= GameStart.gamestart.xing)
        {
            start_game.interactable = true;
            suo.SetActive(false);
        }
        else
        {
            start_game.interactable = false;
            suo.SetActive(true);
            suo_text.text = "" + gk[nowmapid].Xing_suo + "";
        }
    }
    // Use this for initialization
    void Start()
    {
        TD_static.static_gk = gk;
        NEW_GK();
       
    }

    // Update is called once per frame
    void Update()
    {
        // Lerp closes a fraction deltaTime*speed of the remaining gap each frame; for example,
        // 0.02 s with speed 5 moves 10% of the way.
        if (lujing.anchoredPosition.x != -nowmapid * 1920)
        {
            lujing.anchoredPosition = Vector2.Lerp(lujing.anchoredPosition, new Vector2(-nowmapid * 1920, 0), Time.deltaTime * speed);
        }
    }
    void shiwan()
    {
        // Setting every requirement to 0 makes each level pass the star check in zuoyousuo.
        for (int i=0;i<gk.Count;i++)
        {
            gk[i].Xing_suo = 0;
        }
    }
    #endregion
}
