/*
 * Marker on the map with links to following markers, a title, text and a linked Game_Keji; on
 * Start it adds itself to CHI.Get_CHI.CHI_LuBiao.
 */
using UnityEngine;

public class LuBiao : MonoBehaviour
{
    public Transform[] next_lubiao;//下一个目标
    public Animation dh;
    public string biaoti;
    public string neirong;
    public int LuBiao_zy;//目标特性\基地=-1\攻击塔=1\辅助=2\辅助2=3\科技=4\战术建筑5\加工建筑6
    public Game_Keji gamekeji;//关联科技
    private void Start()
    {
        CHI.Get_CHI.CHI_LuBiao.Add(this);
    }
}
