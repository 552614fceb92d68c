/*
 * Moves one monster along a waypoint graph with a NavMeshAgent and applies each waypoint's effect
 * to its GuaiData. FixedUpdate stops the agent while the game is paused or the monster is stunned,
 * and counts the stun down only while unpaused. OnTriggerEnter reacts to colliders on layer 16,
 * looks up their LuBiao through CHI and switches on the tag. Most tags pick a random next waypoint
 * via go_nextlubiao, which records it in now_go, and then change armor type, health, money,
 * defenses or scale; teleport tags move the monster instead. fh and Go_tu use now_go to send the
 * agent briefly toward the first spawn point and then back onto its route.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Guai_GO : MonoBehaviour
{
    [SerializeField]
    private NavMeshAgent nav;
    /// <summary>
    /// Last destination given by go_nextlubiao; Go_tu returns the agent to it after fh.
    /// </summary>
    public Vector3 now_go;
    /// <summary>
    /// Remaining stun time. Any positive value stops the agent, and FixedUpdate counts it down.
    /// </summary>
    public float xuanyun_time;
    public GuaiData guaidata;
    private static Dictionary<string, int> bf;


    private void FixedUpdate()
    {
        // A monster with the 霸体 skill has its stun cleared every step, so stuns never stop it.
        if(guaidata.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.霸体)
        {
            xuanyun_time = 0;
        }

        // Pausing stops the agent without counting the stun down, so a stun resumes where it left
        // off after unpausing.
        if (GameData.gamedata.Game_stop || xuanyun_time > 0)
        {
            // Writes isStopped only when the value changes.
            if (nav.isStopped == false)
            {
                nav.isStopped = true;
            }
            if (!GameData.gamedata.Game_stop)
            {
                // Inside FixedUpdate, Time.deltaTime is the fixed step. For example, a 1 s stun
                // with UI_BIANSU.SU = 2 and a 0.02 s step loses 0.04 per step and ends after 25
                // steps.
                xuanyun_time -= Time.deltaTime * UI_BIANSU.SU;
            }
        }
        else if (nav.isStopped == true)
        {
            nav.isStopped = false;
        }
    }

    // 接受新的路标
    public void go_nextlubiao(Vector3 lubiao)
    {
        now_go = lubiao;
        nav.SetDestination(lubiao);
    }

    // 返回出生点
    public void fh()
    {
        // Heads toward the first spawn point; Go_tu runs 0.05 s later (scaled time) and restores
        // the route. Invoke finds the method by name, so renaming Go_tu breaks this call.
        nav.SetDestination(GameData.gamedata.gamechuguai.chuguaikou.chuguaidian[0].position);
        Invoke("Go_tu", 0.05f);
    }
    private void Go_tu()
    {
        // Skips the call if the monster was deactivated during the delay.
        if (gameObject.activeInHierarchy)
        {
            nav.SetDestination(now_go);
        }
    }

    // 和路标的触碰检测
    /* tag：
     * LuBiao 地图上的路标，正常路标
     * ChuanSongMen  传送门，怪物会出现在地图上的其他的传送门里面，随机一个
     * ChuanSongMen_1 传送门1
     * LuBiao_JD 基地，怪物达到这里，直接销毁，并基地血量-1
     * SX_ZhuanHuan  属性转化器
     * LuBiao_YH 引魂
     * LuBiao_HP 生命提升
     * LuBiao_JIA 加成
     * LuBiao_SX1  属性地
     * LuBiao_SX2  属性火
     * LuBiao_SX3  属性水
     * LuBiao_SX4  属性风
     */
    private void OnTriggerEnter(Collider other)
    {
        // Only colliders on layer 16 are treated as waypoints; all others are ignored.
        if (other.gameObject.layer == 16)
        {
            LuBiao lubiao = CHI.Get_CHI.GetChi_LuBiao(other.gameObject);
            switch (other.tag)
            {
                case "LuBiao":
                    if (lubiao.next_lubiao.Length > 0)
                    {
                        // Random.Range with int bounds excludes the upper bound, so any
                        // next_lubiao entry can be chosen. The Length check keeps an empty list
                        // from being indexed.
                        go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position);
                    }
                    break;
                case "ChuanSongMen":
                    {
                        // The object is disabled while its position is set and re-enabled
                        // afterwards, so the agent restarts from the new spot. Unlike the walking
                        // waypoints, the teleport cases need next_lubiao to be non-empty.
                        gameObject.SetActive(false);
                        transform.position = lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position;
                        gameObject.SetActive(true);
                        if(GameData.gamedata.IS_Texiao)
                            GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[43], other.transform.position, new Quaternion());

                        // Each pass through this portal lowers gamevictory.shibai by one and
                        // refreshes the top UI. ChuanSongMen_1 below teleports without this cost.
                        GameData.gamedata.gamevictory.shibai--;
                        GameData.gamedata.ui_top.ui_new();
                        GameData.gamedata.ui_top.top_tishi("怪物容纳上限-1", Color.red);
                    }
                    break;
                case "ChuanSongMen_1":
                    {
                        gameObject.SetActive(false);
                        transform.position = lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position;
                        gameObject.SetActive(true);
                    }
                    break;
                case "LuBiao_JD":   // 基地走到这个节点会消失并扣除基地血量
                    {
                        gameObject.SetActive(false);
                        transform.position = lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position;
                        gameObject.SetActive(true);

                        // Each monster reaching the base costs one point of keji_now, and the base
                        // health display is then redrawn.
                        lubiao.gamekeji.keji_now -= 1;

                        lubiao.gamekeji.jidi_ui.update_jidiui(lubiao.gamekeji.keji_max, lubiao.gamekeji.keji_now);

                        if (GameData.gamedata.IS_Texiao)
                            GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[43], other.transform.position, new Quaternion());

                        lubiao.dh.Play();
                        // 如果基地剩余小于等于0，则表明任务失败，怪物容纳上限降为0，然后再刷新顶部任务
                        if (lubiao.gamekeji.keji_now > 0)
                        {
                            GameData.gamedata.ui_top.top_tishi("怪物入侵基地,基地血量还剩" + lubiao.gamekeji.keji_now, Color.red);
                        }
                        else
                        {
                            GameData.gamedata.ui_top.top_tishi("基地已经被怪物入侵....任务失败", Color.red);
                            // Setting shibai to 0 and passing the current monster count to
                            // shibai_jiancha runs the loss check at once.
                            GameData.gamedata.gamevictory.shibai = 0;
                            GameData.gamedata.gamevictory.shibai_jiancha(GameData.gamedata.nowGuai);
                            GameData.gamedata.ui_top.ui_new_nowguai();
                        }
                    }
                    break;
                case "SX_ZhuanHuan":    //属性转化
                    {
                        if (lubiao.next_lubiao.Length > 0)
                        {
                            go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position);
                        }

                        lubiao.dh.Play();

                        // Swaps paired types: 地 and 火 trade places, and so do 水 and 风. Any other
                        // type is left as it is, and newxuetiao then redraws the health bar.
                        switch (guaidata.hujia_leixing)
                        {
                            case ShuXing.地:
                                guaidata.hujia_leixing = ShuXing.火;
                                break;
                            case ShuXing.水:
                                guaidata.hujia_leixing = ShuXing.风;
                                break;
                            case ShuXing.火:
                                guaidata.hujia_leixing = ShuXing.地;
                                break;
                            case ShuXing.风:
                                guaidata.hujia_leixing = ShuXing.水;
                                break;
                        }
                        guaidata.xuetiao.newxuetiao();
                    }
                    break;
                case "LuBiao_YH":   // 引魂
                    {
                        // sf is 4 for 老板 and 2 otherwise, then multiplied by 1.5 or 2 for 有钱人1 or
                        // 有钱人2. Money then grows by sf2 * (1 + 0.1 * keji_now) + keji_now,
                        // truncated. For example, a normal monster with Renkou 5 and keji_now 3
                        // gets sf2 = 10 and gains 10 * 1.3 + 3 = 16.
                        float sf = 0;
                        if (guaidata.chenghao == "老板")
                        {
                            sf = 4f;
                        }
                        else
                        {
                            sf = 2f;
                        }
                        if(guaidata.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.有钱人1)
                        {
                            sf *= 1.5f;
                        }
                        else if(guaidata.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.有钱人2)
                        {
                            sf *= 2f;
                        }

                        int sf2 = (int)(guaidata.Renkou * sf);
                        guaidata.money += (int)(sf2 * (1 + lubiao.gamekeji.keji_now * 0.1f) + lubiao.gamekeji.keji_now);

                        if (lubiao.next_lubiao.Length > 0)
                        {
                            go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position);
                        }

                        lubiao.dh.Play();
                    }
                    break;
                case "LuBiao_HP":   // 生命
                    {
                        if (lubiao.next_lubiao.Length > 0)
                        {
                            go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position);
                        }
                        // Passes 30% of Hp_max to ziliao, or 15% for 老板; Hp_max 1000 gives 300.
                        int sf1 = 0;
                        if(guaidata.chenghao == "老板")
                        {
                            sf1 = 15;
                        }
                        else
                        {
                            sf1 = 30;
                        }
                        guaidata.ziliao(guaidata.Hp_max * sf1 / 100);

                        lubiao.dh.Play();
                    }
                    break;
                case "LuBiao_JIA":  // LuBiao_JIA
                    {
                        if (lubiao.next_lubiao.Length > 0)
                        {
                            go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position);
                        }

                        // Adds 10% plus 1, truncated, so even 0 grows. For example, 25 becomes 25
                        // + 2 + 1 = 28.
                        guaidata.hujia_ += (int)(guaidata.hujia_ * 0.1f) + 1;
                        guaidata.mokang_ += (int)(guaidata.mokang_ * 0.1f) + 1;
                        // Scale grows by 10% per pass until x exceeds 8, then snaps to 8. For
                        // example, 7.5 becomes 8.25 and the next pass sets 8.
                        if (guaidata.tran.localScale.x > 8)
                        {
                            guaidata.tran.localScale = new Vector3(8, 8, 8);
                        }
                        else
                        {
                            guaidata.tran.localScale *= 1.1f;
                        }

                        lubiao.dh.Play();
                    }
                    break;
                case "LuBiao_SX1":  // 属性地
                    {
                        if (lubiao.next_lubiao.Length > 0)
                        {
                            go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position);
                        }


                        // Sets a fixed armor type whatever the current one is, then redraws the
                        // health bar.
                        guaidata.hujia_leixing = ShuXing.地;
                        guaidata.xuetiao.newxuetiao();
                    }
                    break;
                case "LuBiao_SX2":  // 属性火
                    {
                        if (lubiao.next_lubiao.Length > 0)
                        {
                            go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position);
                        }


                        guaidata.hujia_leixing = ShuXing.火;
                        guaidata.xuetiao.newxuetiao();
                    }
                    break;
                case "LuBiao_SX3":  // 属性水
                    {
                        if (lubiao.next_lubiao.Length > 0)
                        {
                            go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position);
                        }


                        guaidata.hujia_leixing = ShuXing.水;
                        guaidata.xuetiao.newxuetiao();
                    }
                    break;
                case "LuBiao_SX4":  // 属性风
                    {
                        if (lubiao.next_lubiao.Length > 0)
                        {
                            go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position);
                        }


                        guaidata.hujia_leixing = ShuXing.风;
                        guaidata.xuetiao.newxuetiao();
                    }
                    break;
                case "LuBiao_T15":
                    // LuBiao_zy selects the effect, and any other value does nothing. Cases 1 to 3
                    // do not call go_nextlubiao, so the monster keeps heading to now_go.
                    switch (lubiao.LuBiao_zy)
                    {
                        case 1: // T15_1  走到赋予的地气节点，扣除三分之一法币，护甲和魔抗提升20%
                            {
                                kouqian();

                                // Same growth rule as LuBiao_JIA but at 20%, with each stat capped
                                // at 1,000,000. Scale grows by 20% until x passes 8.
                                guaidata.hujia_ += (int)(guaidata.hujia_ * 0.2f) + 1;
                                if (guaidata.hujia_ > 1000000)
                                {
                                    guaidata.hujia_ = 1000000;
                                }
                                guaidata.mokang_ += (int)(guaidata.mokang_ * 0.2f) + 1;
                                if (guaidata.mokang_ > 1000000)
                                {
                                    guaidata.mokang_ = 1000000;
                                }
                                if (guaidata.tran.localScale.x > 8)
                                {
                                    guaidata.tran.localScale = new Vector3(8, 8, 8);
                                }
                                else
                                {
                                    guaidata.tran.localScale *= 1.2f;
                                }

                                lubiao.dh.Play();
                            }
                            break;
                        case 2: // T15_2  走到回春的地点，扣除三分之一法币，回复生命
                            {
                                kouqian();

                                // Heals only when below Hp_max, using the same 30% or 15% rule as
                                // LuBiao_HP.
                                if(guaidata.Hp_now < guaidata.Hp_max)
                                {
                                    int ssf = 0;
                                    if(guaidata.chenghao == "老板")
                                    {
                                        ssf = 15;
                                    }
                                    else
                                    {
                                        ssf = 30;
                                    }
                                    guaidata.ziliao(guaidata.Hp_max * ssf / 100);
                                }

                                lubiao.dh.Play();
                            }
                            break;
                        case 3: // T15_3  走到幻形化意，扣除三分之一法币
                            {
                                kouqian();

                                lubiao.dh.Play();
                            }
                            break;
                        case 4: // T15_4 走到这边喷溅怨气
                            {
                                if (lubiao.next_lubiao.Length > 0)
                                {
                                    go_nextlubiao(lubiao.next_lubiao[UnityEngine.Random.Range(0, lubiao.next_lubiao.Length)].position);
                                }

                                // The new armor type comes from the shared tu15 object, so every
                                // monster passing here at the same moment takes the same type.
                                guaidata.hujia_leixing = GameData.gamedata.gamechuguai.tu15.sx;
                                guaidata.xuetiao.newxuetiao();
                            }
                            break;

                    }
                    break;


            }
        }
    }

    /// <summary>
    /// Takes a third of money, rounded down but at least 1: 10 leaves 7, 2 leaves 1, and 1 leaves
    /// 0. Zero or negative money is left untouched.
    /// </summary>
    private void kouqian()
    {
        if (guaidata.money > 0)
        {
            int kq = 0;
            kq = guaidata.money / 3;
            if (kq == 0)
            {
                kq = 1;
            }
            guaidata.money = guaidata.money - kq;
            if(guaidata.money < 0)
            {
                guaidata.money = 0;
            }
        }
    }
}
