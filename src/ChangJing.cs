/*
 * Builds each registered scene's objects: zhuce ties six build indices to builder methods, and
 * each builder creates objects, attaches the game's components and wires them up. zujian and
 * guashang add a component and fill its still-null public or [SerializeField] fields with new
 * child objects, or with a matching component already on the object; shuju overwrites values from
 * Data/<name>.json. huan and moban swap some of those generated children for the real targets or
 * prefabs, and ziduan reads or writes any field by name. Every battle map starts from
 * zhandou_changjing, which runs the shared operation, tower, skill and enemy setup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 场景表(Build Settings): 按编号建出每个场景的物体, 检视面板的值取自 Data/
/// </summary>
public static class ChangJing
{
    [RuntimeInitializeOnLoadMethod]
    static void zhuce()
    {
        // Six build indices get a builder here: 0, 1, 2, 3, 15 and 16.
        SceneManager.AddScene(0, "landing", landing_changjing);
        SceneManager.AddScene(1, "GameStart", GameStart_changjing);
        SceneManager.AddScene(2, "Map_2", Map_2_changjing);
        SceneManager.AddScene(3, "Map_3", Map_3_changjing);
        SceneManager.AddScene(15, "Map_15", Map_15_changjing);
        SceneManager.AddScene(16, "Map_16", Map_16_changjing);
    }

    static void landing_changjing()
    {
        // A null parent makes landing a root object; shuju overwrites its fields from
        // Data/landing.json before the lines below adjust them.
        landing l = zujian<landing>(null, "landing");
        shuju(l, "landing");
        // isOn is set before the listener is attached, so this change does not call siyin_text;
        // only later changes to the toggle do.
        l.siyinbaohu.isOn = false;
        l.siyinbaohu.onValueChanged.AddListener(b => l.siyin_text());
        l.gg.gameObject.SetActive(false);
        l.SDK_START.SetActive(false);
        l.siyinbaohu_sansuo.SetActive(false);
        zujian<Text>(l.exit_win.transform, "tishi").text = "确定退出游戏吗?";
        l.exit_win.SetActive(false);
        // With the text under the window, hiding win_jcdcl hides the text too.
        l.text_jcdcl.transform.SetParent(l.win_jcdcl.transform);
        l.win_jcdcl.SetActive(false);
    }

    static void GameStart_changjing()
    {
        GameStart g = zujian<GameStart>(null, "GameStart");
        shuju(g, "GameStart");
        g.banben_text.name = "游戏版本_Text";
        zujian<Text>(null, "test_jiqima_text");
        // luru_name is the empty child zujian made for that field; user_luru is attached to it and
        // the object is then hidden.
        guashang<user_luru>(ziduan<GameObject>(g, "luru_name")).gameObject.SetActive(false);
        zujian<user_name_text>(null, "user_name_text");
        zujian<Text>(g.exit_win.transform, "tishi").text = "确定退出游戏吗?";
        zujian<Button>(g.exit_win.transform, "queding").onClick.AddListener(() => Application.Quit());//确认后退出游戏，取消则关闭窗口
        zujian<Button>(g.exit_win.transform, "quxiao").onClick.AddListener(() => g.exit_win.SetActive(false));
        g.exit_win.SetActive(false);
        // queding becomes a child of new_game_windows, so it is hidden with that window on the
        // next line.
        g.queding.transform.SetParent(ziduan<GameObject>(g.shezhi, "new_game_windows").transform);
        ziduan<GameObject>(g.shezhi, "new_game_windows").SetActive(false);
        g.tishi.gameObject.SetActive(false);
        ziduan<Component>(g, "gg").gameObject.SetActive(false);
        g.pxb.gameObject.SetActive(false);
        g.jiqinglianjie_ui.SetActive(false);
        shuju(g.zhanji, "ZhanJi");
        moban<zhanjirenwu>(g.zhanji, "zhanji_renwu_ui");
        ziduan<GameObject>(g.zhanji, "zhanji_windows").SetActive(false);
        g.zhanji.g_button_you.gameObject.AddComponent<Text>();
        // Destroy only takes effect later in the frame, so jd is also nulled at once for any code
        // that reads it.
        UnityEngine.Object.Destroy(g.zhanji.jd.gameObject);
        g.zhanji.jd = null;
        huiyuan hy = ziduan<huiyuan>(g.youbian, "hy");
        foreach (Button b in new[] { hy.zuo_button, hy.you_button, hy.jl_button })
        {
            b.gameObject.AddComponent<Text>();
        }
        zujian<LiBao>(null, "LiBao");
        zujian<guanyu_libao>(null, "guanyu_libao").gameObject.SetActive(false);
        shuju(zujian<XiaoTiShi>(null, "XiaoTiShi"), "XiaoTiShi");
        shuju(zujian<game.IS_PAY>(null, "IS_PAY"), "IS_PAY");
        zujian<zb>(null, "zb");
        shuju(zujian<GGZB>(null, "GGZB"), "GGZB").gameObject.AddComponent<Button>();
        zujian<test_GG>(null, "test_GG");
        shuju(zujian<Level_max>(null, "Level_max"), "Level_max");
        zujian<lianjie_ing_logo>(null, "lianjie_ing_logo");
        shuju(zujian<youbian_logo>(null, "youbian_logo"), "youbian_logo");
        zujian<android_quanxian>(null, "android_quanxian");
        keji_changjing(g);
        guanka_changjing();
    }

    /// <summary>
    /// 主菜单的科技树(KEJISHU, 每行一个 KeYan)与星科技(xingkeji)
    /// </summary>
    static void keji_changjing(GameStart g)
    {
        KEJISHU kjs = zujian<KEJISHU>(null, "KEJISHU");
        shuju(kjs, "KEJISHU");
        GameObject kuang = ziduan<GameObject>(kjs, "kejikuang");
        ziduan<Component>(kjs, "keji_fl").transform.SetParent(kuang.transform);
        ziduan<Component>(kjs, "sc_lujing").transform.SetParent(kuang.transform);
        ziduan<Component>(kjs, "hqbz_dow").transform.SetParent(ziduan<GameObject>(kjs, "hqbz_dow_obj").transform);
        List<Image> fl = new List<Image>();
        List<Text> hqbz = new List<Text>();
        // One Image per TA_FL value, named after it, each with its own hqbz text; hqbz ends up one
        // entry longer than TA_FL, with the extra last entry hidden.
        foreach (TA_FL f in Enum.GetValues(typeof(TA_FL)))
        {
            fl.Add(zujian<Image>(kuang.transform, f.ToString()));
            hqbz.Add(zujian<Text>(fl[fl.Count - 1].transform, "hqbz"));
        }
        hqbz.Add(zujian<Text>(kuang.transform, "hqbz"));//第14个分类没有塔类
        hqbz[hqbz.Count - 1].gameObject.SetActive(false);
        ziduan(kjs, "button_fl", fl);
        ziduan(kjs, "hqbz_text", hqbz);
        //科研条预制体
        KeYan ky = moban<KeYan>(kjs, "kejitiao");
        // ky is the KeYan prefab moban put in place of the kejitiao field, whose old object is
        // destroyed; it gets five dengji images.
        List<Image> dengji = new List<Image>();
        for (int i = 0; i < 5; i++)
        {
            dengji.Add(zujian<Image>(ky.transform, "dengji"));
        }
        ziduan(ky, "UI_dengji", dengji);
        ziduan(ky, "ziyuan_huobi_keyanbi", new Sprite { name = "银币" });
        ziduan(ky, "ziyuan_huobi_gamebi", new Sprite { name = "金币" });
        kuang.SetActive(false);

        xingkeji x = g.xkj;
        shuju(x, "xingkeji");
        x.xkj_ui = new List<xkj_kjui>();
        UnityEngine.Object.Destroy(x.jiaodian.gameObject);
        x.jiaodian = null;
        x.xkj_ye = new Image[2];
        x.xkj_ye_text = new Text[2];
        for (int i = 0; i < 2; i++)
        {
            x.xkj_ye[i] = zujian<Image>(x.transform, "xkj_ye");
            x.xkj_ye_text[i] = zujian<Text>(x.xkj_ye[i].transform, "text");
            x.xkj_ye_text[i].text = (i + 1).ToString();
        }
        //两个科技框(第二个要先研究"增加星科技页"), 框里是星科技节点
        xkj_kuang[] kuang2 = { zujian<xkj_kuang>(x.lujing, "xkj_kuang"), zujian<xkj_kuang>(x.lujing, "xkj_kuang") };
        kuang2[0].biaoti = "属性强化";
        kuang2[0].keji_suo = string.Empty;
        kuang2[1].biaoti = "属性针对";
        kuang2[1].keji_suo = "增加星科技页";
        zujian<Text>(kuang2[1].suo.transform, "tishi").text = "未解锁 (需研究：增加星科技页)";
        for (int i = 0; i < x.XKJ.Length; i++)
        {
            // XKJ entries 0 and 1 go into the first frame and every later entry into the second;
            // each node is named after its xkj_name and keeps its index in xkj_no.
            xkj_kjui j = zujian<xkj_kjui>(kuang2[i < 2 ? 0 : 1].transform, x.XKJ[i].xkj_name);
            j.xkj_no = i;
            j.xian = new Image[] { zujian<Image>(j.transform, "xian") };
        }
        //星科技按钮: 打开或关上面板, 打开时刷新解锁的科技页按键
        Button kai = zujian<Button>(g.transform, "button_xkj");
        // Listeners run in the order they were added, so keji_fenye runs after the panel's active
        // state has flipped.
        kai.onClick.AddListener(() => x.gameObject.SetActive(!x.gameObject.activeSelf));
        kai.onClick.AddListener(x.keji_fenye);
        x.gameObject.SetActive(false);
    }

    /// <summary>
    /// 选关: GuanKa 和每关一页 GK_map, 前往游戏 StartUi_Dow 和 GameLoad
    /// </summary>
    static void guanka_changjing()
    {
        GameObject dow_wu = new GameObject("StartUi_Dow");
        // GameLoad is added before StartUi_Dow, so guashang gives any GameLoad field of
        // StartUi_Dow this component instead of building a child for it.
        dow_wu.AddComponent<GameLoad>();
        StartUi_Dow dow = guashang<StartUi_Dow>(dow_wu);
        dow.loading_wawa.SetActive(false);
        // GK_map is one level page, wired with three stars and three task texts named xing0 to
        // xing2 and renwu0 to renwu2.
        GK_map ye = guashang<GK_map>(Player.CreatePrefab("GK_map"));
        ziduan<Button>(ye, "dg").gameObject.AddComponent<Text>();
        ziduan<Button>(ye, "dg_ND").gameObject.AddComponent<Text>();
        List<Image> xing = new List<Image>();
        List<Text> renwu = new List<Text>();
        for (int i = 0; i < 3; i++)
        {
            xing.Add(zujian<Image>(ye.transform, "xing" + i));
            renwu.Add(zujian<Text>(ye.transform, "renwu" + i));
        }
        ziduan(ye, "xing", xing);
        ziduan(ye, "renwu", renwu);
        GuanKa gk = zujian<GuanKa>(null, "GuanKa");
        shuju(gk, "GuanKa");
        ziduan(gk, "xuanze_map", ye.gameObject);
        // huan discards the empty object guashang made for dow and points the field at the shared
        // StartUi_Dow; the next two lines link back the other way.
        huan(gk, "dow", dow);
        ziduan(dow, "guanka_windows", gk.gameObject);
        ziduan(dow, "buttons", new Button[] { ziduan<Button>(gk, "start_game") });
    }

    static void Map_2_changjing()
    {
        daolu(zhandou_changjing(2), "Map_2");
    }

    /// <summary>
    /// 上天下地: 商店路口每两波随机换路, 每十波换奖励属性, 防护罩每波加强
    /// </summary>
    static void Map_15_changjing()
    {
        GameData d = zhandou_changjing(15);
        List<LuBiao> lb = daolu(d, "Map_15");
        Tu15 tu = zujian<Tu15>(null, "Tu15");
        for (int i = 1; i <= 4; i++)
        {
            // For i from 1 to 4 the shop field gets the LuBiao tagged LuBiao_T15 whose LuBiao_zy
            // is i; with no match Find returns null and the field is left null.
            huan(tu, "Guaiwu_shangdian_" + i, lb.Find(l => l.CompareTag("LuBiao_T15") && l.LuBiao_zy == i));
        }
        // The shield is moved to the third shop point, so the data must contain a LuBiao_T15 point
        // with LuBiao_zy 3.
        tu.fanghuzhao = fanghuzhao(tu.fanghuzhao.gameObject, tu.Guaiwu_shangdian_3.transform.position);//防护罩在幻形化意
        d.gamechuguai.tu15 = tu;
        //汽车: 两个塔基, 有塔就沿路开
        JianZhu che = jianzhu(new GameObject("YiDongJianZhu"), 2);
        // jianzhu put the car's two bases at local (0, 0, 0) and (10, 0, 0); layer 8 is the layer
        // tower bases and towers use as well.
        che.tag = "YiDongJianZhu";
        che.gameObject.layer = 8;
        che.transform.position = new Vector3(-20, 0, -40);
        che.gameObject.AddComponent<BoxCollider>().size = new Vector3(10, 2, 20);
        che.gameObject.AddComponent<NavMeshAgent>();
        che.yinqin = shuju(guashang<YIdong_ta>(che.gameObject), "YIdong_ta");
        huan(che.yinqin, "shezhi_go", null);
        d.yidong_jianzhu = new[] { che };
    }

    /// <summary>
    /// 融合基地: 收集点三只同属性同星级的怪融合成一只, 从第二个出怪点出来
    /// </summary>
    static void Map_16_changjing()
    {
        GameData d = zhandou_changjing(16);
        List<LuBiao> lb = daolu(d, "Map_16");
        TU_16 tu = zujian<TU_16>(null, "TU_16");
        tu.fanghuzhao = fanghuzhao(tu.fanghuzhao.gameObject, new Vector3(0, 0, 20));
        UnityEngine.Object.Destroy(tu.Tu16_shouji.gameObject);
        // The collection point goes onto the second marker from Map_16.json, so that file needs at
        // least two lubiao entries; the collector guashang built for the field is destroyed first.
        tu.Tu16_shouji = guashang<tu_16_shouji>(lb[1].gameObject);
        tu.Tu16_shouji.ronghe_donghua.SetActive(false);
        d.gamechuguai.tu16 = tu;
    }

    /// <summary>
    /// 防护罩: 第11层, 挡子弹; 打破就关掉自己(texiao_), 不再挡
    /// </summary>
    static Fangyuzhao fanghuzhao(GameObject obj, Vector3 weizhi)
    {
        // Layer 11 with a radius-6 sphere collider; the old texiao_ object is destroyed and
        // texiao_ then names the shield object itself, so switching texiao_ off switches off the
        // shield.
        obj.layer = 11;
        obj.transform.position = weizhi;
        obj.AddComponent<SphereCollider>().radius = 6;
        Fangyuzhao f = obj.GetComponent<Fangyuzhao>();
        UnityEngine.Object.Destroy(f.texiao_);
        f.texiao_ = obj;
        return f;
    }

    /// <summary>
    /// 路标和建筑(Data/Map_N.json)
    /// </summary>
    static List<LuBiao> daolu(GameData d, string ming)
    {
        lu l = new lu();
        shuju(l, ming);
        Transform fu = new GameObject("LuBiao").transform;
        // All markers are created before any links are made, so next indices can point forward as
        // well as back; e.g. next = [2] on point 0 links it to the third marker's transform.
        List<LuBiao> lubiao_ = l.lubiao.ConvertAll(dian => lubiao(fu, dian));
        for (int i = 0; i < lubiao_.Count; i++)
        {
            lubiao_[i].next_lubiao = l.lubiao[i].next.ConvertAll(j => lubiao_[j].transform).ToArray();
        }
        // chuguaidian holds indices into the same lubiao list, turned into spawn transforms.
        d.gamechuguai.chuguaikou.chuguaidian = l.chuguaidian.ConvertAll(j => lubiao_[j].transform).ToArray();
        foreach (Vector3 weizhi in l.jianzhu)
        {
            // Each listed building position gets a building with one tower base.
            jianzhu(new GameObject("JianZhu"), 1).transform.position = weizhi;
        }
        return lubiao_;
    }

    /// <summary>
    /// 建筑: 上面有n个塔基(DIJI, 第8层)
    /// </summary>
    static JianZhu jianzhu(GameObject obj, int n)
    {
        JianZhu jz = obj.AddComponent<JianZhu>();
        DIJI[] dijis = new DIJI[n];
        for (int i = 0; i < n; i++)
        {
            dijis[i] = zujian<Transform>(jz.transform, "DIJI").gameObject.AddComponent<DIJI>();
            // Bases fill a two-column grid 10 units apart: for n = 4 the local positions are
            // (0,0,0), (10,0,0), (0,0,10) and (10,0,10).
            dijis[i].transform.localPosition = new Vector3(i % 2 * 10, 0, i / 2 * 10);
            dijis[i].gameObject.tag = "DIJI";
            dijis[i].gameObject.layer = 8;
            dijis[i].gameObject.AddComponent<BoxCollider>().size = new Vector3(8, 2, 8);
            // Each base points back to its building, and the building gets the whole array after
            // the loop.
            ziduan(dijis[i], "jianzhu", jz);
        }
        ziduan(jz, "diji", dijis);
        return jz;
    }

    /// <summary>
    /// 方格地图: 出怪点走到基地, 路标是地块上生成的 Npc
    /// </summary>
    static void Map_3_changjing()
    {
        GameData d = zhandou_changjing(3);
        Map_guanli m = zujian<Map_guanli>(null, "Map_guanli");
        shuju(m, "Map_3");
        huan(m, "JiaoDian", null);
        // Set after shuju, so these replace whatever Map_3.json gave them; map_mesh gets ten empty
        // slots.
        m.chuguaikou = new List<Map>();
        m.zhongdian = new List<Map>();
        m.jianchadian = new List<Map>();
        m.map_mesh = new Mesh[10];
        GameObject dikuai = Player.CreatePrefab("Map");
        dikuai.layer = 19;
        dikuai.AddComponent<BoxCollider>().size = new Vector3(30, 1, 30);
        Map map = dikuai.AddComponent<Map>();
        map.meshfilter = dikuai.AddComponent<MeshFilter>();
        map.Obstacle = dikuai.AddComponent<NavMeshObstacle>();
        map.Spr = zujian<SpriteRenderer>(dikuai.transform, "Spr");
        m.map_diji = dikuai;
        lu l = new lu();
        shuju(l, "Map_3");
        // Each marker is created under a fresh prefab named after its tag, and Npc holds the
        // marker objects themselves, not those parents.
        m.Npc = l.lubiao.ConvertAll(dian => lubiao(Player.CreatePrefab(dian.tag).transform, dian).gameObject).ToArray();
        d.MapGuanli = m;
        // Building prefabs with 1, 2, 4 and 6 tower bases, matching the field names.
        m.jianzhu_1 = new[] { jianzhu(Player.CreatePrefab("JianZhu_1"), 1).gameObject };
        m.jianzhu_2 = new[] { jianzhu(Player.CreatePrefab("JianZhu_2"), 2).gameObject };
        m.jianzhu_4 = new[] { jianzhu(Player.CreatePrefab("JianZhu_4"), 4).gameObject };
        m.jianzhu_6 = new[] { jianzhu(Player.CreatePrefab("JianZhu_6"), 6).gameObject };
        m.UI.Button = new UI_MapMod_Button[6];
        for (int i = 0; i < 6; i++)
        {
            m.UI.Button[i] = zujian<UI_MapMod_Button>(m.UI.transform, "Button" + i);
        }
        m.UI.gameObject.SetActive(false);
    }

    /// <summary>
    /// 战斗场景共有的: GameData 和它的界面, 怪物、特效、音效的预制体
    /// </summary>
    static GameData zhandou_changjing(int map)
    {
        zujian<CHI>(null, "CHI");
        GameData d = zujian<GameData>(null, "GameData");
        // Map_N.json is read here into GameData and again by daolu into lu; FromJsonOverwrite only
        // sets fields the target declares, so one file serves both.
        shuju(d, "Map_" + map);
        shuju(d.gamechuguai, "GameChuguai");
        shuju(d.gamectrl, "GameCtrl");
        // These references start as empty children made by zujian; huan removes them and leaves
        // null, and the map builders set MapGuanli, tu15 and tu16 where a map has one.
        huan(d, "MapGuanli", null);
        huan(d.gamechuguai, "tu15", null);
        huan(d.gamechuguai, "tu16", null);
        huan(d.gamectrl.UI_SHENGJI, "tadata", null);
        huan(d.gamectrl.UI_DIREN, "guaidata", null);
        huan(d.gamectrl.TISHIKUANG, "gamekeji", null);
        d.gamectrl.UI_SHENGJI.gameObject.SetActive(false);
        d.gamectrl.UI_JIANZAO.gameObject.SetActive(false);
        d.gamectrl.UI_DIREN.gameObject.SetActive(false);
        d.gamectrl.TISHIKUANG.gameObject.SetActive(false);
        d.camera_1.tag = "MainCamera";
        // Camera 150 units above the origin, tagged MainCamera so Camera.main finds it.
        d.camera_1.transform.position = new Vector3(0, 150, 0);
        d.gamectrl.game_camera = d.camera_1.gameObject;
        // Every Button_chuguai under the spawn gate gets a Button and a link back to the gate.
        foreach (Button_chuguai b in d.gamechuguai.chuguaikou.GetComponentsInChildren<Button_chuguai>())
        {
            b.gameObject.AddComponent<Button>();
            b.chuguaikou = d.gamechuguai.chuguaikou;
        }
        d.yidong_jianzhu = new JianZhu[0];
        d.game_keji = new Game_Keji[0];
        d.hao_kjj = new List<JiNeng>();
        d.gamesource.audioclip = new AudioClip[22];
        GameObject shengyin = Player.CreatePrefab("ShengYin");
        shengyin.AddComponent<AudioSource>();
        shengyin.AddComponent<ShengYin>();
        d.gamesource.shengyin = shengyin;
        d.ui_top.Top_Tishi = guashang<Text>(Player.CreatePrefab("Top_Tishi")).gameObject;
        d.ui_top.button_wujin.gameObject.SetActive(false);
        d.ui_top.jingbaoqi.SetActive(false);
        texiao tx = Player.CreatePrefab("Texiao").AddComponent<texiao>();
        // All 77 slots start on one shared texiao prefab; only slots 20 and 21 here, 6, 7 and 11
        // to 15 in jineng_changjing, and 26 in diren_changjing get their own.
        d.Texiao_on = new GameObject[77];
        Array.Fill(d.Texiao_on, tx.gameObject);
        d.Texiao_on[20] = d.Texiao_on[21] = guashang<up_3dtext>(Player.CreatePrefab("up_3dtext")).gameObject;//飘字
        shuju(d.Texiao_on[21].AddComponent<texiao>(), "up_3dtext");
        Guai_DIE die = Player.CreatePrefab("Guai_DIE").AddComponent<Guai_DIE>();
        die.sueipian = new Transform[0];
        die.text = zujian<TextMesh>(die.transform, "text");
        // Both monster prefabs share the one death-effect object.
        d.Guai = new GameObject[] { guai_yuzhi(die.gameObject), guai_yuzhi(die.gameObject) };
        d.Guai[1].name = "BOSS|老板";//雷达按名字认出老板
        Game_Victory v = d.gamevictory;
        shuju(v, "Game_Victory");
        shuju(guashang<UI_BIANSU>(ziduan<Button>(v, "biansu").gameObject), "UI_BIANSU");
        // Each field of Game_Victory that holds a Component or GameObject is grouped by its
        // lower-cased name up to the first underscore; e.g. jiesuanK_text_1 gives jiesuank and
        // moves under jiesuanK. The containers wanjieK and jiesuanK are skipped so they are not
        // parented to themselves, and the hy and jl groups also end up under jiesuanK.
        foreach (FieldInfo f in typeof(Game_Victory).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
        {
            Transform t = f.GetValue(v) is Component c ? c.transform : (f.GetValue(v) as GameObject)?.transform;
            string fenlei = f.Name.ToLower().Split('_')[0];
            if (t != null && (fenlei == "wanjiek" || fenlei == "jiesuank" || fenlei == "hy" || fenlei == "jl") && f.Name != "wanjieK" && f.Name != "jiesuanK")
            {
                t.SetParent(fenlei == "wanjiek" ? ziduan<GameObject>(v, "wanjieK").transform : ziduan<GameObject>(v, "jiesuanK").transform);
                // Inside the containers only fields naming zhanji or zhanli, the jiesuanK_text
                // ones and jiesuank_button_1 and jiesuank_button_2 stay visible.
                t.gameObject.SetActive(f.Name.Contains("zhanji") || f.Name.Contains("zhanli") || f.Name.StartsWith("jiesuanK_text") || f.Name == "jiesuank_button_1" || f.Name == "jiesuank_button_2");
            }
        }
        foreach (string hy in new[] { "hy_sb", "hy_ssb" })
        {
            Text zi = ziduan<Text>(v, hy + "_text");
            zi.transform.SetParent(ziduan<Button>(v, hy).transform);//会员券的字在它的按钮上
            zi.gameObject.SetActive(true);
        }
        ziduan<GameObject>(v, "wanjieK").SetActive(false);
        ziduan<GameObject>(v, "jiesuanK").SetActive(false);
        v.loading_wawa.SetActive(false);
        // Order matters: jineng_changjing loops over the skill slots that ta_changjing creates
        // with gezi, and caozuo_changjing uses d.Guai built above.
        caozuo_changjing(d);
        ta_changjing(d);
        jineng_changjing(d);
        diren_changjing(d);
        return d;
    }

    /// <summary>
    /// 技能: 建筑的组合配方(Data/Game_zuhe.json), 技能格子的说明, Texiao_on 里的技能区域(texiao_jineng, 冷冻区域), 弹药投递和快递的子弹; 数值取自 Data/同名.json
    /// </summary>
    static void jineng_changjing(GameData d)
    {
        shuju(d.gamezuhe, "Game_zuhe");
        //组合配方一览: 每个配方一条, 条件是塔类图标
        zuhe_peifang pf = zujian<zuhe_peifang>(null, "zuhe_peifang");
        // One empty sprite slot per TA_FL value; ZUHE_ZHANSHI indexes it by the tower type's
        // number.
        pf.tubiao = new Sprite[Enum.GetValues(typeof(TA_FL)).Length];
        ZUHE_ZHANSHI zs = moban<ZUHE_ZHANSHI>(pf, "dange_zh");
        // The recipe strip gets six condition icons.
        ziduan(zs, "tiaojian", Array.ConvertAll(new int[6], i => zujian<Image>(zs.transform, "tiaojian")));
        //升级面板的技能格子:指上去显示技能描述
        UI_SHENGJI s = d.gamectrl.UI_SHENGJI;
        // beidong_max and sueiji_max exist only after ta_changjing; each slot gets an
        // on_zhuxi_Jineng with kind 0 for beidong_max or 1 for sueiji_max and its index, and is
        // renamed, e.g. sueiji3.
        foreach ((List<Image> ge, int lei) in new[] { (s.beidong_max, 0), (s.sueiji_max, 1) })
        {
            for (int i = 0; i < ge.Count; i++)
            {
                on_zhuxi_Jineng z = ge[i].gameObject.AddComponent<on_zhuxi_Jineng>();
                z.SHENGJI = s;
                z.zhuxi = s.zhuxi;
                z.beidong_sueiji = lei;
                z.jineng = i;
                ge[i].name = (lei == 0 ? "beidong" : "sueiji") + i;
            }
        }
        // Slots 6, 7 and 11 to 14 get skill-area prefabs whose values come from the json of the
        // same name.
        foreach ((int on, string ming) in new[] { (6, "texiao_ranshaoping"), (7, "texiao_bingdongping"), (11, "texiao_zhuanquan"), (12, "texiao_longjuanfeng"), (13, "texiao_xianji"), (14, "texiao_Cyuyan") })
        {
            d.Texiao_on[on] = shuju(guashang<texiao_jineng>(Player.CreatePrefab(ming)), ming).gameObject;
        }
        GameObject lengdong = Player.CreatePrefab("texiao_lengdong");
        shuju(lengdong.AddComponent<texiao_lengdong>(), "texiao_lengdong");
        // The freeze area carries both texiao_lengdong and texiao, both filled from
        // texiao_lengdong.json, and takes slot 15.
        shuju(lengdong.AddComponent<texiao>(), "texiao_lengdong");
        d.Texiao_on[15] = lengdong;
        // Passing TaData in the chain stops guashang from building a TaData child for either
        // bullet; any such field stays null.
        d.YJzidan = Array.ConvertAll(new[] { "YJ_danyao", "YJ_kuaidi" }, ming => shuju((YJ_ZIDAN)guashang(typeof(YJ_ZIDAN), Player.CreatePrefab(ming), new List<Type> { typeof(TaData) }), ming).gameObject);
    }

    /// <summary>
    /// 战斗中的操作: 设置页(画质、灵敏度), 点选的选中框和敌人面板, 测试加钱
    /// </summary>
    static void caozuo_changjing(GameData d)
    {
        UI_shezhi shezhi = d.ui_top.shezhi;
        // The listeners drop the new value; click_huazhi and mingandu are called with no
        // arguments.
        ziduan<Dropdown>(shezhi, "huazhi").onValueChanged.AddListener(i => shezhi.click_huazhi());
        ziduan<Slider>(shezhi, "mingan").onValueChanged.AddListener(f => shezhi.mingandu());
        shezhi.gameObject.SetActive(false);
        //选中框和范围框, 空地基的建造面板, 敌人面板
        foreach (string ming in new[] { "Kuang_Xuanding", "Kuang_Diren", "Kuang_Fanwei", "Kuang_Fanwei_fuzhu" })
        {
            // Each frame is a new prefab with UI_Kuang_Diren; the object guashang made for the
            // GameCtrl field of the same name is destroyed and the field repointed.
            GameObject kuang = Player.CreatePrefab(ming);
            kuang.AddComponent<UI_Kuang_Diren>();
            UnityEngine.Object.Destroy(ziduan<GameObject>(d.gamectrl, ming));
            ziduan(d.gamectrl, ming, kuang);
        }
        huan(d.gamectrl.UI_JIANZAO, "tadata", null);
        huan(d.gamectrl.UI_DIREN, "jihuo", null);
        d.gamectrl.UI_DIREN.hp_img = zujian<RectTransform>(d.gamectrl.UI_DIREN.transform, "hp_img");
        foreach (GameObject g in d.Guai)
        {
            g.GetComponent<GuaiData>().Renkou = 1;//测试出怪口按预制体上的人口计数
        }
        zujian<Test_jiamoney>(null, "Test_jiamoney");
        zujian<Test_button>(null, "Test_button");//测试面板, 动画 open/close
        zujian<test_wwwform>(null, "test_wwwform");
        //场景特效(空白占位): 关掉特效就隐藏
        IS_texiao tx = zujian<IS_texiao>(null, "IS_texiao");
        ziduan(tx, "texiao_ctrl", new[] { zujian<Transform>(tx.transform, "texiao").gameObject });
    }

    /// <summary>
    /// 塔: GameData.Ta 的预制体(Data/Ta.json 列出每座塔的数据文件), 每种子弹, 建造和升级面板的按钮和格子
    /// </summary>
    static void ta_changjing(GameData d)
    {
        ta_ku ku = shuju(new ta_ku(), "Ta");
        d.Ta = ku.ta.ConvertAll(ta_yuzhi).ToArray();
        // One bullet prefab per zidan_leixing name; Enum.GetNames lists them by value, so entry i
        // is the bullet of value i.
        d.JINENG.GameObject_zidan = Array.ConvertAll(Enum.GetNames(typeof(zidan_leixing)), zidan_yuzhi);
        //建造面板: 每个可建的塔一个按钮
        UI_JIANZAO jz = d.gamectrl.UI_JIANZAO;
        jz.beidong = gezi(jz.transform, "beidong");
        foreach (int on in ku.jianzao)
        {
            // ku.jianzao holds indices into d.Ta; each button is named after that tower, whose
            // name ta_yuzhi set to ta_name.
            GameObject obj = zujian<Button>(jz.transform, d.Ta[on].name).gameObject;
            jz.button_jianzao.Add(obj.AddComponent<Image>());
            // UI_JIANZAO in the chain keeps guashang from building a second panel under the
            // button; the real panel is assigned next.
            BUTTON_JIANZAO b = (BUTTON_JIANZAO)guashang(typeof(BUTTON_JIANZAO), obj, new List<Type> { typeof(UI_JIANZAO) });
            b.ui_jianzao = jz;
            b.ta_on = on;
        }
        //升级面板: 技能格子, 分叉升级按钮, 主动技能, BUFF
        UI_SHENGJI s = d.gamectrl.UI_SHENGJI;
        huan(s, "db_tadata", null);
        huan(s.button_biye, "new_tadata", null);
        s.beidong_max = gezi(s.transform, "beidong_max");
        s.beidong_min = gezi(s.transform, "beidong_min");
        s.sueiji_max = gezi(s.transform, "sueiji_max");
        s.sueiji_min = gezi(s.transform, "sueiji_min");
        // Five branch-upgrade buttons named fencha_shengji0 to fencha_shengji4, each keeping its
        // slot in on.
        for (int i = 0; i < 5; i++)
        {
            GameObject obj = zujian<Image>(s.transform, "fencha_shengji" + i).gameObject;
            BUTTON_fencha_shengji b = (BUTTON_fencha_shengji)guashang(typeof(BUTTON_fencha_shengji), obj, new List<Type> { typeof(UI_SHENGJI), typeof(TaData) });
            b.ui_shengji = s;
            b.on = i;
            s.button_fencha_shengji.Add(b);
        }
        s.button_chushou.ui_shengji = s;
        s.button_biye.ui_shengji = s;
        s.button_biye.gameObject.SetActive(false);
        s.jineng_button = new Button[2];
        s.jineng_tu = new Image[2];
        s.jineng_zhe = new Image[2];
        s.jineng_bian = new Image[2];
        for (int i = 0; i < 2; i++)
        {
            s.jineng_button[i] = zujian<Button>(s.transform, "jineng_button");
            s.jineng_tu[i] = zujian<Image>(s.jineng_button[i].transform, "tu");
            s.jineng_zhe[i] = zujian<Image>(s.jineng_button[i].transform, "zhe");
            s.jineng_bian[i] = zujian<Image>(s.jineng_button[i].transform, "bian");
        }
        // Eight buff rows, each a plain object with an icon and a text.
        s.buff_ui = new BUFF_UI[8];
        for (int i = 0; i < s.buff_ui.Length; i++)
        {
            s.buff_ui[i] = new BUFF_UI { buff = new GameObject("buff") };
            s.buff_ui[i].buff.transform.SetParent(s.transform);
            s.buff_ui[i].tu = zujian<Image>(s.buff_ui[i].buff.transform, "tu");
            s.buff_ui[i].text = zujian<Text>(s.buff_ui[i].buff.transform, "text");
        }
        //按住或指着时的说明: 属性公式, 技能, BUFF
        Component[] shuxing = { s.Text_gongji, s.Text_sudu, s.Text_fanwei, s.Text_jineng, s.Text_exp_text };
        // shuxing_no runs 1 to 5 in array order, from Text_gongji to Text_exp_text.
        for (int i = 0; i < shuxing.Length; i++)
        {
            onText t = (onText)tishi(typeof(onText), shuxing[i], s);
            t.shuxing_no = i + 1;
        }
        // gezi made nine slots per row, so i runs 0 to 8; passive slots leave beidong_sueiji
        // unset, random-skill slots set it to 1.
        for (int i = 0; i < 9; i++)
        {
            on_zhuxi_Jineng b = (on_zhuxi_Jineng)tishi(typeof(on_zhuxi_Jineng), s.beidong_max[i], s);
            b.jineng = i;
            on_zhuxi_Jineng r = (on_zhuxi_Jineng)tishi(typeof(on_zhuxi_Jineng), s.sueiji_max[i], s);
            r.beidong_sueiji = 1;
            r.jineng = i;
        }
        for (int i = 0; i < s.jineng_button.Length; i++)
        {
            ((on_zhuxi_zdJineng)tishi(typeof(on_zhuxi_zdJineng), s.jineng_button[i], s)).zd_jineng = i;
        }
        Component[] buff = { s.jili_button, s.guwu_button, s.chengzhang_button, s.tounao_button, s.fanwei_button, s.Text_shuxing };
        // The five buff buttons get BUFF 1 to 5 in order; Text_shuxing gets 10.
        for (int i = 0; i < buff.Length; i++)
        {
            ((on_zhuxi_BUFF)tishi(typeof(on_zhuxi_BUFF), buff[i], s)).BUFF = i < 5 ? i + 1 : 10;
        }
        Ui_ZhongJi zj = guashang<Ui_ZhongJi>(d.UI_zhongji);
        zj.UI.transform.SetParent(zj.UI_obj.transform);
        zj.UI_obj.SetActive(false);
        //显示开关: 血条, 特效
        guashang<open_xuetiao>(d.ui_top.xuetiao.gameObject);
        zujian<Button_guan_texiao>(d.ui_top.transform, "Button_guan_texiao");
    }

    /// <summary>
    /// 升级面板上的说明组件, 说明显示在面板的 zhuxi 里
    /// </summary>
    static Component tishi(Type lei, Component c, UI_SHENGJI s)
    {
        // UI_SHENGJI and zhuxi in the chain stop guashang from creating them under the slot; the
        // panel's own zhuxi is then set, and every kind but on_zhuxi_BUFF also gets the panel in
        // SHENGJI.
        Component t = guashang(lei, c.gameObject, new List<Type> { typeof(UI_SHENGJI), typeof(zhuxi) });
        ziduan(t, "zhuxi", s.zhuxi);
        if (lei != typeof(on_zhuxi_BUFF))
        {
            ziduan(t, "SHENGJI", s);
        }
        return t;
    }

    /// <summary>
    /// 塔的预制体: 第8层带"Ta"标签的碰撞体, 炮台和炮口, 雷达球(触发器), 头顶的CD条; 喷射塔的炮口是粒子喷雾
    /// </summary>
    static GameObject ta_yuzhi(string ming)
    {
        GameObject g = Player.CreatePrefab(ming);
        // Tower values come from the json named like the prefab, and the object is then renamed to
        // ta_name.
        TaData ta = shuju(g.AddComponent<TaData>(), ming);
        g.name = ta.ta_name;
        g.tag = "Ta";
        g.layer = 8;
        g.AddComponent<BoxCollider>().size = new Vector3(6, 6, 6);
        ta.paotai = zujian<Transform>(g.transform, "paotai");
        ta.paokou = zujian<Transform>(ta.paotai, "paokou");
        ta.paokou_2 = zujian<Transform>(ta.paotai, "paokou_2");
        ta.paita_donghua = g.AddComponent<Animation>();
        ta.shengyin = g.AddComponent<AudioSource>();
        ta.leida = zujian<Transform>(g.transform, "LeiDa").gameObject.AddComponent<LeiDa>();
        // Layer 2 is Unity's built-in Ignore Raycast layer, so raycasts pass over the radar
        // trigger.
        ta.leida.gameObject.layer = 2;
        ta.leida.gameObject.AddComponent<SphereCollider>().isTrigger = true;
        ta.leida.tadata = ta;
        zujian<texiao_open>(ta.paotai, "texiao_open");
        // TaData in the chain keeps the CD bar from getting a TaData of its own; it is pointed at
        // this tower's instead.
        Ta_CDtiao cd = (Ta_CDtiao)zujian(typeof(Ta_CDtiao), g.transform, "Ta_CDtiao", new List<Type> { typeof(TaData) });
        cd.tadata = ta;
        cd.GH = gezi(cd.transform, "GH").ToArray();
        if (ta.ta_fl == TA_FL.喷射)
        {
            ParticleSystem p = ta.paokou.gameObject.AddComponent<ParticleSystem>();
            // Spray length is half the base range, e.g. JICHU_fanwei 40 gives 20, and 1 << 9
            // limits collisions to layer 9, the monster layer set in guai_yuzhi.
            ziduan(p, "m_Length", ta.JICHU_fanwei / 2f);
            ziduan(p, "m_CollidesWith", 1 << 9);
            ziduan(ta.paokou.gameObject.AddComponent<Penshe>(), "tadata", ta);
            ta.paokou.gameObject.SetActive(false);
        }
        return g;
    }

    /// <summary>
    /// 子弹的预制体(zidan_leixing 每种一个): 触发器, 模型, 速度和存在时间取自 Data/ZIDAN.json
    /// </summary>
    static GameObject zidan_yuzhi(string ming)
    {
        // Every bullet kind reads the same ZIDAN.json; GuaiData and TaData in the chain keep such
        // fields from being built as children.
        ZIDAN z = shuju((ZIDAN)guashang(typeof(ZIDAN), Player.CreatePrefab(ming), new List<Type> { typeof(GuaiData), typeof(TaData) }), "ZIDAN");
        SphereCollider c = z.gameObject.AddComponent<SphereCollider>();
        c.isTrigger = true;
        c.radius = 1;
        return z.gameObject;
    }

    /// <summary>
    /// 一排九个带描边的图片格子(技能图标, 光环图标)
    /// </summary>
    static List<Image> gezi(Transform fu, string ming)
    {
        List<Image> ge = new List<Image>();
        for (int i = 0; i < 9; i++)
        {
            // Nine Images that all share one name, each with an Outline.
            ge.Add(zujian<Image>(fu, ming));
            ge[i].gameObject.AddComponent<Outline>();
        }
        return ge;
    }

    /// <summary>
    /// 塔的清单(Data/Ta.json): 每座塔的数据文件(下标即 GameData.Ta 的下标), 建造面板上的塔
    /// </summary>
    [Serializable]
    class ta_ku
    {
        public List<string> ta = new List<string>();
        public List<int> jianzao = new List<int>();
    }

    /// <summary>
    /// 敌人面板: 技能和状态的图标(按住看提示), 集火按钮(要"集火攻击"科技); 提示框的科技按钮; 怪物护罩(第11层挡子弹)
    /// </summary>
    static void diren_changjing(GameData d)
    {
        UI_Diren u = d.gamectrl.UI_DIREN;
        zhuxi tishi = zujian<zhuxi>(u.transform, "zhuxi");
        tishi.gameObject.SetActive(false);
        u.buff_img = new List<Image>();
        u.buff_text = new List<Text>();
        // Ten buff slots; each icon's on_zhuxi_Diren_buff gets the panel, the shared hint box and
        // its index i.
        u.buff_text_zhuxi = new string[10];
        for (int i = 0; i < u.buff_text_zhuxi.Length; i++)
        {
            u.buff_img.Add(zujian<Image>(u.transform, "buff"));
            u.buff_text.Add(zujian<Text>(u.buff_img[i].transform, "text"));
            on_zhuxi_Diren_buff on = u.buff_img[i].gameObject.AddComponent<on_zhuxi_Diren_buff>();
            ziduan(on, "ui_diren", u);
            ziduan(on, "zhuxi", tishi);
            ziduan(on, "buff_i", i);
        }
        u.jihuo_direntub.AddComponent<Button>();
        u.jihuo_text.transform.SetParent(u.jihuo_direntub.transform);
        u.jihuo_img.transform.SetParent(u.jihuo_direntub.transform);
        u.jihuo_text.text = "集火";
        u.jihuo_tub.SetActive(false);
        d.tupian = new Sprite[103];
        d.gamectrl.TISHIKUANG.text_keji_name.transform.SetParent(d.gamectrl.TISHIKUANG.button_keji.transform);
        d.gamectrl.TISHIKUANG.text_keji_dj.transform.SetParent(d.gamectrl.TISHIKUANG.button_keji.transform);
        texiao huzhao = Player.CreatePrefab("Texiao_huzhao").AddComponent<texiao>();
        // A shield child on layer 11 at the origin, under the Texiao_huzhao effect that fills slot
        // 26.
        fanghuzhao(zujian<Fangyuzhao>(huzhao.transform, "防护罩").gameObject, Vector3.zero);
        d.Texiao_on[26] = huzhao.gameObject;
    }

    /// <summary>
    /// 怪物预制体: GuaiData, Guai_GO, NavMeshAgent, 碰撞体(第9层), 模型和血条
    /// </summary>
    static GameObject guai_yuzhi(GameObject die)
    {
        GameObject g = Player.CreatePrefab("Guai");
        g.layer = 9;
        // Layer 9 matches the spray mask in ta_yuzhi; GuaiData and Guai_GO are linked both ways
        // and share the one NavMeshAgent.
        g.AddComponent<SphereCollider>().radius = 1;
        NavMeshAgent nav = g.AddComponent<NavMeshAgent>();
        Guai_GO go = g.AddComponent<Guai_GO>();
        GuaiData guai = shuju(g.AddComponent<GuaiData>(), "Guai");
        ziduan(go, "nav", nav);
        go.guaidata = guai;
        guai.guaigo = go;
        guai.nav = nav;
        guai.guai_die = die;
        guai.guai_jineng = new Guai_JiNeng();
        guai.MX = zujian<Transform>(g.transform, "MX").gameObject;
        guai.renderers = new Renderer[] { guai.MX.AddComponent<Renderer>() };
        guai.xuetiao = zujian<Transform>(g.transform, "xuetiao").gameObject.AddComponent<xuetiao>();
        guai.xuetiao.guai = guai;
        ziduan(guai.xuetiao, "xt", zujian<Image>(guai.xuetiao.transform, "xt"));
        return g;
    }

    /// <summary>
    /// 路标: 第16层的触发器和标签, 银行和基地带局内科技, 基地还有血条
    /// </summary>
    static LuBiao lubiao(Transform fu, lu_dian dian)
    {
        GameObject obj = new GameObject(dian.tag);
        obj.transform.SetParent(fu);
        obj.transform.position = dian.weizhi;
        obj.tag = dian.tag;
        obj.layer = 16;
        SphereCollider c = obj.AddComponent<SphereCollider>();
        c.isTrigger = true;
        c.radius = 2;
        LuBiao lb = obj.AddComponent<LuBiao>();
        lb.dh = obj.AddComponent<Animation>();
        lb.biaoti = dian.biaoti;
        lb.neirong = dian.neirong;
        lb.LuBiao_zy = dian.LuBiao_zy;
        // Only points with a keji_name get a Game_Keji; a LuBiao_JD point relies on that, since
        // JiDi_ui goes onto gamekeji, so a base without keji_name fails at the next check.
        if (dian.keji_name != null)
        {
            lb.gamekeji = obj.AddComponent<Game_Keji>();
            lb.gamekeji.keji_name = dian.keji_name;
            lb.gamekeji.keji_max = dian.keji_max;
            lb.gamekeji.now_money = dian.now_money;
        }
        if (dian.tag == "LuBiao_JD")
        {
            lb.gamekeji.jidi_ui = guashang<JiDi_ui>(obj);
        }
        return lb;
    }

    /// <summary>
    /// 路标的摆放(Data/Map_N.json): 位置, 标签, 下一个路标, 出怪点; 塔基所在的建筑
    /// </summary>
    [Serializable]
    class lu
    {
        public List<lu_dian> lubiao = new List<lu_dian>();
        public List<int> chuguaidian = new List<int>();
        public List<Vector3> jianzhu = new List<Vector3>();
    }

    [Serializable]
    class lu_dian
    {
        public string tag;
        public Vector3 weizhi;
        public List<int> next = new List<int>();
        public string biaoti;
        public string neirong;
        public int LuBiao_zy;
        public string keji_name;
        public int keji_max;
        public int now_money;
    }

    /// <summary>
    /// 字段换成预制体: 新建带组件T的预制体, 原来的空白物体去掉
    /// </summary>
    static T moban<T>(Component c, string ming) where T : Component
    {
        T t = guashang<T>(Player.CreatePrefab(ming));
        FieldInfo f = c.GetType().GetField(ming, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        // The old field value may be a GameObject or a component; either way its object is
        // destroyed, and the field then gets the new GameObject or component to match its type.
        UnityEngine.Object.Destroy(f.GetValue(c) as GameObject ?? ((Component)f.GetValue(c)).gameObject);
        f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)t.gameObject : t);
        return t;
    }

    /// <summary>
    /// 换掉补上的空白物体: 场景里这个字段指向别处, 或者空着
    /// </summary>
    static void huan(object mubiao, string ming, Component zhi)
    {
        GameObject kong = ziduan<Component>(mubiao, ming).gameObject;
        // Destroy is deferred to the end of the frame, so the object is deactivated first to take
        // it out of the scene at once; zhi may be null.
        kong.SetActive(false);
        UnityEngine.Object.Destroy(kong);
        ziduan(mubiao, ming, zhi);
    }

    static T ziduan<T>(object mubiao, string ming)
    {
        // GetField with these flags does not see private fields declared in a base class, so such
        // a name, or a misspelt one, gives null and the call throws.
        return (T)mubiao.GetType().GetField(ming, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(mubiao);
    }

    static void ziduan(object mubiao, string ming, object zhi)
    {
        mubiao.GetType().GetField(ming, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(mubiao, zhi);
    }

    /// <summary>
    /// 新建物体挂上组件, 空着的界面字段补上空白物体
    /// </summary>
    public static T zujian<T>(Transform fu, string ming) where T : Component
    {
        return (T)zujian(typeof(T), fu, ming, new List<Type>());
    }

    static Component zujian(Type lei, Transform fu, string ming, List<Type> lian)
    {
        GameObject obj = new GameObject(ming);
        if (fu != null)
        {
            obj.transform.SetParent(fu);
        }
        // A new GameObject already has its transform, so Transform requests return it instead of
        // adding a component.
        if (lei == typeof(Transform) || lei == typeof(RectTransform))
        {
            return obj.transform;
        }
        return guashang(lei, obj, lian);
    }

    /// <summary>
    /// 已有的物体挂上组件, 空着的字段先用物体上已有的组件, 再补空白物体
    /// </summary>
    public static T guashang<T>(GameObject obj) where T : Component
    {
        return (T)guashang(typeof(T), obj, new List<Type>());
    }

    static Component guashang(Type lei, GameObject obj, List<Type> lian)
    {
        Component c = obj.AddComponent(lei);
        // lian lists the types being built on the current path, and a field whose type is already
        // in it is left null, which stops cycles; e.g. if A has a B field and B an A field,
        // building A makes a B child whose A field stays null.
        lian.Add(lei);
        // The walk covers base classes from the same assembly, so inherited fields are filled too,
        // and stops at a base type from another assembly such as MonoBehaviour.
        for (Type t = lei; t != null && t.Assembly == lei.Assembly; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Only public or [SerializeField] fields that are still null are touched; fields
                // of non-component types are left as they are.
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(c) != null)
                {
                    continue;
                }
                if (f.FieldType == typeof(GameObject))
                {
                    f.SetValue(c, zujian(typeof(Transform), c.transform, f.Name, lian).gameObject);
                }
                else if (typeof(Component).IsAssignableFrom(f.FieldType) && !typeof(Transform).IsAssignableFrom(f.FieldType) && obj.GetComponent(f.FieldType) != null)
                {
                    // A component of the field's type already on this object is reused first;
                    // Transform-typed fields never take this path.
                    f.SetValue(c, obj.GetComponent(f.FieldType));
                }
                else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && !lian.Contains(f.FieldType))
                {
                    // Otherwise a child named after the field is built with that component, unless
                    // the type is abstract or already on the chain, in which case the field stays
                    // null.
                    f.SetValue(c, zujian(f.FieldType, c.transform, f.Name, lian));
                }
            }
        }
        // Taken off the chain on return, so other branches can still build this type.
        lian.Remove(lei);
        return c;
    }

    /// <summary>
    /// 检视面板的值: Data/名字.json
    /// </summary>
    public static T shuju<T>(T mubiao, string ming)
    {
        // The path is Data/<ming>.json under AppContext.BaseDirectory; ReadAllText throws if the
        // file is missing, and FromJsonOverwrite changes only the fields the file names. The same
        // object is returned, so calls can be chained.
        JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", ming + ".json")), mubiao);
        return mubiao;
    }
}
