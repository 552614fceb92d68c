/*
 * Runs the enemy wave cycle. FixedUpdate counts next_time_CHUGUAI down. When it reaches zero with
 * no active wave, XUANZE_CHUGUAI pays the wave bonus and interest, advances now_bo, rolls the wave
 * skill and picks a xiaobo entry. Each later zero calls CHUGUAI, which spawns one unit scaled by
 * wave and difficulty and resets the countdown to the spawn interval. When the quota is met,
 * now_xiaobo is cleared and the countdown becomes bo_cd, which closes the loop. Money, population
 * counts and UI are shared through GameData.gamedata.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Base values for one wave type. CHUGUAI scales hp, money, jia and mokang by wave and difficulty,
/// and uses speed, renkou and daxiao as they are.
/// </summary>
[System.Serializable]
public class xiaobo
{
    public string bo_name;
    public int guai_obj_on;
    public int guai_shuliang;
    /// <summary>
    /// Reset to 0 when the wave is chosen and incremented once per spawn; the wave ends when it
    /// reaches the quota.
    /// </summary>
    public int now_guai_shuliang;
    public float cd;
    public long hp;
    public ShuXing jia_lei;
    public int jia;
    public int mokang;
    public float speed;
    public float money;
    public int renkou;
    public float daxiao;
}

/// <summary>
/// Each entry adds xs to the interest rate that money_xs sums.
/// </summary>
public class lixi
{
    public float xs;
    public bool IS_lixi;
    public lixi(float x)
    {
        xs = x;
    }
}

public class GameChuguai : MonoBehaviour
{
    public List<lixi> bo_money_xs = new List<lixi>();

    /// <summary>
    /// Sums xs over every entry and caps the result at 0.05, so interest never exceeds 5% of
    /// current money; entries of 0.02 and 0.04 give 0.06, which returns 0.05.
    /// </summary>
    public float money_xs
    {
        get
        {
            float c = 0;
            for (int i = 0; i < bo_money_xs.Count; i++)
            {
                c += bo_money_xs[i].xs;
            }
            if (c > 0.05f)
            {
                c = 0.05f;
            }
            return c;
        }
    }

    public Transform tran;
    /// <summary>
    /// Multiplies armor directly and hp through the exponent 2.5 + WEB_HP; chasd raises it by 0.2
    /// per wave once triggered.
    /// </summary>
    public float nandu_xishu;
    public int nandu;
    public CHUGUAIKOU chuguaikou;
    public bool game_start;
    public int now_bo;//现在第几波
    /// <summary>
    /// True from wave selection until the quota is met; FixedUpdate and Update both branch on it.
    /// </summary>
    public bool chuguai_ing;
    public float bo_cd;
    /// <summary>
    /// Serves as the rest time before a wave and also as the gap between single spawns within a
    /// wave.
    /// </summary>
    public float next_time_CHUGUAI;
    public int bo_money_jc;
    [SerializeField]
    private xiaobo[] xiaobo;//数据从Unity中填
    private xiaobo now_xiaobo;

    public Guai_JiNeng_enum gjn;//本波怪物的技能

    public Tu15 tu15;
    public TU_16 tu16;

    public GameObject gamesd;
    public bool csd;

    public xiaobo Get_now_xiaobo()
    {
        return now_xiaobo;
    }
    public void Set_now_xiaobo(xiaobo xb)
    {
        now_xiaobo = xb;
    }

    void Start()
    {
        // The rest time after each wave is this base plus TD_static.chuguai_cd.
        bo_cd += TD_static.chuguai_cd;
        GameData.gamedata.ui_top.uitext_bo(now_bo);

        if (tu15)
        {
            Invoke("yanchi_tu15", 0.5f);
        }

        if (tu16)
        {
            Invoke("yanchi_tu16", 0.5f);
        }
    }
    void Update()
    {
        // Refreshes the countdown text only every fifth frame.
        if (Time.frameCount % 5 == 0)
        {
            if (game_start == false)
            {
                GameData.gamedata.ui_top.uitext_new_time("等待游戏\n开始");
            }
            else if (chuguai_ing)
            {
                GameData.gamedata.ui_top.uitext_new_time("怪物来啦... \n" + now_xiaobo.now_guai_shuliang + " / " + (int)(now_xiaobo.guai_shuliang + TD_static.guai_shu_chuguai * 0.1f * now_xiaobo.guai_shuliang));
            }
            else
            {
                GameData.gamedata.ui_top.uitext_new_time("下一波怪物\n" + (int)next_time_CHUGUAI + "秒\n后出现");
            }
        }
    }

    void FixedUpdate()
    {
        if (GameData.gamedata.Game_stop == false)
        {
            // The countdown runs at game speed UI_BIANSU.SU and freezes while Game_stop is set.
            next_time_CHUGUAI -= Time.deltaTime * UI_BIANSU.SU;
        }



        if (game_start == true)
        {
            if (next_time_CHUGUAI <= 0)
            {
                // XUANZE_CHUGUAI leaves the countdown at or below zero, so the next fixed step
                // goes straight to CHUGUAI and the first unit appears immediately.
                if (chuguai_ing == false && now_xiaobo == null)
                {
                    XUANZE_CHUGUAI();
                    GameData.gamedata.ui_top.huantong_ui();

                }
                else if (next_time_CHUGUAI <= 0)
                {
                    CHUGUAI();
                }
            }
        }
    }

    void XUANZE_CHUGUAI()//每波怪出现之前调用需要做什么操作
    {
        int bonus_money = 0;//这波奖励，可能包含银行利息
        // now_bo still holds the wave just finished. For wave 20 with guai_shu_chuguai 0, the
        // bonus is 260 + 260/4 = 325. There is no bonus past wave 100.
        if (now_bo <= 100)
        {
            if (TD_static.guai_shu_chuguai > 0)
            {
                bonus_money = now_bo * 10;
            }
            else
            {
                bonus_money = now_bo * 13;
            }
            if (now_bo <= 50)
            {
                bonus_money += bonus_money / 4;
            }
        }
        if (bonus_money > 0)
        {
            GameData.gamedata.gamesource.playsource(2, 1, 1);
            StartCoroutine(tishi_yanchi(1, "奖励+" + bonus_money, Color.yellow));
        }

        if (money_xs > 0)
        {
            // With 20000 money at rate 0.05 the interest is 1000, which is capped to 800 plus
            // lixi_x when game_xkj.lixi is set.
            int lixi = (int)(GameData.gamedata.money * money_xs);
            int lixi_max = 800;
            if (GameData.gamedata.game_xkj.lixi)
            {
                lixi_max += GameData.gamedata.game_xkj.lixi_x;
            }
            if (lixi > lixi_max)
            {
                lixi = lixi_max;
            }
            bonus_money += lixi;
            StartCoroutine(tishi_yanchi(2, "利息+" + lixi, Color.yellow));
        }
        if (bonus_money > 0)
        {
            GameData.gamedata.money += bonus_money;
        }

        GameData.gamedata.guaimove();
        // chasd runs before now_bo++, so a difficulty raise applies to the wave about to start.
        chasd();
        now_bo++;
        // The skill is rolled with the new wave number, so wave 100 already draws from the 100–149
        // pool.
        gjn = sueiji_guaijineng();

        GameData.gamedata.ui_top.ui_new();
        GameData.gamedata.ui_top.uitext_bo(now_bo);//放在这是为了在每关开始显示下一关怪



        // Random.Range with ints excludes the upper bound; for wave 35, Range(1, 4) picks index 1,
        // 2 or 3. Multiples of ten match no range here and get the boss entry below.
        if (now_bo > 0 && now_bo < 10)
        {
            now_xiaobo = xiaobo[0];
        }
        if (now_bo > 10 && now_bo < 20)
        {
            now_xiaobo = xiaobo[UnityEngine.Random.Range(0, 2)];
        }

        if (now_bo > 20 && now_bo < 30)
        {
            now_xiaobo = xiaobo[UnityEngine.Random.Range(0, 3)];
        }
        if (now_bo > 30 && now_bo < 40)
        {
            now_xiaobo = xiaobo[UnityEngine.Random.Range(1, 4)];
        }
        if (now_bo > 40 && now_bo < 50)
        {
            now_xiaobo = xiaobo[UnityEngine.Random.Range(1, 5)];
        }
        if (now_bo > 50 && now_bo < 60)
        {
            now_xiaobo = xiaobo[UnityEngine.Random.Range(2, 6)];
        }
        if (now_bo > 60 && now_bo < 70)
        {
            now_xiaobo = xiaobo[UnityEngine.Random.Range(2, 7)];
        }
        if (now_bo > 70 && now_bo < 80)
        {
            now_xiaobo = xiaobo[UnityEngine.Random.Range(3, 8)];
        }
        if (now_bo > 80 && now_bo < 90)
        {
            now_xiaobo = xiaobo[UnityEngine.Random.Range(3, 8)];
        }
        if (now_bo > 90 && now_bo < 100)
        {
            now_xiaobo = xiaobo[UnityEngine.Random.Range(4, 8)];
        }
        if (now_bo > 100)
        {
            now_xiaobo = xiaobo[UnityEngine.Random.Range(4, 8)];
        }




        if (now_bo % 10 == 0)
        {
            // The boss entry is changed in place, so its random model and ShuXing stay in
            // xiaobo[9] until the next boss wave.
            now_xiaobo = xiaobo[9];
            now_xiaobo.guai_obj_on = UnityEngine.Random.Range(0, GameData.gamedata.Guai.Length);
            now_xiaobo.jia_lei = (ShuXing)UnityEngine.Random.Range(0, 4);
            GameData.gamedata.gamesource.playsource(11, 1, 4);
            StartCoroutine(tishi_yanchi(3, "第" + now_bo + "老板！！来啦", Color.magenta));
        }

        now_xiaobo.now_guai_shuliang = 0;

        // Restarts the xiaobo[8] count so DuoQiang's quota applies again in each wave.
        if (now_bo > 100)
        {
            xiaobo[8].now_guai_shuliang = 0;
        }
        chuguai_ing = true;
    }

    /// <summary>
    /// The callers pass delays of 1, 2 and 3 seconds, so the bonus, interest and boss messages
    /// appear in sequence.
    /// </summary>
    IEnumerator tishi_yanchi(float cd, string nr, Color ys)
    {
        yield return new WaitForSeconds(cd);

        GameData.gamedata.ui_top.top_tishi(nr, ys);
    }

    void CHUGUAI()
    {
        if (now_xiaobo == null)
        {
            return;
        }


        // Past wave 100, each regular spawn is preceded by one xiaobo[8] unit until that entry's
        // quota is met.
        if (now_bo > 100)
        {
            DuoQiang();
        }





        //===============================================================拷贝到DuoQiang方法
        long doudi_hp;
        int doudi_money;
        int chuguai_jia;
        int chuguai_mokang;

        // now_bo/10, /50 and /100 are integer divisions, so the extra factors rise in steps. With
        // hp 100, nandu_xishu 1 and wave 25, the result is 100 × 25 × 1.3 = 3250.
        doudi_hp = (long)(now_xiaobo.hp * Mathf.Pow(nandu_xishu, 2.5f + TD_static.WEB_HP) * now_bo * (1 + (now_bo / 10) * 0.15f) * Mathf.Pow(1.25f, now_bo / 50) * Mathf.Pow(1.4f, now_bo / 100));//血量

        if (now_bo <= 100)
        {
            // With money 10 at wave 25 the unit pays 10 × 3.5 = 35; after wave 100 it pays a flat
            // ninefold.
            doudi_money = (int)(now_xiaobo.money * (now_bo * 0.1 + 1));//金钱
        }
        else
        {
            doudi_money = (int)(now_xiaobo.money * 9);//金钱
        }

        // With jia 10, nandu_xishu 1, wave 30 and WEB_JIA 0, armor is 10 × √4 = 20.
        chuguai_jia = (int)((now_xiaobo.jia * nandu_xishu) * Mathf.Sqrt(1f + (now_bo / 10) * (1f + TD_static.WEB_JIA)));//物防
        chuguai_mokang = (int)((now_xiaobo.mokang * nandu_xishu) * Mathf.Sqrt(1f + (now_bo / 10) * (1f + TD_static.WEB_JIA)));//魔防

        if (TD_static.guai_shu_chuguai > 0)
        {
            // Integer percent scaling: at guai_shu_chuguai 5, hp becomes 120% and both armors
            // 115%.
            doudi_hp = doudi_hp * (100 + TD_static.guai_shu_chuguai * 4) / 100;//血量
            chuguai_jia = chuguai_jia * (100 + TD_static.guai_shu_chuguai * 3) / 100;//物防
            chuguai_mokang = chuguai_mokang * (100 + TD_static.guai_shu_chuguai * 3) / 100;//魔防
        }

        if (now_bo > 300)
        {
            // Wave 650 gives tu_bo 2, so hp is raised by 30% and armor by 20%.
            int tu_bo = now_bo / 300;
            doudi_hp = doudi_hp * (tu_bo * 15 + 100) / 100;//血量
            chuguai_jia = chuguai_jia * (tu_bo * 10 + 100) / 100;//物防
            chuguai_mokang = chuguai_mokang * (tu_bo * 10 + 100) / 100;//魔防
        }





        Guai_JiNeng_enum gg = Guai_JiNeng_enum.无;//本波怪需要的技能
        // Bosses always carry gjn. At nandu 1 every fifth unit also gets it, and at nandu 2 every
        // third. The count is read before its increment, so unit 0 qualifies. Other nandu values
        // leave the skill at 无.
        switch (nandu)
        {
            case 0:
                if (now_xiaobo.bo_name == "老板")
                {
                    gg = gjn;
                }
                break;
            case 1:

                if (now_xiaobo.bo_name == "老板")
                {
                    gg = gjn;
                }
                if (now_xiaobo.now_guai_shuliang % 5 == 0)
                {
                    gg = gjn;
                }
                break;
            case 2:

                if (now_xiaobo.bo_name == "老板")
                {
                    gg = gjn;
                }
                if (now_xiaobo.now_guai_shuliang % 3 == 0)
                {
                    gg = gjn;
                }
                break;
        }




        // Spawns the model at guai_obj_on at the point from chuguaikou, facing tran.rotation.
        GuaiData Get_CHUGUAI = CHI.Get_CHI.Instantiate_GuaiData(now_xiaobo.guai_obj_on, GameData.gamedata.Guai[now_xiaobo.guai_obj_on], chuguaikou.chuguai_zuobiao(), tran.rotation);//在这里生成出怪


        // On every hundredth wave the unit gets double hp, 1.5× both armors and double size.
        if (now_bo % 100 == 0)
        {
            Get_CHUGUAI.new_guai_shezhi(doudi_hp * 2, now_xiaobo.jia_lei, (int)(chuguai_jia * 1.5f), (int)(chuguai_mokang * 1.5f), now_xiaobo.speed, now_xiaobo.renkou, doudi_money, now_xiaobo.bo_name, new Vector3(now_xiaobo.daxiao, now_xiaobo.daxiao, now_xiaobo.daxiao) * 2,
                 now_bo, gg);
        }
        else
        {
            Get_CHUGUAI.new_guai_shezhi(doudi_hp, now_xiaobo.jia_lei, chuguai_jia, chuguai_mokang, now_xiaobo.speed, now_xiaobo.renkou, doudi_money, now_xiaobo.bo_name, new Vector3(now_xiaobo.daxiao, now_xiaobo.daxiao, now_xiaobo.daxiao),
                now_bo, gg);
        }




        Get_CHUGUAI.moxing = now_xiaobo.guai_obj_on;

        now_xiaobo.now_guai_shuliang++;

        // The failure check sees the population before this unit's renkou is added.
        GameData.gamedata.gamevictory.shibai_jiancha(GameData.gamedata.nowGuai);












        GameData.gamedata.nowGuai += now_xiaobo.renkou;
        GameData.gamedata.maxGuai += now_xiaobo.renkou;//最大怪物值
        GameData.gamedata.ui_top.ui_new_nowguai();

        int ewai = 0;
        // Once guai_shu_chuguai is at least 5, boss waves spawn one extra unit.
        if (now_bo % 10 == 0 && TD_static.guai_shu_chuguai >= 5)
        {
            ewai = 1;//在解锁了怪物翻倍之后，老板关需要在多出场
        }

        // With guai_shuliang 20 and guai_shu_chuguai 3 the quota is 20 + 6 = 26; the extra boss
        // unit is added on top.
        if (now_xiaobo.now_guai_shuliang >= now_xiaobo.guai_shuliang + (int)(TD_static.guai_shu_chuguai * 0.1f * now_xiaobo.guai_shuliang) + ewai)
        {
            chuguai_ing = false;
            // Clearing now_xiaobo together with chuguai_ing lets FixedUpdate pick the next wave
            // once the rest countdown runs out.
            now_xiaobo = null;
            next_time_CHUGUAI = bo_cd;


            if (now_bo % 100 == 0)
            {
                // Hundredth waves add 120 seconds of rest on top of bo_cd.
                next_time_CHUGUAI += 120;
                StartCoroutine(tishi_yanchi(3.5f, "第100波老板关,休息时间+120秒.", Color.magenta));
            }
            if ((now_bo % 5) == 0)
            {
                // Sets the save flag after every fifth wave.
                GameData.gamedata.now_save = true;//五次自动存档
            }

            if (tu15)
            {
                Invoke("yanchi_tu15", 0.5f);
            }

            if (tu16)
            {
                Invoke("yanchi_tu16", 0.5f);
            }

            // Reports the finished wave number as progress for task type 1.
            GameData.gamedata.gamevictory.tijiaorenwu(1, now_bo);//提交任务进度
        }
        else
        {

            if (TD_static.guai_shu_chuguai > 0)
            {
                // The spawn gap shrinks by now_bo/200, capped at 70%. At wave 60 a cd of 1 gives
                // 0.7 s; from wave 140 it stays at 0.3 × cd.
                float suojian = now_bo / 200f;
                if (suojian > 0.7f)
                {
                    suojian = 0.7f;
                }
                next_time_CHUGUAI = now_xiaobo.cd * (1f - suojian);
            }
            else
            {
                next_time_CHUGUAI = now_xiaobo.cd;
            }
        }

    }

    /// <summary>
    /// Spawns one unit from xiaobo[8] using the same scaling as CHUGUAI, but with ×11 money, 4% per
    /// guai_shu_chuguai on all stats and 20% per 300 waves.
    /// </summary>
    private void DuoQiang()
    {
        // The quota is compared as a float without truncation, so 10 units at guai_shu_chuguai 3
        // allow up to 13.
        if (xiaobo[8].now_guai_shuliang >= xiaobo[8].guai_shuliang + TD_static.guai_shu_chuguai * 0.1f * xiaobo[8].guai_shuliang)
        {
            return;
        }





        GuaiData Get_CHUGUAI = CHI.Get_CHI.Instantiate_GuaiData(xiaobo[8].guai_obj_on, GameData.gamedata.Guai[xiaobo[8].guai_obj_on], chuguaikou.chuguai_zuobiao(), tran.rotation);//在这里生成出怪
        long doudi_hp;
        int doudi_money;
        int chuguai_jia;
        int chuguai_mokang;

        doudi_hp = (long)(xiaobo[8].hp * Mathf.Pow(nandu_xishu, 2.5f + TD_static.WEB_HP) * now_bo * (1 + (now_bo / 10) * 0.15f) * Mathf.Pow(1.25f, now_bo / 50) * Mathf.Pow(1.4f, now_bo / 100));//血量

        if (now_bo <= 100)
        {
            doudi_money = (int)(xiaobo[8].money * (now_bo * 0.1 + 1));//金钱
        }
        else
        {
            doudi_money = (int)(xiaobo[8].money * 11d);//金钱
        }

        chuguai_jia = (int)((xiaobo[8].jia * nandu_xishu) * Mathf.Sqrt(1f + (now_bo / 10) * (1f + TD_static.WEB_JIA)));//物防
        chuguai_mokang = (int)((xiaobo[8].mokang * nandu_xishu) * Mathf.Sqrt(1f + (now_bo / 10) * (1f + TD_static.WEB_JIA)));//魔防

        if (TD_static.guai_shu_chuguai > 0)
        {
            doudi_hp = doudi_hp * (100 + TD_static.guai_shu_chuguai * 4) / 100;//血量
            chuguai_jia = chuguai_jia * (100 + TD_static.guai_shu_chuguai * 4) / 100;//物防
            chuguai_mokang = chuguai_mokang * (100 + TD_static.guai_shu_chuguai * 4) / 100;//魔防
        }

        if (now_bo > 300)
        {
            int tu_bo = now_bo / 300;
            doudi_hp = doudi_hp * (tu_bo * 20 + 100) / 100;//血量
            chuguai_jia = chuguai_jia * (tu_bo * 20 + 100) / 100;//物防
            chuguai_mokang = chuguai_mokang * (tu_bo * 20 + 100) / 100;//魔防
        }

        Guai_JiNeng_enum gg = Guai_JiNeng_enum.无;//本波怪需要的技能
        // Units from this entry always carry the wave skill, whatever nandu is.
        gg = gjn;

        Get_CHUGUAI.new_guai_shezhi(doudi_hp, xiaobo[8].jia_lei, chuguai_jia, chuguai_mokang, xiaobo[8].speed, xiaobo[8].renkou, doudi_money, xiaobo[8].bo_name, new Vector3(xiaobo[8].daxiao, xiaobo[8].daxiao, xiaobo[8].daxiao),
           now_bo, gg);
        Get_CHUGUAI.moxing = xiaobo[8].guai_obj_on;

        xiaobo[8].now_guai_shuliang++;

        GameData.gamedata.gamevictory.shibai_jiancha(GameData.gamedata.nowGuai);

        GameData.gamedata.nowGuai += xiaobo[8].renkou;
        GameData.gamedata.maxGuai += xiaobo[8].renkou;//最大怪物值
        GameData.gamedata.ui_top.ui_new_nowguai();
    }



    private void yanchi_tu15()
    {
        tu15.meibo();
    }

    private void yanchi_tu16()
    {
        tu16.meibo();
    }

    /// <summary>
    /// Chooses a pool by wave band and returns one member uniformly. The bands widen from the early
    /// list to immunities and the larger variants at wave 200 and above.
    /// </summary>
    public Guai_JiNeng_enum sueiji_guaijineng()
    {
        Guai_JiNeng_enum[] cs = null;



        if (now_bo >= 300)
        {
            cs = new Guai_JiNeng_enum[]
       {
            Guai_JiNeng_enum.战甲, Guai_JiNeng_enum.无双甲,  Guai_JiNeng_enum.生命值2, Guai_JiNeng_enum.疾走2,Guai_JiNeng_enum.分裂,Guai_JiNeng_enum.大魔甲,Guai_JiNeng_enum.生命恢复, Guai_JiNeng_enum.大护罩,
            Guai_JiNeng_enum.魔免, Guai_JiNeng_enum.物免, Guai_JiNeng_enum.霸体, Guai_JiNeng_enum.大黑洞, Guai_JiNeng_enum.闪避2,
       };
        }
        else if (now_bo >= 200 && now_bo < 300)
        {
            cs = new Guai_JiNeng_enum[]
       {
            Guai_JiNeng_enum.战甲, Guai_JiNeng_enum.无双甲,  Guai_JiNeng_enum.生命值2, Guai_JiNeng_enum.疾走2,Guai_JiNeng_enum.分裂,Guai_JiNeng_enum.大魔甲,Guai_JiNeng_enum.生命恢复, Guai_JiNeng_enum.大护罩,
            Guai_JiNeng_enum.魔免, Guai_JiNeng_enum.物免, Guai_JiNeng_enum.霸体, Guai_JiNeng_enum.黑洞, Guai_JiNeng_enum.闪避1,
       };
        }
        else if (now_bo >= 150 && now_bo < 200)
        {
            cs = new Guai_JiNeng_enum[]
       {
            Guai_JiNeng_enum.轻甲, Guai_JiNeng_enum.战甲, Guai_JiNeng_enum.小护罩, Guai_JiNeng_enum.无双甲, Guai_JiNeng_enum.生命值1, Guai_JiNeng_enum.生命值2, Guai_JiNeng_enum.疾走1, Guai_JiNeng_enum.疾走2, Guai_JiNeng_enum.有钱人1, Guai_JiNeng_enum.有钱人2
            ,Guai_JiNeng_enum.分裂
            ,Guai_JiNeng_enum.魔甲
            ,Guai_JiNeng_enum.大魔甲
            ,Guai_JiNeng_enum.生命恢复
            ,Guai_JiNeng_enum.大护罩
            ,Guai_JiNeng_enum.魔免, Guai_JiNeng_enum.物免
            ,Guai_JiNeng_enum.黑洞
            ,Guai_JiNeng_enum.闪避1
       };
        }
        else if (now_bo >= 100 && now_bo < 150)
        {
            cs = new Guai_JiNeng_enum[]
       {
            Guai_JiNeng_enum.轻甲, Guai_JiNeng_enum.战甲, Guai_JiNeng_enum.小护罩, Guai_JiNeng_enum.无双甲, Guai_JiNeng_enum.生命值1, Guai_JiNeng_enum.生命值2, Guai_JiNeng_enum.疾走1, Guai_JiNeng_enum.疾走2, Guai_JiNeng_enum.有钱人1, Guai_JiNeng_enum.有钱人2
            ,Guai_JiNeng_enum.分裂
            ,Guai_JiNeng_enum.魔甲
            ,Guai_JiNeng_enum.大魔甲
            ,Guai_JiNeng_enum.生命恢复
            ,Guai_JiNeng_enum.大护罩
            ,Guai_JiNeng_enum.黑洞
            ,Guai_JiNeng_enum.闪避1
       };
        }
        else
        {
            cs = new Guai_JiNeng_enum[]
       {
            Guai_JiNeng_enum.轻甲, Guai_JiNeng_enum.战甲, Guai_JiNeng_enum.小护罩, Guai_JiNeng_enum.无双甲, Guai_JiNeng_enum.生命值1, Guai_JiNeng_enum.生命值2, Guai_JiNeng_enum.疾走1, Guai_JiNeng_enum.疾走2, Guai_JiNeng_enum.有钱人1, Guai_JiNeng_enum.有钱人2
            ,Guai_JiNeng_enum.分裂
            ,Guai_JiNeng_enum.魔甲
            ,Guai_JiNeng_enum.大魔甲
            ,Guai_JiNeng_enum.闪避1
       };
        }

        return cs[UnityEngine.Random.Range(0, cs.Length)];
    }

    /// <summary>
    /// Once ta_renkou_now goes negative, csd stays true, so nandu_xishu rises by 0.2 every later
    /// wave; from 1.0 it reaches 1.6 after three waves.
    /// </summary>
    public void chasd()
    {
        if (GameData.gamedata.ta_renkou_now < 0 || csd)
        {
            nandu_xishu += 0.2f;
            csd = true;
            gamesd.SetActive(true);
        }
    }
}
