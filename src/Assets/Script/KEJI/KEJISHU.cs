/*
 * Builds the research list from the kejishu entries, groups the rows into 14 buckets by each
 * entry's ta_fl, and shows one bucket at a time inside kejikuang. Start calls sc_kejitiao, which
 * destroys any old rows, creates one kejitiao row per entry and hands it this component through
 * KeYan.newstart. button_KEJISHU_open sets ta_fl before calling ALL_new, because KeYan.tianxie
 * hides every row whose category differs from ta_fl. ALL_new re-renders all rows and counts the
 * upgradable ones for the badges, and KeYan calls it again after each upgrade attempt.
 */
using SaveData;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class KEJISHU : MonoBehaviour
{
    /// <summary>
    /// Passed to every row; set in Start before sc_kejitiao runs, so rows never receive null.
    /// </summary>
    private KEJISHU kjs;
    [SerializeField]
    private GameObject kejikuang;           //科技框
    [SerializeField]
    private Text keji_fl;                   //科技分类

    /// <summary>
    /// Read by KeYan.tianxie to decide whether a row stays visible; its int value is also the index
    /// into sc_keyan and button_fl.
    /// </summary>
    public TA_FL ta_fl = TA_FL.ALL;           //当前选择科技分类
    [SerializeField]
    private List<Image> button_fl;          //分类选择按钮
    [SerializeField]
    private List<Text> hqbz_text;           //分类标志
    [SerializeField]
    private GameObject hqbz_dow_obj;        //总文本标志框
    [SerializeField]
    private Text hqbz_dow;                  //总分类标志
    [SerializeField]
    private GameObject kejitiao;            //科研条
    /// <summary>
    /// Parent of all rows; its height is resized per category so the scroll range fits the visible
    /// rows.
    /// </summary>
    [SerializeField]
    private RectTransform sc_lujing;        //滚动路径
    //所有的科研对象集
    private List<List<KeYan>> sc_keyan = new List<List<KeYan>>(){
        new List<KeYan>(), new List<KeYan>(), new List<KeYan>(), new List<KeYan>(), new List<KeYan>(),
        new List<KeYan>(), new List<KeYan>(), new List<KeYan>(), new List<KeYan>(), new List<KeYan>(),
        new List<KeYan>(), new List<KeYan>(), new List<KeYan>(),new List<KeYan>()
    };
    //----------------------------

    public List<keji> kejishu = new List<keji>();
    //------------------
    public GameObject Get_kejikuang()
    {
        return kejikuang;
    }
    void Start()
    {
        kjs = GetComponent<KEJISHU>();
        sc_kejitiao();
    }
    void Update()
    {

    }
    //科技展示显示
    public void button_KEJISHU_open(int tafl)
    {
        kejikuang.SetActive(true);
        //有限选择某个分类
        for (int i = 0; i < button_fl.Count; i++)
        {
            button_fl[i].color = Color.yellow;
        }
        // tafl must be a valid index into button_fl, sc_keyan (14 buckets) and the category list,
        // or an ArgumentOutOfRangeException is thrown.
        button_fl[tafl].color = Color.red;
        // Shows the enum member name of tafl, or the bare number if no member has that value.
        keji_fl.text = ((TA_FL)tafl) + string.Empty;
        ta_fl = (TA_FL)tafl;

        for (int i = 0; i < sc_keyan[tafl].Count; i++)
        {
            sc_keyan[tafl][i].gameObject.SetActive(true);
        }

        // Example: 3 rows give 20 + 3*140 = 440 units, enough for rows placed at -80, -220 and
        // -360.
        sc_lujing.sizeDelta = new Vector2(sc_lujing.sizeDelta.x, 20 + sc_keyan[tafl].Count * 140);

        ALL_new();
    }
    //刷新滚动条
    public void sc_kejitiao()
    {
        for (int i = 0; i < sc_keyan.Count; i++)
        {
            for (int j = 0; j < sc_keyan[i].Count; j++)
            {
                // Destroy only takes effect at the end of the frame; clearing the lists right
                // after drops the stale references at once.
                Destroy(sc_keyan[i][j].gameObject);
            }
            sc_keyan[i].Clear();
        }

        for (int i = 0; i < kejishu.Count; i++)
        {
            GameObject go = Instantiate(kejitiao, sc_lujing);
            // The bucket count is read before Add, so the first row of a category sits at -80, the
            // second at -220, and so on in 140-unit steps.
            Vector3 vt = new Vector3(0, -80 - sc_keyan[(int)kejishu[i].ta_fl].Count * 140, 0);
            RectTransform rt = go.GetComponent<RectTransform>();
            rt.anchoredPosition = vt;

            KeYan ky = go.GetComponent<KeYan>();
            ky.newstart(kejishu[i], kjs);
            sc_keyan[(int)kejishu[i].ta_fl].Add(ky);
        }
        ALL_new();
    }
    //科研开关键
    public void button_open_close()
    {
        // Opening from the toggle always shows category 0.
        if (kejikuang.activeInHierarchy)
            kejikuang.SetActive(false);
        else
            button_KEJISHU_open(0);
    }
    //刷新几个科研条
    public void ALL_new()
    {
        int zongS = 0;
        for (int i = 0; i < sc_keyan.Count; i++)
        {
            int newS = 0;
            for (int j = 0; j < sc_keyan[i].Count; j++)
            {
                sc_keyan[i][j].tianxie();
                // A row counts as upgradable when its category lock is passed (not IS_suo, or
                // ta_suo is true), its prerequisite is empty or met, and it has no save record or
                // its saved level is below maxji.
                if ((!sc_keyan[i][j].keji.IS_suo || TD_static.ta_suo(sc_keyan[i][j].keji.ta_fl)) && (sc_keyan[i][j].keji.name_suo == string.Empty || TD_static.UP_suo(sc_keyan[i][j].keji.name_suo)))
                    if (sc_keyan[i][j].save_keji == null || sc_keyan[i][j].keji.maxji > sc_keyan[i][j].save_keji.nowji)
                        newS++;
            }
            zongS += newS;
            // hqbz_text needs as many entries as sc_keyan, one badge per category.
            hqbz_text[i].text = newS + string.Empty;
        }

        // Example: counts 2, 0 and 1 give a total badge of 3; a total of 0 hides the badge.
        if (zongS != 0)
        {
            hqbz_dow.text = zongS + string.Empty;
            hqbz_dow_obj.SetActive(true);
        }
        else
        {
            hqbz_dow_obj.SetActive(false);
        }
    }
}
