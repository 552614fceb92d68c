/*
 * Upgrade-choice button in the upgrade panel, standing for entry Upgrade_weapons[on] of the
 * current tower, with new_tadata as the target. NEW and biye fill the labels, taking the price
 * from ta_money. BUTTON_SHENGJI works in two clicks: the first selects this option and stores its
 * target in ui_shengji.db_tadata, and the second checks money and population and, unless biye_bool
 * is set, replaces the tower through ta_shengji. Hovering shows the target's description, or a
 * fixed message when biye_bool is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class BUTTON_fencha_shengji : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
    public GameObject lujing;
    public UI_SHENGJI ui_shengji;
    public Color button_0;
    public Color button_1;
    public int on;
    public TaData new_tadata;
    public Image logo;
    public Text money;
    public Text renkou;
    public Text shuxing;
    public bool is_button;
    public Image the_image;
    /// <summary>
    /// The price is mairu_money times TD_static.jiage for the tower kind, truncated to int; 战术
    /// towers take 0.1 off the factor when chaxun_xkj finds the 战术-价格 entry. For example,
    /// mairu_money 100 with a factor of 1.5 gives 150.
    /// </summary>
    int ta_money {
        get {
            int num;
            if (new_tadata.ta_fl == TA_FL.战术 && TD_static.static_GAMEDATASAVE.chaxun_xkj("战术-价格")) {
                num = (int)(new_tadata.mairu_money * (TD_static.jiage(new_tadata.ta_fl) - 0.1f));
            } else {
                num = (int)(new_tadata.mairu_money * (TD_static.jiage(new_tadata.ta_fl)));
            }
            return num;
        }
    }
    private void Awake() {
        the_image = GetComponent<Image>();
    }
    public void NEW() {
        logo.sprite = new_tadata.Ta_LOGO;
        money.text = string.Empty + ta_money;
        renkou.text = string.Empty + new_tadata.renkou;
        shuxing.text = string.Empty + new_tadata.shuxing;
        switch (new_tadata.shuxing) {
            case ShuXing.地:
                shuxing.color = Color.green;
                break;
            case ShuXing.水:
                shuxing.color = Color.cyan;
                break;
            case ShuXing.火:
                shuxing.color = Color.red;
                break;
            case ShuXing.风:
                shuxing.color = Color.yellow;
                break;
        }
    }
    public bool biye_bool;
    /// <summary>
    /// Only the price text is refreshed, so it follows a change in factor or discount without
    /// touching the other labels.
    /// </summary>
    public void biye() {
        money.text = string.Empty+ ta_money;
    }
    public void BUTTON_SHENGJI() {

        if (is_button) {
            
            is_button = false;
            the_image.color = button_0;
            if (GameData.gamedata.money >= ta_money) {
                // Population is checked as it would be after the swap, freeing the old tower's
                // renkou and adding the new one's; for example, max 20, now 18, old 3 and new 5
                // give 20, which passes.
                if (GameData.gamedata.ta_renkou_max >= GameData.gamedata.ta_renkou_now - ui_shengji.tadata.renkou + new_tadata.renkou) {
                    GameData.gamedata.money -= ta_money;
                    GameData.gamedata.ta_renkou_now += new_tadata.renkou - ui_shengji.tadata.renkou;
                    GameData.gamedata.ui_top.ui_new();
                    GameData.gamedata.gamesource.playsource(0, 0.2f, 0.5f);
                    // With biye_bool set, the money and population changes above still apply, but
                    // the tower is not replaced here.
                    if (!biye_bool) {
                        ta_shengji();
                    }
                } else {
                    GameData.gamedata.gamesource.playsource(1, 0.2f, 0.5f);
                    GameData.gamedata.ui_top.top_tishi("单位不够", Color.red);
                }
            } else {
                GameData.gamedata.gamesource.playsource(1, 0.2f, 0.5f);
                GameData.gamedata.ui_top.top_tishi("喂！你铜币不够 "+ta_money, Color.red);
            }
            
        } else {
            ui_shengji.button_fencha_shengji_quxiao();
            is_button = true;
            the_image.color = button_1;
            // First click: clear the other choices, then remember the target prefab in db_tadata.
            ui_shengji.db_tadata = GameData.gamedata.Ta[ui_shengji.tadata.Upgrade_weapons[on]].GetComponent<TaData>();
        }
    }
    void ta_shengji() {
        // Progress, kill counts, growth values and the foundation link are read from the old tower
        // before it is destroyed, because the new instance starts from the prefab's values.
        int suoding = ui_shengji.tadata.suoding;
        int moxing = ui_shengji.tadata.Upgrade_weapons[on];
        int gongji = ui_shengji.tadata.ZUEIHOU_gongji;
        int sudu = ui_shengji.tadata.ZUEIHOU_sudu;
        int fanwei = ui_shengji.tadata.ZUEIHOU_fanwei;
        int jineng = ui_shengji.tadata.ZUEIHOU_jineng;
        int sjdnow = ui_shengji.tadata.SJD_Now;
        int zongdengji = ui_shengji.tadata.zong_dengji;
        int shadi = ui_shengji.tadata.Shadi;
        int shaboss = ui_shengji.tadata.shaboss;
        int jingxian = ui_shengji.tadata.jingxian_sy;
        bool shengzhi1 = ui_shengji.tadata.shengzhi_1;
        bool shengzhi2 = ui_shengji.tadata.shengzhi_2;
        bool shengzhi3 = ui_shengji.tadata.shengzhi_3;
        GameObject _diji = ui_shengji.tadata.diji;
        int _maichu_money = ui_shengji.tadata.maichu_money;
        int _maichu_money_you = ui_shengji.tadata.maichu_money_you_;

        Destroy(ui_shengji.tadata.gameObject);
        GameObject TA = GameObject.Instantiate(new_tadata.gameObject, _diji.transform.position, _diji.transform.rotation, lujing.transform);
        TaData tmp = TA.GetComponent<TaData>();//获取数据

        tmp.suoding = suoding;
        tmp.moxing = moxing;
        tmp.ZUEIHOU_gongji = gongji;
        tmp.ZUEIHOU_sudu = sudu;
        tmp.ZUEIHOU_fanwei = fanwei;
        tmp.ZUEIHOU_jineng = jineng;
        tmp.Shadi = shadi;
        tmp.shaboss = shaboss;
        tmp.jingxian_sy = jingxian;
        tmp.diji = _diji;
        tmp.zong_dengji = zongdengji;
        tmp.SJD_Now = sjdnow;
        tmp.shengzhi_1 = shengzhi1;
        tmp.shengzhi_2 = shengzhi2;
        tmp.shengzhi_3 = shengzhi3;

        DIJI _d = _diji.GetComponent<DIJI>();
        // The tower is created under lujing, then moved under the foundation's g_jianzhu and set
        // as its tadata before pp runs.
        TA.transform.SetParent(_d.g_jianzhu.transform);
        _d.tadata = tmp;//地基指向新的塔
        _d.g_jianzhu.pp();
        // The sell value accumulates as the old maichu_money plus the new prefab's base
        // mairu_money (not the discounted ta_money), for example 100 + 150 = 250.
        tmp.maichu_money = _maichu_money + tmp.mairu_money;
        tmp.maichu_money_you_ = _maichu_money_you;//保留属性

        GameData.gamedata.keji_ta(tmp);
        ui_shengji.tadata = tmp;
        ui_shengji.db_tadata = null;
        ui_shengji.NEW();
        GameData.gamedata.ui_top.top_tishi("升级成功，进化" + tmp.ta_name, Color.green);
    }
    public void OnPointerEnter(PointerEventData eventData) {
        ui_shengji.zhuxi.gameObject.SetActive(true);
        jieshao();
    }
    public void OnPointerExit(PointerEventData eventData) { }

    void jieshao() {
        if (!biye_bool) {
            ui_shengji.zhuxi.NEW(new_tadata.Ta_jieshao, Color.white);
        }else{
            ui_shengji.zhuxi.NEW("毕业后继承原来成长属性，并且获得额外成长系数。如果满20级毕业，可获得随机技能。", Color.green);
        }
    }
}
