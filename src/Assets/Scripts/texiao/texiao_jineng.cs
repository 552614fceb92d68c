/*
 * A pooled skill area. While the game runs, FixedUpdate counts down a lifetime and a trigger
 * interval, both at game speed. Each time the interval elapses it counts a trigger and runs the
 * effect chosen by jineng. After the lifetime ends, it returns to the pool once at least cf_cishu
 * triggers have fired. NEW must supply the tower before the first trigger. Disabling a spin-type
 * area puts its tower into a 1.5 cooldown and plays its reload animation.
 */
using UnityEngine;

public class texiao_jineng:MonoBehaviour
{
    //镂空模型
    public GameObject zidan_mx;
    //技能类型type
    enum jineng_texiao
    {
        冰冻瓶, 燃烧瓶, 转圈技能, 龙卷风, 火焰献祭,C语言,
    }
    [SerializeField]
    jineng_texiao jineng;
    //攻击TA
    TaData tadata;
    //时间
    public float die_time;
    float die;
    //触发特效间隔时间
    float chufa_time;
    public float speed;
    public int cf_cishu = 0;
    int cf = 0;//计数
    public void NEW(TaData t)
    {
        tadata = t;

    }
    private void FixedUpdate()
    {
        if (GameData.gamedata.Game_stop)
        {
            return;
        }
        //计算死亡
        if (die < 0f)
        {
            // An expired area keeps triggering until the required count is reached; e.g. cf_cishu
            // 3 keeps firing until three triggers have happened.
            if (cf >= cf_cishu)
            {
                GameData.gamedata.shan_GameObject(gameObject);
                return;
            }
        }
        else
        {
            die -= Time.deltaTime * UI_BIANSU.SU;
        }
        if (chufa_time > 0)
        {
            chufa_time -= Time.deltaTime * UI_BIANSU.SU;
            return;
        }
        // The count rises before the effect runs, so Cyuyan sees cf == 1 on the first trigger.
        cf++;
        //触发间隔
        chufa_time = speed;

        switch (jineng)
        {
            case jineng_texiao.冰冻瓶:
                //BUFF寒冰瓶减速
                lengdongping();
                break;
            case jineng_texiao.燃烧瓶:
                //燃烧瓶
                ranshaoping();
                break;
            case jineng_texiao.转圈技能:
                //器械圆盘
                zhuanquan();
                break;
            case jineng_texiao.龙卷风:
                //龙卷风
                longjuanfeng();
                break;
            case jineng_texiao.火焰献祭:
                //魔法塔
                xianji();
                break;
            case jineng_texiao.C语言:
                Cyuyan();
                break;
            default:
                break;
        }
    }

