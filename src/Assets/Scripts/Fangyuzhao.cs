/*
 * Shield hit counter: each jizhong call subtracts damage from gedang_now. When it reaches zero,
 * the shield effect is hidden and any break reward is paid once in coins, with a top-bar message.
 */
using UnityEngine;

//防护罩:挡住子弹,打破有奖励
public class Fangyuzhao : MonoBehaviour
{
    public int gedang;//最大格挡
    public int gedang_now;
    public int boshu;//已加强到第几波
    public int poduen_jiangli;//破盾奖励铜币
    public GameObject texiao_;

    public void jizhong(int sh)
    {
        gedang_now -= sh;
        if (gedang_now <= 0)
        {
            gedang_now = 0;
            texiao_.SetActive(false);
            if (poduen_jiangli > 0)
            {
                GameData.gamedata.money += poduen_jiangli;
                GameData.gamedata.ui_top.ui_new_money();
                GameData.gamedata.ui_top.top_tishi("打破护盾,获得" + poduen_jiangli + "铜币!", Color.yellow);
                // Zeroed so later hits on the broken shield pay nothing more.
                poduen_jiangli = 0;
            }
        }
    }
}
