/*
 * Timed tower buff: Start scales its bonus and lifetime from the 鼓舞 tech, links itself into the
 * tower's TaData and hangs an effect above the turret; Update counts the time down, scaled by game
 * speed, and then removes both.
 */
using UnityEngine;

//鼓舞buff
public class Guwu : MonoBehaviour
{
    public float dle;
    public float jiacheng;

    TaData tadata;
    GameObject texiao;
    void Start()
    {
        tadata = GetComponent<TaData>();
        // E.g. level 2 gives a 1.2 multiplier lasting 36 seconds.
        jiacheng = 1 + TD_static.guwu * 0.1f;
        dle = 30 + TD_static.guwu * 3;
        tadata.guwu = this;
        Vector3 v = tadata.paotai.position;
        v.y += 9;
        texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[18], v, tadata.paotai.rotation);
        texiao.transform.parent = tadata.paotai;
        texiao.GetComponent<texiao>().NEW(gameObject, true);
        GameData.gamedata.gamesource.playsource(12, 1, 3);
    }

    void Update()
    {
        if (!GameData.gamedata.Game_stop) { dle -= Time.deltaTime * UI_BIANSU.SU; }
        if (0 > dle)
        {
            texiao.GetComponent<texiao>().Del();
            Destroy(this);
        }
    }
}
