/*
 * Build-menu button for the tower prefab GameData.gamedata.Ta[ta_on]. Start fills the price,
 * population and attribute labels, and enables the button only when TD_static.ta_suo accepts the
 * tower's ta_fl. BUTTON works in two clicks through the shared UI_JIANZAO. The first click selects
 * the tower and shows its range marker at the selected foundation along with its description. The
 * second click builds the tower and clears the selection.
 */
using UnityEngine;
using UnityEngine.UI;
public class BUTTON_JIANZAO : MonoBehaviour {
    public UI_JIANZAO ui_jianzao;
    public int ta_on;
    public Text money;
    public Text renkou;
    public Text shuxing;
    public bool isbutton;
    Image img;
    public Image Ta_logo;
    private void Awake() {
        img = GetComponent<Image>();
    }
    private void Start() {
        // An index past the end of Ta leaves the button disabled with a price of 0 instead of
        // throwing.
        if (GameData.gamedata.Ta.Length > ta_on) {//防止TA库不够
            TaData _ta = GameData.gamedata.Ta[ta_on].GetComponent<TaData>();
            money.text = string.Empty + _ta.mairu_money;
            renkou.text = string.Empty + _ta.renkou;
            shuxing.text = string.Empty + _ta.shuxing;
            switch (_ta.shuxing) {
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
            Ta_logo.sprite = _ta.Ta_LOGO;
            if (TD_static.ta_suo(_ta.ta_fl)) {
                GetComponent<Button>().interactable = true;
            } else {
                GetComponent<Button>().interactable = false;
            }
        } else {
            GetComponent<Button>().interactable = false;
            money.text ="0";
        }
        
    }
    public void BUTTON() {
        // Second click: build first, then clear tadata and refresh the panel.
        if (isbutton) {
            ui_jianzao.jianzao(ta_on);
            isbutton = false;
            img.color = ui_jianzao.button_0;
            ui_jianzao.tadata = null;
            ui_jianzao.NEW();
        } else {
            ui_jianzao.color_huanyuan();
            isbutton = true;
            img.color = ui_jianzao.button_1;
            ui_jianzao.tadata = GameData.gamedata.Ta[ta_on].GetComponent<TaData>();
            ui_jianzao.NEW();
            GameObject kuang = null;
            if (ui_jianzao.tadata.ta_fl == TA_FL.辅助) { 
                kuang= GameData.gamedata.gamectrl.Kuang_Fanwei_fuzhu;
            } else {
                kuang = GameData.gamedata.gamectrl.Kuang_Fanwei;
            }
            ui_jianzao.fanwei_kuang = GameData.gamedata.chu_GameObject(kuang, ui_jianzao.diji.transform.position, Quaternion.Euler(-90, 0, 0));
            // The marker is scaled to half of JICHU_fanwei on each axis, so a range of 10 gives a
            // scale of 5; 辅助 towers use Kuang_Fanwei_fuzhu instead of Kuang_Fanwei.
            ui_jianzao.fanwei_kuang.transform.localScale = new Vector3(ui_jianzao.tadata.JICHU_fanwei* 0.5f, ui_jianzao.tadata.JICHU_fanwei * 0.5f, ui_jianzao.tadata.JICHU_fanwei * 0.5f);
            ui_jianzao.zhuxi.gameObject.SetActive(true);
            ui_jianzao.zhuxi.NEW(ui_jianzao.tadata.Ta_jieshao, Color.white);
        }
    }
}
