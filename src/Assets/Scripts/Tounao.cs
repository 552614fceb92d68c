/*
 * A timed tower buff that registers itself on its TaData, spawns an effect 9 units above the
 * turret, and counts down while the game is not paused. When the countdown ends it removes the
 * effect and the component. With TD_static.tounao at 2, jiacheng is 1.1 and the duration is 36.
 */
using UnityEngine;

public class Tounao : MonoBehaviour
{
    //效果持续时间[小于0消失]
    public float dle;
    public float jiacheng;
    TaData tadata;
    GameObject texiao;
    void Start()
    {
        tadata = GetComponent<TaData>();
        //乘数加成=1+炮塔强化
        jiacheng = 1 + TD_static.tounao * 0.05f;
        //持续时间+炮台强化

        dle = 30 + TD_static.tounao * 3;
        tadata.tounao = this;

        Vector3 v = tadata.paotai.position;
        v.y += 9;
        texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[18], v, tadata.paotai.rotation);
        // The effect is parented to the turret so it moves and turns with it.
        texiao.transform.parent = tadata.paotai;
        texiao.GetComponent<texiao>().NEW(gameObject, true);


        GameData.gamedata.gamesource.playsource(12, 1f, 3f);   

    }   

     void Update()
    {
        if (!GameData.gamedata.Game_stop)
        {
            // The countdown runs at game speed, so at SU 2 a 30-second buff lasts 15 real seconds.
            dle -= Time.deltaTime * UI_BIANSU.SU; 
        }
        
        if (0 > dle) 
        { 
            texiao.GetComponent<texiao>().Del();
            // Only this component is destroyed; the tower object stays.
            Destroy(this);
        }
    }
}
