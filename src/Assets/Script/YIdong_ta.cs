/*
 * Steers a NavMeshAgent on the jianzhu object along a chain of trigger waypoints. Start picks the
 * first destination, and each trigger entered on layer 16 sends the agent to a random entry of
 * that waypoint's next_lubiao. Awake fetches the agent and starts the half-second speed
 * recalculation only when IS_DL is set, and go_nextlubiao and FixedUpdate do nothing without it.
 * FixedUpdate holds the agent still while the game is paused, before game_start, or while no
 * get_diji entry is inactive. Some waypoint tags also pay money or give a timed speed boost, and
 * portal tags teleport the jianzhu object.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections.Generic;

public class YIdong_ta : MonoBehaviour {
    //移动坦克
    //目的地
    public Vector3 now_go;
    //主干
    public JianZhu jianzhu;
    NavMeshAgent nav;
    //最大速度
    public float max_speed;
    public bool IS_DL;
    //加速时间
    public float jiasu_time;
    public float jiasu_xishu;
    //设置怪物向这个目的地走
    public Transform shezhi_go;
    //传送编号

    static Dictionary<string, int> bh;
    // Use this for initialization
    private void Awake()
    {
        if (IS_DL)
        {
            // Awake runs before Start, so the agent is already fetched when Start calls
            // go_nextlubiao.
            nav = jianzhu.GetComponent<NavMeshAgent>();
            // Runs first after 0.5 seconds and then every 0.5 seconds, so changes to max_speed or
            // UI_BIANSU.SU take effect within half a second.
            InvokeRepeating("speed_jisuan", 0.5f, 0.5f);
        }
    }
    void Start () {
        // Uses shezhi_go when it is assigned, and otherwise the first chuguaidian point.
        if (shezhi_go)
        {
            now_go = shezhi_go.transform.position;
        }
        else
        {
            now_go = GameData.gamedata.gamechuguai.chuguaikou.chuguaidian[0].position;
        }
        go_nextlubiao(now_go);
    }

	void FixedUpdate () {
        if (IS_DL==false)
        {
            return;
        }
        // The pause check comes first, and isStopped is cleared only when every check passes, so
        // the agent moves only during a running, started game.
        if(GameData.gamedata.Game_stop==true)
        {
            nav.isStopped = true;
            return;
        }
        if (IS_TA() != true || GameData.gamedata.gamechuguai.game_start != true)
        {
            nav.isStopped = true;
            return;
        }
        nav.isStopped = false;
    }

    //移动
    public void go_nextlubiao(Vector3 lubiao)
    {
        if (IS_DL)
        {
            now_go = lubiao;
            nav.SetDestination(lubiao);
        }
    }

    //速度计算 0.5秒更新一次
    void speed_jisuan()
    {
        // Example with max_speed 2, SU 1 and jiasu_xishu 2 during a boost: speed 6, angularSpeed
        // 1800, acceleration 140. After the boost ends the values are speed 2, angularSpeed 1400
        // and acceleration 100.
        if (Time.time < jiasu_time)
        {
            nav.speed = (jiasu_xishu + 1) * max_speed * 1f * UI_BIANSU.SU;
            nav.angularSpeed = (jiasu_xishu + 1) * max_speed * 100f * UI_BIANSU.SU + 1200;
            nav.acceleration = (jiasu_xishu + 1) * max_speed * 10f * UI_BIANSU.SU + 80;
        }
        else
        {
            nav.speed = max_speed * 1f * UI_BIANSU.SU;
            nav.angularSpeed = max_speed * 100f * UI_BIANSU.SU + 1200;
            nav.acceleration = max_speed * 10f * UI_BIANSU.SU + 80;
            // Clearing both fields means the boost comes back only when a new trigger sets
            // jiasu_time again.
            jiasu_time = 0;
            jiasu_xishu = 0;
        }
    }
    
    //碰撞触发
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.layer==16)
        {
            LuBiao lubiao = CHI.Get_CHI.GetChi_LuBiao(other.gameObject);
            switch (other.tag)
            {
                case "LuBiao_YH":
                    // The bank tag sends the agent on and pays out. Example: now_bo 150 is capped
                    // to 100, becomes 200 when get_diji has two entries, and with keji_now 3 gives
                    // 200*1.3+3 = 263. The int cast drops any fraction.
                    go_nextlubiao(lubiao.next_lubiao[Random.Range(0, lubiao.next_lubiao.Length)].position);
                    int boshu_ = GameData.gamedata.gamechuguai.now_bo;
                    if (boshu_ > 100)
                    {
                        boshu_ = 100;
                    }
                    if (jianzhu.get_diji.Length == 2)
                    {
                        boshu_ = boshu_ * 2;
                    }
                    boshu_ = (int)(boshu_ * (1+ lubiao.gamekeji.keji_now*0.1f) + lubiao.gamekeji.keji_now);//银行0.1，无远程0
                    GameData.gamedata.ui_top.top_tishi("路过银行+" + boshu_ + "铜币", Color.yellow);
                    GameData.gamedata.money += boshu_;
                    GameData.gamedata.tj_tongbi += boshu_;
                    GameData.gamedata.ui_top.ui_new();
                    Quaternion rotao_ = new Quaternion();
                    rotao_.eulerAngles = new Vector3(65, 0, 0);
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[21], transform.position, rotao_).GetComponent<up_3dtext>().NEW(boshu_ + string.Empty, Color.yellow);
                    GameData.gamedata.gamesource.playsource(2, 1, 1);
                    break;
                case "LuBiao_JIA":
                case "LuBiao_HP":
                    go_nextlubiao(lubiao.next_lubiao[Random.Range(0, lubiao.next_lubiao.Length)].position);
                    // The boost lasts 20 seconds divided by SU, so an SU of 2 gives 10 seconds.
                    // Calling speed_jisuan right away applies it without waiting for the repeating
                    // call.
                    jiasu_time = Time.time + 20f/UI_BIANSU.SU;
                    jiasu_xishu = 2;
                    speed_jisuan();
                    break;
                case "LuBiao":
                case "SX_ZhuanHuan":
                case "LuBiao_SX1":
                case "LuBiao_SX2":
                case "LuBiao_SX3":
                case "LuBiao_SX4":
                    go_nextlubiao(lubiao.next_lubiao[Random.Range(0, lubiao.next_lubiao.Length)].position);
                    break;
                case "ChuanSongMen_1":
                case "ChuanSongMen":
                    // The object is disabled, moved to a random next_lubiao point and enabled
                    // again. The effect spawns at the portal's position, not at the new position.
                    jianzhu.gameObject.SetActive(false);
                    jianzhu.transform.position = lubiao.next_lubiao[Random.Range(0, lubiao.next_lubiao.Length)].position;
                    jianzhu.gameObject.SetActive(true);
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[43], other.transform.position, other.transform.rotation);
                    break;
            }

            }
    }

    //判断是否有未激活的目标，如果有为真
    bool IS_TA()
    {
        // Returns true at the first get_diji entry whose object is inactive in the hierarchy. An
        // empty array gives false, which keeps the agent stopped.
        for (int i = 0; i < jianzhu.get_diji.Length; i++)
        {
            if (!jianzhu.get_diji[i].gameObject.activeInHierarchy)
            {
                return true;
            }
        }
        return false;
    }


}
