/*
 * Lists every skill and level as one enum, and gives a JiNeng its behaviour: JN_SY tells xiaoguo
 * why it is called. On refresh or switch, xiaoguo takes the level's numbers from shuzhi, lets
 * star-tech flags in game_xkj raise some of them and calls the matching effect method. On the
 * per-second call it goes to jishi, which counts the timed skills down and fires them when their
 * counters reach zero. shuzhi is the one table of numbers, description and icon per skill; the
 * description and icon getters read it too, and dengji takes the level from the enum name's last
 * digit.
 */
using UnityEngine;

//技能(每个技能和等级一个值)
public enum jineng
{
    //技能
    双枪, 元素, 土元素1, 土元素2, 土元素3, 加薪, 升职, 快件1, 快件2, 快件3,
    /// <summary>
    /// A level is written as a trailing 1, 2 or 3 in the member name, which dengji reads; members
    /// without one, such as 双枪, are level 0. Values follow declaration order, so inserting a member
    /// renumbers all later ones.
    /// </summary>
    弹药投递1, 弹药投递2, 弹药投递3, C语言1, C语言2, C语言3, 需求1, 需求2, 需求3, 上班1, 上班2, 上班3,
    油, 电磁体1, 电磁体2, 电磁体3, 幸运一击1, 幸运一击2, 幸运一击3, 灵魂收割1, 灵魂收割2, 灵魂收割3,
    集束炸弹1, 集束炸弹2, 集束炸弹3, 斩杀1, 斩杀2, 斩杀3, 首级1, 首级2, 首级3, 星标,
    装填1, 装填2, 装填3, 痛击1, 痛击2, 痛击3, 动能1, 动能2, 动能3, 触电, 电磁,
    充能强化1, 充能强化2, 充能强化3, 警衔1, 警衔2, 警衔3, 遭雷劈1, 遭雷劈2, 遭雷劈3, 电疗1, 电疗2, 电疗3,
    电击1, 电击2, 电击3, 发电1, 发电2, 发电3, 电池1, 电池2, 电池3,
    /// <summary>
    /// The seven ultimates carry no level; TaData.ZJJN maps each tower class to one of them.
    /// </summary>
    迅速填充, 火力全开, 背水一战, 液体腐蚀, 弹药仓库, 超越极限, 恭喜发财,
    风元素1, 风元素2, 风元素3, 水元素1, 水元素2, 水元素3, 火元素1, 火元素2, 火元素3,
    撕裂1, 撕裂2, 撕裂3, 冻结1, 冻结2, 冻结3, 火焰献祭1, 火焰献祭2, 火焰献祭3,
    土豪1, 土豪2, 土豪3, 乾坤1, 乾坤2, 乾坤3, 利息1, 利息2, 利息3,
    //内在效果
    加速补偿, 伤口1, 伤口2, 伤口3, 致死1, 致死2, 致死3, 射击1, 射击2, 射击3, 破盾1, 破盾2, 破盾3,
    暴击1, 暴击2, 暴击3, 强化攻速1, 强化攻速2, 强化攻速3, 多重箭1, 多重箭2, 多重箭3,
    强化攻击1, 强化攻击2, 强化攻击3, 强化探测1, 强化探测2, 强化探测3, 毒1, 毒2, 毒3, 寒冰攻击1, 寒冰攻击2, 寒冰攻击3,
    穿透, 爆炸, 燃烧瓶, 冷冻瓶, 强化弹仓1, 强化弹仓2, 强化弹仓3, 火攻1, 火攻2, 火攻3,
    强化智慧1, 强化智慧2, 强化智慧3, 破甲1, 破甲2, 破甲3, 转圈1, 转圈2, 转圈3, 眩晕1, 眩晕2, 眩晕3,
    溅射, 大喷射, 小喷射, 攻击光环1, 攻击光环2, 攻击光环3, 攻速光环1, 攻速光环2, 攻速光环3,
    范围光环1, 范围光环2, 范围光环3, 智慧光环1, 智慧光环2, 智慧光环3, 充能光环1, 充能光环2, 充能光环3,
    腐蚀领域1, 腐蚀领域2, 腐蚀领域3, 辐射区域1, 辐射区域2, 辐射区域3,
    弱点1, 弱点2, 弱点3, 虚弱1, 虚弱2, 虚弱3, 兴奋1, 兴奋2, 兴奋3, 悟性1, 悟性2, 悟性3,
    搜刮1, 搜刮2, 搜刮3, 龙卷风1, 龙卷风2, 龙卷风3, 连射1, 连射2, 连射3, 燃烧1, 燃烧2, 燃烧3,
    弹射1, 弹射2, 弹射3, 海量1, 海量2, 海量3, 刮风1, 刮风2, 刮风3, 大地1, 大地2, 大地3,
    大地之石1, 大地之石2, 大地之石3, 愤怒1, 愤怒2, 愤怒3, 碎甲1, 碎甲2, 碎甲3, 突破1, 突破2, 突破3
}
//技能执行的原因
public enum JN_SY
{
    刷新,//TaData.NEW:按技能重建属性
    更换技能启动,//主动技能切换后立即生效
    计时//TaData每秒一次:定时技能
}

