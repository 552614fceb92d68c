/*
 * Wraps one monster ability value, maps it to display text, icon sprite, level and trigger type,
 * and applies its stat effect or visual effect to a monster. Each public query is a switch on the
 * stored enum, and a value with no case falls back to an empty string, a null sprite, level 0 or
 * type 一次. The three acting methods xiaoguo, jizhong_xiaoguo and texiao first store the passed
 * GuaiData in the shared guaidata field. They then dispatch to private helpers that read that
 * field, so one instance can act on a different monster on each call.
 */
using System;
using UnityEngine;

[Serializable]
public class Guai_JiNeng
{
    /// <summary>
    /// Unity serializes guai_jineng through SerializeField. guaidata is private without the
    /// attribute, so it is not serialized and stays unset until a constructor, set_guaidata or an
    /// acting method assigns it.
    /// </summary>
    [SerializeField]
    private Guai_JiNeng_enum guai_jineng;
    /// <summary>
    /// This is the monster the private helpers act on. Every helper dereferences it, so it must be
    /// assigned before any helper runs; the acting methods ensure this by overwriting it on entry.
    /// </summary>
    private GuaiData guaidata;

    /// <summary>
    /// Binds the ability and its monster at once, so helpers could run without an acting method
    /// supplying the monster.
    /// </summary>
    public Guai_JiNeng(Guai_JiNeng_enum jineng,GuaiData guai) {
        guai_jineng = jineng;
        guaidata = guai;
    }

    /// <summary>
    /// Leaves the ability at the enum's default value and guaidata null; set_guai_jineng and
    /// set_guaidata can fill them in afterwards.
    /// </summary>
    public Guai_JiNeng() {
    }
    

    /// <summary>
    /// Reading and writing are split into separate get-only and set-only properties, which together
    /// expose the one serialized field.
    /// </summary>
    public Guai_JiNeng_enum get_guai_jineng { get { return guai_jineng; } }
    public Guai_JiNeng_enum set_guai_jineng { set { guai_jineng = value; } }
   public GuaiData set_guaidata { set { guaidata = value; } }

    //获取描述
    public string get_miaoshu() {
        // Stays empty for any ability without a case, such as 无.
        string mi = string.Empty;

        switch (guai_jineng) {
            case Guai_JiNeng_enum.霸体:
                mi = "霸体：无视控制技能,并且移动速度+100%";
                break;
            case Guai_JiNeng_enum.轻甲:
                mi = "轻甲：护甲*50%。";
                break;
            case Guai_JiNeng_enum.战甲:
                mi = "战甲：护甲*100%。";
                break;
            case Guai_JiNeng_enum.小护罩:
                mi = "小护罩：可以格挡10次(Boss 100次)攻击。让子弹无效化(弹道子弹)";
                break;
            case Guai_JiNeng_enum.大护罩:
                mi = "大护罩：可以格挡20次(Boss 200次)攻击。让子弹无效化(弹道子弹)";
                break;
            case Guai_JiNeng_enum.生命值1:
                mi = "生命值1：额外获得生命值最大值50%";
                break;
            case Guai_JiNeng_enum.生命值2:
                mi = "生命值2：额外获得生命值最大值100%";
                break;
            case Guai_JiNeng_enum.疾走1:
                mi = "疾走1：额外获得移动速度100%";
                break;
            case Guai_JiNeng_enum.疾走2:
                mi = "疾走2：额外获得移动速度200%";
                break;
            case Guai_JiNeng_enum.有钱人1:
                mi = "有钱人1：额外携带铜币50%";
                break;
            case Guai_JiNeng_enum.有钱人2:
                mi = "有钱人2：额外携带铜币100%";
                break;
            case Guai_JiNeng_enum.分裂:
                mi = "分裂：死亡后分裂出5个小怪。小怪血量只有死前怪物的30%(不计数量)。";
                break;
            case Guai_JiNeng_enum.魔甲:
                mi = "魔甲：魔抗*50%。";
                break;
            case Guai_JiNeng_enum.大魔甲:
                mi = "大魔甲：魔抗*100%。";
                break;
            case Guai_JiNeng_enum.无双甲:
                mi = "无双甲：魔抗*100%、护甲*100%。";
                break;
            case Guai_JiNeng_enum.魔免:
                mi = "魔免：魔法伤害免疫60%,物理伤害增加40%";
                break;
            case Guai_JiNeng_enum.物免:
                mi = "物免：物理伤害免疫60%,魔法伤害增加40%";
                break;
            case Guai_JiNeng_enum.生命恢复:
                mi = "生命恢复:怪物被击败后，附近(25范围)怪物恢复15%生命";
                break;
            case Guai_JiNeng_enum.黑洞:
                mi = "黑洞:怪物被子弹击中,额外消耗1当前子弹.";
                break;
            case Guai_JiNeng_enum.大黑洞:
                mi = "大黑洞:怪物被子弹击中,额外消耗3当前子弹.";
                break;
            case Guai_JiNeng_enum.闪避1:
                mi = "闪避:35%几率闪避子弹.";
                break;
            case Guai_JiNeng_enum.闪避2:
                mi = "闪避:70%几率闪避子弹.";
                break;
        }
        return mi;
    }



