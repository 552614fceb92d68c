/*
 * Writes today's local date as yyyy-MM-dd into a static field, sets the ready flag and hands the
 * date to start_qiandao and start_hy. This happens at start and then on every 20th frame, so a day
 * change is seen while the game runs; youbian's jianchajinbi_WEB coroutine is started only once.
 */
using System;
using UnityEngine;

//当天日期，并通知签到与会员签到
public class Nowtime : MonoBehaviour
{
    public static string nowtime;//今天的日期
    public static bool is_timeok;//是否已取得时间

    void Start()
    {
        shuaxin();
        StartCoroutine(GameStart.gamestart.youbian.jianchajinbi_WEB());
    }
    void Update()
    {
        if (Time.frameCount % 20 == 0)
        {
            shuaxin();
        }
    }
    void shuaxin()
    {
        nowtime = DateTime.Now.ToString("yyyy-MM-dd");
        is_timeok = true;
        GameStart.gamestart.youbian.start_qiandao(nowtime);
        GameStart.gamestart.youbian.start_hy(nowtime);
    }
}
