/*
 * A pooled projectile that homes in on tg_tadata and, once within juli of it, applies one of two
 * buffs worked out from its own tadata, then returns itself to the pool. Instantiate_YJzidan
 * reuses an inactive instance from static_YJzidan keyed by lei, or instantiates chu under
 * dxc_lujing. Destroy_ZIDAN deactivates the instance and appends it to its list. OnEnable restarts
 * the lifetime on each reuse, and FixedUpdate returns the projectile when that time runs out or
 * the target reference is null.
 */
using UnityEngine;
using System.Collections.Generic;

public class YJ_ZIDAN : MonoBehaviour {


    private enum YJzidan
    {
        弹药投递,
        快递
    }

    [SerializeField]
    YJzidan yjzidan;

    //自己的COmponent
    public TaData tadata;
    //目标的Component
    public TaData tg_tadata;


    public float R_speed;
    public float G_speed;
    public int juli;
    public int Die_time;
    /// <summary>
    /// Absolute Time.time deadline, set to Die_time seconds after each activation.
    /// </summary>
    private float Die_time_;

    //池数据
    public static Dictionary<int, List<YJ_ZIDAN>> static_YJzidan = new Dictionary<int, List<YJ_ZIDAN>>();
    
    private void OnEnable()//激活自动调用
    {
        //消失时间重置一下
        Die_time_ = Die_time + Time.time;
    }

    // Update is called once per frame
    void Update () {
        // Arrival needs a strict distance below juli. Until then the projectile turns toward the
        // target and moves along its own forward axis.
        float dis = Vector3.Distance(transform.position, tg_tadata.tran.position);
        if (dis < juli)
        {
            xiaoguo();
        }
        else
        {
            RotateToLookAt(tg_tadata.tran, R_speed * UI_BIANSU.SU);
            transform.Translate(Vector3.forward * G_speed * UI_BIANSU.SU * Time.deltaTime);
        }
        
    }

    //计算面向
    void RotateToLookAt(Transform target, float rotateSpeed)
    {
        var quaternionTarget = Quaternion.LookRotation(target.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, quaternionTarget, rotateSpeed * Time.deltaTime);
    }


    private void FixedUpdate()
    {
        //超时或目标丢失时自动返还到池中
        if (Die_time_ < Time.time || tg_tadata == null)
        {
            DIE();
            return;
        }
    }

    //效果
    private void xiaoguo()
    {
        switch (yjzidan)
        {
            case YJzidan.弹药投递:
                // Integer division applies here. Example: danyaotoufang_xs 2 and zong_jineng 650
                // give 2+2 = 4. The result is at least 1, and DANCANG is capped at
                // zong_dancangmax.
                int danyao = tadata.danyaotoufang_xs + tadata.zong_jineng / 300;
                if (danyao < 1)
                {
                    danyao = 1;
                }
                tg_tadata.DANCANG += danyao;
                if (tg_tadata.DANCANG > tg_tadata.zong_dancangmax)
                {
                    tg_tadata.DANCANG = tg_tadata.zong_dancangmax;
                }
                if (FPS.fps_open()==false && GameData.gamedata.IS_Texiao)
                {
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[65], tg_tadata.tran.position, new Quaternion());
                }
                DIE();
                break;

            case YJzidan.快递:
                // Example: kuaijian_xs 0.5 and zong_jineng 45000 give 0.5+1.5 = 2.0, which is also
                // the cap. Tkuaijian_JC is only ever raised, while Tkuaijian_nowtime is reset to
                // 30 on every hit.
                float kjian = tadata.kuaijian_xs + tadata.zong_jineng / 30000f;
                if (kjian > 2f)
                {
                    kjian = 2f;
                }
                if (kjian > tg_tadata.Tkuaijian_JC)
                {
                    tg_tadata.Tkuaijian_JC = kjian;
                }
                tg_tadata.Tkuaijian_nowtime = 30;
                if (FPS.fps_open() == false && GameData.gamedata.IS_Texiao)
                {
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[65], tg_tadata.tran.position, new Quaternion());
                }
                DIE();
                break;
        }
    }

    void DIE()
    {
        Destroy_ZIDAN(this);
    }


    //按类型从池中取子弹
    public static YJ_ZIDAN Instantiate_YJzidan(int lei, GameObject chu, Vector3 p1,TaData tadata,TaData tg_tadata)
    {
        // Spawned projectiles take the shooter's rotation, not a rotation toward the target.
        Quaternion p3 = tadata.tran.rotation;
        YJ_ZIDAN zd = null;
        //是否有这类
        if (static_YJzidan.ContainsKey(lei) && static_YJzidan[lei].Count > 0)
        {
            // Takes the first pooled instance. Its yjzidan was set from the same lei when it was
            // created, so it matches the list it came from.
            zd = static_YJzidan[lei][0];
            static_YJzidan[lei].RemoveAt(0);
            zd.transform.position = p1;
            zd.transform.rotation = p3;
            zd.gameObject.SetActive(true);
        }
        else if (static_YJzidan.ContainsKey(lei) && static_YJzidan[lei].Count <= 0)
        {
            // The key exists but the list is empty, so a new instance is made. Setting yjzidan
            // from lei lets Destroy_ZIDAN find the same list later.
            zd = (Instantiate(chu, p1, p3, GameData.gamedata.dxc_lujing)).GetComponent<YJ_ZIDAN>();
            zd.yjzidan = (YJzidan)lei;
        }
        else
        {
            // Creating the list first guarantees that Destroy_ZIDAN's indexer lookup finds the
            // key.
            static_YJzidan.Add(lei, new List<YJ_ZIDAN>());
            zd = (Instantiate(chu, p1, p3, GameData.gamedata.dxc_lujing)).GetComponent<YJ_ZIDAN>();
            zd.yjzidan = (YJzidan)lei;
        }
        zd.tadata = tadata;
        zd.tg_tadata = tg_tadata;

        return zd;
    }

    //还池
    public static void Destroy_ZIDAN(YJ_ZIDAN zd)
    {
        //如果已放回
        if (zd.gameObject.activeInHierarchy == false)
        {
            return;
        }
        static_YJzidan[(int)zd.yjzidan].Add(zd);
        zd.gameObject.SetActive(false);
    }


}
