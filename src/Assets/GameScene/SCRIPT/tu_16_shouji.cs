/*
 * Trigger zone that merges monsters. Each layer-9 collider entering it is looked up in CHI. 3-star
 * monsters and those whose chenghao is 老板 are moved to chuguaidian[1], and the rest are filed into
 * one of twelve lists by hujia_leixing and Guai_Xing 0–2. When a list holds three live entries,
 * ronghe merges them into one monster with one more star, sends it to chuguaidian[1] and shows
 * ronghe_donghua for half a second. Remove_guai takes a monster out of the list matching its
 * current attribute and star.
 */
using System.Collections.Generic;
using UnityEngine;

public class tu_16_shouji : MonoBehaviour {
    //融合库

    public List<GuaiData> RH_DI_0;
    public List<GuaiData> RH_SHUI_0;
    public List<GuaiData> RH_Huo_0;
    public List<GuaiData> RH_FENG_0;

    public List<GuaiData> RH_DI_1;
    public List<GuaiData> RH_SHUI_1;
    public List<GuaiData> RH_Huo_1;
    public List<GuaiData> RH_FENG_1;

    public List<GuaiData> RH_DI_2;
    public List<GuaiData> RH_SHUI_2;
    public List<GuaiData> RH_Huo_2;
    public List<GuaiData> RH_FENG_2;

    public List<GuaiData> BOSS_0;
    public List<GuaiData> BOSS_1;
    public List<GuaiData> BOSS_2;