    //获取图标
    public Sprite get_tubiao() {
        // Several abilities share one sprite index: every armor and resistance variant uses 41,
        // both shields use 42, and both immunities use 19. An ability without a case returns null,
        // so callers must handle a missing icon.
        Sprite tubiao = null;
        switch (guai_jineng) {
            case Guai_JiNeng_enum.霸体:
                tubiao = GameData.gamedata.tupian[82];
                break;
            case Guai_JiNeng_enum.轻甲:
                tubiao = GameData.gamedata.tupian[41];
                break;
            case Guai_JiNeng_enum.战甲:
                tubiao = GameData.gamedata.tupian[41];
                break;
            case Guai_JiNeng_enum.小护罩:
                tubiao = GameData.gamedata.tupian[42];
                break;
            case Guai_JiNeng_enum.大护罩:
                tubiao = GameData.gamedata.tupian[42];
                break;
            case Guai_JiNeng_enum.生命值1:
                tubiao = GameData.gamedata.tupian[43];
                break;
            case Guai_JiNeng_enum.生命值2:
                tubiao = GameData.gamedata.tupian[43];
                break;
            case Guai_JiNeng_enum.疾走1:
                tubiao = GameData.gamedata.tupian[44];
                break;
            case Guai_JiNeng_enum.疾走2:
                tubiao = GameData.gamedata.tupian[44];
                break;
            case Guai_JiNeng_enum.有钱人1:
                tubiao = GameData.gamedata.tupian[45];
                break;
            case Guai_JiNeng_enum.有钱人2:
                tubiao = GameData.gamedata.tupian[45];
                break;
            case Guai_JiNeng_enum.分裂:
                tubiao = GameData.gamedata.tupian[46];
                break;
            case Guai_JiNeng_enum.魔甲:
                tubiao = GameData.gamedata.tupian[41];
                break;
            case Guai_JiNeng_enum.大魔甲:
                tubiao = GameData.gamedata.tupian[41];
                break;
            case Guai_JiNeng_enum.无双甲:
                tubiao = GameData.gamedata.tupian[41];
                break;
            case Guai_JiNeng_enum.物免:
                tubiao = GameData.gamedata.tupian[19];
                break;
            case Guai_JiNeng_enum.魔免:
                tubiao = GameData.gamedata.tupian[19];
                break;
            case Guai_JiNeng_enum.生命恢复:
                tubiao = GameData.gamedata.tupian[3];
                break;
            case Guai_JiNeng_enum.黑洞:
            case Guai_JiNeng_enum.大黑洞:
                tubiao = GameData.gamedata.tupian[101];
                break;
            case Guai_JiNeng_enum.闪避1:
            case Guai_JiNeng_enum.闪避2:
                tubiao = GameData.gamedata.tupian[102];
                break;
        }

        return tubiao;
    }