public partial class JiNeng
{
    //按now_JINENG执行技能,带上该技能的数值
    public void xiaoguo(TaData ta, JN_SY sy)
    {
        // The tower is bound before anything else because jishi and every effect method read
        // tadata. The timer path returns before shuzhi, so the number table is only built on
        // refresh and on switching.
        tadata = ta;
        if (sy == JN_SY.计时)
        {
            jishi();
            return;
        }
        float[] s;
        int tu;
        // shuzhi returns fresh arrays on each call, so the star-tech additions below change only
        // this call's copy and never pile up across refreshes; tu is not used here.
        shuzhi(out s, out tu);
        switch (now_JINENG)
        {
            case jineng.双枪: shuangqiang(); break;
            case jineng.元素: yuansu(); break;
            // The numbers follow the description's placeholders: 土元素2 passes multiplier 1.5, stun
            // 3 seconds, chance 15 and range 12.
            case jineng.土元素1: case jineng.土元素2: case jineng.土元素3: tuyuansu(s[0], (int)s[1], (int)s[2], (int)s[3]); break;
            // Star-tech skills run their effect only when the matching game_xkj flag is on;
            // otherwise the case does nothing.
            case jineng.加薪: if (game_xkj.xj_jiaxin) { jiaxin(); } break;
            case jineng.升职: shengzhi(); break;
            // 快件3 passes an interval of 20 and a bonus of 0.4.
            case jineng.快件1: case jineng.快件2: case jineng.快件3: kuaijian((int)s[0], s[1]); break;
            // 弹药投递2 passes 8 seconds and 2 rounds.
            case jineng.弹药投递1: case jineng.弹药投递2: case jineng.弹药投递3: danyaotoufang((int)s[0], (int)s[1]); break;
            // C语言1 passes 10, 15, 1 and 0.1: interval, range, intelligence multiplier and armour
            // cut.
            case jineng.C语言1: case jineng.C语言2: case jineng.C语言3: Cyuyan((int)s[0], (int)s[1], s[2], s[3]); break;
            case jineng.需求1: case jineng.需求2: case jineng.需求3: xuqiu((int)s[0], (int)s[1], (int)s[2]); break;
            case jineng.上班1: case jineng.上班2: case jineng.上班3: shangban(s[0], s[1]); break;
            case jineng.油: you(); break;
            // 电磁体 takes one share, 0.1 to 0.3 by level.
            case jineng.电磁体1: case jineng.电磁体2: case jineng.电磁体3: if (game_xkj.xj_dianciti) { dianciti(s[0]); } break;
            // The 幸运一击 chance is cast to int (1, 2 or 3 percent), with 0.05 to 0.15 of max life.
            case jineng.幸运一击1: case jineng.幸运一击2: case jineng.幸运一击3: if (game_xkj.xj_xingyun) { xingyun((int)s[0], s[1]); } break;
            case jineng.灵魂收割1: case jineng.灵魂收割2: case jineng.灵魂收割3: if (game_xkj.xj_linghunshouge) { linhun((int)s[0], (int)s[1]); } break;
            case jineng.集束炸弹1: case jineng.集束炸弹2: case jineng.集束炸弹3: if (game_xkj.xj_jisuzhadan) { jisuzhadan((int)s[0]); } break;
            case jineng.斩杀1: case jineng.斩杀2: case jineng.斩杀3: if (game_xkj.xj_zhansha) { zhansha(s[0]); } break;
            case jineng.首级1: case jineng.首级2: case jineng.首级3: if (game_xkj.xj_shouji) { shouji((int)s[0]); } break;
            case jineng.星标: if (game_xkj.xj_xingbiao) { xingbiao(); } break;
            case jineng.装填1: case jineng.装填2: case jineng.装填3: zhuangtian((int)s[0]); break;
            // 痛击2 passes 10 percent per missing armour point below a threshold of 20.
            case jineng.痛击1: case jineng.痛击2: case jineng.痛击3: tongji((int)s[0], (int)s[1]); break;
            case jineng.动能1: case jineng.动能2: case jineng.动能3: dongneng((int)s[0]); break;
            case jineng.触电: chudian(); break;
            case jineng.电磁: dianci(); break;
            // 充能强化 passes a float reload bonus of 0.2, 0.35 or 0.5.
            case jineng.充能强化1: case jineng.充能强化2: case jineng.充能强化3: jineng_chongnengqianghua(s[0]); break;
            // 警衔 thresholds fall with level: 20, 15 and then 10 population per point.
            case jineng.警衔1: case jineng.警衔2: case jineng.警衔3: jineng_jingxian((int)s[0]); break;
            case jineng.遭雷劈1: case jineng.遭雷劈2: case jineng.遭雷劈3: jineng_zaoleipi((int)s[0], s[1]); break;
            case jineng.电疗1: case jineng.电疗2: case jineng.电疗3: jineng_dianliao((int)s[0], s[1]); break;
            case jineng.电击1: case jineng.电击2: case jineng.电击3: jineng_dianji((int)s[0], (int)s[1]); break;
            case jineng.发电1: case jineng.发电2: case jineng.发电3: jineng_fadian(s[0]); break;
            case jineng.电池1: case jineng.电池2: case jineng.电池3: jineng_dianchi((int)s[0]); break;
            case jineng.迅速填充: jineng_xunsutianchong(); break;
            case jineng.火力全开: jineng_huoliquankai(); break;
            case jineng.背水一战: jineng_beishueiyizhan(); break;
            case jineng.液体腐蚀: jineng_yetifushi(); break;
            case jineng.弹药仓库: jineng_danyaocangku(); break;
            case jineng.超越极限: jineng_chaoyuejixian(); break;
            case jineng.恭喜发财: jineng_gongxifacai(); break;
            case jineng.风元素1: case jineng.风元素2: case jineng.风元素3: jineng_fengyuansu(s[0]); break;
            case jineng.水元素1: case jineng.水元素2: case jineng.水元素3: jineng_shueiyuansu(s[0]); break;
            case jineng.火元素1: case jineng.火元素2: case jineng.火元素3: jineng_huoyuansu(s[0]); break;
            case jineng.撕裂1: case jineng.撕裂2: case jineng.撕裂3:
                // With the tech on, silie_x is added to the level's 0.2, 0.4 or 0.6 before the
                // effect is set up.
                if (game_xkj.silie) { s[0] += game_xkj.silie_x; }
                jineng_silie(s[0]);
                break;
            case jineng.冻结1: case jineng.冻结2: case jineng.冻结3: jineng_dongjie(s[0]); break;
            case jineng.火焰献祭1: case jineng.火焰献祭2: case jineng.火焰献祭3:
                // The tech adds to the intelligence share, not the chance: 火焰献祭1 keeps chance 10
                // and gets 0.5 + xianji_x.
                if (game_xkj.xianji) { s[1] += game_xkj.xianji_x; }
                jineng_huoyanxianji((int)s[0], s[1]);
                break;
            // Duration, cooldown and cost are cast to int while the bonus stays a float: 土豪2
            // passes 15, 50, 150 and 0.3.
            case jineng.土豪1: case jineng.土豪2: case jineng.土豪3: jineng_tuhao((int)s[0], (int)s[1], (int)s[2], s[3]); break;
            // 乾坤 casts coin cost and extra targets to int; the damage bonus stays a float.
            case jineng.乾坤1: case jineng.乾坤2: case jineng.乾坤3: jineng_huihuo((int)s[0], s[1], (int)s[2]); break;
            // 利息 passes its rate unchanged: 0.01, 0.02 or 0.03.
            case jineng.利息1: case jineng.利息2: case jineng.利息3: jineng_lixi(s[0]); break;
            //内在效果
            case jineng.加速补偿: jineng_xiaoguo_jiasubuchang(); break;
            case jineng.伤口1: case jineng.伤口2: case jineng.伤口3:
                // The tech multiplies the stack count and the int cast then truncates: 伤口3 with
                // shangkou_x 1.5 gives 4.5, passed as 4.
                if (game_xkj.shangkou) { s[1] *= game_xkj.shangkou_x; }
                jineng_xiaoguo_shang((int)s[0], (int)s[1], s[2], s[3]);
                break;
            // 致死2 passes an 8 percent chance and 3 times attack.
            case jineng.致死1: case jineng.致死2: case jineng.致死3: jineng_xiaoguo_si((int)s[0], s[1]); break;
            case jineng.射击1: case jineng.射击2: case jineng.射击3: jineng_xiaoguo_she(s[0]); break;
            // 破盾 passes 1 to 3 extra shield layers per hit.
            case jineng.破盾1: case jineng.破盾2: case jineng.破盾3: jineng_xiaoguo_poduen((int)s[0]); break;
            case jineng.暴击1: case jineng.暴击2: case jineng.暴击3:
                // Up to five techs may add here, and all that are on stack. 暴击1 with only baojilv1
                // on passes 10 + baojilv1_x as the rate, truncated to int.
                if (game_xkj.baojilv1) { s[0] += game_xkj.baojilv1_x; }
                if (game_xkj.baojilv2) { s[0] += game_xkj.baojilv2_x; }
                if (game_xkj.baojish1) { s[1] += game_xkj.baojish1_x; }
                if (game_xkj.baojish2) { s[1] += game_xkj.baojish2_x; }
                if (game_xkj.baojish3) { s[1] += game_xkj.baojish3_x; }
                jineng_xiaoguo_baoji((int)s[0], s[1]);
                break;
            case jineng.强化攻速1: case jineng.强化攻速2: case jineng.强化攻速3: jineng_xiaoguo_sudu(s[0]); break;
            case jineng.多重箭1: case jineng.多重箭2: case jineng.多重箭3:
                // The 多重箭 target count is cast to int after the tech bonus, so a fraction of
                // duochong_x is lost unless the sum crosses a whole number.
                if (game_xkj.duochong) { s[0] += game_xkj.duochong_x; }
                jineng_xiaoguo_duochongjian((int)s[0]);
                break;
            case jineng.强化攻击1: case jineng.强化攻击2: case jineng.强化攻击3:
                // Three attack techs stack additively on the level's percent before it is applied.
                if (game_xkj.qh_gongji1) { s[0] += game_xkj.qh_gongji1_x; }
                if (game_xkj.qh_gongji2) { s[0] += game_xkj.qh_gongji2_x; }
                if (game_xkj.qh_gongji3) { s[0] += game_xkj.qh_gongji3_x; }
                jineng_xiaoguo_qianghuagongji(s[0]);
                break;
            case jineng.强化探测1: case jineng.强化探测2: case jineng.强化探测3: jineng_xiaoguo_tance(s[0]); break;
            case jineng.毒1: case jineng.毒2: case jineng.毒3:
                // The tech raises the intelligence share of poison damage, not the flat part or
                // the duration.
                if (game_xkj.du) { s[1] += game_xkj.du_x; }
                jineng_xiaoguo_du((int)s[0], s[1], s[2]);
                break;
            // 寒冰攻击 stays all float, including the duration of 2 to 4 seconds.
            case jineng.寒冰攻击1: case jineng.寒冰攻击2: case jineng.寒冰攻击3: jineng_xiaoguo_bing(s[0], s[1], s[2]); break;
            case jineng.穿透: jineng_xiaoguo_chuantou(); break;
            case jineng.爆炸: jineng_xiaoguo_baozha(); break;
            case jineng.燃烧瓶: jineng_xiaoguo_ranshaoping(); break;
            case jineng.冷冻瓶: jineng_xiaoguo_lengdongping(); break;
            // 强化弹仓 passes a fraction; its text promises at least one extra round.
            case jineng.强化弹仓1: case jineng.强化弹仓2: case jineng.强化弹仓3: jineng_xiaoguo_dancang(s[0]); break;
            case jineng.火攻1: case jineng.火攻2: case jineng.火攻3:
                // Both fire techs add to the intelligence share; the flat damage stays at 10, 20
                // or 30.
                if (game_xkj.huogong1) { s[1] += game_xkj.huogong1_x; }
                if (game_xkj.huogong2) { s[1] += game_xkj.huogong2_x; }
                jineng_xiaoguo_huogong((int)s[0], s[1]);
                break;
            case jineng.强化智慧1: case jineng.强化智慧2: case jineng.强化智慧3:
                if (game_xkj.qh_zhihui1) { s[0] += game_xkj.qh_zhihui1_x; }
                if (game_xkj.qh_zhihui2) { s[0] += game_xkj.qh_zhihui2_x; }
                if (game_xkj.qh_zhihui3) { s[0] += game_xkj.qh_zhihui3_x; }
                jineng_xiaoguo_jineng(s[0]);
                break;
            case jineng.破甲1: case jineng.破甲2: case jineng.破甲3: jineng_xiaoguo_pojia((int)s[0]); break;
            // The 转圈 chance is cast to int and the damage share stays float, 0.5 to 1 of attack.
            case jineng.转圈1: case jineng.转圈2: case jineng.转圈3: jineng_xiaoguo_zhuanquan((int)s[0], s[1]); break;
            // 眩晕 passes a 5, 8 or 10 percent chance; the 2-second stun is fixed in the text.
            case jineng.眩晕1: case jineng.眩晕2: case jineng.眩晕3: jineng_xiaoguo_xuanyun((int)s[0]); break;
            case jineng.溅射: jineng_xiaoguo_jianshe(); break;
            case jineng.大喷射: jineng_xiaoguo_dapenshe(); break;
            case jineng.小喷射: jineng_xiaoguo_xiaopenshe(); break;
            // The five aura skills each take one percent, 0.1 to 0.2 by level.
            case jineng.攻击光环1: case jineng.攻击光环2: case jineng.攻击光环3: jineng_xiaoguo_gongjiguanghuan(s[0]); break;
            case jineng.攻速光环1: case jineng.攻速光环2: case jineng.攻速光环3: jineng_xiaoguo_gongsuguanghuan(s[0]); break;
            case jineng.范围光环1: case jineng.范围光环2: case jineng.范围光环3: jineng_xiaoguo_fanweiguanghuan(s[0]); break;
            case jineng.智慧光环1: case jineng.智慧光环2: case jineng.智慧光环3: jineng_xiaoguo_zhihuiguanghuan(s[0]); break;
            case jineng.充能光环1: case jineng.充能光环2: case jineng.充能光环3: jineng_xiaoguo_chongneng(s[0]); break;
            // 腐蚀领域 and 辐射区域 pass flat reductions of 10, 20 or 30.
            case jineng.腐蚀领域1: case jineng.腐蚀领域2: case jineng.腐蚀领域3: jineng_xiaoguo_jianfang((int)s[0]); break;
            case jineng.辐射区域1: case jineng.辐射区域2: case jineng.辐射区域3: jineng_xiaoguo_jianmo((int)s[0]); break;
            case jineng.弱点1: case jineng.弱点2: case jineng.弱点3: jineng_xiaoguo_ruodian(s[0]); break;
            case jineng.虚弱1: case jineng.虚弱2: case jineng.虚弱3: jineng_xiaoguo_xuruo(s[0]); break;
            case jineng.兴奋1: case jineng.兴奋2: case jineng.兴奋3: jineng_xiaoguo_xingfen(s[0]); break;
            case jineng.悟性1: case jineng.悟性2: case jineng.悟性3: jineng_xiaoguo_wuxing(s[0]); break;
            case jineng.搜刮1: case jineng.搜刮2: case jineng.搜刮3: jineng_xiaoguo_sougua((int)s[0], s[1]); break;
            // Chance and flat damage are cast to int while range and intelligence share stay
            // float: 龙卷风1 gives 10, 10, 20 and 0.2.
            case jineng.龙卷风1: case jineng.龙卷风2: case jineng.龙卷风3: jineng_xiaoguo_longjuanfeng((int)s[0], s[1], (int)s[2], s[3]); break;
            // 连射, 燃烧 and 弹射 each pass a single int: a chance for the first two, a bounce count for
            // 弹射.
            case jineng.连射1: case jineng.连射2: case jineng.连射3: jineng_xiaoguo_lianshe((int)s[0]); break;
            case jineng.燃烧1: case jineng.燃烧2: case jineng.燃烧3: jineng_xiaoguo_ranshao((int)s[0]); break;
            case jineng.弹射1: case jineng.弹射2: case jineng.弹射3: jineng_xiaoguo_tanshe((int)s[0]); break;
            // 海量 passes its chance, then the extra bullets, both as ints.
            case jineng.海量1: case jineng.海量2: case jineng.海量3: jineng_xiaoguo_hailiang((int)s[0], (int)s[1]); break;
            case jineng.刮风1: case jineng.刮风2: case jineng.刮风3:
                // Both wind techs add to the intelligence share; the repeat chance is unchanged.
                if (game_xkj.guafeng1) { s[0] += game_xkj.guafeng1_x; }
                if (game_xkj.guafeng2) { s[0] += game_xkj.guafeng2_x; }
                jineng_xiaoguo_guafeng(s[0], (int)s[1]);
                break;
            // 大地 passes its stun chance as an int and its intelligence share as a float.
            case jineng.大地1: case jineng.大地2: case jineng.大地3: jineng_xiaoguo_dadi((int)s[0], s[1]); break;
            case jineng.大地之石1: case jineng.大地之石2: case jineng.大地之石3: jineng_xiaoguo_sueishi((int)s[0]); break;
            // 愤怒 passes an attack percent of 10, 20 or 30.
            case jineng.愤怒1: case jineng.愤怒2: case jineng.愤怒3: jineng_xiaoguo_fennu((int)s[0]); break;
            case jineng.碎甲1: case jineng.碎甲2: case jineng.碎甲3:
                // The tech adds to the armour removed per proc, not to the chance.
                if (game_xkj.sueijia) { s[1] += game_xkj.sueijia_x; }
                jineng_xiaoguo_sueijia((int)s[0], (int)s[1]);
                break;
            // 突破 passes 1, 2 or 3, matching the extra max levels in its text.
            case jineng.突破1: case jineng.突破2: case jineng.突破3: jineng_xiaoguo_tupo((int)s[0]); break;
        }
    }

