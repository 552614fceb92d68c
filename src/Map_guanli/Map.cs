/*
 * One map tile whose MapMod decides how it looks, whether it blocks navigation and whether the
 * player may select it. pipei_mod sets the mode, swaps the mesh from the shared
 * Map_guanli.Get_Map_guanli manager, and spawns either a marker (LB) or a building (TJ). It also
 * registers spawn, end and checkpoint tiles in the manager's lists without duplicates, then syncs
 * the NavMeshObstacle and the frame colour. MouseUp toggles the manager's single selected tile and
 * fills the shared info window and build buttons. All counters, prefabs and UI come from that
 * manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class Map : MonoBehaviour
{
    public MeshFilter meshfilter;
    public SpriteRenderer Spr;
    public NavMeshObstacle Obstacle;

    /// <summary>
    /// Change this through pipei_mod so that the mesh, obstacle and frame colour follow it.
    /// </summary>
    public MapMod mod;
    /// <summary>
    /// Grid coordinate; MouseUp ignores clicks when it is in the manager's fengdian list.
    /// </summary>
    public Vector2Int zb_dipi;
    public int dipi;
    public LuBiao lubiao;
    public JianZhu jianzhu;
    /// <summary>
    /// Object spawned by LB; while it is set, LB makes no new marker, so a tile keeps its first
    /// marker.
    /// </summary>
    public GameObject dishang;

    /// <summary>
    /// 是不是路面
    /// </summary>
    /// <returns></returns>
    public bool IS_lumian()
    {
        // Only the three road variants count as road surface; every other mode returns false.
        switch (mod)
        {
            case MapMod.路面:
            case MapMod.路面_水:
            case MapMod.路面_火:
                return true;
        }
        return false;
    }
    /// <summary>
    /// 通行性检查障碍
    /// </summary>
    /// <returns></returns>
    public bool Is_zaw()
    {
        // True means the tile blocks monsters; pipei_mod copies it into Obstacle.enabled. Any mode
        // not listed falls to default and blocks. 塔基_非路障 is the only tower base that lets monsters
        // pass.
        switch (mod)
        {
            case MapMod.路障:
            case MapMod.塔基1:
            case MapMod.塔基2:
            case MapMod.塔基4:
            case MapMod.塔基4_野生:
            case MapMod.塔基6:
            case MapMod.辅助范围:
            case MapMod.辅助攻击:
            case MapMod.固定路障:
            case MapMod.固定路障_火:
            case MapMod.固定路障_水:
            case MapMod.战术减速:
            case MapMod.边缘:
                return true;
            case MapMod.出怪点:
            case MapMod.路面:
            case MapMod.路面_不可操作:
            case MapMod.路面_火:
            case MapMod.路面_水:
            case MapMod.检查点:
            case MapMod.终点_传送:
            case MapMod.银行:
            case MapMod.基地:
            case MapMod.塔基_非路障:
                return false;
            default:
                return true;
        }
    }
    /// <summary>
    /// 操作障碍
    /// </summary>
    /// <returns></returns>
    public bool Is_Ctrl()
    {
        // True means the player may select the tile. The default is true, so an unlisted mode is
        // editable; 塔基4_野生 is not editable, unlike 塔基4.
        switch (mod)
        {
            case MapMod.路障:
            case MapMod.塔基1:
            case MapMod.塔基2:
            case MapMod.塔基4:
            case MapMod.塔基6:
            case MapMod.路面:
            case MapMod.路面_火:
            case MapMod.路面_水:
            case MapMod.塔基_非路障:
                return true;
            case MapMod.边缘:
            case MapMod.出怪点:
            case MapMod.路面_不可操作:
            case MapMod.终点_传送:
            case MapMod.固定路障:
            case MapMod.固定路障_火:
            case MapMod.固定路障_水:
            case MapMod.塔基4_野生:
            case MapMod.战术减速:
            case MapMod.辅助攻击:
            case MapMod.辅助范围:
            case MapMod.银行:
            case MapMod.检查点:
            case MapMod.基地:
                return false;
            default:
                return true;
        }
    }
    /// <summary>
    /// 对应mod
    /// </summary>
    /// <param name="m"></param>
    public void pipei_mod(MapMod m)
    {
        // The mode is assigned first, so Is_zaw and kuang_ys at the end read the new value.
        mod = m;
        switch (mod)
        {
            case MapMod.路障:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[4];
                break;
            case MapMod.固定路障:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[5];
                break;
            case MapMod.边缘:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[3];
                // Each call on an edge tile lifts the frame sprite another 10 units.
                Spr.transform.position += Vector3.up * 10;
                break;
            case MapMod.出怪点:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[2];
                // Marker prefab 0 at ground level; lubiao_cf keeps the tile from being added twice
                // when the mode is set again.
                LB(0, 0);
                if (!lubiao_cf(Map_guanli.Get_Map_guanli.chuguaikou, this))
                {
                    Map_guanli.Get_Map_guanli.chuguaikou.Add(this);
                }
                break;
            case MapMod.终点_传送:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[2];
                LB(1, 0);
                if (!lubiao_cf(Map_guanli.Get_Map_guanli.zhongdian, this))
                {
                    Map_guanli.Get_Map_guanli.zhongdian.Add(this);
                }
                break;
            case MapMod.检查点:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[5];
                LB(2, 0);
                if (!lubiao_cf(Map_guanli.Get_Map_guanli.jianchadian, this))
                {
                    Map_guanli.Get_Map_guanli.jianchadian.Add(this);
                }
                break;
            case MapMod.塔基1:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[2];
                TJ(1, 1);
                break;
            case MapMod.塔基2:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[2];
                TJ(2, 1);
                break;
            case MapMod.塔基4:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[2];
                TJ(4, 1);
                break;
            case MapMod.塔基6:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[2];
                TJ(6, 1);
                break;
            case MapMod.路面:
                // Going back to road destroys any building; a marker made by LB stays.
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[0];
                if (jianzhu != null)
                {
                    Destroy(jianzhu.gameObject);
                    jianzhu = null;
                }
                break;
            case MapMod.银行:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[2];
                // Uses the same marker prefab as a checkpoint but 2 units higher, and is not put
                // in any list.
                LB(2, 2);
                break;
            case MapMod.基地:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[2];
                // The base joins zhongdian alongside 终点_传送 tiles.
                LB(3, 2);
                if (!lubiao_cf(Map_guanli.Get_Map_guanli.zhongdian, this))
                {
                    Map_guanli.Get_Map_guanli.zhongdian.Add(this);
                }
                break;
            case MapMod.战术减速:
                // This mode and the next three keep the current mesh and only add a marker.
                LB(4, 2);
                break;
            case MapMod.辅助攻击:
                LB(5, 2);
                break;
            case MapMod.辅助范围:
                LB(7, 2);
                break;
            case MapMod.塔基4_野生:
                LB(6, 1);
                break;
            case MapMod.固定路障_水:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[9];
                break;
            case MapMod.固定路障_火:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[7];
                break;
            case MapMod.路面_水:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[8];
                if (jianzhu != null)
                {
                    Destroy(jianzhu.gameObject);
                    jianzhu = null;
                }
                break;
            case MapMod.路面_火:
                meshfilter.mesh = Map_guanli.Get_Map_guanli.map_mesh[6];
                if (jianzhu != null)
                {
                    Destroy(jianzhu.gameObject);
                    jianzhu = null;
                }
                break;
        }

        // Runs for every mode, including modes the switch skips such as 路面_不可操作, which keep their
        // old mesh.
        Obstacle.enabled = Is_zaw();
        Spr.color = kuang_ys;
    }
    /// <summary>
    /// 模式描述
    /// </summary>
    /// <param name="m"></param>
    /// <returns></returns>
    public string miaoshu(MapMod m)
    {
        // Uses the argument, not the field; modes without an entry return an empty string.
        switch (m)
        {
            case MapMod.路障:
                return "阻挡怪物通过.";
            case MapMod.路面:
                return "怪物可以通行,也可以在路面上建造建筑或路障.";
            case MapMod.路面_火:
                return "怪物可以通行,也可以在路面上建造建筑或路障.";
            case MapMod.路面_水:
                return "怪物可以通行,也可以在路面上建造建筑或路障.";
            case MapMod.塔基1:
                return "搭建一个高塔(1组合),阻挡怪物通过.塔上能站1个人进行防守.";
            case MapMod.塔基2:
                return "找来一部货车(2组合),阻挡怪物通过.车上能站2个人进行防守.";
            case MapMod.塔基4:
                return "建造一个中型建筑(4组合),阻挡怪物通过.建筑上能站4个人进行防守.";
            case MapMod.塔基6:
                return "建造一个大型建筑(6组合),阻挡怪物通过.建筑上能站6个人进行防守.";
        }
        return string.Empty;
    }
    /// <summary>
    /// 旅标生成
    /// </summary>
    /// <param name="z"></param>
    /// <param name="gd"></param>
    void LB(int z, int gd)
    {
        // An existing marker makes this return early, so changing from one marker mode to another
        // keeps the old marker.
        if (dishang != null)
        {
            return;
        }
        if (lubiao != null)
        {
            Destroy(lubiao.gameObject);
        }
        // Spawns Npc[z] gd units above the tile with the prefab's own rotation, parented to the
        // tile; lubiao is null if the prefab has no LuBiao.
        dishang = Instantiate(Map_guanli.Get_Map_guanli.Npc[z], transform.position + Vector3.up * gd, Map_guanli.Get_Map_guanli.Npc[z].transform.rotation, transform);
        lubiao = dishang.GetComponent<LuBiao>();
    }
    /// <summary>
    /// 塔基生成
    /// </summary>
    /// <param name="z"></param>
    /// <param name="gd"></param>
    void TJ(int z, int gd)
    {
        // The old building is destroyed before the new one is made; callers pass only 1, 2, 4 or
        // 6, and each uses entry 0 of the matching prefab list.
        if (jianzhu != null)
        {
            Destroy(jianzhu.gameObject);
        }
        switch (z)
        {
            case 1:
                jianzhu = Instantiate(Map_guanli.Get_Map_guanli.jianzhu_1[0], transform.position + Vector3.up * gd, Map_guanli.Get_Map_guanli.jianzhu_1[0].transform.rotation, transform).GetComponent<JianZhu>();
                break;
            case 2:
                jianzhu = Instantiate(Map_guanli.Get_Map_guanli.jianzhu_2[0], transform.position + Vector3.up * gd, Map_guanli.Get_Map_guanli.jianzhu_2[0].transform.rotation, transform).GetComponent<JianZhu>();
                break;
            case 4:
                jianzhu = Instantiate(Map_guanli.Get_Map_guanli.jianzhu_4[0], transform.position + Vector3.up * gd, Map_guanli.Get_Map_guanli.jianzhu_4[0].transform.rotation, transform).GetComponent<JianZhu>();
                break;
            case 6:
                jianzhu = Instantiate(Map_guanli.Get_Map_guanli.jianzhu_6[0], transform.position + Vector3.up * gd, Map_guanli.Get_Map_guanli.jianzhu_6[0].transform.rotation, transform).GetComponent<JianZhu>();
                break;
        }
    }
    /// <summary>
    /// 框颜色
    /// </summary>
    /// <returns></returns>
    Color kuang_ys
    {
        // Editable tiles get a yellow frame and the rest gray.
        get
        {
            if (Is_Ctrl())
            {
                return Color.yellow;
            }
            return Color.gray;
        }
    }
    /// <summary>
    /// up处理
    /// </summary>
    public void MouseUp()
    {
        // Clicks are ignored when TD_static.IsUi() is true, when the tile is not editable, or when
        // its coordinate is in fengdian.
        if (TD_static.IsUi())
        {
            return;
        }
        if (!Is_Ctrl())
        {
            return;
        }
        if (Map_guanli.Get_Map_guanli.fengdian.Contains(zb_dipi))
        {
            return;
        }
        // If any tile is selected, including this one, the click only closes the window and clears
        // the selection; selecting a new tile takes another click.
        if (Map_guanli.Get_Map_guanli.JiaoDian!=null)
        {
            Map_guanli.Get_Map_guanli.WinOpenAndClose(false);
            Map_guanli.Get_Map_guanli.JiaoDian.Spr.gameObject.SetActive(false);
            Map_guanli.Get_Map_guanli.JiaoDian = null;
        }
        else
        {
            Map_guanli.Get_Map_guanli.JiaoDian = this;
            Spr.gameObject.SetActive(true);
            Map_guanli.Get_Map_guanli.WinOpenAndClose(true);
            //显示
            string Shul=string.Empty;
            switch (mod)
            {
                case MapMod.路障:
                    // The count in brackets is the manager's current total for that kind, e.g.
                    // Luzhang_now 3 gives "(3)".
                    Shul = "(" + Map_guanli.Get_Map_guanli.Luzhang_now + ")";
                    break;
                case MapMod.塔基1:
                    Shul = "(" + Map_guanli.Get_Map_guanli.Taji_1_now + ")";
                    break;
                case MapMod.塔基2:
                    Shul = "(" + Map_guanli.Get_Map_guanli.Taji_2_now + ")";
                    break;
                case MapMod.塔基4:
                    Shul = "(" + Map_guanli.Get_Map_guanli.Taji_4_now + ")";
                    break;
                case MapMod.塔基6:
                    Shul = "(" + Map_guanli.Get_Map_guanli.Taji_6_now + ")";
                    break;
            }
            // The title is the enum name plus that count, such as "路障(3)"; other modes show the
            // name alone.
            Map_guanli.Get_Map_guanli.UI.Biaoti.text = mod + Shul;
            Map_guanli.Get_Map_guanli.UI.Miaoshu.text = miaoshu(mod);
            button_xianshi();
        }
        // Set in both branches, so a click that closes the window also leaves this tile's frame
        // yellow.
        Spr.color = Color.yellow;
    }
    /// <summary>
    /// 建造按钮显示
    /// </summary>
    void button_xianshi()
    {
        // Each of buttons 0 to 4 shows the number left, total minus used; for example Luzhang 10
        // and Luzhang_now 4 show "6". The cost comes from money_jisuan. UI.Button needs at least
        // six entries.
        Map_guanli.Get_Map_guanli.UI.Button[0].shuliang.text = (Map_guanli.Get_Map_guanli.Luzhang - Map_guanli.Get_Map_guanli.Luzhang_now).ToString();
        Map_guanli.Get_Map_guanli.UI.Button[0].money.text = Map_guanli.Get_Map_guanli.money_jisuan(MapMod.路障).ToString();

        Map_guanli.Get_Map_guanli.UI.Button[1].shuliang.text = (Map_guanli.Get_Map_guanli.Taji_1 - Map_guanli.Get_Map_guanli.Taji_1_now).ToString();
        Map_guanli.Get_Map_guanli.UI.Button[1].money.text = Map_guanli.Get_Map_guanli.money_jisuan(MapMod.塔基1).ToString();

        Map_guanli.Get_Map_guanli.UI.Button[2].shuliang.text = (Map_guanli.Get_Map_guanli.Taji_2 - Map_guanli.Get_Map_guanli.Taji_2_now).ToString();
        Map_guanli.Get_Map_guanli.UI.Button[2].money.text = Map_guanli.Get_Map_guanli.money_jisuan(MapMod.塔基2).ToString();

        Map_guanli.Get_Map_guanli.UI.Button[3].shuliang.text = (Map_guanli.Get_Map_guanli.Taji_4 - Map_guanli.Get_Map_guanli.Taji_4_now).ToString();
        Map_guanli.Get_Map_guanli.UI.Button[3].money.text = Map_guanli.Get_Map_guanli.money_jisuan(MapMod.塔基4).ToString();

        Map_guanli.Get_Map_guanli.UI.Button[4].shuliang.text = (Map_guanli.Get_Map_guanli.Taji_6 - Map_guanli.Get_Map_guanli.Taji_6_now).ToString();
        Map_guanli.Get_Map_guanli.UI.Button[4].money.text = Map_guanli.Get_Map_guanli.money_jisuan(MapMod.塔基6).ToString();

        // Every button is hidden first. Road tiles then show the five build buttons, and a barrier
        // or tower base shows only button 5.
        for (int i = 0; i < Map_guanli.Get_Map_guanli.UI.Button.Length; i++)
        {
            Map_guanli.Get_Map_guanli.UI.Button[i].gameObject.SetActive(false);
        }
        switch (mod)
        {
            case MapMod.路面:
            case MapMod.路面_火:
            case MapMod.路面_水:
                Map_guanli.Get_Map_guanli.UI.Button[0].gameObject.SetActive(true);
                Map_guanli.Get_Map_guanli.UI.Button[1].gameObject.SetActive(true);
                Map_guanli.Get_Map_guanli.UI.Button[2].gameObject.SetActive(true);
                Map_guanli.Get_Map_guanli.UI.Button[3].gameObject.SetActive(true);
                Map_guanli.Get_Map_guanli.UI.Button[4].gameObject.SetActive(true);
                break;
            case MapMod.路障:
                Map_guanli.Get_Map_guanli.UI.Button[5].gameObject.SetActive(true);
                break;
            case MapMod.塔基1:
            case MapMod.塔基2:
            case MapMod.塔基4:
            case MapMod.塔基6:
                Map_guanli.Get_Map_guanli.UI.Button[5].gameObject.SetActive(true);
                break;
        }
    }
    //程序
    bool lubiao_cf(List<Map> list_m, Map m)
    {
        // Linear search by equality; true when m is already in the list.
        for (int i = 0; i < list_m.Count; i++)
        {
            if (list_m[i]==m)
            {
                return true;
            }
        }
        return false;
    }
}