    //获取等级
    public int dengji { get
        {
            // Levels run from 1 to 3, with 1 and 2 marking the weaker and stronger tier of a pair.
            // 分裂 has no case here, so, like 无, it yields 0.
            int dj = 0;

            switch (guai_jineng)
            {
                case Guai_JiNeng_enum.霸体:
                    dj = 3;
                    break;
                case Guai_JiNeng_enum.轻甲:
                    dj = 1;
                    break;
                case Guai_JiNeng_enum.战甲:
                    dj = 2;
                    break;
                case Guai_JiNeng_enum.小护罩:
                    dj = 1;
                    break;
                case Guai_JiNeng_enum.大护罩:
                    dj = 2;
                    break;
                case Guai_JiNeng_enum.生命值1:
                    dj = 1;
                    break;
                case Guai_JiNeng_enum.生命值2:
                    dj = 2;
                    break;
                case Guai_JiNeng_enum.疾走1:
                    dj = 1;
                    break;
                case Guai_JiNeng_enum.疾走2:
                    dj = 2;
                    break;
                case Guai_JiNeng_enum.有钱人1:
                    dj = 1;
                    break;
                case Guai_JiNeng_enum.有钱人2:
                    dj = 2;
                    break;
                case Guai_JiNeng_enum.魔甲:
                    dj = 1;
                    break;
                case Guai_JiNeng_enum.大魔甲:
                    dj = 2;
                    break;
                case Guai_JiNeng_enum.无双甲:
                    dj = 3;
                    break;
                case Guai_JiNeng_enum.物免:
                    dj = 3;
                    break;
                case Guai_JiNeng_enum.魔免:
                    dj = 3;
                    break;
                case Guai_JiNeng_enum.生命恢复:
                    dj = 3;
                    break;
                case Guai_JiNeng_enum.黑洞:
                case Guai_JiNeng_enum.大黑洞:
                    dj = 3;
                    break;
                case Guai_JiNeng_enum.闪避1:
                case Guai_JiNeng_enum.闪避2:
                    dj = 3;
                    break;
                    

            }
            return dj; } }

   //获取类型
    public Guai_JiNeng_leixing leixing() {
        // The type defaults to 一次. Only 分裂 and 生命恢复 become 死亡, and only 黑洞 and 大黑洞 become 击中;
        // those two are the only abilities jizhong_xiaoguo acts on.
        Guai_JiNeng_leixing lx =    Guai_JiNeng_leixing.一次;

        switch (guai_jineng)
        {
            case Guai_JiNeng_enum.霸体:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.轻甲:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.战甲:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.小护罩:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.大护罩:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.生命值1:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.生命值2:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.疾走1:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.疾走2:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.有钱人1:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.有钱人2:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.分裂:
                lx = Guai_JiNeng_leixing.死亡;
                break;
            case Guai_JiNeng_enum.魔甲:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.大魔甲:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.无双甲:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.物免:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.魔免:
                lx = Guai_JiNeng_leixing.一次;
                break;
            case Guai_JiNeng_enum.生命恢复:
                lx = Guai_JiNeng_leixing.死亡;
                break;
            case Guai_JiNeng_enum.黑洞:
            case Guai_JiNeng_enum.大黑洞:
                lx = Guai_JiNeng_leixing.击中;
                break;
            case Guai_JiNeng_enum.闪避1:
            case Guai_JiNeng_enum.闪避2:
                lx = Guai_JiNeng_leixing.一次;
                break;
        }


        return lx; }

