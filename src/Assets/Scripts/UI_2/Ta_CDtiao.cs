/*
 * Per-tower overhead bar. FixedUpdate fills the cooldown and ammo images. Every 30th frame, Update
 * copies GameData's rotation, redraws the aura icons, and shows the upgrade-point, combo and final
 * markers. It also colours the ammo bar by element. Towers of the 元素, 辅助 and 战术 types hide the bar
 * and skip both updates.
 */
using UnityEngine;
using UnityEngine.UI;


public class Ta_CDtiao : MonoBehaviour
{
    Transform tran;
    [SerializeField]
    private GameObject tiao;
    [SerializeField]
    private Image xt;
    [SerializeField]
    private Image dc;
    [SerializeField]
    private Image Xing;
    [SerializeField]
    private Image Xing_2;
    [SerializeField]
    private Image quedian;
    [SerializeField]
    private Text Zhongji;
    [SerializeField]
    private Text Dian;
    [SerializeField]
    private Text ZuHe;
    //塔数据
    public TaData tadata;
    //CD时间
    public float cd;
    //光环图标
    public Image[] GH;
    public Image Get_Xing => Xing;
    public Image Get_Xing_2 => Xing_2;
    public Image Get_quedian => quedian;
    public Text Get_Zhongji => Zhongji;

    //简略界面
    [SerializeField]
    public Image jianlueta;
    private void Awake()
    {
        tran = transform;
    }

    void cdtiao()
    {
        //计算CD条
        float size = 0;
        // Spray towers and a zero remaining cooldown both show a full bar.
        if (size > 1 || tadata.ta_fl == TA_FL.喷射)
        {
            size = 1;
        }
        else if (tadata.get_cd == 0)
        {
            size = 1;
        }
        else
        {
            // Fill is 1 minus the ratio of get_cd to cd; e.g. get_cd 0.5 with cd 2 gives 0.75.
            size = 1f - (tadata.get_cd / cd);
        }
        xt.fillAmount = size;
        // The cast avoids integer division; e.g. 3 of 10 rounds gives 0.3 instead of 0.
        dc.fillAmount = (float)tadata.DANCANG / tadata.zong_dancangmax;
    }

    void Start()
    {
        // A tower at max level shows one star, and a second star when it has no Upgrade_weapons
        // left.
        if (tadata.dengji >= tadata.zong_maxdengji)
        {
            Get_Xing.gameObject.SetActive(true);
            if (tadata.Upgrade_weapons.Count == 0)
            {
                Get_Xing_2.gameObject.SetActive(true);
            }
        }
    }

    void Update()
    {
        if (tadata.ta_fl==TA_FL.元素|| tadata.ta_fl == TA_FL.辅助 || tadata.ta_fl == TA_FL.战术)
        {
            tiao.SetActive(false);
            return;
        }
        //每30帧，更新一次
        if (Time.frameCount % 30 != 0)
        {
            return;
        }

        //解决UI遮挡问题
        tran.rotation = GameData.gamedata.tran.rotation;


        GuangHuan();

        if (tadata.SJD_Now > 0)
        {
            Dian.gameObject.SetActive(true);
            Dian.text = tadata.SJD_Now + string.Empty;
        }
        else
        {
            Dian.gameObject.SetActive(false);
        }

        if (tadata.sueiji.Count > 0)
        {
            ZuHe.gameObject.SetActive(true);
        }
        else
        {
            ZuHe.gameObject.SetActive(false);
        }
        Zhongji.gameObject.SetActive(tadata.IS_zongJi);

        // Element types not listed keep the last colour that was set.
        switch (tadata.shuxing)
        {
            case ShuXing.地:
                dc.color = new Color(0.5f, 1f, 0.5f, 1);
                break;
            case ShuXing.水:
                dc.color = new Color(0.5f, 0.75f, 1, 1);
                break;
            case ShuXing.火:
                dc.color = Color.red;
                break;
            case ShuXing.风:
                dc.color = new Color(1f, 1, 0.5f, 1);
                break;
            default:
                break;
        }
    }

    private void FixedUpdate()
    {
        if (tadata.ta_fl == TA_FL.元素 || tadata.ta_fl == TA_FL.战术 || tadata.ta_fl == TA_FL.辅助)
        {
            return;
        }
        cdtiao();
    }

    /// <summary>
    /// All icons are hidden first, then each active aura takes the next free slot in a fixed order.
    /// With attack and range active, GH[0] turns pink and GH[1] blue. GH needs as many entries as
    /// there can be active auras, up to five.
    /// </summary>
    void GuangHuan()
    {
        int a = 0; 
        for (int i = 0; i < GH.Length; i++)
        {
            GH[i].gameObject.SetActive(false);
        }
        if (tadata.Guanghuan_gongji > 0)
        {
            GH[a].color= new Color(1, 0.25f, 0.5f, 1);
            GH[a].gameObject.SetActive(true);
            a++;
        }
        if (tadata.Guanghuan_sudu > 0)
        {
            GH[a].color=new Color(0, 1, 0, 1);
            GH[a].gameObject.SetActive(true);
            a++;
        }
        if (tadata.Guanghuan_jineng > 0)
        {
            GH[a].color = new Color(1, 0, 1, 1);
            GH[a].gameObject.SetActive(true);
            a++;
        }
        if (tadata.Guanghuan_fanwei > 0)
        {
            GH[a].color = new Color(0, 0.5f, 1, 1);
            GH[a].gameObject.SetActive(true);
            a++;
        }
        if (tadata.Guanghuan_chongneng > 0)
        {
            GH[a].color = new Color(1, 1, 1, 1);
            GH[a].gameObject.SetActive(true);
            a++;
        }
    }

}
