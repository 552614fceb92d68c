/*
 * Plays a sound only when GameData.gamedata.IS_ShengYin is on, through a CHI-provided shengyin
 * instance set up by NEW. hy_data is a serializable plain record.
 */
using UnityEngine;

public class GameSource : MonoBehaviour {

    public GameObject shengyin;
    public AudioClip[] audioclip;

    public void playsource(int yin,float yinliang,float deltime)
    {
        if (GameData.gamedata.IS_ShengYin)
        {
            CHI.Get_CHI.Instantiate_ShengYin(yin,shengyin).NEW(yin,yinliang,deltime);
        }        
    }
}
[System.Serializable]
public class hy_data//魔幻效果+门数据
{
    public int id;
    public string name;
    public string nr;
    public int tj;//概率。
    public int d_j;//等级
    public int d_y;
    public int sb;//二审杀怪
    public int ssb;//二审杀死率
    public int dy;//多塔减免
    public int rk;//自由下塔
}