    /// <summary>
    ///  光圈动画
    /// </summary>
    public GameObject ronghe_donghua;
    public float t;
    /// <summary>
    /// Update hides the ring once Time.time passes t, which ronghe sets to half a second after a
    /// merge.
    /// </summary>
    void Update() {
        if (Time.time > t) {
            ronghe_donghua.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other) {
        int l = other.gameObject.layer;
        switch (l) {
            case 9:

                ifshuxing(other);
                break;
        }
    }
    /// <summary>
    /// 按属性和星级入库并尝试融合，三星或老板直接传送
    /// </summary>
    /// <param name="other">碰到的东西</param>
    private void ifshuxing(Collider other) {
        GuaiData tmp = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
        // A 3-star monster is only moved; a non-老板 monster with Guai_Xing outside 0–3 falls
        // through every branch and is neither filed nor moved.
        if (tmp.Guai_Xing == 3) {
            chuansong(tmp); return;
        }
        if (tmp.chenghao != "老板") {
            switch (tmp.hujia_leixing) {
                case ShuXing.地:
                    if (tmp.Guai_Xing == 0) {
                        RH_DI_0.Add(tmp); ronghe(RH_DI_0);
                    } else if (tmp.Guai_Xing == 1) {
                        RH_DI_1.Add(tmp); ronghe(RH_DI_1);
                    } else if (tmp.Guai_Xing == 2) {
                        RH_DI_2.Add(tmp); ronghe(RH_DI_2);
                    }
                    break;
                case ShuXing.水:
                    if (tmp.Guai_Xing == 0) {
                        RH_SHUI_0.Add(tmp); ronghe(RH_SHUI_0);
                    } else if (tmp.Guai_Xing == 1) {
                        RH_SHUI_1.Add(tmp); ronghe(RH_SHUI_1);
                    } else if (tmp.Guai_Xing == 2) {
                        RH_SHUI_2.Add(tmp); ronghe(RH_SHUI_2);
                    }
                    break;
                case ShuXing.火:
                    if (tmp.Guai_Xing == 0) {
                        RH_Huo_0.Add(tmp); ronghe(RH_Huo_0);
                    } else if (tmp.Guai_Xing == 1) {
                        RH_Huo_1.Add(tmp); ronghe(RH_Huo_1);
                    } else if (tmp.Guai_Xing == 2) {
                        RH_Huo_2.Add(tmp); ronghe(RH_Huo_2);
                    }
                    break;
                case ShuXing.风:
                    if (tmp.Guai_Xing == 0) {
                        RH_FENG_0.Add(tmp); ronghe(RH_FENG_0);
                    } else if (tmp.Guai_Xing == 1) {
                        RH_FENG_1.Add(tmp); ronghe(RH_FENG_1);
                    } else if (tmp.Guai_Xing == 2) {
                        RH_FENG_2.Add(tmp); ronghe(RH_FENG_2);
                    }
                    break;
            }
        } else {
            if (TD_static.Static_duoguai) {
                chuansong(tmp);
            } else {
                chuansong(tmp);
            }
        }
    }

    private void ronghe(List<GuaiData> ku) {
        // Dead or inactive entries are purged first, so only live monsters count toward the three
        // needed.
        Remove_die(ku);
        if (ku.Count < 3) { return; }
        GuaiData a, b, c;
        a = ku[0]; b = ku[1]; c = ku[2];
        // The survivor a is the first of the three front entries whose skill is not 无, so a skill
        // is kept when any of them has one; when none has one, ku[0] survives.
        if (ku[0].guai_jineng.get_guai_jineng != Guai_JiNeng_enum.无) {
            a = ku[0]; b = ku[1]; c = ku[2];
        } else if (ku[1].guai_jineng.get_guai_jineng != Guai_JiNeng_enum.无) {
            a = ku[1]; b = ku[0]; c = ku[2];
        } else if (ku[2].guai_jineng.get_guai_jineng != Guai_JiNeng_enum.无) {
            a = ku[2]; b = ku[0]; c = ku[1];
        }
        // a takes the summed Hp_max, hujia_, mokang_, Renkou and money of all three and is healed
        // to full, so three 100-HP monsters give 300 HP.
        a.Guai_Xing++;
        a.Hp_max += b.Hp_max; a.Hp_max += c.Hp_max;
        a.Hp_now = a.Hp_max;
        a.xuetiao.newxuetiao();
        a.hujia_ += b.hujia_; a.hujia_ += c.hujia_;
        a.mokang_ += b.mokang_; a.mokang_ += c.mokang_;
        a.Renkou += b.Renkou; a.Renkou += c.Renkou;
        a.money += b.money; a.money += c.money;
        CHI.Get_CHI.Destroy_GuaiData(b);
        CHI.Get_CHI.Remove_Guaidata(b);
        CHI.Get_CHI.Destroy_GuaiData(c);
        CHI.Get_CHI.Remove_Guaidata(c);
        // Scale grows by 1.5 per merge and is capped at 8 by checking x only; for example, 4
        // becomes 6, and 6 would become 9 but is set to 8.
        a.tran.localScale *= 1.5f;
        if (a.tran.localScale.x > 8.0f) { a.tran.localScale = new Vector3(8, 8, 8); }
        chuansong(a);

        // a leaves this list after its star was raised, so it is filed again only on a later
        // trigger entry, into the next star's list.
        ku.Remove(a);
        ku.Remove(b);
        ku.Remove(c);
        string star = string.Empty;
        // The message shows one ★ per star of the merged monster, for example ★★ after merging
        // three 1-star monsters.
        for (int i = 0; i < a.Guai_Xing; i++) { star += "★"; }
        GameData.gamedata.ui_top.top_tishi("融合基地：三只怪物融合成一只<color=red>" + star + "</color>怪物。", Color.yellow);
        ronghe_donghua.SetActive(true);
        t = Time.time + 0.5f;
    }

    private void chuansong(GuaiData g) {
        g.gameObject.SetActive(false);
        g.tran.position = GameData.gamedata.gamechuguai.chuguaikou.chuguaidian[1].position;
        g.gameObject.SetActive(true);
    }

    private void Remove_die(List<GuaiData> ku) {
        // i steps back after each removal so the element shifted into slot i is still checked.
        for (int i = 0; i < ku.Count; i++) {
            if (ku[i].die || !ku[i].gameObject.activeInHierarchy) {
                ku.Remove(ku[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// The list is chosen from the monster's current hujia_leixing and Guai_Xing, so this must be
    /// called while those still match the list the monster was added to; Guai_Xing 3 matches no
    /// list.
    /// </summary>
    public void Remove_guai(GuaiData g) {
        switch (g.hujia_leixing) {
            case ShuXing.地:
                if (g.Guai_Xing == 0) {
                    RH_DI_0.Remove(g);
                } else if (g.Guai_Xing == 1) {
                    RH_DI_1.Remove(g);
                } else if (g.Guai_Xing == 2) {
                    RH_DI_2.Remove(g);
                }
                break;
            case ShuXing.水:
                if (g.Guai_Xing == 0) {
                    RH_SHUI_0.Remove(g);
                } else if (g.Guai_Xing == 1) {
                    RH_SHUI_1.Remove(g);
                } else if (g.Guai_Xing == 2) {
                    RH_SHUI_2.Remove(g);
                }
                break;
            case ShuXing.火:
                if (g.Guai_Xing == 0) {
                    RH_Huo_0.Remove(g);
                } else if (g.Guai_Xing == 1) {
                    RH_Huo_1.Remove(g);
                } else if (g.Guai_Xing == 2) {
                    RH_Huo_2.Remove(g);
                }
                break;
            case ShuXing.风:
                if (g.Guai_Xing == 0) {
                    RH_FENG_0.Remove(g);
                } else if (g.Guai_Xing == 1) {
                    RH_FENG_1.Remove(g);
                } else if (g.Guai_Xing == 2) {
                    RH_FENG_2.Remove(g);
                }
                break;
        }
    }
}