    //每秒:定时技能的倒计时和触发
    void jishi()
    {
        // Runs once per game second from TaData.meimiao, so counters are whole seconds. Branches
        // with a slot check act only when this instance is the one in the tower's slot, so a
        // second copy of the same skill does not fire twice.
        switch (now_JINENG)
        {
            case jineng.快件1: case jineng.快件2: case jineng.快件3:
                if (tadata.kuaijian != this) { break; }
                // Counts down first. At 0 it tries a delivery and resets only on success, so with
                // no eligible tower it retries every second.
                if (tadata.kuaijian_time_now > 0) { tadata.kuaijian_time_now -= 1; }
                else if (toudi(1)) { tadata.kuaijian_time_now = jineng_int[0]; }
                break;
            case jineng.弹药投递1: case jineng.弹药投递2: case jineng.弹药投递3:
                if (tadata.danyaotoufang != this) { break; }
                if (tadata.danyaotoufang_time_now > 0) { tadata.danyaotoufang_time_now -= 1; }
                else if (toudi(0)) { tadata.danyaotoufang_time_now = jineng_int[0]; }
                break;
            case jineng.C语言1: case jineng.C语言2: case jineng.C语言3:
                if (tadata.Cyuyan != this) { break; }
                if (tadata.Cyuyan_time_now > 0) { tadata.Cyuyan_time_now -= 1; }
                else if (tadata.leida.leida.Count > 0)
                {
                    // Cast at the first radar target. The timer resets only after casting, so with
                    // no target it waits at 0.
                    fang(14, tadata.leida.leida[0].transform.position).GetComponent<texiao_jineng>().NEW(tadata);
                    tadata.Cyuyan_time_now = jineng_int[0];
                }
                break;
            case jineng.需求1: case jineng.需求2: case jineng.需求3:
                if (tadata.xuqiu != this) { break; }
                if (tadata.xuqiu_time_now > 0) { tadata.xuqiu_time_now -= 1; }
                else if (tadata.leida.leida.Count > 0)
                {
                    // Raises need on at most jineng_int[0] targets in radar order; a count of 3
                    // with 2 targets affects both.
                    for (int i = 0; i < jineng_int[0] && i < tadata.leida.leida.Count; i++)
                    {
                        CHI.Get_CHI.GetChi_Guaidata(tadata.leida.leida[i].gameObject).xuqiu += jineng_int[1];
                    }
                    tadata.xuqiu_time_now = jineng_int[2];
                }
                break;
            case jineng.遭雷劈1: case jineng.遭雷劈2: case jineng.遭雷劈3:
                if (tadata.zaoleipi != this) { break; }
                // This skill keeps its countdown in its own jineng_float[2]. Storing interval
                // minus 1 counts the firing second itself, so an interval of 8 fires every 8
                // seconds.
                if (jineng_float[2] > 0) { jineng_float[2] -= 1; }
                else if (tadata.leida.leida.Count > 0 && yongdian(10))
                {
                    // Because of the short-circuit &&, the charge check runs only when a target
                    // exists, so no charge is spent on an empty radar. Without enough charge the
                    // counter stays at 0 and it retries next second.
                    GuaiData guai = CHI.Get_CHI.GetChi_Guaidata(tadata.leida.leida[0].gameObject);
                    // Damage is (attack + intelligence) times jineng_float[0], truncated to long,
                    // and hits only the first radar target.
                    guai.mofashanghai((long)((tadata.zong_Gongji + tadata.zong_jineng) * jineng_float[0]), tadata);
                    jineng_float[2] = jineng_float[1] - 1;
                }
                break;
            case jineng.电疗1: case jineng.电疗2: case jineng.电疗3:
                if (tadata.dianliao != this) { break; }
                if (jineng_float[2] > 0) { jineng_float[2] -= 1; }
                else if (tadata.leida.leida.Count > 0 && yongdian(5))
                {
                    // Hits every radar target, overwriting any current stun time with
                    // jineng_float[0] rather than extending it, then refreshes its colour.
                    for (int i = 0; i < tadata.leida.leida.Count; i++)
                    {
                        GuaiData guai = CHI.Get_CHI.GetChi_Guaidata(tadata.leida.leida[i].gameObject);
                        guai.guaigo.xuanyun_time = jineng_float[0];
                        guai.yanse();
                    }
                    jineng_float[2] = jineng_float[1] - 1;
                }
                break;
            case jineng.冻结1: case jineng.冻结2: case jineng.冻结3:
                if (tadata.dongjie != this) { break; }
                // Created on first use, since this branch keeps its countdown in jineng_int[0].
                if (jineng_int == null) { jineng_int = new int[1]; }
                if (jineng_int[0] > 0) { jineng_int[0] -= 1; }
                else if (tadata.leida.leida.Count > 0)
                {
                    fang(15, tadata.leida.leida[0].transform.position).GetComponent<texiao_lengdong>().NEW(tadata);
                    // The interval is 10 seconds, or 10 times dongjie_x truncated when the tech is
                    // on: dongjie_x 0.8 stores 7 and fires every 8 seconds.
                    jineng_int[0] = (game_xkj.dongjie ? (int)(10 * game_xkj.dongjie_x) : 10) - 1;
                }
                break;
            case jineng.龙卷风1: case jineng.龙卷风2: case jineng.龙卷风3:
                // No slot check and no countdown: each second it rolls the chance held by
                // tadata.texiao_longjuanfeng, which must be set while this skill is listed.
                if (tadata.leida.leida.Count > 0 && TD_static.Is_JiLv(tadata.texiao_longjuanfeng.jilv))
                {
                    fang(12, tadata.leida.leida[0].transform.position).GetComponent<texiao_jineng>().NEW(tadata);
                }
                break;
            case jineng.火焰献祭1: case jineng.火焰献祭2: case jineng.火焰献祭3:
                // Rolls jineng_int[0] percent each second while any target is in range, and spawns
                // at the tower, not at a target.
                if (tadata.huoyanxianji == this && tadata.leida.leida.Count > 0 && TD_static.Is_JiLv(jineng_int[0]))
                {
                    fang(13, tadata.transform.position).GetComponent<texiao_jineng>().NEW(tadata);
                }
                break;
        }
    }

