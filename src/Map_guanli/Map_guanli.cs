/*
 * Builds the tile grid, places preset tiles and links waypoint objects into a loop, then tracks
 * buildable pieces. Map_button builds or demolishes on the selected tile against stock, placed
 * counts and money, and jiangli_lingqu hands out rewards from a table rolled once at startup.
 * After every layout change, FengLu_jisuan searches twelve routes from chuguaikou[0] to
 * zhongdian[0]. It marks the cells that all twelve share and that have enough obstacles around
 * them, and stores those cells in fengdian. Awake_ must run before Start_, since Start_ indexes
 * the grid that Awake_ creates. State is shared through Map_chi, the stock and placed counters,
 * and GameData.gamedata.money.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// One preset entry: Mapyushe calls pipei_mod with mod on the tile at zuobiao, where zuobiao.x is
/// the first Map_chi index and zuobiao.y the second.
/// </summary>
[System.Serializable]
public class Map_yushe
{
    public Vector2Int zuobiao;
    public MapMod mod;

}
public class Map_guanli : MonoBehaviour
{
    /// <summary>
    /// Set to the most recent instance whose Awake_ ran; the same instance is also stored in
    /// GameData.gamedata.MapGuanli, which JiDi_ui.Awake reads.
    /// </summary>
    public static Map_guanli Get_Map_guanli;
    public Transform map_cunfang;
    public GameObject map_diji;

    public Mesh[] map_mesh;

    public GameObject[] jianzhu_1, jianzhu_2, jianzhu_4, jianzhu_6, Npc;
    public List<Map> chuguaikou, zhongdian, jianchadian;

    /// <summary>
    /// Reward table rolled once in SC_Tajijiangli. jiangli_lingqu reads it in order from
    /// jiangliliqu and wraps after 300 entries, so the same reward sequence repeats every 300
    /// draws.
    /// </summary>
    public int[] jianglibiao = new int[300];
    /// <summary>
    /// Rebuilt on every read: scans the whole grid and collects zb_dipi of each tile whose Is_zaw()
    /// is true. The search methods therefore read it once into a local instead of per check.
    /// </summary>
    public List<Vector2Int> zhangai { get { List<Vector2Int> ca = new List<Vector2Int>(); for (int i = 0; i < Map_chi.GetLength(0); i++) { for (int j = 0; j < Map_chi.GetLength(1); j++) { if (Map_chi[i, j].Is_zaw()) { ca.Add(Map_chi[i, j].zb_dipi); } } } return ca; } }
    public Map_yushe[] yushe;
    /// <summary>
    /// Read by JiDi_ui.Awake as the starting keji_now.
    /// </summary>
    public int game_keji_jidi;
    /// <summary>
    /// Indexed [x, y], with x in 0..Map_size.x-1 and y in 0..Map_size.y-1; each tile's zb_dipi
    /// holds its own two indices.
    /// </summary>
    public Map[,] Map_chi;
    public Vector2Int Map_size;
    /// <summary>
    /// Next position in jianglibiao to hand out; jiangli_lingqu wraps it back to 0 at 300.
    /// </summary>
    public int jiangliliqu;

    /// <summary>
    /// yushe_dipi is the mod given to inner tiles when the grid is built and to a tile after its
    /// building is demolished.
    /// </summary>
    public MapMod yushe_dipi, yushe_gudingzhangai;

    public UI_MapMod UI;
    /// <summary>
    /// Tile that Map_button acts on; when it is null a button press does nothing, not even the
    /// money refresh.
    /// </summary>
    public Map JiaoDian;
    /// <summary>
    /// Cells found by the last FengLu_jisuan; cleared and refilled on each run.
    /// </summary>
    public List<Vector2Int> fengdian;
    /// <summary>
    /// Sets the UI panel's active state to open.
    /// </summary>
    public void WinOpenAndClose(bool open)
    {
        if (open)
        {
            UI.gameObject.SetActive(open);
        }
        else
        {
            UI.gameObject.SetActive(open);

        }
    }
    #region 建造材料
    /// <summary>
    /// Each pair is stock versus placed: a piece can be built only while the first value exceeds
    /// its _now value. The _now value also sets the price in money_jisuan.
    /// </summary>
    public int Luzhang, Luzhang_now;
    public int Taji_1, Taji_1_now;
    public int Taji_2, Taji_2_now;
    public int Taji_4, Taji_4_now;
    public int Taji_6, Taji_6_now;
    #endregion
    /// <summary>
    /// Registers this instance, rolls the reward table and builds the grid; it must run before
    /// Start_, whose preset and route steps index Map_chi.
    /// </summary>
    public void Awake_()
    {
        Get_Map_guanli = this;
        GameData.gamedata.MapGuanli = this;
        SC_Tajijiangli();
        SC_map();
    }
    /// <summary>
    /// Applies presets and links waypoints, then computes choke cells once so fengdian reflects the
    /// starting layout.
    /// </summary>
    public void Start_()
    {
        Mapyushe();
        FengLu_jisuan();
    }
    #region 按钮集
    /// <summary>
    /// b selects the action: 0 demolishes the building on JiaoDian, 1 places 路障, and 2 to 5 place
    /// 塔基1, 塔基2, 塔基4 and 塔基6. Any other value only refreshes the money display.
    /// </summary>
    public void Map_button(int b)
    {
        if (JiaoDian == null)
        {
            return;
        }
        switch (b)
        {
            case 0:
                {
                    // Demolition is refused while any base slot of the building holds tower data;
                    // when it succeeds, no money is given back.
                    if (IS_diji_tadata())
                    {
                        GameData.gamedata.ui_top.top_tishi("建筑上有防御塔,不能拆除.", Color.red);
                    }
                    else
                    {
                        // The counter is chosen from JiaoDian.mod as it is before the tile is
                        // reset to yushe_dipi. Mods without a counter fall to the default case and
                        // change nothing.
                        chaichu_jianzhu(JiaoDian.mod, -1);
                        JiaoDian.pipei_mod(yushe_dipi);
                        WinOpenAndClose(false);
                        // Every successful change reruns FengLu_jisuan so the markers match the
                        // new layout.
                        FengLu_jisuan();
                        // The effect is spawned only when FPS.fps_open() returns false.
                        if (FPS.fps_open() == false)
                        {
                            GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[76], JiaoDian.transform.position + Vector3.up*3);
                        }
                    }
                }
                break;
            case 1:
                {
                    // Placement needs a road tile, spare stock and enough money; when only the
                    // road check fails, neither message below is shown.
                    if (JiaoDian.IS_lumian() && Luzhang > Luzhang_now && GameData.gamedata.money >= money_jisuan(MapMod.路障))
                    {
                        JiaoDian.pipei_mod(MapMod.路障);
                        // Money is taken before chaichu_jianzhu raises the count, so the price
                        // charged equals the one checked. With Luzhang_now 2, 100 is checked and
                        // taken, then the count becomes 3 and the next one costs 150.
                        GameData.gamedata.money -= money_jisuan(MapMod.路障);
                        chaichu_jianzhu(MapMod.路障, 1);
                        WinOpenAndClose(false);
                        FengLu_jisuan();
                        if (FPS.fps_open() == false)
                        {
                            GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[76], JiaoDian.transform.position + Vector3.up * 3);
                        }
                    }
                    else if (Luzhang <= Luzhang_now) { GameData.gamedata.ui_top.top_tishi("(路障)存量不够.", Color.red); }
                    else if (GameData.gamedata.money < money_jisuan(MapMod.路障)) { GameData.gamedata.ui_top.top_tishi("铜币不够.", Color.red); }
                }
                break;
            case 2:
                {
                    // Same flow as case 1, using the 塔基1 counters and price.
                    if (JiaoDian.IS_lumian() && Taji_1 > Taji_1_now && GameData.gamedata.money >= money_jisuan(MapMod.塔基1))
                    {
                        JiaoDian.pipei_mod(MapMod.塔基1);
                        GameData.gamedata.money -= money_jisuan(MapMod.塔基1);
                        chaichu_jianzhu(MapMod.塔基1, 1);
                        WinOpenAndClose(false);
                        FengLu_jisuan();
                        if (FPS.fps_open() == false)
                        {
                            GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[76], JiaoDian.transform.position + Vector3.up * 3);
                        }
                    }
                    else if (Taji_1 <= Taji_1_now) { GameData.gamedata.ui_top.top_tishi("(塔基1)存量不够.", Color.red); }
                    else if (GameData.gamedata.money < money_jisuan(MapMod.塔基1)) { GameData.gamedata.ui_top.top_tishi("铜币不够.", Color.red); }
                }
                break;
            case 3:
                {
                    if (JiaoDian.IS_lumian() && Taji_2 > Taji_2_now && GameData.gamedata.money >= money_jisuan(MapMod.塔基2))
                    {
                        JiaoDian.pipei_mod(MapMod.塔基2);
                        GameData.gamedata.money -= money_jisuan(MapMod.塔基2);
                        chaichu_jianzhu(MapMod.塔基2, 1);
                        WinOpenAndClose(false);
                        FengLu_jisuan();
                        if (FPS.fps_open() == false)
                        {
                            GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[76], JiaoDian.transform.position + Vector3.up * 3);
                        }
                    }
                    else if (Taji_2 <= Taji_2_now) { GameData.gamedata.ui_top.top_tishi("(塔基2)存量不够.", Color.red); }
                    else if (GameData.gamedata.money < money_jisuan(MapMod.塔基2)) { GameData.gamedata.ui_top.top_tishi("铜币不够.", Color.red); }
                }
                break;
            case 4:
                {
                    if (JiaoDian.IS_lumian() && Taji_4 > Taji_4_now && GameData.gamedata.money >= money_jisuan(MapMod.塔基4))
                    {
                        JiaoDian.pipei_mod(MapMod.塔基4);
                        GameData.gamedata.money -= money_jisuan(MapMod.塔基4);
                        chaichu_jianzhu(MapMod.塔基4, 1);
                        WinOpenAndClose(false);
                        FengLu_jisuan();
                        if (FPS.fps_open() == false)
                        {
                            GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[76], JiaoDian.transform.position + Vector3.up * 3);
                        }
                    }
                    else if (Taji_4 <= Taji_4_now) { GameData.gamedata.ui_top.top_tishi("(塔基4)存量不够.", Color.red); }
                    else if (GameData.gamedata.money < money_jisuan(MapMod.塔基4)) { GameData.gamedata.ui_top.top_tishi("铜币不够.", Color.red); }
                }
                break;
            case 5:
                {
                    if (JiaoDian.IS_lumian() && Taji_6 > Taji_6_now && GameData.gamedata.money >= money_jisuan(MapMod.塔基6))
                    {
                        JiaoDian.pipei_mod(MapMod.塔基6);
                        GameData.gamedata.money -= money_jisuan(MapMod.塔基6);
                        chaichu_jianzhu(MapMod.塔基6, 1);
                        WinOpenAndClose(false);
                        FengLu_jisuan();
                        if (FPS.fps_open() == false)
                        {
                            GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[76], JiaoDian.transform.position + Vector3.up * 3);
                        }
                    }
                    else if (Taji_6 <= Taji_6_now) { GameData.gamedata.ui_top.top_tishi("(塔基6)存量不够.", Color.red); }
                    else if (GameData.gamedata.money < money_jisuan(MapMod.塔基6)) { GameData.gamedata.ui_top.top_tishi("铜币不够.", Color.red); }
                }
                break;
            default:
                break;
        }
        // Runs after every case, including failed ones, so the money display is refreshed on each
        // press with a non-null JiaoDian.
        GameData.gamedata.ui_top.ui_new_money();
    }
    /// <summary>
    /// Price grows with the number already placed: placed count times 50, 200, 300, 400 or 500 by
    /// type, so the first of each type is free. For example, Taji_4_now 3 gives 1200. Other mods
    /// cost 0, and a negative result is clamped to 0.
    /// </summary>
    public int money_jisuan(MapMod mod)
    {
        int 费用 = 0;
        switch (mod)
        {
            case MapMod.路障:
                费用 = Luzhang_now * 50;
                break;
            case MapMod.塔基1:
                费用 = Taji_1_now * 200;
                break;
            case MapMod.塔基2:
                费用 = Taji_2_now * 300;
                break;
            case MapMod.塔基4:
                费用 = Taji_4_now * 400;
                break;
            case MapMod.塔基6:
                费用 = Taji_6_now * 500;
                break;
            default:
                费用 = 0;
                break;
        }
        if (费用 < 0)
        { 费用 = 0; }
        return 费用;
    }
    /// <summary>
    /// True when JiaoDian has a building and any entry of its get_diji has non-null tadata; a tile
    /// with no building returns false.
    /// </summary>
    bool IS_diji_tadata()
    {
        if (JiaoDian.jianzhu != null)
        {
            for (int i = 0; i < JiaoDian.jianzhu.get_diji.Length; i++)
            {
                if (JiaoDian.jianzhu.get_diji[i].tadata != null)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Adds i to the placed count for mod: 1 on placement, -1 on demolition.
    /// </summary>
    void chaichu_jianzhu(MapMod mod, int i)
    {
        switch (mod)
        {
            case MapMod.路障:
                Luzhang_now += i;
                break;
            case MapMod.塔基1:
                Taji_1_now += i;
                break;
            case MapMod.塔基2:
                Taji_2_now += i;
                break;
            case MapMod.塔基4:
                Taji_4_now += i;
                break;
            case MapMod.塔基6:
                Taji_6_now += i;
                break;
            default:
                break;
        }
    }
    #endregion
    #region 创建地图
    /// <summary>
    /// Builds a Map_size.x by Map_size.y grid of map_diji instances under map_cunfang, 30 world
    /// units apart. The first index h sets world Z and the second index l sets world X, so tile
    /// [2,5] sits at (-90, 0, -180).
    /// </summary>
    void SC_map()
    {
        Map_chi = new Map[Map_size.x, Map_size.y];
        for (int h = 0; h < Map_chi.GetLength(0); h++)
        {
            for (int l = 0; l < Map_chi.GetLength(1); l++)
            {
                GameObject di = Instantiate(map_diji, new Vector3((l * 30) - 240, 0, (h * 30) - 240), Quaternion.Euler(0, 0, 0), map_cunfang);
                Map_chi[h, l] = di.GetComponent<Map>();
                Map_chi[h, l].zb_dipi.x = h;
                Map_chi[h, l].zb_dipi.y = l;
                di.name = di.name + "-" + h + "," + l;
                // The outer ring gets 边缘 and dipi 3; inner tiles get the first mesh, dipi 0 and
                // yushe_dipi.
                if (h == 0 || h == Map_chi.GetLength(0) - 1 || l == 0 || l == Map_chi.GetLength(1) - 1)
                {
                    Map_chi[h, l].pipei_mod(MapMod.边缘);
                    Map_chi[h, l].dipi = 3;
                }
                else
                {
                    Map_chi[h, l].meshfilter.mesh = map_mesh[0];
                    Map_chi[h, l].dipi = 0;
                    Map_chi[h, l].pipei_mod(yushe_dipi);
                }
            }
        }
    }
    #endregion
    #region 塔基奖励
    void SC_Tajijiangli()
    {
        for (int i = 0; i < jianglibiao.Length; i++)
        {
            // Random.Range with int bounds excludes 13, so each entry is one of 13 values, 0 to
            // 12.
            jianglibiao[i] = Random.Range(0, 13);
        }
    }
    /// <summary>
    /// Hands out sl rewards from jianglibiao starting at jiangliliqu and returns their labels after
    /// a leading comma. For example, sl 2 over entries 0 and 8 returns ", [路障] [塔基2]" and raises
    /// Luzhang and Taji_2 by one. An sl of 0 or less returns ",".
    /// </summary>
    public string jiangli_lingqu(int sl)
    {
        string zifu = ",";
        for (int i = 0; i < sl; i++)
        {
            // Of the 13 values, six give 路障 and two give 塔基2. One each gives 塔基1, 塔基4 and 塔基6, and
            // two add 10 to gamevictory.shibai.
            switch (jianglibiao[jiangliliqu])
            {
                case 0:
                    zifu += " [路障]";
                    Luzhang++;
                    break;
                case 1:
                    zifu += " [塔基1]";
                    Taji_1++;
                    break;
                case 2:
                    zifu += " [塔基2]";
                    Taji_2++;
                    break;
                case 3:
                    zifu += " [塔基4]";
                    Taji_4++;
                    break;
                case 4:
                    zifu += " [塔基6]";
                    Taji_6++;
                    break;
                case 5:
                    zifu += " [路障]";
                    Luzhang++;
                    break;
                case 6:
                    zifu += " [路障]";
                    Luzhang++;
                    break;
                case 7:
                    zifu += " [路障]";
                    Luzhang++;
                    break;
                case 8:
                    zifu += " [塔基2]";
                    Taji_2++;
                    break;
                case 9:
                    zifu += " [路障]";
                    Luzhang++;
                    break;
                case 10:
                    zifu += " [路障]";
                    Luzhang++;
                    break;
                case 11:
                    zifu += " [怪物上限+10]";
                    GameData.gamedata.gamevictory.shibai += 10;
                    break;
                case 12:
                    zifu += " [怪物上限+10]";
                    GameData.gamedata.gamevictory.shibai += 10;
                    break;
                default:
                    break;
            }
            jiangliliqu++;
            if (jiangliliqu >= 300)
            {
                jiangliliqu = 0;
            }
        }
        return zifu;
    }
    #endregion
    /// <summary>
    /// Applies each preset mod to its tile and copies each chuguaikou lubiao transform into
    /// gamechuguai.chuguaikou.chuguaidian. It then chains next_lubiao into a loop. With checkpoints
    /// A and B, every chuguaikou points to A, A to B, B to zhongdian[0], and zhongdian[0] back to
    /// every chuguaikou. With no checkpoints, chuguaikou points straight to zhongdian[0]. zhongdian
    /// must hold at least one entry.
    /// </summary>
    void Mapyushe()
    {
        for (int i = 0; i < yushe.Length; i++)
        {
            Map_chi[yushe[i].zuobiao.x, yushe[i].zuobiao.y].pipei_mod(yushe[i].mod);
        }
        GameData.gamedata.gamechuguai.chuguaikou.chuguaidian = new Transform[chuguaikou.Count];
        for (int i = 0; i < GameData.gamedata.gamechuguai.chuguaikou.chuguaidian.Length; i++)
        {
            GameData.gamedata.gamechuguai.chuguaikou.chuguaidian[i] = chuguaikou[i].lubiao.transform;
        }
        if (jianchadian.Count > 0)
        {
            for (int i = 0; i < chuguaikou.Count; i++)
            {
                LuBiao luBiao = chuguaikou[i].lubiao;
                luBiao.next_lubiao = new Transform[] { jianchadian[0].lubiao.transform };
            }
        }
        else
        {
            for (int i = 0; i < chuguaikou.Count; i++)
            {
                LuBiao luBiao = chuguaikou[i].lubiao;
                luBiao.next_lubiao = new Transform[] { zhongdian[0].lubiao.transform };
            }

        }
        for (int i = 0; i < jianchadian.Count; i++)
        {
            LuBiao luBiao = jianchadian[i].lubiao;
            if ((i + 1) == jianchadian.Count)
            {
                luBiao.next_lubiao = new Transform[] { zhongdian[0].lubiao.transform };
            }
            else
            {
                luBiao.next_lubiao = new Transform[] { jianchadian[i + 1].lubiao.transform };
            }
        }
        LuBiao luBiao1 = zhongdian[0].lubiao;
        luBiao1.next_lubiao = new Transform[chuguaikou.Count];
        for (int i = 0; i < luBiao1.next_lubiao.Length; i++)
        {
            luBiao1.next_lubiao[i] = chuguaikou[i].lubiao.transform;
        }
    }
    #region  判断是否有路
    /// <summary>
    /// Hides every tile marker, then computes twelve routes from chuguaikou[0] to zhongdian[0]: six
    /// neighbor orders, each searched lowest-score-first and highest-score-first. A cell on the
    /// first route is marked when it lies on all twelve and zaw_8 gives it at least 2.
    /// </summary>
    public void FengLu_jisuan()
    {
        Color co = new Color(1, 0, 0,0.2f);
        for (int i = 0; i < Map_chi.GetLength(0); i++)
        {
            for (int j = 0; j < Map_chi.GetLength(1); j++)
            {
                Map_chi[i, j].Spr.gameObject.SetActive(false);
            }
        }
        // If any search finds no route, its list is empty, Contains fails for that list, and no
        // cell is marked.
        List<Vector2Int> lv = lujing(huoqu_lujing(0));
        List<Vector2Int> lv1 = lujing(huoqu_lujing(1));
        List<Vector2Int> lv2 = lujing(huoqu_lujing(2));
        List<Vector2Int> lv3 = lujing(huoqu_lujing(3));
        List<Vector2Int> lv4 = lujing(huoqu_lujing(4));
        List<Vector2Int> lv5 = lujing(huoqu_lujing(5));
        List<Vector2Int> ml = lujing(Max_huoqu_lujing(0));
        List<Vector2Int> ml1 = lujing(Max_huoqu_lujing(1));
        List<Vector2Int> ml2 = lujing(Max_huoqu_lujing(2));
        List<Vector2Int> ml3 = lujing(Max_huoqu_lujing(3));
        List<Vector2Int> ml4 = lujing(Max_huoqu_lujing(4));
        List<Vector2Int> ml5 = lujing(Max_huoqu_lujing(5));
        List<Vector2Int> zaw = zhangai;
        
        fengdian.Clear();
        for (int i = 0; i < lv.Count; i++)
        {
            if (ml.Contains(lv[i]) && ml1.Contains(lv[i]) && ml2.Contains(lv[i]) && ml3.Contains(lv[i]) &&
                ml4.Contains(lv[i]) && ml5.Contains(lv[i])
                && lv1.Contains(lv[i])
                && lv2.Contains(lv[i])
                && lv3.Contains(lv[i])
                && lv4.Contains(lv[i])
                && lv5.Contains(lv[i])
                && zaw_8(lv[i], zaw)>=2)
            {
                // Marked cells are tinted a translucent red with alpha 0.2.
                Map_chi[lv[i].x, lv[i].y].Spr.color = co;
                Map_chi[lv[i].x, lv[i].y].Spr.gameObject.SetActive(true);
                fengdian.Add(lv[i]);
            }
        }
    }
    /// <summary>
    /// Walks parent links from zhongdian[0] back to chuguaikou[0], including the goal but not the
    /// start. For parents s→a→b→g it returns [g, b, a]; a null map gives an empty list.
    /// </summary>
    List<Vector2Int> lujing(Dictionary<Vector2Int, Vector2Int> lu)
    {
        List<Vector2Int> re = new List<Vector2Int>();
        if (lu != null)
        {
            for (Vector2Int c = zhongdian[0].zb_dipi; c != chuguaikou[0].zb_dipi; c = lu[c])
            {
                re.Add(c);
            }
        }
        return re;
    }
    /// <summary>
    /// Best-first search whose score is steps from the start plus Manhattan distance to the goal. m
    /// holds open cells with scores, c holds step counts, jc every cell already seen, and shu each
    /// cell's parent. A cell is fixed the first time it is discovered and never re-scored, so sf's
    /// neighbor order decides which of equal routes is kept. Returns shu when the goal was reached,
    /// otherwise null.
    /// </summary>
    Dictionary<Vector2Int, Vector2Int> huoqu_lujing(int sf)
    {
        Vector2Int s = chuguaikou[0].zb_dipi, g = zhongdian[0].zb_dipi;
        Dictionary<Vector2Int, int> m = new Dictionary<Vector2Int, int>();
        Dictionary<Vector2Int, int> c = new Dictionary<Vector2Int, int>();
        List<Vector2Int> z = zhangai;
        List<Vector2Int> jc = new List<Vector2Int>();
        Dictionary<Vector2Int, Vector2Int> shu = new Dictionary<Vector2Int, Vector2Int>();
        m.Add(chuguaikou[0].zb_dipi, GetHeuristic(chuguaikou[0].zb_dipi, g));
        c.Add(s, 0);
        jc.Add(s);
        // The start's parent entry is filled with the goal; lujing stops at the start and never
        // follows it.
        shu.Add(s, g);
        while (m.Count > 0)
        {
            Vector2Int t = GetShortestPos(m);
            // The search stops as soon as the goal is taken from m.
            if (t.Equals(g)) { break; }
            List<Vector2Int> ke = kezoulu(t, jc, z, sf);
            foreach (Vector2Int item in ke)
            {
                if (jc.Contains(item) == false)
                {
                    c.Add(item, c[t] + 1);
                    m.Add(item, c[item] + GetHeuristic(item, g));
                    shu.Add(item, t);
                    jc.Add(item);
                }
            }
        }
        if (shu.ContainsKey(g)) { return shu; }
        return null;
    }
    /// <summary>
    /// Same search as huoqu_lujing, except that Max_GetShortestPos takes the highest score first.
    /// Cells are therefore expanded in a different order, and the recorded route can differ from
    /// the lowest-first one.
    /// </summary>
    Dictionary<Vector2Int, Vector2Int> Max_huoqu_lujing(int sf)
    {
        Vector2Int s = chuguaikou[0].zb_dipi, g = zhongdian[0].zb_dipi;
        Dictionary<Vector2Int, int> m = new Dictionary<Vector2Int, int>();
        Dictionary<Vector2Int, int> c = new Dictionary<Vector2Int, int>();
        List<Vector2Int> z = zhangai;
        List<Vector2Int> jc = new List<Vector2Int>();
        Dictionary<Vector2Int, Vector2Int> shu = new Dictionary<Vector2Int, Vector2Int>();
        m.Add(chuguaikou[0].zb_dipi, GetHeuristic(chuguaikou[0].zb_dipi, g));
        c.Add(s, 0);
        jc.Add(s);
        shu.Add(s, g);
        while (m.Count > 0)
        {
            Vector2Int t = Max_GetShortestPos(m);
            if (t.Equals(g)) { break; }
            List<Vector2Int> ke = kezoulu(t, jc, z, sf);
            foreach (Vector2Int item in ke)
            {
                if (jc.Contains(item) == false)
                {
                    c.Add(item, c[t] + 1);
                    m.Add(item, c[item] + GetHeuristic(item, g));
                    shu.Add(item, t);
                    jc.Add(item);
                }
            }
        }
        if (shu.ContainsKey(g)) { return shu; }
        return null;
    }
    /// <summary>
    /// Returns the side neighbors of tg that pass their coordinate check and are in neither zawd
    /// nor chaguo, in an order set by sf from 0 to 5. Any other sf returns an empty list. Up and
    /// down change y, left and right change x, and the order decides which parent a newly found
    /// cell gets in the searches.
    /// </summary>
    List<Vector2Int> kezoulu(Vector2Int tg, List<Vector2Int> chaguo, List<Vector2Int> zawd, int sf)
    {
        List<Vector2Int> dizhi = new List<Vector2Int>();
        Vector2Int 上 = tg + (Vector2Int.up);
        Vector2Int 下 = tg + (Vector2Int.down);
        Vector2Int 左 = tg + (Vector2Int.left);
        Vector2Int 右 = tg + (Vector2Int.right);
        switch (sf)
        {
            case 0:
                if (左.y >= 0 && zawd.Contains(左) == false && chaguo.Contains(左) == false) { dizhi.Add(左); }
                if (上.x >= 0 && zawd.Contains(上) == false && chaguo.Contains(上) == false) { dizhi.Add(上); }
                if (下.y < Map_size.y && zawd.Contains(下) == false && chaguo.Contains(下) == false) { dizhi.Add(下); }
                if (右.x < Map_size.x && zawd.Contains(右) == false && chaguo.Contains(右) == false) { dizhi.Add(右); }
                break;
            case 1:
                if (上.x >= 0 && zawd.Contains(上) == false && chaguo.Contains(上) == false) { dizhi.Add(上); }
                if (右.x < Map_size.x && zawd.Contains(右) == false && chaguo.Contains(右) == false) { dizhi.Add(右); }
                if (左.y >= 0 && zawd.Contains(左) == false && chaguo.Contains(左) == false) { dizhi.Add(左); }
                if (下.y < Map_size.y && zawd.Contains(下) == false && chaguo.Contains(下) == false) { dizhi.Add(下); }
                break;
            case 2:
                if (下.y < Map_size.y && zawd.Contains(下) == false && chaguo.Contains(下) == false) { dizhi.Add(下); }
                if (左.y >= 0 && zawd.Contains(左) == false && chaguo.Contains(左) == false) { dizhi.Add(左); }
                if (上.x >= 0 && zawd.Contains(上) == false && chaguo.Contains(上) == false) { dizhi.Add(上); }
                if (右.x < Map_size.x && zawd.Contains(右) == false && chaguo.Contains(右) == false) { dizhi.Add(右); }
                break;
            case 3:
                if (上.x >= 0 && zawd.Contains(上) == false && chaguo.Contains(上) == false) { dizhi.Add(上); }
                if (下.y < Map_size.y && zawd.Contains(下) == false && chaguo.Contains(下) == false) { dizhi.Add(下); }
                if (左.y >= 0 && zawd.Contains(左) == false && chaguo.Contains(左) == false) { dizhi.Add(左); }
                if (右.x < Map_size.x && zawd.Contains(右) == false && chaguo.Contains(右) == false) { dizhi.Add(右); }
                break;
            case 4:
                if (左.y >= 0 && zawd.Contains(左) == false && chaguo.Contains(左) == false) { dizhi.Add(左); }
                if (右.x < Map_size.x && zawd.Contains(右) == false && chaguo.Contains(右) == false) { dizhi.Add(右); }
                if (上.x >= 0 && zawd.Contains(上) == false && chaguo.Contains(上) == false) { dizhi.Add(上); }
                if (下.y < Map_size.y && zawd.Contains(下) == false && chaguo.Contains(下) == false) { dizhi.Add(下); }
                break;
            case 5:
                if (左.y >= 0 && zawd.Contains(左) == false && chaguo.Contains(左) == false) { dizhi.Add(左); }
                if (下.y < Map_size.y && zawd.Contains(下) == false && chaguo.Contains(下) == false) { dizhi.Add(下); }
                if (右.x < Map_size.x && zawd.Contains(右) == false && chaguo.Contains(右) == false) { dizhi.Add(右); }
                if (上.x >= 0 && zawd.Contains(上) == false && chaguo.Contains(上) == false) { dizhi.Add(上); }
                break;
        }
        return dizhi;
    }
    /// <summary>
    /// Manhattan distance: (1,2) and (4,0) give 3 + 2 = 5.
    /// </summary>
    int GetHeuristic(Vector2Int posA, Vector2Int posB)
    {
        return Mathf.Abs(posA.x - posB.x) + Mathf.Abs(posA.y - posB.y);
    }
    /// <summary>
    /// Removes and returns the entry with the lowest score by a linear scan; on ties, the first
    /// entry enumerated wins. Called only while search is non-empty.
    /// </summary>
    Vector2Int GetShortestPos(Dictionary<Vector2Int, int> search)
    {
        KeyValuePair<Vector2Int, int> shortest = new KeyValuePair<Vector2Int, int>(Vector2Int.zero, int.MaxValue);
        foreach (var item in search)
        {
            if (item.Value < shortest.Value) { shortest = item; }
        }
        search.Remove(shortest.Key);
        return shortest.Key;
    }
    /// <summary>
    /// Mirror of GetShortestPos that removes and returns the highest score instead.
    /// </summary>
    Vector2Int Max_GetShortestPos(Dictionary<Vector2Int, int> search)
    {
        KeyValuePair<Vector2Int, int> shortest = new KeyValuePair<Vector2Int, int>(Vector2Int.zero, int.MinValue);
        foreach (var item in search)
        {
            if (item.Value > shortest.Value) { shortest = item; }
        }
        search.Remove(shortest.Key);
        return shortest.Key;
    }
    /// <summary>
    /// Scores the eight cells around tg: each one in zawd adds 1, or 0.5 if that tile is 边缘. Two
    /// inner obstacles reach the threshold of 2 used by FengLu_jisuan, while border obstacles alone
    /// need four. Map_chi is indexed only for coordinates found in zawd, which come from tile
    /// zb_dipi values, so the indices stay inside the grid.
    /// </summary>
    public float zaw_8(Vector2Int tg, List<Vector2Int> zawd)
    {
        float sl = 0;
        Vector2Int 上 = tg + (Vector2Int.up);
        Vector2Int 下 = tg + (Vector2Int.down);
        Vector2Int 左 = tg + (Vector2Int.left);
        Vector2Int 右 = tg + (Vector2Int.right);
        Vector2Int 左上 = tg + (Vector2Int.up + Vector2Int.left);
        Vector2Int 右上 = tg + (Vector2Int.up + Vector2Int.right);
        Vector2Int 左下 = tg + (Vector2Int.down + Vector2Int.left);
        Vector2Int 右下 = tg + (Vector2Int.down + Vector2Int.right);
        if (zawd.Contains(上))
        {
            if (Map_chi[上.x, 上.y].mod != MapMod.边缘)
            {
                sl += 1f;
            }
            else
            {
                sl += 0.5f;
            }
        }
        if (zawd.Contains(下))
        {
            if (Map_chi[下.x, 下.y].mod != MapMod.边缘)
            {
                sl += 1f;
            }
            else
            {
                sl += 0.5f;
            }
        }
        if (zawd.Contains(左))
        {
            if (Map_chi[左.x, 左.y].mod != MapMod.边缘)
            {
                sl += 1f;
            }
            else
            {
                sl += 0.5f;
            }
        }
        if (zawd.Contains(右))
        {
            if (Map_chi[右.x, 右.y].mod != MapMod.边缘)
            {
                sl += 1f;
            }
            else
            {
                sl += 0.5f;
            }
        }
        if (zawd.Contains(左上))
        {
            if (Map_chi[左上.x, 左上.y].mod != MapMod.边缘)
            {
                sl += 1f;
            }
            else
            {
                sl += 0.5f;
            }
        }
        if (zawd.Contains(右上))
        {
            if (Map_chi[右上.x, 右上.y].mod != MapMod.边缘)
            {
                sl += 1f;
            }
            else
            {
                sl += 0.5f;
            }
        }
        if (zawd.Contains(左下))
        {
            if (Map_chi[左下.x, 左下.y].mod != MapMod.边缘)
            {
                sl += 1f;
            }
            else
            {
                sl += 0.5f;
            }
        }
        if (zawd.Contains(右下))
        {
            if (Map_chi[右下.x, 右下.y].mod != MapMod.边缘)
            {
                sl += 1f;
            }
            else
            {
                sl += 0.5f;
            }
        }
        return sl;
    }
    #endregion
}
