/*
 * After NEW, hits monsters within radius 5 at once, then again whenever the accumulated unscaled
 * time passes speed seconds. Each hit deals zong_jineng * 0.5 * speed and runs the skill check;
 * e.g. zong_jineng 100 with speed 0.5 deals 25 per tick.
 */
using UnityEngine;

public class texiao_lengdong : MonoBehaviour
{
    TaData tadata;
    //存储时间
    float cuntime;
    public float speed;
    void Update()
    {
        if (cuntime > speed)
        {
            shanghai_05s();
            cuntime = 0;
        }
        else
        {
            // Time is not multiplied by the game speed factor, unlike the other effects.
            cuntime += Time.deltaTime;
        }
    }
    public void NEW(TaData t)
    {
        tadata = t;
        shanghai_05s();
    }

    //伤害
    private void shanghai_05s()
    {
        LayerMask mask = 1 << 9;
        Collider[] guai = Physics.OverlapSphere(transform.position, 5, mask);
        for (int i = 0; i < guai.Length; i++)
        {
            GuaiData gd = guai[i].GetComponent<GuaiData>();

            gd.shoushang((int)(tadata.zong_jineng * 0.5f*speed), tadata);
            //检查技能触发
            GameData.gamedata.JINENG.jiance_jineng(tadata, gd);
        }
    }

}