    //执行效果
    public void xiaoguo(GuaiData guai) {
        // Reassigning guaidata first points every helper below at this monster. Effects stack on
        // repeated calls because the helpers multiply or add to current values, so calling this
        // twice for 战甲 quadruples armor. 霸体 applies the same doubling of max_speed as 疾走1. 黑洞,
        // 大黑洞, 闪避1 and 闪避2 have no case and change nothing here.
        guaidata = guai;
        switch (guai_jineng) {
            case Guai_JiNeng_enum.霸体:
                ji_xiaoguo_4(2);
                break;
            case Guai_JiNeng_enum.轻甲:
                zhongjia_xiaoguo_1(0.5f);
                break;
            case Guai_JiNeng_enum.战甲:
                zhongjia_xiaoguo_1(1f);
                break;
            case Guai_JiNeng_enum.小护罩:
                huzhao_xiaoguo_2(10);
                break;
            case Guai_JiNeng_enum.大护罩:
                huzhao_xiaoguo_2(20);
                break;
            case Guai_JiNeng_enum.生命值1:
                HP_xiaoguo_3(1.5f);
                break;
            case Guai_JiNeng_enum.生命值2:
                HP_xiaoguo_3(2);
                break;
            case Guai_JiNeng_enum.疾走1:
                ji_xiaoguo_4(2);
                break;
            case Guai_JiNeng_enum.疾走2:
                ji_xiaoguo_4(3);
                break;
            case Guai_JiNeng_enum.有钱人1:
                qian_xiaoguo_5(1.5f);
                break;
            case Guai_JiNeng_enum.有钱人2:
                qian_xiaoguo_5(2);
                break;
            case Guai_JiNeng_enum.分裂:
                fenlie_xiaoguo_6(5);
                break;
            case Guai_JiNeng_enum.魔甲:
                zhongjia_xiaoguo_1_mo(0.5f);
                break;
            case Guai_JiNeng_enum.大魔甲:
                zhongjia_xiaoguo_1_mo(1f);
                break;
            case Guai_JiNeng_enum.无双甲:
                zhongjia_xiaoguo_1_wushuang(1f);
                break;
            case Guai_JiNeng_enum.魔免:
                zhongjia_xiaoguo_1_momian(6);
                break;
            case Guai_JiNeng_enum.物免:
                zhongjia_xiaoguo_1_wumian(6);
                break;
            case Guai_JiNeng_enum.生命恢复:
                shengminhuifu(15);
                break;
        }
    }

    //击中后
    public void jizhong_xiaoguo(GuaiData guai, TaData tadata) {
        // Only the two black-hole abilities act here, and every other value leaves the tower
        // untouched. guaidata is still reassigned, so the instance stays bound to the last monster
        // passed.
        guaidata = guai;
        switch (guai_jineng)
        {
            case Guai_JiNeng_enum.黑洞:
                heidong(tadata,1);
                break;
            case Guai_JiNeng_enum.大黑洞:
                heidong(tadata, 3);
                break;
        }
    }


    //特效
    public void texiao(GuaiData guai)
    {
        // Chooses the visual for the ability. The shields route to an empty helper, because
        // huzhao_xiaoguo_2 already spawns the shield object.
        guaidata = guai;
        switch (guai_jineng)
        {
            case Guai_JiNeng_enum.霸体:
                bati_texiao();
                break;
            case Guai_JiNeng_enum.轻甲:
                zhongjia_texiao_1();
                break;
            case Guai_JiNeng_enum.战甲:
                zhongjia_texiao_1();
                break;
            case Guai_JiNeng_enum.小护罩:
                huzhao_texiao_2();
                break;
            case Guai_JiNeng_enum.大护罩:
                huzhao_texiao_2();
                break;
            case Guai_JiNeng_enum.生命值1:
                HP_texiao_3();
                break;
            case Guai_JiNeng_enum.生命值2:
                HP_texiao_3();
                break;
            case Guai_JiNeng_enum.疾走1:
                ji_texiao_4();
                break;
            case Guai_JiNeng_enum.疾走2:
                ji_texiao_4();
                break;
            case Guai_JiNeng_enum.有钱人1:
                qian_texiao_5();
                break;
            case Guai_JiNeng_enum.有钱人2:
                qian_texiao_5();
                break;
            case Guai_JiNeng_enum.分裂:
                fenlie_texiao_6();
                break;
            case Guai_JiNeng_enum.魔甲:
                zhongjia_texiao_1_mo();
                break;
            case Guai_JiNeng_enum.大魔甲:
                zhongjia_texiao_1_mo();
                break;
            case Guai_JiNeng_enum.无双甲:
                zhongjia_texiao_1_wushuang();
                break;
            case Guai_JiNeng_enum.魔免:
                zhongjia_texiao_1_momian();
                break;
            case Guai_JiNeng_enum.物免:
                zhongjia_texiao_1_wumian();
                break;
            case Guai_JiNeng_enum.生命恢复:
                shengminhuifu_texiao();
                break;
            case Guai_JiNeng_enum.黑洞:
            case Guai_JiNeng_enum.大黑洞:
                heidong_texiao();
                break;
            case Guai_JiNeng_enum.闪避1:
            case Guai_JiNeng_enum.闪避2:
                sanbi_texiao();
                break; 
        }
    }