    //火焰献祭
    void xianji()
    {
        // The mask selects physics layer 9, the same layer ZIDAN treats as monsters.
        LayerMask mask = 1 << 9;
        Collider[] guai = Physics.OverlapSphere(transform.position, 10, mask);
        // E.g. zong_jineng 100, texiao_xianji_xs 0.5 and speed 2 give 100 true damage per monster,
        // plus 25 magic damage when Shang_buff is 25.
        long sh = (long)(tadata.zong_jineng * tadata.texiao_xianji_xs * speed);
        for (int i = 0; i < guai.Length; i++)
        {
            //扣除甲盾
            GuaiData gd = CHI.Get_CHI.GetChi_Guaidata(guai[i].gameObject);
            gd.zhenshi_shanghai(sh, tadata);
            if (gd.Shang_buff > 0)
            {
                gd.mofashanghai(sh * gd.Shang_buff / 100, tadata);
            }

        }
    }
    //燃烧瓶
    void ranshaoping()
    {
        LayerMask mask = 1 << 9;
        Collider[] guai = Physics.OverlapSphere(transform.position, 10, mask);
        for (int i = 0; i < guai.Length; i++)
        {
            GuaiData gd = CHI.Get_CHI.GetChi_Guaidata(guai[i].gameObject);
            GameData.gamedata.JINENG.jiance_jineng(tadata, gd);

        }
    }
    //冰冻瓶
    void lengdongping()
    {
        LayerMask mask = 1 << 9;
        Collider[] guai = Physics.OverlapSphere(transform.position, 10, mask);
        for (int i = 0; i < guai.Length; i++)
        {
            GuaiData gd = CHI.Get_CHI.GetChi_Guaidata(guai[i].gameObject);
            GameData.gamedata.JINENG.jiance_jineng(tadata, gd);
        }
    }
    void zhuanquan()
    {

        // Targets come from the tower's radar list, not from a sphere test around the area.
        long sh = (long)(tadata.zong_Gongji * tadata.texiao_zhuanquan_sh * speed);
        for (int i = 0; i < tadata.leida.leida.Count; i++)
        {
            //检索炮塔雷达内的怪物
            GuaiData guai = CHI.Get_CHI.GetChi_Guaidata(tadata.leida.leida[i].gameObject);
            guai.shoushang(sh, tadata);

            //判断是否斩杀
            if (tadata.zhansha != null)
            {
                // Execute check: 100 of 1000 HP is 0.1, so with zhansha_xishu 0.15 the monster is
                // killed outright.
                if ((float)guai.Hp_now / guai.Hp_max <= tadata.zhansha_xishu)
                {
                    guai.siwang(tadata);
                }
            }

            // The sound plays once per trigger, not once per monster hit.
            if (i == 0)
            {
                //播放攻击音效

                tadata.shengyin.Play();
            }
        }
    }
    private void longjuanfeng()
    {

        LayerMask mask = 1 << 9;
        Collider[] guai = Physics.OverlapSphere(transform.position, tadata.texiao_longjuanfeng.fanwei, mask);

        // A flat part plus a skill-scaled part; Shang_buff then adds a percentage using integer
        // division, e.g. 150 at 10 percent adds 15.
        long sh = tadata.texiao_longjuanfeng.gd_sh + (long)(tadata.texiao_longjuanfeng.xishu_sh * tadata.zong_jineng * speed);
        for (int i = 0; i < guai.Length; i++)
        {
            GuaiData gd = CHI.Get_CHI.GetChi_Guaidata(guai[i].gameObject);
            //龙卷风
            long shh = 0;
            if (gd.Shang_buff > 0)
            {
                shh = sh * gd.Shang_buff / 100;
            }
            gd.mofashanghai(sh + shh, tadata);

        }
    }
    private void Cyuyan()
    {
        LayerMask mask = 1 << 9;
        Collider[] guai = Physics.OverlapSphere(transform.position, tadata.Cyuyan_fw, mask);

        long sh = (long)(tadata.Cyuyan_sh * tadata.zong_jineng);
        for (int i = 0; i < guai.Length; i++)
        {
            GuaiData gd = CHI.Get_CHI.GetChi_Guaidata(guai[i].gameObject);
            gd.mofashanghai(sh, tadata);
            gd.Cyuyan_time = 5.0f;
            // Armour and resistance cuts scale with the monster's own values. Only the largest cut
            // seen is kept, so weaker hits never lower it.
            int a = (int)(tadata.Cyuyan_jk * gd.hujia_);
            if (a > gd.Cyuyan_j)
            {
                gd.Cyuyan_j = a;
            }
            int b = (int)(tadata.Cyuyan_jk * gd.mokang_);
            if (b > gd.Cyuyan_k)
            {
                gd.Cyuyan_k = b;
            }
            // The instant slow is applied only on the first trigger of each activation.
            if (cf == 1)
            {
                gd.LIJI_jiansu();
            }

        }
    }

    //销毁效果
    private void OnDisable()
    {
        // Without a tower, for example if NEW was never called, the disable handling is skipped.
        if (!tadata) return;
        switch (jineng)
        {
            case jineng_texiao.转圈技能:
                tadata.cd2(1.50f);
                if (tadata.paita_donghua)
                {
                    tadata.paita_donghua.Play("换弹");

                }
                break;
            default:
                break;
        }
    }


    //启动
    private void OnEnable()
    {
        //计数初始
        cf = 0;


        die = die_time;
        if (GameData.gamedata.gamectrl.IS_camera_y_230 || FPS.fps_open())
        {
            zidan_mx.gameObject.SetActive(false);
        }
        else
        {
            zidan_mx.gameObject.SetActive(true);
        }
    }
}
