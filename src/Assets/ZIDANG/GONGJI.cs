/*
 * Spawns pooled bullets from a tower toward its targets and settles what happens when a bullet
 * hits a monster. sheji and sheji_kouzidan fan out over the tower's radar list through sheji_1,
 * which hands each bullet its target, the tower data and a zidan_xiaoguo. xiaoguo is the hit entry
 * point: it may let the monster dodge, then dispatches on the zidan_xiaoguo value to a handler
 * that deals base damage and usually calls jiance_jineng. jiance_jineng applies each tower effect
 * whose field is set, in a fixed order, so stacks written by earlier blocks (Shang_buff, you,
 * xingbiao, shangban) feed later blocks and later hits. State is shared through GuaiData, TaData
 * and the GameData.gamedata and CHI.Get_CHI singletons.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Selects the hit handler in xiaoguo; each value maps to exactly one case there, and the handler
/// names follow the value names.
/// </summary>
public enum zidan_xiaoguo
{
    普攻,
    暴击,
    穿透,
    暴击穿透,
    弹跳攻击,
    击退,
    爆炸,
    暴击爆炸,
    燃烧瓶,
    冷冻瓶,
    溅射,
    溅射暴击,
    大喷射,
    小喷射,
    大地之石,
    风元素,
    水元素,
    火元素
}

/// <summary>
/// Stateless apart from the prefab array, so one instance can serve any tower that passes its own
/// TaData.
/// </summary>
public class GONGJI : MonoBehaviour
{
    /// <summary>
    /// Bullet prefabs indexed by the integer value of zidan_leixing; the array must hold an entry
    /// for every value that is fired, or sheji_1 throws an index error.
    /// </summary>
    public GameObject[] GameObject_zidan;
    /// <summary>
    /// Fires at up to gongjimubiaoshu targets: now_mubiao first, then radar entries from index 1
    /// on. With gongjimubiaoshu 3 and five radar entries, the targets are now_mubiao, leida[1] and
    /// leida[2]; leida[0] is never used here.
    /// </summary>
    public void sheji(int gongjimubiaoshu, zidan_leixing zidan, zidan_xiaoguo zidan_xiaoguo, TaData tadata, Collider now_mubiao)
    {
        sheji_1(zidan, zidan_xiaoguo, tadata, now_mubiao);
        for (int a = 1; a < tadata.leida.leida.Count && a < gongjimubiaoshu; a++)
        {
            sheji_1(zidan, zidan_xiaoguo, tadata, tadata.leida.leida[a]);
        }
    }
    /// <summary>
    /// Same fan-out as sheji, but takes one DANCANG for each extra target. The first shot, at
    /// now_mubiao, takes nothing, so gongjimubiaoshu 3 with enough targets lowers DANCANG by 2.
    /// </summary>
    public void sheji_kouzidan(int gongjimubiaoshu, zidan_leixing zidan, zidan_xiaoguo zidan_xiaoguo, TaData tadata, Collider now_mubiao)
    {
        sheji_1(zidan, zidan_xiaoguo, tadata, now_mubiao);
        for (int a = 1; a < tadata.leida.leida.Count && a < gongjimubiaoshu; a++)
        {
            sheji_1(zidan, zidan_xiaoguo, tadata, tadata.leida.leida[a]);
            // No lower bound is checked here, so DANCANG can go below zero if the caller does not
            // guard it.
            tadata.DANCANG--;
        }
    }
    /// <summary>
    /// Creates one bullet, or two when the tower has shuangqiang, all aimed at the same monster.
    /// </summary>
    void sheji_1(zidan_leixing zidan, zidan_xiaoguo zidan_xiaoguo, TaData tadata, Collider now_mubiao)
    {
        // A null or destroyed collider fails Unity's bool test, so no bullet is spawned for it.
        if (!now_mubiao) { return; }
        // The pool is keyed by the same integer that indexes GameObject_zidan, so both must stay
        // in step.
        ZIDAN zd = CHI.Get_CHI.Instantiate_ZIDAN((int)zidan, GameObject_zidan[(int)zidan], tadata.paokou.position, tadata.paokou.rotation);
        // zd receives the monster's GuaiData from the pool lookup, the firing tower and the effect
        // that xiaoguo later dispatches on.
        zd.zd(CHI.Get_CHI.GetChi_Guaidata(now_mubiao.gameObject), tadata, zidan_xiaoguo);
        // The second bullet starts from paokou_2 and is otherwise set up the same way as the
        // first.
        if (tadata.shuangqiang != null)
        {
            ZIDAN zd2 = CHI.Get_CHI.Instantiate_ZIDAN((int)zidan, GameObject_zidan[(int)zidan], tadata.paokou_2.position, tadata.paokou.rotation);
            zd2.zd(CHI.Get_CHI.GetChi_Guaidata(now_mubiao.gameObject), tadata, zidan_xiaoguo);
        }
    }
    /// <summary>
    /// Runs after a handler's base damage and applies every on-hit tower effect in order. zidan may
    /// be null; only the first block reads it.
    /// </summary>
    public void jiance_jineng(TaData tadata, GuaiData guaidata, ZIDAN zidan = null)
    {
        if (tadata.ta_fl == TA_FL.枪 && GameData.gamedata.IS_Texiao && zidan)
        { GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[37], zidan.transform.position, zidan.transform.rotation); }

        // Bonus damage scales with how far the monster's Hujia is below tongji_hujia. With
        // zong_Gongji 100, tongji_xishu 2, Hujia 10 and tongji_hujia 30: 100 × 2 × 20 / 100 = 400.
        if (tadata.tongji_xishu > 0 && guaidata.Hujia < tadata.tongji_hujia)
        {
            long sh = (long)tadata.zong_Gongji * tadata.tongji_xishu * ((guaidata.Hujia - tadata.tongji_hujia) * -1) / 100;
            guaidata.shoushang(sh, tadata);
        }

        if (tadata.TeXiao_Du != null)
        {
            // Poison replaces the source tower and the duration but adds to du_sh, so repeated
            // hits stack the damage while resetting the timer.
            if (tadata.zong_texiao_du.du_time > 0)
            {
                guaidata.Du.tadata = tadata.zong_texiao_du.tadata;
                guaidata.Du.du_sh += tadata.zong_texiao_du.du_sh;
                guaidata.Du.du_time = tadata.zong_texiao_du.du_time;
                guaidata.yanse();
            }
        }

        if (tadata.TeXiao_Bing != null)
        {
            // Slow strength and duration each keep the larger of the existing and the incoming
            // value, so a weaker tower never shortens a stronger slow.
            if (tadata.zong_texiao_bing.bing_time > 0)
            {
                if (guaidata.Bing.bing_sh < tadata.zong_texiao_bing.bing_sh)
                {
                    guaidata.Bing.bing_sh = tadata.zong_texiao_bing.bing_sh;
                }
                if (guaidata.Bing.bing_time < tadata.zong_texiao_bing.bing_time)
                {
                    guaidata.Bing.bing_time = tadata.zong_texiao_bing.bing_time;
                }
                guaidata.LIJI_jiansu();
                guaidata.yanse();

                long mofa = (long)(tadata.zong_texiao_bing.sh_xishu * tadata.zong_jineng);
                // Shared amplifier used by most magic-damage blocks below: mofa 200 with
                // Shang_buff 50 becomes 200 × 150 / 100 = 300.
                if (guaidata.Shang_buff > 0)
                {
                    mofa = mofa * (100 + guaidata.Shang_buff) / 100L;
                }
                guaidata.mofashanghai(mofa, tadata);
            }

        }

        if (tadata.Texiao_huo > 0)
        {
            // Texiao_huo_gd is a flat part added before truncation, so the result is non-zero even
            // when zong_jineng is 0.
            long mofa = (long)(tadata.Texiao_huo * tadata.zong_jineng + tadata.Texiao_huo_gd);
            if (guaidata.Shang_buff > 0)
            {
                mofa = mofa * (100 + guaidata.Shang_buff) / 100L;
            }
            guaidata.mofashanghai(mofa, tadata);
        }

        // On a successful roll the tower plays "技能1", gets cd2(4.5f), loses 5 DANCANG and spawns
        // an effect parented to itself, so the effect moves and is destroyed with the tower.
        if (tadata.Texiao_zhuanquan > 0)
            if (TD_static.Is_JiLv(tadata.Texiao_zhuanquan))
            {
                tadata.paita_donghua.Play("技能1");
                tadata.cd2(4.5f);
                tadata.DANCANG -= 5;
                GameObject gg = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[11], tadata.paotai.position, tadata.paotai.rotation);
                texiao_jineng tetx = gg.GetComponent<texiao_jineng>();
                tetx.NEW(tadata);
                gg.transform.parent = tadata.transform;
            }

        if (tadata.Texiao_duenji > 0)
            if (TD_static.Is_JiLv(tadata.Texiao_duenji))
            {
                // Sets the stun to 2 seconds rather than adding to it, so repeated procs refresh
                // the stun but do not extend it.
                guaidata.guaigo.xuanyun_time = 2f;
                guaidata.yanse();
            }

        if (tadata.texiao_sougua > 0)
            if (TD_static.Is_JiLv(tadata.texiao_sougua))
            {
                // Only a monster that still holds money pays out. Its money is zeroed afterward,
                // so each monster pays at most once for this effect.
                if (guaidata.money > 0)
                {
                    // The bonus +1 and the huoqu_x addition apply only when the multiplier is
                    // above 1. For example, money 10 with texiao_sougua_xs 1.5 gives (int)15 + 1 =
                    // 16, plus huoqu_x when huoqu is on.
                    int money = (int)(guaidata.money * tadata.texiao_sougua_xs);
                    if (tadata.texiao_sougua_xs > 1)
                    {
                        money += 1;
                        if (GameData.gamedata.game_xkj.huoqu)
                        {
                            money += GameData.gamedata.game_xkj.huoqu_x;
                        }
                    }
                    // The floating text is skipped when FPS.fps_open() is true; the gold is still
                    // credited.
                    if (!FPS.fps_open())
                    {
                        Quaternion chaoxiang = new Quaternion();
                        chaoxiang.eulerAngles = new Vector3(65f, 0f, 0f);
                        GameObject wenzi = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[21], tadata.transform.position, chaoxiang);
                        wenzi.GetComponent<up_3dtext>().NEW(money + "", Color.yellow);
                    }
                    GameData.gamedata.money += money;
                    guaidata.money = 0;
                    GameData.gamedata.ui_top.ui_new();
                }
            }

        if (tadata.texiao_guafeng_xishu > 0)
        {
            long mofa = (long)(tadata.texiao_guafeng_xishu * tadata.zong_jineng);
            if (guaidata.Shang_buff > 0)
            {
                mofa = mofa * (100 + guaidata.Shang_buff) / 100L;
            }
            guaidata.mofashanghai(mofa, tadata);
            // A second roll repeats the same already-amplified amount, so this effect deals either
            // 1× or 2× mofa.
            if (TD_static.Is_JiLv(tadata.texiao_guafeng_chufalv))
            {
                guaidata.mofashanghai(mofa, tadata);
            }
        }

        if (tadata.texiao_dadi > 0)
        {
            long mofa = (long)(tadata.texiao_dadi * tadata.zong_jineng);
            if (guaidata.Shang_buff > 0)
            {
                mofa = mofa * (100 + guaidata.Shang_buff) / 100L;
            }
            guaidata.mofashanghai(mofa, tadata);
        }

        if (tadata.texiao_sueijia_jl > 0)
            if (TD_static.Is_JiLv(tadata.texiao_sueijia_jl))
            {
                // Armor is lowered directly, and no floor is applied in this block.
                guaidata.hujia_ -= tadata.texiao_sueijia_xishu;
            }

        if (tadata.texiao_zhisi_L > 0)
            if (TD_static.Is_JiLv(tadata.texiao_zhisi_L))
            {
                // The amount scales with zong_Gongji, not zong_jineng, and goes through
                // zhenshi_shanghai instead of mofashanghai.
                long shanghai = (long)(tadata.texiao_zhisi_S * tadata.zong_Gongji);
                guaidata.zhenshi_shanghai(shanghai, tadata);
                GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[40], guaidata.transform.position, guaidata.transform.rotation);
                GameData.gamedata.gamesource.playsource(20, 0.5f, 2f);
            }

        if (tadata.texiao_shang_L > 0)
        {
            // The stack grows only while below 99999, so one last increment can push it past that
            // value. The stack is raised before the damage below, so this hit already benefits, as
            // do every later block in this call and later hits.
            if (guaidata.Shang_buff < 99999)
            {
                guaidata.Shang_buff += tadata.texiao_shang_BUFF;
            }
            // Mixes attack and skill power. For example, zong_Gongji 100 × G 0.5 + zong_jineng 40
            // × Z 1 = 90 before the Shang_buff scaling.
            long sh = (long)(tadata.zong_Gongji * tadata.texiao_shang_G + tadata.zong_jineng * tadata.texiao_shang_Z);

            if (guaidata.Shang_buff > 0)
            {
                sh = sh * (100 + guaidata.Shang_buff) / 100L;
            }
            guaidata.shoushang(sh, tadata);
        }

        // Applies only while game_xkj.qiankun is off, the tower's texiao_huihuo skill is one of
        // 乾坤1/2/3 and texiao_huihuo_IS is set.
        if (tadata.texiao_huihuo != null && !GameData.gamedata.game_xkj.qiankun)
        {
            if (tadata.texiao_huihuo.get_jineng == jineng.乾坤1 || tadata.texiao_huihuo.get_jineng == jineng.乾坤2 || tadata.texiao_huihuo.get_jineng == jineng.乾坤3)
            {
                if (tadata.texiao_huihuo_IS == true)
                {
                    // Each hit costs texiao_huihuo_tb gold. Once the money is at or below that
                    // cost, nothing is charged; instead the effect switches off and
                    // texiao_huihuo.xiaoguo is called with 更换技能启动. The money display refreshes in
                    // both cases.
                    if (GameData.gamedata.money <= tadata.texiao_huihuo_tb)
                    {
                        tadata.texiao_huihuo_IS = false;
                        tadata.texiao_huihuo.xiaoguo(tadata, JN_SY.更换技能启动);
                    }
                    else
                        GameData.gamedata.money -= tadata.texiao_huihuo_tb;
                    GameData.gamedata.ui_top.ui_new_money();
                }
            }
        }
        if (tadata.texiao_dongjie_xs > 0)
            if (guaidata.dongjie_)
            {
                long sh = (long)(tadata.zong_jineng * tadata.texiao_dongjie_xs);
                guaidata.zhenshi_shanghai(sh, tadata);
                if (guaidata.Shang_buff > 0)
                {
                    // Unlike the other blocks, Shang_buff adds a separate magic hit of sh ×
                    // Shang_buff / 100 here instead of scaling sh itself. With sh 500 and
                    // Shang_buff 20, the extra hit is 100.
                    guaidata.mofashanghai(sh * guaidata.Shang_buff / 100, tadata);
                }
                guaidata.guaigo.xuanyun_time = 2f;
                if (!FPS.fps_open() && GameData.gamedata.IS_Texiao)
                { GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[45], guaidata.transform.position); }
            }

        if (tadata.texiao_silie_xs > 0)
        {
            // Same split as the dongjie block, but applied on every hit with no condition on the
            // monster.
            long sh = (long)(tadata.zong_jineng * tadata.texiao_silie_xs);
            guaidata.zhenshi_shanghai(sh, tadata);
            if (guaidata.Shang_buff > 0)
            {
                guaidata.mofashanghai(sh * guaidata.Shang_buff / 100, tadata);
            }
        }

        if (tadata.yetifushi != null && tadata.yetifushi_T > 0)
        {
            // Both values are overwritten, so the latest tower to hit decides the strength and
            // duration.
            guaidata.fushi_time = tadata.yetifushi_T;
            guaidata.fushi_x = tadata.yetifushi_X;
        }

        if (tadata.dianji != null)
        {
            // Base attack multiplier of 4, raised to 4 × (1 + dian_jineng_x) when that global
            // bonus is on.
            float xishu = 4f;
            if (GameData.gamedata.game_xkj.dian_jineng)
            {
                xishu *= 1 + GameData.gamedata.game_xkj.dian_jineng_x;
            }
            // With zong_Gongji 100, xishu 4, zong_jineng 50 and dianji_DL 3: (400 + 50) × (10 + 6)
            // / 10 = 720. Each dianji_DL level adds 20%.
            long gongji = ((long)(tadata.zong_Gongji * xishu) + tadata.zong_jineng) * (10 + tadata.dianji_DL * 2) / 10;
            guaidata.mofashanghai(gongji, tadata);
            if (tadata.chudian != null)
            {
                // Extra flat damage lands only on a monster that is slowed (bing_time > 0) or has
                // dongjie above zero.
                if (guaidata.Bing.bing_time > 0 || guaidata.dongjie > 0)
                {
                    guaidata.mofashanghai(tadata.chudian_sh, tadata);
                }
            }
            if (tadata.dianciti != null)
            {
                // Integer halving: dianji_DL 1 adds no stacks, while 2 and 3 both add 1.
                // dianciti_SH grows by (attack + skill) × dianciti_x for each added stack.
                int dengji = tadata.dianji_DL / 2;
                guaidata.dianciti_buff += dengji;
                guaidata.dianchiti_SH += (long)((tadata.zong_Gongji + tadata.zong_jineng) * tadata.dianciti_x) * dengji;
                guaidata.dianciti = tadata;

            }
        }

        if (tadata.xingbiao != null)
        {
            // Only bow towers use this logic. Branch 1 spends the marks on the monster, and branch
            // 2 builds them up.
            if (tadata.ta_fl == TA_FL.弓)
            {
                if (tadata.fenzhi == 1)
                {
                    // Each mark taken sets get_cd to 0.1 while the magazine is not empty. A
                    // xingyin refunds one DANCANG, capped at zong_maxdengji.
                    if (guaidata.xingbiao > 0 && tadata.DANCANG != 0)
                    {
                        tadata.get_cd = 0.1f;
                        guaidata.xingbiao -= 1;
                    }
                    if (guaidata.xingyin > 0)
                    {
                        guaidata.xingyin -= 1;
                        tadata.DANCANG += 1;
                        if (tadata.DANCANG > tadata.zong_maxdengji)
                        { tadata.DANCANG = tadata.zong_maxdengji; }
                    }
                }
                else if (tadata.fenzhi == 2)
                {
                    // Marks rise by one per hit up to 10. The hit that finds 10 drops them to 5
                    // and adds one xingyin, so a steady branch-2 tower makes one xingyin every
                    // sixth hit after the first.
                    if (guaidata.xingbiao < 10)
                    {
                        guaidata.xingbiao += 1;
                    }
                    else
                    {
                        guaidata.xingbiao -= 5;
                        guaidata.xingyin += 1;
                    }
                }
            }
        }
        if (tadata.zhansha != null)
        {
            // Kills outright when the monster's HP ratio is at or below twice zhansha_xishu. For
            // example, xishu 0.1 makes the threshold 20% HP. The float casts keep the division
            // from rounding down to 0.
            if ((float)guaidata.Hp_now / (float)guaidata.Hp_max <= tadata.zhansha_xishu * 2)
            {
                guaidata.siwang(tadata);

                if (!FPS.fps_open() && GameData.gamedata.IS_Texiao)
                {
                    GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[62], guaidata.transform.position);
                }
            }
        }
        if (tadata.xingyun != null)
        {
            // The xingyun flag is set after the first success, so this effect lands at most once
            // per monster while the flag stays true.
            if (!guaidata.xingyun)
            {
                if (TD_static.Is_JiLv(tadata.xingyun_L))
                {
                    // Damage is a fraction of the monster's maximum HP, not of the tower's stats.
                    long sh = (long)(guaidata.Hp_max * tadata.xingyun_X);
                    guaidata.zhenshi_shanghai(sh, tadata);
                    guaidata.xingyun = true;
                    if (!FPS.fps_open() && GameData.gamedata.IS_Texiao )
                    {
                        GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[60], tadata.transform.position);
                    }
                }
            }
        }

        if (tadata.you != null)
        {
            guaidata.you += 1;
            guaidata.you_tadata = tadata;
        }
        // A 燃烧瓶 tower also adds a stack when game_xkj.xj_youta is on, so a tower that also has you
        // adds two stacks per hit.
        if (GameData.gamedata.game_xkj.xj_youta && tadata.xiaoguo_no == zidan_xiaoguo.燃烧瓶)
        {
            guaidata.you += 1;
            guaidata.you_tadata = tadata;
        }
        if (guaidata.you > 0 && guaidata.you_tadata != null)
        {
            // The reaction follows the hitting tower's shuxing, but damage uses you_tadata, the
            // last tower that added a stack. 喷射 towers on fenzhi 3 never trigger a reaction.
            if (!(tadata.ta_fl == TA_FL.喷射 && tadata.fenzhi == 3))
            {
                switch (tadata.shuxing)
                {
                    case ShuXing.地:
                        if (guaidata.you >= 3)
                        {
                            // Needs at least 3 stacks and a positive ta_renkou_xianzhi; otherwise
                            // the stacks are kept.
                            if (GameData.gamedata.ta_renkou_xianzhi > 0)
                            {
                                guaidata.you -= 3;
                                int sh = 2;
                                // The bonus sh depends on guai_shu_chuguai: 2 normally, 1 above 5
                                // except at exactly 10, and 0 at 10. With ta_renkou_xianzhi 4 and
                                // zong_jineng 50 at sh 2, dmg = 4 × 50 × 3 = 600.
                                if (TD_static.guai_shu_chuguai > 5 && TD_static.guai_shu_chuguai != 10)
                                {
                                    sh -= 1;
                                }
                                else if (TD_static.guai_shu_chuguai == 10)
                                {
                                    sh -= 2;
                                }
                                long dmg = GameData.gamedata.ta_renkou_xianzhi * guaidata.you_tadata.zong_jineng * (1 + sh);
                                guaidata.SH(0, dmg, guaidata.you_tadata, ShuXing.地);
                            }
                        }
                        break;
                    case ShuXing.水:
                        if (guaidata.you >= 2)
                        {
                            // Two stacks convert into one maichu_money_you while maichu_money_you_
                            // is below maichu_money × renkou × 0.5. For example, maichu_money 100
                            // and renkou 4 give a limit of 200.
                            if (tadata.maichu_money_you_ < tadata.maichu_money * (tadata.renkou * 0.5f))
                            {
                                guaidata.you -= 2;
                                tadata.maichu_money_you += 1;
                            }
                        }
                        break;
                    case ShuXing.火:
                        if (guaidata.you >= 2)
                        {
                            // Sets the flag without consuming stacks, so it stays true on every
                            // later hit while you is 2 or more.
                            guaidata.you_huo_dianran = true;
                        }
                        break;
                    case ShuXing.风:
                        if (guaidata.you >= 4)
                        {
                            // Each 4 stacks add one point of zhiliaojianban, up to 90.
                            if (guaidata.zhiliaojianban < 90)
                            {
                                guaidata.you -= 4;
                                guaidata.zhiliaojianban += 1;
                            }
                        }
                        break;
                }
            }
        }

        if (tadata.shangban != null)
        {
            // Up to 10 stacks, each adding zong_jineng × shangban_sh to the stored amount. When
            // the monster is already at 10, the hit instead lowers the tower's active timers by
            // one and, with shengzhi_3, releases the stored amount as magic damage.
            if (guaidata.shangban_buff < 10)
            {
                guaidata.shangban_tadata = tadata;
                guaidata.shangban_buff += 1;
                guaidata.shangban_sh += (int)(tadata.zong_jineng * tadata.shangban_sh);
                if (tadata.shengzhi_4) { guaidata.shangban_zhenshi = true; }
            }
            else
            {
                if (tadata.xuqiu != null)
                {
                    tadata.xuqiu_time_now -= 1;
                }
                if (tadata.Cyuyan != null)
                {
                    tadata.Cyuyan_time_now -= 1;
                }
                if (tadata.kuaijian != null)
                {
                    tadata.kuaijian_time_now -= 1;
                }
                if (tadata.danyaotoufang != null)
                {
                    tadata.danyaotoufang_time_now -= 1;
                }

                if (tadata.shengzhi_3)
                {
                    guaidata.mofashanghai(guaidata.shangban_sh, tadata);
                }
            }
            // The timer resets to 60 on every hit, whether a stack was added or not.
            guaidata.shangban_time = 1.0f * 60;
            // The armor and resist reductions only ever rise to the largest value any tower has
            // applied, so a weaker tower cannot lower them.
            int j = (int)(tadata.shangban_kang * guaidata.hujia_);
            if (j > guaidata.shangban_j)
            {
                guaidata.shangban_j = j;
            }
            int k = (int)(tadata.shangban_kang * guaidata.mokang_);
            if (k > guaidata.shangban_k)
            {
                guaidata.shangban_k = k;
            }
        }
        if (tadata.yuansu != null)
        {
            // Runs once per monster while yuansu stays true. It spawns a follow effect, registers
            // the monster and offers it to each element tower's radar.
            if (!guaidata.yuansu)
            {
                GameObject gg = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[47], guaidata.transform.position);
                gg.GetComponent<texiao>().NEW(guaidata.gameObject);
                // Removing before adding keeps yuansu_guai free of duplicates and moves this
                // monster to the end.
                GuaiData.yuansu_guai.Remove(guaidata);
                GuaiData.yuansu_guai.Add(guaidata);
                guaidata.yuansu = true;
                for (int i = 0; i < CHI.Get_CHI.yuansu_tadata.Count; i++)
                {
                    // Only towers whose yuansu_cz_juli accepts this monster add it to their
                    // yuansu_leida.
                    if (CHI.Get_CHI.yuansu_tadata[i].leida.yuansu_cz_juli(guaidata))
                    {
                        CHI.Get_CHI.yuansu_tadata[i].leida.yuansu_leida.Add(guaidata);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Lets the monster's own 击中-type skill react to being hit; it does nothing when the monster
    /// has no skill (无).
    /// </summary>
    public void guai_jizhong(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {

        if (guaidata.guai_jineng.get_guai_jineng != Guai_JiNeng_enum.无)
            if (guaidata.guai_jineng.leixing() == Guai_JiNeng_leixing.击中)
            {
                guaidata.guai_jineng.jizhong_xiaoguo(guaidata, tadata);
            }

    }

    /// <summary>
    /// Hit entry point. It applies any dodge, dispatches to the handler for zidan_xiaoguo, then
    /// runs guai_jizhong.
    /// </summary>
    public void xiaoguo(zidan_xiaoguo zidan_xiaoguo, TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        int x = 0;
        // The area effects 冷冻瓶, 燃烧瓶, 溅射 and 溅射暴击 are never dodged. Other effects are dodged when
        // 闪避1 passes Is_JiLv(35) or 闪避2 passes Is_JiLv(70).
        if (zidan_xiaoguo != global::zidan_xiaoguo.冷冻瓶 && zidan_xiaoguo != global::zidan_xiaoguo.燃烧瓶 && zidan_xiaoguo != global::zidan_xiaoguo.溅射 && zidan_xiaoguo != global::zidan_xiaoguo.溅射暴击)
        {
            if (guaidata.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.闪避1 && TD_static.Is_JiLv(35))
            {
                // A dodge stops the bullet and returns early, so neither damage nor guai_jizhong
                // happens.
                if (zidan) zidan.stop = true;
                return;
            }
            if (guaidata.guai_jineng.get_guai_jineng == Guai_JiNeng_enum.闪避2 && TD_static.Is_JiLv(70))
            {
                if (zidan) zidan.stop = true;
                return;
            }
        }


        switch (zidan_xiaoguo)
        {
            case global::zidan_xiaoguo.普攻:
                xiaoguo_pugong(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.暴击:
                xiaoguo_baoji(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.穿透:
                xiaoguo_chuantou(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.暴击穿透:
                xiaoguo_baojichuantou(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.弹跳攻击:
                xiaoguo_tantiao(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.击退:
                xiaoguo_jitui(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.爆炸:
                xiaoguo_baozha(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.暴击爆炸:
                xiaoguo_baojibaozha(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.燃烧瓶:
                xiaoguo_ranshaoping(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.冷冻瓶:
                xiaoguo_lengdongping(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.溅射:
                xiaoguo_jianshe(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.溅射暴击:
                xiaoguo_jianshebaoji(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.大喷射:
                // Spray radius: 10 for 大喷射 and 5 for 小喷射, each raised by penshe_x when the global
                // penshe bonus is on.
                x = 10;
                if (GameData.gamedata.game_xkj.penshe)
                    x += GameData.gamedata.game_xkj.penshe_x;
                xiaoguo_penshe(tadata, guaidata, zidan, x);
                break;
            case global::zidan_xiaoguo.小喷射:
                x = 5;
                if (GameData.gamedata.game_xkj.penshe)
                    x += GameData.gamedata.game_xkj.penshe_x;
                xiaoguo_penshe(tadata, guaidata, zidan, x);
                break;
            case global::zidan_xiaoguo.大地之石:
                xiaoguo_dadizhishi(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.风元素:
                xiaoguo_fengyuansu(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.水元素:
                xiaoguo_shueiyuansu(tadata, guaidata, zidan);
                break;
            case global::zidan_xiaoguo.火元素:
                xiaoguo_huoyuansu(tadata, guaidata, zidan);
                break;

        }
        // Runs after every handler that was not dodged, including 火元素, which deals no damage.
        guai_jizhong(tadata, guaidata, zidan);
    }
    /// <summary>
    /// Base hit: full zong_Gongji, then all on-hit effects, then the bullet's shan.
    /// </summary>
    private void xiaoguo_pugong(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        guaidata.shoushang(tadata.zong_Gongji, tadata);
        jiance_jineng(tadata, guaidata, zidan);
        zidan.shan();
    }

    private void xiaoguo_baoji(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        // Crit damage is zong_Gongji × zong_baoji_sh, truncated to long; for example, 100 × 1.5 =
        // 150.
        guaidata.shoushang((long)(tadata.zong_Gongji * tadata.zong_baoji_sh), tadata);
        jiance_jineng(tadata, guaidata, zidan);
        zidan.shan();
    }
    private void xiaoguo_chuantou(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        guaidata.shoushang(tadata.zong_Gongji, tadata);
        jiance_jineng(tadata, guaidata, zidan);
        // Snaps the bullet to the monster's height and sets stop instead of calling shan, so the
        // bullet's own code decides what happens next.
        zidan.transform.position = new Vector3(zidan.transform.position.x, guaidata.transform.position.y, zidan.transform.position.z);
        zidan.stop = true;
    }
    private void xiaoguo_baojichuantou(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        guaidata.shoushang((long)(tadata.zong_Gongji * tadata.zong_baoji_sh), tadata);
        jiance_jineng(tadata, guaidata, zidan);
        zidan.stop = true;
    }
    /// <summary>
    /// Hits, then bounces to another monster within 50 units on layer 9, up to texiao_tanshe times
    /// in total.
    /// </summary>
    private void xiaoguo_tantiao(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        guaidata.shoushang(tadata.zong_Gongji, tadata);
        jiance_jineng(tadata, guaidata, zidan);
        int c = tadata.texiao_tanshe;
        if (zidan.gongjicishu == 0)
        {
            // The neighbor list is captured only on the first hit and reused for every later
            // bounce, so monsters that arrive later are not included.
            zidan.coll = Physics.OverlapSphere(zidan.transform.position, 50, (1 << 9));
        }
        // A list of one holds only the current monster, so the bullet ends with shan.
        if (zidan.coll.Length > 1 && zidan.gongjicishu < c)
        {
            int b;
            int cishu = 0;
            // Picks randomly, trying at most three times to find an active monster other than the
            // current one. If none is found, the last pick is used anyway.
            while (true)
            {
                b = Random.Range(0, zidan.coll.Length);
                if (zidan.coll[b].gameObject != guaidata.gameObject && zidan.coll[b].gameObject.activeInHierarchy)
                {
                    break;
                }
                if (cishu >= 2)
                {
                    break;
                }
                cishu++;
            }
            zidan.guaidata = CHI.Get_CHI.GetChi_Guaidata(zidan.coll[b].gameObject);
            zidan.look_guai();
            zidan.gongjicishu += 1;
        }
        else
        {
            zidan.shan();
        }

    }
    private void xiaoguo_jitui(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        // Pushes the monster away from the bullet with Unity's explosion force: force 1000, radius
        // 500 and upward modifier 300.
        guaidata.GetComponent<Rigidbody>().AddExplosionForce(1000f, zidan.transform.position, 500f, 300f);
        guaidata.shoushang((tadata.zong_Gongji), tadata);
        jiance_jineng(tadata, guaidata, zidan);
        zidan.shan();
    }
    private void xiaoguo_baozha(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        // Radius 15, raised by game_xkj.baozha_x when that bonus is on.
        int R = 15;
        if (GameData.gamedata.game_xkj.baozha)
        {
            R += GameData.gamedata.game_xkj.baozha_x;
        }
        Collider[] coll = Physics.OverlapSphere(guaidata.transform.position, R, (1 << 9));
        for (int i = 0; i < coll.Length; i++)
        {
            GuaiData gda = CHI.Get_CHI.GetChi_Guaidata(coll[i].gameObject);
            // Damage skips dead monsters and a null tower, but jiance_jineng still runs for every
            // monster found, dead or not.
            if (gda != null && gda.die == false)
            {
                if (tadata)
                { gda.shoushang(tadata.zong_Gongji, tadata); }
            }
            if (gda != null) jiance_jineng(tadata, gda, zidan);
        }
        if (!FPS.fps_open() && GameData.gamedata.IS_Texiao)
        { GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[4], guaidata.transform.position, guaidata.transform.rotation); }
        // The null check lets the 燃烧瓶 and 冷冻瓶 handlers call this with any bullet.
        if (zidan) zidan.shan();
    }
    private void xiaoguo_baojibaozha(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        int R = 15;
        if (GameData.gamedata.game_xkj.baozha)
        {
            // The crit blast adds a flat 5 to the radius instead of baozha_x.
            R += 5;
        }
        Collider[] coll = Physics.OverlapSphere(guaidata.transform.position, R, (1 << 9));

        for (int i = 0; i < coll.Length; i++)
        {
            GuaiData gda = CHI.Get_CHI.GetChi_Guaidata(coll[i].gameObject);
            if (gda != null && gda.die == false)
            {
                gda.shoushang((int)(tadata.zong_Gongji * tadata.zong_baoji_sh), tadata);
            }
            if (gda != null) jiance_jineng(tadata, gda, zidan);
        }
        if (!FPS.fps_open() && GameData.gamedata.IS_Texiao)
        { GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[5], guaidata.transform.position, guaidata.transform.rotation); }
        zidan.shan();
    }
    /// <summary>
    /// Weaker crit blast used by 大地之石: one fifth of crit damage, over the same area as 暴击爆炸.
    /// </summary>
    private void xiaoguo_baojibaozha_sui(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        int R = 15;
        if (GameData.gamedata.game_xkj.baozha)
        {
            R += 5;
        }
        Collider[] coll = Physics.OverlapSphere(guaidata.transform.position, R, (1 << 9));
        for (int i = 0; i < coll.Length; i++)
        {
            GuaiData gda = CHI.Get_CHI.GetChi_Guaidata(coll[i].gameObject);
            if (gda != null && gda.die == false)
            {
                gda.shoushang((int)(tadata.zong_Gongji * tadata.zong_baoji_sh / 5), tadata);
            }
            if (gda != null) jiance_jineng(tadata, gda, zidan);
        }
        if (!FPS.fps_open() && GameData.gamedata.IS_Texiao)
        { GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[5], guaidata.transform.position, guaidata.transform.rotation); }
        zidan.shan();
    }
    /// <summary>
    /// A normal blast followed by a lingering effect set up with the tower's data.
    /// </summary>
    private void xiaoguo_ranshaoping(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        xiaoguo_baozha(tadata, guaidata, zidan);
        GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[6], guaidata.transform.position, guaidata.transform.rotation).GetComponent<texiao_jineng>().NEW(tadata);
        if (zidan) zidan.shan();
    }
    /// <summary>
    /// The same shape as 燃烧瓶, with a different lingering effect.
    /// </summary>
    private void xiaoguo_lengdongping(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        xiaoguo_baozha(tadata, guaidata, zidan);
        GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[7], guaidata.transform.position, guaidata.transform.rotation).GetComponent<texiao_jineng>().NEW(tadata);
        if (zidan) zidan.shan();
    }
    private void xiaoguo_jianshe(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        // Every monster within 10 units takes half attack, and the struck monster takes another
        // half directly. Only the struck monster gets on-hit effects. With zong_Gongji 101 each
        // half is (int)50.5 = 50.
        Collider[] coll = Physics.OverlapSphere(guaidata.transform.position, 10, (1 << 9));
        for (int i = 0; i < coll.Length; i++)
        {
            GuaiData gda = CHI.Get_CHI.GetChi_Guaidata(coll[i].gameObject);
            if (gda == null) continue;
            gda.shoushang((int)(tadata.zong_Gongji * 0.5f), tadata);
        }
        guaidata.shoushang((int)(tadata.zong_Gongji * 0.5f), tadata);
        jiance_jineng(tadata, guaidata, zidan);
        if (zidan) zidan.shan();
    }
    private void xiaoguo_jianshebaoji(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        Collider[] coll = Physics.OverlapSphere(guaidata.transform.position, 10, (1 << 9));
        // The crit factor is truncated to two decimals before multiplying: zong_baoji_sh 1.555
        // gives 155, and zong_Gongji 200 then gives 310. This handler runs no on-hit effects.
        long shanghai = (long)tadata.zong_Gongji * (int)(tadata.zong_baoji_sh * 100) / 100;
        for (int i = 0; i < coll.Length; i++)
        {
            GuaiData gda = CHI.Get_CHI.GetChi_Guaidata(coll[i].gameObject);
            if (gda == null) continue;
            gda.shoushang(shanghai, tadata);
            if (GameData.gamedata.IS_Texiao)
            { GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[8], coll[i].transform.position, coll[i].transform.rotation); }
        }
        zidan.shan();
    }
    /// <summary>
    /// Every monster in the radius takes full attack and all on-hit effects.
    /// </summary>
    private void xiaoguo_penshe(TaData tadata, GuaiData guaidata, ZIDAN zidan, int jianshefanwei)
    {
        Collider[] coll = Physics.OverlapSphere(guaidata.transform.position, jianshefanwei, (1 << 9));
        for (int i = 0; i < coll.Length; i++)
        {
            GuaiData gda = CHI.Get_CHI.GetChi_Guaidata(coll[i].gameObject);
            if (gda == null) continue;
            gda.shoushang((tadata.zong_Gongji), tadata);
            jiance_jineng(tadata, gda, zidan);
        }
        if (zidan) zidan.shan();
    }
    /// <summary>
    /// The crit roll happens once. Two independent rolls then decide a 5% blast and a 65% direct
    /// hit, so a hit can cause both, either or neither, and both follow the same crit choice.
    /// </summary>
    private void xiaoguo_dadizhishi(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        bool baoji = false;
        if (TD_static.Is_JiLv(tadata.zong_baoji_lv))
        {
            baoji = true;
        }
        if (TD_static.Is_JiLv(5))
        {
            if (baoji == true)
            {
                xiaoguo_baojibaozha_sui(tadata, guaidata, zidan);
            }
            else
            {
                xiaoguo_baozha(tadata, guaidata, zidan);

            }
        }
        if (TD_static.Is_JiLv(65))
        {
            if (baoji == true)
            {
                xiaoguo_baoji(tadata, guaidata, zidan);
            }
            else
            {
                xiaoguo_pugong(tadata, guaidata, zidan);
            }
        }
        // Set last, after any shan from the branches above, so the bullet always ends in stop even
        // when neither roll passed.
        zidan.stop = true;
    }
    private void xiaoguo_fengyuansu(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        long sh = (long)(tadata.zong_jineng * tadata.fengyuansu_xs);
        if (guaidata.Shang_buff > 0)
        {
            // The amplifier is applied as a float factor, 1 + Shang_buff / 100, so Shang_buff 25
            // turns 400 into 500.
            sh = (long)(sh * (guaidata.Shang_buff * 0.01f + 1f));
        }
        guaidata.SH(1, sh, tadata, ShuXing.风);
        zidan.shan();
    }
    private void xiaoguo_shueiyuansu(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        // Raises the slow to at least 0.5 strength and 5 seconds without lowering stronger values,
        // then applies it at once.
        if (guaidata.Bing.bing_sh < 0.5f)
        { guaidata.Bing.bing_sh = 0.5f; }
        if (guaidata.Bing.bing_time < 5f)
        { guaidata.Bing.bing_time = 5f; }
        guaidata.LIJI_jiansu();
        guaidata.yanse();
        // Each hit shrinks the monster by 0.01 while its x scale is above 0.5, so the scale ends
        // just below 0.5.
        if (guaidata.tran.localScale.x > 0.5f)
        {
            guaidata.tran.localScale = guaidata.tran.localScale - new Vector3(0.01f, 0.01f, 0.01f);
        }
        long sh = (long)(tadata.zong_jineng * tadata.shueiyuansu_xs);
        if (guaidata.Shang_buff > 0)
        {
            sh = (long)(sh * (guaidata.Shang_buff * 0.01f + 1f));
        }
        guaidata.SH(1, sh, tadata, ShuXing.水);
        zidan.shan();
    }
    /// <summary>
    /// Only removes the bullet; damage and guai_jizhong come from xiaoguo.
    /// </summary>
    private void xiaoguo_huoyuansu(TaData tadata, GuaiData guaidata, ZIDAN zidan)
    {
        zidan.shan();
    }




}