    //闪避特效
    private void sanbi_texiao() {
        // All visual helpers follow the same pattern. Each spawns the effect prefab at the
        // monster, passes the monster's GameObject to texiao.NEW, then copies the monster's
        // localScale so the effect matches its size.
        GameObject texiaos = GameData.gamedata.chu_GameObject(
          GameData.gamedata.Texiao_on[75],
          guaidata.transform.position, new Quaternion());
        texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
        texiaos.transform.localScale = guaidata.transform.localScale;
    }

    //黑洞
    void heidong(TaData tadata,int xh) {
        // Gun-type towers lose one extra round: 大黑洞 hitting a 枪 tower subtracts 3 + 1 = 4 from
        // DANCANG, while any other tower type loses 3. The subtraction is not clamped here.
        if (tadata.ta_fl == TA_FL.枪) {
            xh++;
        }
        tadata.DANCANG -= xh;
    }
    void heidong_texiao() {
        GameObject texiaos = GameData.gamedata.chu_GameObject(
            GameData.gamedata.Texiao_on[74],
            guaidata.transform.position, new Quaternion());
        texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
        texiaos.transform.localScale = guaidata.transform.localScale;
    }

    //霸体
    void bati() { }
    void bati_texiao() {
        // Tints the first material of the first renderer red. This requires renderers to hold at
        // least one renderer with at least one material.
        guaidata.renderers[0].materials[0].color = Color.red;
    }

    //生命恢复
    void shengminhuifu(int xishu) {
        // 2^9 = 512, the bit mask that selects physics layer 9 alone for the sphere query.
        LayerMask mask = (int)Mathf.Pow(2, 9);
        // Collects every collider on layer 9 within radius 15 of this monster. guaidam is
        // dereferenced directly, so every such collider must resolve to a GuaiData through
        // GetChi_Guaidata.
        Collider[] cols = Physics.OverlapSphere(guaidata.transform.position, 15, mask);
        for (int i = 0; i < cols.Length; i++)
        {
            GuaiData guaidam = CHI.Get_CHI.GetChi_Guaidata(cols[i].gameObject);
            int xs = xishu;
            // Monsters titled 老板 heal 6 percent of their maximum instead of xishu percent.
            if (guaidam.chenghao == "老板") xs = 6;
            // Integer percentage with truncation: Hp_max 1000 gives 150 at 15 and 60 at 6, and
            // Hp_max 99 at 6 gives 594 / 100 = 5. The amount is then handed to ziliao.
            long zhi = (guaidam.Hp_max * xs) / 100;
            guaidam.ziliao(zhi);

        }
        // Spawns the area effect once at this monster, using its rotation, after all neighbours
        // are processed.
        GameData.gamedata.chu_GameObject(
           GameData.gamedata.Texiao_on[53],
           guaidata.transform.position, guaidata.transform.rotation);
    }
    void shengminhuifu_texiao() {
        GameObject texiaos = GameData.gamedata.chu_GameObject(
            GameData.gamedata.Texiao_on[54],
            guaidata.transform.position, new Quaternion());
        texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
        texiaos.transform.localScale = guaidata.transform.localScale;
    }

    //魔免
    void zhongjia_xiaoguo_1_momian(int xishu) {
        // Adds 6 per call to momian rather than setting it, so the value accumulates if applied
        // more than once; wumian below works the same way.
        guaidata.momian += xishu;
    }
    void zhongjia_texiao_1_momian() {
        GameObject texiaos = GameData.gamedata.chu_GameObject(
              GameData.gamedata.Texiao_on[51],
              guaidata.transform.position, new Quaternion());
        texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
        texiaos.transform.localScale = guaidata.transform.localScale;
    }

