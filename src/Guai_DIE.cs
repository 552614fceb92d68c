/*
 * Holds a death effect that shows a money number, static gating around the game.GameAds service,
 * and a serializable level definition. Guai_DIE is started by NEW, lives two seconds under
 * FixedUpdate and then adds itself to CHI's Guai_DIE list and deactivates. GuangGao keeps a saved
 * show count and a ten-minute cooldown for each of two slots, and forwards load, check and show
 * requests to game.GameAds by method name. GK exposes its serialized fields through getters and
 * resets its progress lists in newgk.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Guai_DIE : MonoBehaviour
{
    public Transform[] sueipian;

    public TextMesh text;

    private float die_time;

    public Guai_DIE()
    {
    }

    private void die()
    {
        // Joins CHI's list before deactivating, so CHI can hand the object out again.
        CHI.Get_CHI.CHI_Guai_DIE.Add(this);
        base.gameObject.SetActive(false);
    }

    private void FixedUpdate()
    {
        if (this.die_time < Time.time)
        {
            this.die();
        }
        // The money text disappears once one second of the two-second life is left.
        if (this.die_time - 1f < Time.time)
        {
            this.text.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reads the object's current position, so it must be placed before NEW is called. Fragments
    /// are shown only when effects are on.
    /// </summary>
    public void NEW(int money)
    {
        for (int i = 0; i < this.sueipian.Length; i++)
        {
            if (GameData.gamedata.IS_Texiao)
            {
                this.sueipian[i].position = base.transform.position;
                this.sueipian[i].gameObject.SetActive(true);
            }
            else
            {
                this.sueipian[i].gameObject.SetActive(false);
            }
        }
        this.text.gameObject.SetActive(true);
        this.text.text = money.ToString();
        this.text.transform.position = base.transform.position;
        // The text clock and the return-to-CHI clock are both measured from this deadline.
        this.die_time = Time.time + 2f;
    }
}

public class GuangGao
{
    public static bool IS_GuangGao;

    public static bool IS_ads_load;

    public static bool IS_ads_jiangli;

    public static bool IS_ads_ok;

    /// <summary>
    /// The slot last shown through guanggao.
    /// </summary>
    public static int GuangGao_Lei;

    public static int GuangGao_1;

    public static int GuangGao_2;

    public GuangGao()
    {
    }

    /// <summary>
    /// Maps slots 1 to 3 to a placement string. Any other id gives string.Empty.
    /// </summary>
    private static string GuangGao_ID(int id)
    {
        string str = string.Empty;
        switch (id)
        {
            case 1:
            {
                str = "YOUR_AD_PLACEMENT_ID_1";
                break;
            }
            case 2:
            {
                str = "YOUR_AD_PLACEMENT_ID_2";
                break;
            }
            case 3:
            {
                str = "YOUR_AD_PLACEMENT_ID_3";
                break;
            }
        }
        return str;
    }

    public static bool IS_GuangGao_1
    {
        get
        {
            // True while the saved show count for slot 1 is below the limit in GuangGao_1.
            if (TD_static.static_GAMEDATASAVE.guanggao_1 < GuangGao.GuangGao_1)
            {
                return true;
            }
            return false;
        }
    }

    public static bool IS_GuangGaoTime_1
    {
        get
        {
            // With no saved time, the slot counts as available.
            if (!PlayerPrefs.HasKey("GuangGaoTime_1"))
            {
                return true;
            }
            // The time is read back with Convert.ToDateTime from the string that
            // SET_GuanggaoTime_1 wrote. It stays blocked up to and including ten minutes after
            // that time.
            DateTime dateTime = Convert.ToDateTime(PlayerPrefs.GetString("GuangGaoTime_1"));
            if (DateTime.Now <= dateTime.AddMinutes(10))
            {
                return false;
            }
            return true;
        }
    }

    public static bool IS_GuangGao_2
    {
        get
        {
            if (TD_static.static_GAMEDATASAVE.guanggao_2 < GuangGao.GuangGao_2)
            {
                return true;
            }
            return false;
        }
    }

    public static bool IS_GuangGaoTime_2
    {
        get
        {
            if (!PlayerPrefs.HasKey("GuangGaoTime_2"))
            {
                return true;
            }
            DateTime dateTime = Convert.ToDateTime(PlayerPrefs.GetString("GuangGaoTime_2"));
            if (DateTime.Now <= dateTime.AddMinutes(10))
            {
                return false;
            }
            return true;
        }
    }

    public static bool is_ads(int GG_lei)
    {
        return game.GameAds.getInstance().callBoolFuncWithParam("couldShowAd", new game.GameParam(GuangGao.GuangGao_ID(GG_lei)));
    }

    public static void SET_GuangGao_1()
    {
        // Raises the saved count that IS_GuangGao_1 compares against the limit.
        TD_static.static_GAMEDATASAVE.guanggao_1++;
    }

    public static void SET_GuangGao_2()
    {
        TD_static.static_GAMEDATASAVE.guanggao_2++;
    }

    public static void SET_GuanggaoTime_1()
    {
        // Stores the current time as text to start the ten-minute cooldown.
        PlayerPrefs.SetString("GuangGaoTime_1", string.Empty + DateTime.Now);
    }

    public static void SET_GuanggaoTime_2()
    {
        PlayerPrefs.SetString("GuangGaoTime_2", string.Empty + DateTime.Now);
    }

    public static void as_load()
    {
        // Asks for a preload only while IS_ads_load is false.
        if (!GuangGao.IS_ads_load)
        {
            game.GameAds.getInstance().callFuncWithParam("preloadAd", (List<game.GameParam>)null);
        }
    }

    public static void guanggao(int GG_lei)
    {
        // Records the slot before the show request.
        GuangGao.GuangGao_Lei = GG_lei;
        game.GameAds.getInstance().callFuncWithParam("showAd", new game.GameParam(GuangGao.GuangGao_ID(GG_lei)));
    }
}

[Serializable]
public class GK
{
    [SerializeField]
    private string ms;

    [SerializeField]
    public int map;

    [SerializeField]
    private Sprite map_tu;

    [SerializeField]
    private List<float> nandu;

    [SerializeField]
    private List<Victory> renwu1;

    [SerializeField]
    private List<Victory> renwu2;

    [SerializeField]
    private List<Victory> renwu3;

    [SerializeField]
    private List<int> shibai;

    public int Xing_suo;

    public List<int> xx = new List<int>();

    public List<int> max_bo = new List<int>();

    public GK()
    {
    }

    public string get_ms
    {
        get
        {
            return this.ms;
        }
    }

    public Sprite get_map_tu
    {
        get
        {
            return this.map_tu;
        }
    }

    public List<float> get_nandu
    {
        get
        {
            return this.nandu;
        }
    }

    /// <summary>
    /// Index 0 to 2 returns the matching serialized list itself, not a copy. Any other index
    /// returns a new empty list.
    /// </summary>
    public List<Victory> get_renwu(int i)
    {
        List<Victory> victories = new List<Victory>();
        switch (i)
        {
            case 0:
            {
                victories = this.renwu1;
                break;
            }
            case 1:
            {
                victories = this.renwu2;
                break;
            }
            case 2:
            {
                victories = this.renwu3;
                break;
            }
        }
        return victories;
    }

    public List<int> get_shibai
    {
        get
        {
            return this.shibai;
        }
    }

    public void newgk(int mapid)
    {
        this.map = mapid;
        // Replaces xx and max_bo with new lists of three zeros each and sets map.
        List<int> nums = new List<int>()
        {
            0,
            0,
            0
        };
        this.xx = nums;
        nums = new List<int>()
        {
            0,
            0,
            0
        };
        this.max_bo = nums;
    }
}
