/*
 * A pooled visual effect that copies a target's position and rotation each frame unless it was
 * created as non-following. If Destroy_time is non-zero, it expires that many seconds after NEW.
 * If it is zero, it lives until the target is null or inactive. Del clears the target, returns the
 * object to the pool and reparents it under dxc_lujing.
 */
using UnityEngine;

public class texiao : MonoBehaviour
{

    Transform tran;
    Transform genmubiao_tran;
    //特效合成则为主特效
    public yunshi yunshi;
    //动画
    public Animator donghua;
    //定义效果消失时间
    public float Destroy_time;
    //死亡时间
    float die_time;
    //靶标
    [SerializeField]
    GameObject genmubiao;
    bool isbugenzhong;
    void Awake()
    {
        tran = transform;
    }
    void Update()
    {
        if (genmubiao != null && !isbugenzhong)
        {
            // Both position and rotation are copied, so the effect sits on the target instead of
            // trailing it.
            tran.position = genmubiao_tran.position;
            tran.rotation = genmubiao_tran.rotation;
        }

    }

    private void FixedUpdate()
    {
        //0则死亡时间与怪物绑定
        if (Destroy_time != 0)
        {
            // E.g. NEW at time 10 with Destroy_time 2 removes the effect on the first FixedUpdate
            // after time 12.
            if (die_time < Time.time)
            {
                Del();
            }
        }
        else if (genmubiao == null || !genmubiao.activeInHierarchy)
        {
            Del();
        }
    }

    //初始绑定的怪物
    public void NEW(GameObject genmubiao_, bool bu_gz)
    {
        genmubiao = genmubiao_;
        if (genmubiao != null)
        {
            genmubiao_tran = genmubiao.transform;
        }
        //设置死亡时间
        die_time = Time.time + Destroy_time;
        //防止更新的时候位置发生变化
        isbugenzhong = bu_gz;
    }
    public void NEW(GameObject genmubiao_)
    {
        genmubiao = genmubiao_;
        if (genmubiao != null)
        {
            genmubiao_tran = genmubiao.transform;
        }
        //设置死亡时间
        die_time = Time.time + Destroy_time;
    }
    private void OnEnable()
    {
        // Reactivation from the pool restarts the lifetime with whatever target is stored; after
        // Del that target is null.
        NEW(genmubiao);
        if (donghua)
        {
            // The animator speed matches game speed only at activation.
            donghua.speed = UI_BIANSU.SU;
        }
    }
    public void Del()
    {
        genmubiao = null;
        GameData.gamedata.shan_GameObject(gameObject);
        //更换父类
        tran.parent = GameData.gamedata.dxc_lujing;
    }
}