    //物免
    void zhongjia_xiaoguo_1_wumian(int xishu)
    {
        guaidata.wumian += xishu;
    }
    void zhongjia_texiao_1_wumian()
    {
        GameObject texiaos = GameData.gamedata.chu_GameObject(
              GameData.gamedata.Texiao_on[52],
              guaidata.transform.position, new Quaternion());
        texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
        texiaos.transform.localScale = guaidata.transform.localScale;
    }

    //重甲
    void zhongjia_xiaoguo_1(float xishu) {
        // Adds the truncated fraction of current armor: xishu 0.5 on hujia_ 11 adds 5 for a total
        // of 16, and xishu 1 doubles it to 22.
        guaidata.hujia_ += (int)(guaidata.hujia_ * xishu);

    }
    void zhongjia_texiao_1() {
        GameObject texiaos = GameData.gamedata.chu_GameObject(
               GameData.gamedata.Texiao_on[25],
               guaidata.transform.position, new Quaternion());
        texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
        texiaos.transform.localScale = guaidata.transform.localScale;
    }

    //魔甲
    void zhongjia_xiaoguo_1_mo(float xishu) {
        // Uses the same formula on mokang_: 0.5 gives 1.5 times and 1 gives double, truncated
        // toward zero.
        guaidata.mokang_ += (int)(guaidata.mokang_ * xishu);
    }
    void zhongjia_texiao_1_mo() {
        GameObject texiaos = GameData.gamedata.chu_GameObject(
               GameData.gamedata.Texiao_on[49],
               guaidata.transform.position, new Quaternion());
        texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
        texiaos.transform.localScale = guaidata.transform.localScale;
    }

    //无双甲
    void zhongjia_xiaoguo_1_wushuang(float xishu)
    {
        // Each stat gets the formula independently, so xishu 1 doubles armor and magic resistance
        // together.
        guaidata.hujia_ += (int)(guaidata.hujia_ * xishu);
        guaidata.mokang_ += (int)(guaidata.mokang_ * xishu);

    }
    void zhongjia_texiao_1_wushuang()
    {
        GameObject texiaos = GameData.gamedata.chu_GameObject(
               GameData.gamedata.Texiao_on[50],
               guaidata.transform.position, new Quaternion());
        texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
        texiaos.transform.localScale = guaidata.transform.localScale;
    }

    //护罩
    void huzhao_xiaoguo_2(int xishu)
    {
        // A shield is created only when the monster has none yet. A later shield ability while
        // IS_fanghuzhao is true only logs, so 大护罩 never replaces an existing 小护罩.
        if (!guaidata.IS_fanghuzhao) { 
            GameObject texiaos = GameData.gamedata.chu_GameObject(
                GameData.gamedata.Texiao_on[26],
                guaidata.transform.position, guaidata.transform.rotation);
            texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
            // The prefab must contain a child named 防护罩 with a Fangyuzhao component; otherwise
            // Find returns null and the GetComponent call throws.
            Fangyuzhao fang = texiaos.transform.Find("防护罩").GetComponent<Fangyuzhao>();

                fang.gedang = xishu;
                fang.gedang_now = xishu;

            // 老板 and 多强精英 get ten times the block count, so 10 becomes 100 and 20 becomes 200.
            // Both gedang and gedang_now are overwritten, so the shield starts full.
            if (guaidata.chenghao == "老板" || guaidata.chenghao== "多强精英")
            {
                fang.gedang = xishu * 10;
                fang.gedang_now = xishu * 10;
            }

            // Setting the flag and storing the shield on the monster is what makes the check above
            // skip later calls.
            guaidata.IS_fanghuzhao = true;
            guaidata.fanghuzhao = fang;
            texiaos.transform.localScale = guaidata.transform.localScale;
        }
            else
        {
            Debug.Log("不执行");
        }
    }
    /// <summary>
    /// Does nothing; the shield's visible object comes from huzhao_xiaoguo_2.
    /// </summary>
    void huzhao_texiao_2() {}

