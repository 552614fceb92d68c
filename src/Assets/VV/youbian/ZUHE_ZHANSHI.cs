/*
 * Fills one recipe strip: it positions the strip, shows the recipe name, turns on one icon per
 * required tower type and hides the rest, then builds a three-line reward text.
 */
using UnityEngine;
using UnityEngine.UI;

//组合配方的单个展示条
public class ZUHE_ZHANSHI : MonoBehaviour
{
    [SerializeField]
    private Text zuhe_name;//组合名
    [SerializeField]
    private Image[] tiaojian;//所需塔类图标
    [SerializeField]
    private Text jiangli;//各等级奖励技能

    public void NEW(zuhe_peifang peifang, int ge, zuhe zh, Vector2 pos)
    {
        GetComponent<RectTransform>().anchoredPosition = pos;
        zuhe_name.text = zh.zuhe_name;
        for (int i = 0; i < tiaojian.Length; i++)
        {
            if (i < zh.tj.Length)
            {
                tiaojian[i].gameObject.SetActive(true);
                // Sprites are picked by the tower type's number, so tubiao needs a slot for each
                // type.
                tiaojian[i].sprite = peifang.tubiao[(int)zh.tj[i]];
            }
            else
            {
                tiaojian[i].gameObject.SetActive(false);
            }
        }
        JiNeng[][] jl = new JiNeng[][] { zh.jl_1, zh.jl_2, zh.jl_3, zh.jl_4, zh.jl_5 };
        string s = string.Empty;
        for (int j = 0; j < 3; j++)
        {
            s += "全员" + (j + 1) + "级:";
            for (int k = 0; k < jl.Length; k++)
            {
                if (j < jl[k].Length)
                {
                    s += " " + jl[k][j].get_jineng;
                }
            }
            if (j < 2)
            {
                s += "\n";
            }
        }
        jiangli.text = s;
    }
}