    //把弹药(0)或快件(1)送给范围内的一座塔
    bool toudi(int lei)
    {
        // Looks for towers within half this tower's range, among colliders on layer mask 256 that
        // are tagged Ta. The first qualifying one in OverlapSphere's order gets the item; this
        // tower itself is skipped.
        Collider[] colliders = Physics.OverlapSphere(tadata.transform.position, tadata.zong_fanwei / 2, 256);
        for (int item = 0; item < colliders.Length; item++)
        {
            if (colliders[item].CompareTag("Ta"))
            {
                TaData td2 = CHI.Get_CHI.GetChi_Tadata(colliders[item].gameObject);
                // Ammo needs a target below its maximum, so towers with no magazine (maximum 0)
                // never qualify. A courier needs a target whose courier bonus has run out.
                if (td2 != tadata && (lei == 0 ? td2.DANCANG < td2.zong_dancangmax : td2.Tkuaijian_nowtime <= 0))
                {
                    // lei also indexes GameData.YJzidan, so 0 and 1 must match that array's order.
                    YJ_ZIDAN.Instantiate_YJzidan(lei, GameData.gamedata.YJzidan[lei], tadata.paokou.position, tadata, td2);
                    return true;
                }
            }
        }
        return false;
    }

    //放出技能特效(Texiao_on的下标)
    GameObject fang(int texiao, Vector3 p)
    {
        // Spawns at the given point with the tower's rotation.
        return GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[texiao], p, tadata.transform.rotation);
    }

    //用掉电量,不够则不放
    bool yongdian(int dian)
    {
        // All or nothing: with 8 charge, a cost of 10 spends nothing and returns false. On success
        // the top bar is refreshed.
        if (GameData.gamedata.Now_DianLiang < dian)
        {
            return false;
        }
        GameData.gamedata.Now_DianLiang -= dian;
        GameData.gamedata.ui_top.ui_dianliang();
        return true;
    }

    //技能等级:名字末尾的1,2,3;没有等级为0
    int dengji
    {
        get
        {
            // Reads the last character of the name: 快件2 gives 2, 双枪 gives 0.
            string name = now_JINENG.ToString();
            char c = name[name.Length - 1];
            return c >= '1' && c <= '3' ? c - '0' : 0;
        }
    }

    //按等级取数值
    float[] dj(float[] dj1, float[] dj2, float[] dj3)
    {
        // Level 0 and level 1 both take the first array.
        return dengji == 3 ? dj3 : dengji == 2 ? dj2 : dj1;
    }

    //技能的数值(按等级)、描述和图标(GameData.tupian的下标);描述里的{0}{1}..是数值
    string shuzhi(out float[] s, out int tu)
    {
        // Defaults are empty numbers and icon index 3, returned with an empty description for any
        // member without a case. Every call builds new arrays, so callers may modify s.
        s = new float[0];
        tu = 3;
        switch (now_JINENG)
        {
            case jineng.双枪:
                // Skills without numbers leave s empty and only set the icon index.
                tu = 27;
                return "双枪：两个炮口同时开火,每次射击多一发子弹。";
            case jineng.元素:
                tu = 100;
                return "元素：命中的怪物被元素标记,优先攻击被标记的怪物。";
            case jineng.土元素1: case jineng.土元素2: case jineng.土元素3:
                // Array positions match {0} to {3} in the text.
                s = dj(new float[] { 1, 2, 10, 10 }, new float[] { 1.5f, 3, 15, 12 }, new float[] { 2, 4, 20, 15 });
                tu = 16;
                return "土元素：攻击有{2}%几率引发地震,对{3}范围内怪物造成{0}倍智慧的伤害并眩晕{1}秒。";
            case jineng.加薪:
                tu = 42;
                return "加薪(星技)：子弹无视护盾。";
            case jineng.升职:
                tu = 93;
                return "升职：击败100、300、600个怪物逐级升职;三级后加班满10层的怪物每次被命中再受伤害,击败老板后上班造成真实伤害。";
            case jineng.快件1: case jineng.快件2: case jineng.快件3:
                // {1:0%} prints 0.2 as 20%; the interval in {0} shrinks from 30 to 20 with level.
                s = dj(new float[] { 30, 0.2f }, new float[] { 25, 0.3f }, new float[] { 20, 0.4f });
                tu = 98;
                return "快件：每{0}秒给范围内一座塔送快件,30秒内攻击速度+{1:0%}(随智慧提高)。";
            case jineng.弹药投递1: case jineng.弹药投递2: case jineng.弹药投递3:
                // 弹药投递 intervals shrink through 10, 8 and 6 while rounds per delivery grow through
                // 1, 2 and 3.
                s = dj(new float[] { 10, 1 }, new float[] { 8, 2 }, new float[] { 6, 3 });
                tu = 97;
                return "弹药投递：每{0}秒给范围内一座缺弹药的塔投递{1}发弹药(随智慧增加)。";
            case jineng.C语言1: case jineng.C语言2: case jineng.C语言3:
                s = dj(new float[] { 10, 15, 1, 0.1f }, new float[] { 9, 20, 1.5f, 0.15f }, new float[] { 8, 25, 2, 0.2f });
                tu = 95;
                return "C语言：每{0}秒在目标处写下代码,对{1}范围内怪物造成{2}倍智慧的魔法伤害,5秒内护甲和魔抗降低{3:0%}。";
            case jineng.需求1: case jineng.需求2: case jineng.需求3:
                // The order is targets, layers, interval, so the text uses {2} for the interval.
                s = dj(new float[] { 1, 2, 10 }, new float[] { 2, 3, 9 }, new float[] { 3, 4, 8 });
                tu = 94;
                return "需求：每{2}秒给{0}个目标提{1}层需求(每层受到伤害+20%,受伤一次减一层)。";
            case jineng.上班1: case jineng.上班2: case jineng.上班3:
                // Damage share and defence cut, 0.1 and 0.05 at level 1, both shown as percents.
                s = dj(new float[] { 0.1f, 0.05f }, new float[] { 0.15f, 0.1f }, new float[] { 0.2f, 0.15f });
                tu = 93;
                return "上班：命中让怪物加班(最多10层),每层每秒受到{0:0%}智慧的魔法伤害,护甲和魔抗降低{1:0%};满10层后命中加快快件、弹药投递、C语言和需求。";
            case jineng.油:
                tu = 92;
                return "油：命中给怪物抹油,油多了按塔的属性生效(地:按空余人口伤害,水:提高卖价,火:点燃,风:削弱治疗)。";
            case jineng.电磁体1: case jineng.电磁体2: case jineng.电磁体3:
                s = dj(new float[] { 0.1f }, new float[] { 0.2f }, new float[] { 0.3f });
                tu = 90;
                return "电磁体(星技)：电击命中积累(攻击+智慧)×{0:0%}的电磁伤害,怪物死亡时伤害周围怪物。";
            case jineng.幸运一击1: case jineng.幸运一击2: case jineng.幸运一击3:
                // Chance in whole percent first, life fraction second.
                s = dj(new float[] { 1, 0.05f }, new float[] { 2, 0.1f }, new float[] { 3, 0.15f });
                tu = 45;
                return "幸运一击(星技)：命中有{0}%几率造成怪物最大生命{1:0%}的真实伤害(每个怪物一次)。";
            case jineng.灵魂收割1: case jineng.灵魂收割2: case jineng.灵魂收割3:
                // Speed percent first, then seconds per population, which the text shows as {1}
                // before {0}.
                s = dj(new float[] { 10, 1 }, new float[] { 20, 2 }, new float[] { 30, 3 });
                tu = 88;
                return "灵魂收割(星技)：击败怪物后每1人口得{1}秒灵魂,期间攻击速度+{0}%。";
            case jineng.集束炸弹1: case jineng.集束炸弹2: case jineng.集束炸弹3:
                s = dj(new float[] { 10 }, new float[] { 20 }, new float[] { 30 });
                tu = 4;
                return "集束炸弹(星技)：攻击有{0}%几率投下集束炸弹。";
            case jineng.斩杀1: case jineng.斩杀2: case jineng.斩杀3:
                // Execute threshold by level; the text says bullet hits use twice this value.
                s = dj(new float[] { 0.05f }, new float[] { 0.08f }, new float[] { 0.1f });
                tu = 62;
                return "斩杀(星技)：护甲穿透+40;怪物生命低于{0:0%}(子弹命中时为两倍)时直接斩杀。";
            case jineng.首级1: case jineng.首级2: case jineng.首级3:
                s = dj(new float[] { 1 }, new float[] { 2 }, new float[] { 3 });
                tu = 62;
                return "首级(星技)：击败怪物后攻击+{0}%。";
            case jineng.星标:
                tu = 84;
                return "星标(星技)：命中叠加星标,10层化为星印;攻击带星标的怪物立即再射,带星印的怪物补充弹药。";
            case jineng.装填1: case jineng.装填2: case jineng.装填3:
                s = dj(new float[] { 10 }, new float[] { 20 }, new float[] { 30 });
                tu = 97;
                return "装填：换弹时有{0}%几率立即装满弹仓。";
            case jineng.痛击1: case jineng.痛击2: case jineng.痛击3:
                // Percent of attack per missing armour point first, armour threshold second: level
                // 1 pays 5% per point below 10.
                s = dj(new float[] { 5, 10 }, new float[] { 10, 20 }, new float[] { 15, 30 });
                tu = 53;
                return "痛击：对护甲低于{1}的怪物,每低1点额外造成攻击力{0}%的伤害。";
            case jineng.动能1: case jineng.动能2: case jineng.动能3:
                s = dj(new float[] { 10 }, new float[] { 20 }, new float[] { 30 });
                tu = 21;
                return "动能：连续攻击同一目标时攻击速度逐渐提高,最多+{0}%。";
            case jineng.触电:
                tu = 75;
                return "触电：电击对减速或冻结的怪物造成额外伤害。";
            case jineng.电磁:
                tu = 75;
                return "电磁：命中使怪物受到的伤害增加。";
            case jineng.充能强化1: case jineng.充能强化2: case jineng.充能强化3:
                s = dj(new float[] { 0.2f }, new float[] { 0.35f }, new float[] { 0.5f });
                tu = 49;
                return "充能强化：换弹速度+{0:0%}。";
            case jineng.警衔1: case jineng.警衔2: case jineng.警衔3:
                // Lower is better here: the threshold falls from 20 to 10 with level.
                s = dj(new float[] { 20 }, new float[] { 15 }, new float[] { 10 });
                tu = 28;
                return "警衔：每击败{0}人口的怪物晋升一级警衔,得1个属性点。";
            case jineng.遭雷劈1: case jineng.遭雷劈2: case jineng.遭雷劈3:
                // Interval first, multiplier second; both improve together.
                s = dj(new float[] { 10, 1 }, new float[] { 8, 1.5f }, new float[] { 6, 2 });
                tu = 75;
                return "遭雷劈：每{0}秒用10电量召唤雷电,对目标造成(攻击+智慧)×{1}的魔法伤害。";
            case jineng.电疗1: case jineng.电疗2: case jineng.电疗3:
                s = dj(new float[] { 10, 1 }, new float[] { 8, 1.5f }, new float[] { 6, 2 });
                tu = 75;
                return "电疗：每{0}秒用5电量电击范围内所有怪物,眩晕{1}秒。";
            case jineng.电击1: case jineng.电击2: case jineng.电击3:
                // Bounce count first, then the step used in 1 + 0.2 × {1} in the text.
                s = dj(new float[] { 2, 1 }, new float[] { 3, 2 }, new float[] { 4, 3 });
                tu = 75;
                return "电击：子弹在怪物间弹跳{0}次,电击伤害(攻击×4+智慧)×(1+0.2×{1})。";
            case jineng.发电1: case jineng.发电2: case jineng.发电3:
                s = dj(new float[] { 1 }, new float[] { 2 }, new float[] { 3 });
                tu = 75;
                return "发电：每秒发电{0}(存入电池)。";
            case jineng.电池1: case jineng.电池2: case jineng.电池3:
                // A flat capacity of 50, 100 or 150 is added.
                s = dj(new float[] { 50 }, new float[] { 100 }, new float[] { 150 });
                tu = 75;
                return "电池：电量上限+{0}。";
            case jineng.迅速填充:
                tu = 97;
                return "迅速填充：场上每有一座此塔,所有塔换弹速度提高(弓终极每级1%,有上限)。";
            case jineng.火力全开:
                tu = 21;
                return "火力全开：弹仓满时攻击速度翻倍。";
            case jineng.背水一战:
                tu = 27;
                return "背水一战：基地生命越低,攻击越高。";
            case jineng.液体腐蚀:
                tu = 68;
                return "液体腐蚀：命中使怪物腐蚀,魔抗不断降低(喷射终极提高效果)。";
            case jineng.弹药仓库:
                tu = 97;
                return "弹药仓库：场上每有一座此塔,所有塔最大弹仓提高(炸弹终极每级3.5%)。";
            case jineng.超越极限:
                tu = 29;
                return "超越极限：场上每有一座此塔,所有塔最大等级提高(能量终极)。";
            case jineng.恭喜发财:
                tu = 57;
                return "恭喜发财：击败怪物有几率(资源终极每级2%)额外获得铜币。";
            case jineng.风元素1: case jineng.风元素2: case jineng.风元素3:
                s = dj(new float[] { 1 }, new float[] { 1.5f }, new float[] { 2 });
                tu = 100;
                return "风元素：风元素子弹造成{0}倍智慧的风属性魔法伤害。";
            case jineng.水元素1: case jineng.水元素2: case jineng.水元素3:
                s = dj(new float[] { 0.5f }, new float[] { 0.75f }, new float[] { 1 });
                tu = 100;
                return "水元素：水元素子弹减速并缩小怪物,造成{0}倍智慧的水属性魔法伤害。";
            case jineng.火元素1: case jineng.火元素2: case jineng.火元素3:
                s = dj(new float[] { 1 }, new float[] { 1.5f }, new float[] { 2 });
                tu = 100;
                return "火元素：火元素子弹造成{0}倍智慧的火属性伤害。";
            case jineng.撕裂1: case jineng.撕裂2: case jineng.撕裂3:
                // True-damage share of intelligence; the tech bonus in xiaoguo adds to it.
                s = dj(new float[] { 0.2f }, new float[] { 0.4f }, new float[] { 0.6f });
                tu = 53;
                return "撕裂：命中额外造成{0:0%}智慧的真实伤害。";
            case jineng.冻结1: case jineng.冻结2: case jineng.冻结3:
                s = dj(new float[] { 1 }, new float[] { 2 }, new float[] { 3 });
                tu = 59;
                return "冻结：每10秒在目标处放出冷冻区域;怪物每被击中10次冻结2秒,受到{0}倍智慧的真实伤害。";
            case jineng.火焰献祭1: case jineng.火焰献祭2: case jineng.火焰献祭3:
                // Chance percent first, then the intelligence share per second.
                s = dj(new float[] { 10, 0.5f }, new float[] { 15, 0.75f }, new float[] { 20, 1 });
                tu = 34;
                return "火焰献祭：有怪物时每秒{0}%几率在塔周围燃起火焰,每秒对10范围内怪物造成{1:0%}智慧的真实伤害。";
            case jineng.土豪1: case jineng.土豪2: case jineng.土豪3:
                // The order is duration, cooldown, cost, bonus: level 3 gives 20 s, a 40 s
                // cooldown, 200 coins and +40%.
                s = dj(new float[] { 10, 60, 100, 0.2f }, new float[] { 15, 50, 150, 0.3f }, new float[] { 20, 40, 200, 0.4f });
                tu = 57;
                return "土豪(主动)：花费{2}铜币,范围内的塔{0}秒内属性+{3:0%}(随智慧提高,最多200%),冷却{1}秒。";
            case jineng.乾坤1: case jineng.乾坤2: case jineng.乾坤3:
                // 乾坤3 costs 3 coins per hit for +150% damage and 3 extra targets.
                s = dj(new float[] { 1, 0.5f, 1 }, new float[] { 2, 1, 2 }, new float[] { 3, 1.5f, 3 });
                tu = 45;
                return "乾坤(主动)：切换为发射铜钱(水属性),攻击目标+{2},伤害+{1:0%},每次命中花费{0}铜币。";
            case jineng.利息1: case jineng.利息2: case jineng.利息3:
                // Rates of 1 to 3 percent per skill; the text states a combined 5% cap.
                s = dj(new float[] { 0.01f }, new float[] { 0.02f }, new float[] { 0.03f });
                tu = 45;
                return "利息：每波开始获得现有铜币{0:0%}的利息(合计最多5%)。";
            //内在效果
            case jineng.加速补偿:
                tu = 23;
                return "加速补偿：游戏加速时智慧提高(2倍速+10%,2.5倍速+20%,3倍速+30%)。";
            case jineng.伤口1: case jineng.伤口2: case jineng.伤口3:
                // The first number is 1 at every level and is not shown in the text, which uses
                // {1} to {3}.
                s = dj(new float[] { 1, 1, 0.1f, 0.1f }, new float[] { 1, 2, 0.2f, 0.2f }, new float[] { 1, 3, 0.3f, 0.3f });
                tu = 53;
                return "伤口：命中叠加{1}层伤口(每层受到伤害+1%),并造成{2:0%}攻击+{3:0%}智慧的伤害。";
            case jineng.致死1: case jineng.致死2: case jineng.致死3:
                // Chance percent first, then the attack multiplier: level 3 is 10% for 4x.
                s = dj(new float[] { 5, 2 }, new float[] { 8, 3 }, new float[] { 10, 4 });
                tu = 62;
                return "致死：命中有{0}%几率造成{1}倍攻击力的真实伤害。";
            case jineng.射击1: case jineng.射击2: case jineng.射击3:
                s = dj(new float[] { 0.1f }, new float[] { 0.2f }, new float[] { 0.3f });
                tu = 21;
                return "射击：射击后冷却时间减少{0:0%}。";
            case jineng.破盾1: case jineng.破盾2: case jineng.破盾3:
                s = dj(new float[] { 1 }, new float[] { 2 }, new float[] { 3 });
                tu = 42;
                return "破盾：击中护盾时多削减{0}层。";
            case jineng.暴击1: case jineng.暴击2: case jineng.暴击3:
                // The rate is in whole percent and the damage is a fraction: level 2 gives +15%
                // rate and +100% damage.
                s = dj(new float[] { 10, 0.5f }, new float[] { 15, 1 }, new float[] { 20, 1.5f });
                tu = 27;
                return "暴击：暴击率+{0}%,暴击伤害+{1:0%}。";
            case jineng.强化攻速1: case jineng.强化攻速2: case jineng.强化攻速3:
                s = dj(new float[] { 0.1f }, new float[] { 0.2f }, new float[] { 0.3f });
                tu = 21;
                return "强化攻速：攻击速度+{0:0%}。";
            case jineng.多重箭1: case jineng.多重箭2: case jineng.多重箭3:
                s = dj(new float[] { 1 }, new float[] { 2 }, new float[] { 3 });
                tu = 27;
                return "多重箭：同时攻击的目标+{0}。";
            case jineng.强化攻击1: case jineng.强化攻击2: case jineng.强化攻击3:
                s = dj(new float[] { 0.1f }, new float[] { 0.2f }, new float[] { 0.3f });
                tu = 20;
                return "强化攻击：攻击+{0:0%}。";
            case jineng.强化探测1: case jineng.强化探测2: case jineng.强化探测3:
                s = dj(new float[] { 0.1f }, new float[] { 0.2f }, new float[] { 0.3f });
                tu = 22;
                return "强化探测：攻击范围+{0:0%}。";
            case jineng.毒1: case jineng.毒2: case jineng.毒3:
                // Flat damage per second, intelligence share, then duration: 毒3 is 30 + 30% for 5
                // seconds.
                s = dj(new float[] { 10, 0.1f, 3 }, new float[] { 20, 0.2f, 4 }, new float[] { 30, 0.3f, 5 });
                tu = 5;
                return "毒：命中使怪物中毒,每秒受到{0}+{1:0%}智慧的魔法伤害,持续{2}秒。";
            case jineng.寒冰攻击1: case jineng.寒冰攻击2: case jineng.寒冰攻击3:
                // Duration comes first, but the text prints the slow {1} before it.
                s = dj(new float[] { 2, 0.2f, 0.1f }, new float[] { 3, 0.3f, 0.2f }, new float[] { 4, 0.4f, 0.3f });
                tu = 6;
                return "寒冰攻击：命中使怪物减速{1:0%},持续{0}秒,并造成{2:0%}智慧的魔法伤害。";
            case jineng.穿透:
                tu = 27;
                return "穿透：子弹穿过怪物继续飞行。";
            case jineng.爆炸:
                tu = 4;
                return "爆炸：子弹命中后爆炸,伤害15范围内的怪物。";
            case jineng.燃烧瓶:
                tu = 34;
                return "燃烧瓶：命中后爆炸并留下燃烧区域。";
            case jineng.冷冻瓶:
                tu = 6;
                return "冷冻瓶：命中后爆炸并留下冰冻区域。";
            case jineng.强化弹仓1: case jineng.强化弹仓2: case jineng.强化弹仓3:
                s = dj(new float[] { 0.2f }, new float[] { 0.35f }, new float[] { 0.5f });
                tu = 97;
                return "强化弹仓：最大弹仓+{0:0%}(至少+1)。";
            case jineng.火攻1: case jineng.火攻2: case jineng.火攻3:
                // Flat damage first, then intelligence share: level 2 is 20 + 20%.
                s = dj(new float[] { 10, 0.1f }, new float[] { 20, 0.2f }, new float[] { 30, 0.3f });
                tu = 34;
                return "火攻：命中额外造成{0}+{1:0%}智慧的魔法伤害。";
            case jineng.强化智慧1: case jineng.强化智慧2: case jineng.强化智慧3:
                s = dj(new float[] { 0.1f }, new float[] { 0.2f }, new float[] { 0.3f });
                tu = 23;
                return "强化智慧：智慧+{0:0%}。";
            case jineng.破甲1: case jineng.破甲2: case jineng.破甲3:
                // Flat pierce values, not percents.
                s = dj(new float[] { 5 }, new float[] { 10 }, new float[] { 15 });
                tu = 79;
                return "破甲：护甲穿透+{0}。";
            case jineng.转圈1: case jineng.转圈2: case jineng.转圈3:
                // Chance percent first, then the share of attack per spin.
                s = dj(new float[] { 5, 0.5f }, new float[] { 8, 0.75f }, new float[] { 10, 1 });
                tu = 16;
                return "转圈：命中有{0}%几率旋转攻击范围内所有怪物,每次造成{1:0%}攻击力的伤害。";
            case jineng.眩晕1: case jineng.眩晕2: case jineng.眩晕3:
                s = dj(new float[] { 5 }, new float[] { 8 }, new float[] { 10 });
                tu = 16;
                return "眩晕：命中有{0}%几率眩晕怪物2秒。";
            case jineng.溅射:
                tu = 4;
                return "溅射：命中对10范围内怪物造成一半伤害。";
            case jineng.大喷射:
                tu = 4;
                return "大喷射：喷射伤害10范围内的怪物。";
            case jineng.小喷射:
                tu = 4;
                return "小喷射：喷射伤害5范围内的怪物。";
            case jineng.攻击光环1: case jineng.攻击光环2: case jineng.攻击光环3:
                // All five aura skills share the 0.1, 0.15, 0.2 progression.
                s = dj(new float[] { 0.1f }, new float[] { 0.15f }, new float[] { 0.2f });
                tu = 20;
                return "攻击光环：范围内的塔攻击+{0:0%}。";
            case jineng.攻速光环1: case jineng.攻速光环2: case jineng.攻速光环3:
                s = dj(new float[] { 0.1f }, new float[] { 0.15f }, new float[] { 0.2f });
                tu = 21;
                return "攻速光环：范围内的塔攻击速度+{0:0%}。";
            case jineng.范围光环1: case jineng.范围光环2: case jineng.范围光环3:
                s = dj(new float[] { 0.1f }, new float[] { 0.15f }, new float[] { 0.2f });
                tu = 22;
                return "范围光环：范围内的塔攻击范围+{0:0%}。";
            case jineng.智慧光环1: case jineng.智慧光环2: case jineng.智慧光环3:
                s = dj(new float[] { 0.1f }, new float[] { 0.15f }, new float[] { 0.2f });
                tu = 23;
                return "智慧光环：范围内的塔智慧+{0:0%}。";
            case jineng.充能光环1: case jineng.充能光环2: case jineng.充能光环3:
                s = dj(new float[] { 0.1f }, new float[] { 0.15f }, new float[] { 0.2f });
                tu = 49;
                return "充能光环：范围内的塔换弹速度+{0:0%}。";
            case jineng.腐蚀领域1: case jineng.腐蚀领域2: case jineng.腐蚀领域3:
                // Flat reductions, not percents.
                s = dj(new float[] { 10 }, new float[] { 20 }, new float[] { 30 });
                tu = 79;
                return "腐蚀领域：范围内的怪物护甲-{0}。";
            case jineng.辐射区域1: case jineng.辐射区域2: case jineng.辐射区域3:
                s = dj(new float[] { 10 }, new float[] { 20 }, new float[] { 30 });
                tu = 80;
                return "辐射区域：范围内的怪物魔抗-{0}。";
            case jineng.弱点1: case jineng.弱点2: case jineng.弱点3:
                s = dj(new float[] { 0.1f }, new float[] { 0.2f }, new float[] { 0.3f });
                tu = 24;
                return "弱点：范围内的怪物受到伤害+{0:0%}。";
            case jineng.虚弱1: case jineng.虚弱2: case jineng.虚弱3:
                s = dj(new float[] { 0.1f }, new float[] { 0.2f }, new float[] { 0.3f });
                tu = 25;
                return "虚弱：范围内的怪物移动速度-{0:0%}。";
            case jineng.兴奋1: case jineng.兴奋2: case jineng.兴奋3:
                s = dj(new float[] { 0.1f }, new float[] { 0.2f }, new float[] { 0.3f });
                tu = 26;
                return "兴奋：范围内的怪物移动速度+{0:0%}。";
            case jineng.悟性1: case jineng.悟性2: case jineng.悟性3:
                s = dj(new float[] { 0.1f }, new float[] { 0.2f }, new float[] { 0.3f });
                tu = 29;
                return "悟性：获得的经验+{0:0%}。";
            case jineng.搜刮1: case jineng.搜刮2: case jineng.搜刮3:
                // Chance percent first, then the share of the monster's coins: level 3 is 20% to
                // take 200%.
                s = dj(new float[] { 10, 1 }, new float[] { 15, 1.5f }, new float[] { 20, 2 });
                tu = 57;
                return "搜刮：命中有{0}%几率拿走怪物身上{1:0%}的铜币。";
            case jineng.龙卷风1: case jineng.龙卷风2: case jineng.龙卷风3:
                // Level 2 gives chance 15, range 12, and 40 + 30% intelligence.
                s = dj(new float[] { 10, 10, 20, 0.2f }, new float[] { 15, 12, 40, 0.3f }, new float[] { 20, 15, 60, 0.4f });
                tu = 44;
                return "龙卷风：每秒有{0}%几率在目标处刮起龙卷风,对{1}范围内怪物造成{2}+{3:0%}智慧的魔法伤害。";
            case jineng.连射1: case jineng.连射2: case jineng.连射3:
                s = dj(new float[] { 10 }, new float[] { 20 }, new float[] { 30 });
                tu = 21;
                return "连射：射击有{0}%几率立即再射一次。";
            case jineng.燃烧1: case jineng.燃烧2: case jineng.燃烧3:
                s = dj(new float[] { 10 }, new float[] { 20 }, new float[] { 30 });
                tu = 34;
                return "燃烧：命中有{0}%几率点燃怪物身上的油。";
            case jineng.弹射1: case jineng.弹射2: case jineng.弹射3:
                s = dj(new float[] { 2 }, new float[] { 3 }, new float[] { 4 });
                tu = 27;
                return "弹射：子弹在怪物间弹跳{0}次。";
            case jineng.海量1: case jineng.海量2: case jineng.海量3:
                // Chance first, extra bullets second: 海量3 gives a 20% chance of 4 more.
                s = dj(new float[] { 10, 2 }, new float[] { 15, 3 }, new float[] { 20, 4 });
                tu = 27;
                return "海量：射击有{0}%几率多射出{1}发子弹。";
            case jineng.刮风1: case jineng.刮风2: case jineng.刮风3:
                // Intelligence share first, then the repeat chance; the wind techs add to the
                // share only.
                s = dj(new float[] { 0.2f, 10 }, new float[] { 0.4f, 15 }, new float[] { 0.6f, 20 });
                tu = 44;
                return "刮风：命中造成{0:0%}智慧的魔法伤害,{1}%几率再刮一次。";
            case jineng.大地1: case jineng.大地2: case jineng.大地3:
                // Stun chance percent first, intelligence share second, the reverse of the text's
                // order.
                s = dj(new float[] { 5, 0.2f }, new float[] { 8, 0.4f }, new float[] { 10, 0.6f });
                tu = 16;
                return "大地：命中造成{1:0%}智慧的魔法伤害,{0}%几率眩晕2秒。";
            case jineng.大地之石1: case jineng.大地之石2: case jineng.大地之石3:
                s = dj(new float[] { 1 }, new float[] { 2 }, new float[] { 3 });
                tu = 16;
                return "大地之石：发射大地之石(可能爆炸),攻击目标+{0}。";
            case jineng.愤怒1: case jineng.愤怒2: case jineng.愤怒3:
                s = dj(new float[] { 10 }, new float[] { 20 }, new float[] { 30 });
                tu = 27;
                return "愤怒：基地受伤时攻击+{0}%。";
            case jineng.碎甲1: case jineng.碎甲2: case jineng.碎甲3:
                // 碎甲2 has a 15% chance to remove 2 armour; the tech raises the 2.
                s = dj(new float[] { 10, 1 }, new float[] { 15, 2 }, new float[] { 20, 3 });
                tu = 79;
                return "碎甲：命中有{0}%几率永久降低怪物{1}点护甲。";
            case jineng.突破1: case jineng.突破2: case jineng.突破3:
                s = dj(new float[] { 1 }, new float[] { 2 }, new float[] { 3 });
                tu = 29;
                return "突破：最大等级+{0}。";
        }
        // Members without a case reach here with the defaults set above.
        return string.Empty;
    }

    public string get_jineng_miaoshu()
    {
        float[] s;
        int tu;
        // The numbers are boxed into an object[] so string.Format fills {0}, {1} and so on. Each
        // placeholder index in the text needs a matching entry in s, and texts without
        // placeholders come back unchanged.
        string mi = shuzhi(out s, out tu);
        return string.Format(mi, System.Array.ConvertAll(s, x => (object)x));
    }
    public Sprite get_jineng_tubiao()
    {
        float[] s;
        int tu;
        // The description is built and thrown away; only the icon index is used.
        shuzhi(out s, out tu);
        return GameData.gamedata.tupian[tu];
    }
    //等级的颜色:1白,2黄,3红,没有等级为青
    public Color get_jineng_color()
    {
        switch (dengji)
        {
            case 1: return Color.white;
            case 2: return Color.yellow;
            case 3: return Color.red;
            default: return Color.cyan;
        }
    }
}