    //生命值
    void HP_xiaoguo_3(float xishu)
    {
        // Scales in tenths with integer math: xishu 1.5 becomes factor 15, so Hp_max 1000 gives
        // 1000 * 15 / 10 = 1500 and Hp_max 7 gives 105 / 10 = 10. Only one decimal digit of xishu
        // is kept.
        guaidata.Hp_max = (guaidata.Hp_max * (long)(xishu * 10)) / 10;
        // Current HP is reset to the new maximum, so any damage taken before this call is healed.
        guaidata.Hp_now = guaidata.Hp_max;
    }
    void HP_texiao_3()
    {
        GameObject texiaos = GameData.gamedata.chu_GameObject(
               GameData.gamedata.Texiao_on[27],
               guaidata.transform.position, new Quaternion());
        texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
        texiaos.transform.localScale = guaidata.transform.localScale;
    }

    //疾走
    void ji_xiaoguo_4(float xishu) {
        // Multiplies max_speed: 疾走2 passes 3 and triples it, and repeated calls compound.
        guaidata.max_speed = guaidata.max_speed * xishu;
    }
    void ji_texiao_4()
    {
        GameObject texiaos = GameData.gamedata.chu_GameObject(
                GameData.gamedata.Texiao_on[28],
                guaidata.transform.position, new Quaternion());
        texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
        texiaos.transform.localScale = guaidata.transform.localScale;
    }

    //钱
    void qian_xiaoguo_5(float xishu)
    {
        // The cast truncates, so money 5 at 1.5 becomes 7.
        guaidata.money = (int)(guaidata.money * xishu);
    }
    void qian_texiao_5()
    {
        GameObject texiaos = GameData.gamedata.chu_GameObject(
                GameData.gamedata.Texiao_on[29],
                guaidata.transform.position, new Quaternion());
        texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
        texiaos.transform.localScale = guaidata.transform.localScale;
    }

    //分裂
    void fenlie_xiaoguo_6(int xishu)
    {
        // Spawns xishu children at the parent's position and rotation. Each comes from the
        // GameData.gamedata.Guai prefab indexed by the parent's moxing.
        for (int i = 0; i < xishu; i++)
        {
            GuaiData fen_guaidata = CHI.Get_CHI.Instantiate_GuaiData(guaidata.moxing,
                GameData.gamedata.Guai[guaidata.moxing],
                guaidata.transform.position,
                guaidata.transform.rotation);

            // Each child gets half the parent's Hp_max, not its current HP, so Hp_max 1000 gives
            // 500. The cast to int truncates.
            int hp = (int)(guaidata.Hp_max * 0.5f);
            int qian = 1;
            int hujia = guaidata.hujia_;
            int mokang = guaidata.mokang_;
            // Each child copies armor type, armor, magic resistance, max_speed and caidian. It
            // carries 1 coin, takes the title 分裂小怪 and scale 0.3, and is passed 无 as its ability.
            fen_guaidata.new_guai_shezhi(hp, guaidata.hujia_leixing, hujia, mokang,
                guaidata.max_speed, 0, qian, "分裂小怪",
                new Vector3(0.3f, 0.3f, 0.3f), guaidata.caidian, Guai_JiNeng_enum.无);

            fen_guaidata.moxing = guaidata.moxing;
            // Passes the parent's guaigo.now_go to the child's go_nextlubiao at the moment of the
            // split.
            fen_guaidata.guaigo.go_nextlubiao(guaidata.guaigo.now_go);

            // Spawns one effect per child, bound to the child rather than the parent.
            GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[33],
                 fen_guaidata.transform.position, fen_guaidata.transform.rotation).
                GetComponent<texiao>().NEW(fen_guaidata.gameObject);

        }

    }
    void fenlie_texiao_6() {
        GameObject texiaos = GameData.gamedata.chu_GameObject(
              GameData.gamedata.Texiao_on[30],
              guaidata.transform.position, new Quaternion());
        texiaos.GetComponent<texiao>().NEW(guaidata.gameObject);
        texiaos.transform.localScale = guaidata.transform.localScale;
    }


}
