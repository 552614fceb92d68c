/*
 * A pooled projectile: zd hands it a target monster, a tower and an effect struct, and it then
 * moves toward that monster at seep scaled by the game speed multiplier. If the target goes
 * inactive or stop is set, it drops the target and flies straight ahead instead. A countdown from
 * maxTime, reset in OnEnable, returns it to the pool through CHI when it runs out or when the
 * tower reference is gone. Trigger hits are handled by layer: monsters get the effect, shields are
 * worn down, and walls end the flight.
 */
using UnityEngine;


public class ZIDAN : MonoBehaviour
{
    //飞行子弹类型【0右1左2安怪物运动3安怪物朝向运动4暴攻】
    public int zidan_leixing;
    public float CHI_TIME;
    Transform tran;
    public GameObject zidan_mx;
    [System.NonSerialized]
    public Collider[] coll;
    //怪物数据
    public GuaiData guaidata;
    //塔数据
    public TaData tadata;
    public float seep;
    float zidan_seep
    {
        // Speed per second after the game speed multiplier; e.g. seep 20 at SU 2 moves 40 units
        // per second.
        get { return seep * UI_BIANSU.SU; }
    }
    public float maxTime;//定义子弹死亡时间
    float die_time;
    //效果结构体
    public zidan_xiaoguo xiaoguo;
    //攻击次数
    public int gongjicishu;
    //停止
    public bool stop;
    private void Awake()
    {
        tran = transform;
    }
    public void zd(GuaiData g, TaData t, zidan_xiaoguo x)
    {
        // The target must be set before look_guai runs, since it reads guaidata.tran.
        guaidata = g;
        tadata = t;
        xiaoguo = x;
        //观察怪物位置
        look_guai();
    }
    //观察怪物位置
    public void look_guai()
    {
        tran.LookAt(guaidata.tran);
    }
    //直线
    void zidan_go()
    {
        if (!stop && guaidata.gameObject.activeInHierarchy)
        {
            //定时修改子弹朝向
            if (Time.frameCount % 10 == 0)
            {
                look_guai();
            }
            tran.position = Vector3.MoveTowards(tran.position, guaidata.tran.position, zidan_seep * Time.deltaTime);
        }
        else
        {
            // The target is never re-acquired: guaidata stays null and stop stays true until
            // OnEnable resets stop on reuse, which also keeps the first branch from touching the
            // null target.
            guaidata = null;
            stop = true;
            // Pitch is zeroed so the straight flight stays level along the last heading.
            tran.rotation = Quaternion.Euler(0, tran.rotation.eulerAngles.y, tran.rotation.eulerAngles.z);
            tran.Translate(Vector3.forward * zidan_seep * Time.deltaTime);
        }
    }
    void Update()
    {
        //直线
        zidan_go();
    }
    private void FixedUpdate()
    {
        //超时则消失
        if (die_time < 0 || !tadata)
        {
            // Return here so the countdown is not touched after the bullet is handed back to the
            // pool.
            shan();
            return;
        }
        //计算子弹消失时间    
        die_time -= Time.deltaTime * UI_BIANSU.SU;
    }
    private void OnTriggerEnter(Collider other)
    {
        switch (other.gameObject.layer)
        {
            //怪物层
            case 9:
                //触发效果
                GameData.gamedata.JINENG.xiaoguo(xiaoguo, tadata,CHI.Get_CHI.GetChi_Guaidata(other.gameObject),this);
                break;
            //防护罩层
            case 11:
                // With wushihuduen set, the bullet passes shield triggers without effect.
                if (!tadata.wushihuduen)
                {
                    //减少护盾
                    other.GetComponent<Fangyuzhao>().jizhong(1+ tadata.texiao_poduen);
                    shan();
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[31], tran.position, tran.rotation);
                }
                break;
            //墙壁
            case 12:
                shan();
                break;
            default:
                break;
        }
    }
    //销毁子弹
    public void shan()
    {
        CHI.Get_CHI.Destroy_ZIDAN(this);
    }
    private void OnEnable()
    {
        stop = false;
        // The lifetime restarts on every activation from the pool.
        die_time = maxTime;
        //镂空模型关闭
        if (GameData.gamedata.gamectrl.IS_camera_y_230 || FPS.fps_open())
        {
            zidan_mx.gameObject.SetActive(false);
        }
        else
        {
            zidan_mx.gameObject.SetActive(true);

        }
    }
    private void OnDisable()
    {
        // Per-flight hit counter and collider buffer are cleared so a reused bullet starts fresh.
        gongjicishu = 0;
        coll = null;
    }

}
