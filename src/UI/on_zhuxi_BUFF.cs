/*
 * On pointer enter, shows the zhuxi tooltip with text built from the current buff levels in
 * TD_static, or with the element matchups of the tower open in UI_SHENGJI. Values of BUFF not
 * handled below show the tooltip with its earlier text.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 鼠标进入的影子
/// </summary>
public class on_zhuxi_BUFF : MonoBehaviour, IPointerEnterHandler
{
    public zhuxi zhuxi;
    //1激励buff、2鼓舞buff、3成长buff、4头脑风暴buff、5范围buff 10属性提示
    public int BUFF;
    public void OnPointerEnter(PointerEventData eventData)
    {
        zhuxi.gameObject.SetActive(true);
        jineng_miaoshu();
    }
    void jineng_miaoshu()
    {
        switch (BUFF)
        {
            case 1:
                // All five buffs share the timing rule: duration 30 + 3 × level seconds and CD 120
                // − 3 × level, so level 2 gives 36 and 114. The bonus is about 10% per level,
                // shown as a float product.
                int _jili = TD_static.jili;
                zhuxi.NEW("激励" + _jili + "：额外获得攻速+" + _jili * 0.1f * 100 + "%,持续" + (30 + _jili * 3) + "秒,CD" + (120 - _jili * 3) + "秒.", Color.white);
                break;
            case 2:
                int _guwu = TD_static.guwu;
                zhuxi.NEW("鼓舞" + _guwu + "：额外获得攻击力+" + _guwu * 0.1f * 100 + "%,持续" + (30 + _guwu * 3) + "秒,CD" + (120 - _guwu * 3) + "秒.", Color.white);
                break;
            case 3:
                int _chengzhang = TD_static.chengzhang;
                // Growth uses integer maths, 100% per level, so level 2 shows 200%.
                zhuxi.NEW("成长" + _chengzhang + "：额外获得经验+" + _chengzhang * 100 + "%,持续" + (30 + _chengzhang * 3) + "秒,CD" + (120 - _chengzhang * 3) + "秒.", Color.white);
                break;
            case 4:
                 int _tounao = TD_static.tounao;
                // Brainstorm gives about 5% per level.
                zhuxi.NEW("头脑风暴" + _tounao + "：额外获得智慧+" + _tounao * 0.05f * 100 + "%,持续" + (30 + _tounao * 3) + "秒,CD" + (120 - _tounao * 3) + "秒.", Color.white);
                break;
            case 5:
                int _fanwei = TD_static.fanwei;
                zhuxi.NEW("范围探测" + _fanwei + "：额外获得范围+" + _fanwei * 0.1f * 100 + "%,持续" + (30 + _fanwei * 3) + "秒,CD" + (120 - _fanwei * 3) + "秒.", Color.white);
                break;
            case 10:
                // Base matchup is 200% against the element this one beats and 40% against the one
                // that beats it; the others stay at 100%.
                int Maxvalue = 200;
                int Minvalue = 40;
                switch (GameData.gamedata.gamectrl.UI_SHENGJI.tadata.shuxing)
                {
                    case ShuXing.地:
                        // A resistance unlock adds ten points per level to the strong value, and
                        // the targeting flag adds 50 more and takes 10 from the weak value. For 地
                        // at level 3 with targeting, that gives 200 + 30 + 50 = 280% against 水 and
                        // 30% against 风.
                        if (GameData.gamedata.game_xkj.shuxing_di==true)//抗性
                        {
                            Maxvalue += GameData.gamedata.game_xkj.shuxing_di_x*10;
                        }
                        if (GameData.gamedata.game_xkj.shuxing_zhenduei)//针对
                        {
                            Maxvalue += 50;
                            Minvalue -= 10;
                        }
                        zhuxi.NEW("【地】属性相克：\n【地 > 地(100%)】\n【地 > 水(" + Maxvalue + "%)】\n【地 > 火(100%)】\n【地 > 风(" + Minvalue + "%)】", Color.green);
                        break;
                    case ShuXing.水:
                        if (GameData.gamedata.game_xkj.shuxing_shui == true)//抗性
                        {
                            Maxvalue += GameData.gamedata.game_xkj.shuxing_shui_x*10;
                        }
                        if (GameData.gamedata.game_xkj.shuxing_zhenduei)//针对
                        {
                            Maxvalue += 50;
                            Minvalue -= 10;
                        }
                        // 水 is strong against 火 and weak against 地.
                        zhuxi.NEW("【水】属性相克：\n【水 > 地(" + Minvalue + "%)】\n【水 > 水(100%)】\n【水 > 火(" + Maxvalue + "%)】\n【水 > 风(100%)】", Color.cyan);
                        break;
                    case ShuXing.火:
                        if (GameData.gamedata.game_xkj.shuxing_huo == true)//抗性
                        {
                            Maxvalue += GameData.gamedata.game_xkj.shuxing_huo_x*10;
                        }
                        if (GameData.gamedata.game_xkj.shuxing_zhenduei)//针对
                        {
                            Maxvalue += 50;
                            Minvalue -= 10;
                        }
                        // 火 is strong against 风 and weak against 水.
                        zhuxi.NEW("【火】属性相克：\n【火 > 地(100%)】\n【火 > 水(" + Minvalue + "%)】\n【火 > 火(100%)】\n【火 > 风(" + Maxvalue + "%)】", Color.red);
                        break;
                    case ShuXing.风:
                        if (GameData.gamedata.game_xkj.shuxing_feng == true)//抗性
                        {
                            Maxvalue += GameData.gamedata.game_xkj.shuxing_feng_x*10;
                        }
                        if (GameData.gamedata.game_xkj.shuxing_zhenduei)//针对
                        {
                            Maxvalue += 50;
                            Minvalue -= 10;
                        }
                        // 风 is strong against 地 and weak against 火.
                        zhuxi.NEW("【风】属性相克：\n【风 > 地(" + Maxvalue + "%)】\n【风 > 水(100%)】\n【风 > 火(" + Minvalue + "%)】\n【风 > 风(100%)】", Color.yellow);
                        break;
                }
                break;
        }
    }
}
