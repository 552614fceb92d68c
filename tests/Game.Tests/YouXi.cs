using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test boots the game's own scene 0 on a fresh engine, with the settings it names, and sees its output.
public abstract class YouXi : IDisposable
{
    /// <summary>
    /// Shared by every test and never stopped; tests run one at a time (parallelization is off)
    /// because this, the environment variables and the game's statics are process-wide.
    /// </summary>
    protected static GameServer server;
    static string address;
    protected readonly List<string> shuchu = new List<string>();

    protected void Qidong(bool fuwuqi = true, string pingtai = null, string yonghu = null)
    {
        // The environment is set before Boot so the game sees this test's server, platform and
        // user; a null value removes the variable, so fuwuqi false boots with no server at all.
        Environment.SetEnvironmentVariable("TD_SERVER", fuwuqi ? Fuwuqi() : null);
        Environment.SetEnvironmentVariable("TD_PLATFORM", pingtai);
        Environment.SetEnvironmentVariable("TD_USER", yonghu);
        Player.Reset();
        // Everything the game prints during this test lands in shuchu; Dispose points it back at
        // the console.
        Player.output = shuchu.Add;
        // A fixed seed makes spawns and monster skills repeat from run to run, so tests can assert
        // exact counts and values.
        UnityEngine.Random.InitState(1);
        Player.Boot();
    }

    // Boots, keeps the save (if any) where the game keeps it for that account, and enters the menu, scene 1.
    protected void Caidan(GAMEDATASAVE cundang = null, string pingtai = null, string yonghu = null)
    {
        Qidong(true, pingtai, yonghu);
        // The save is written under the account name, or under "GAMEDATASAVE" when there is none,
        // after Boot and before the landing scene runs its frames.
        if (cundang != null) IOHelper.SetData(yonghu ?? "GAMEDATASAVE", cundang);
        Player.Frames(4);
        Zujian<landing>().button_go_game();
        // With an account named, the landing button is pressed a second time.
        if (yonghu != null) Zujian<landing>().button_go_game();
        Player.Frames(10);
    }

    // The server stand-in, in-process on a free port of 127.0.0.1.
    protected static string Fuwuqi()
    {
        if (server == null)
        {
            // Port 0 lets the OS pick a free port; the listener is stopped at once so GameServer
            // can bind that same port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // Server data is read from a "data" folder beside the test binaries.
            server = new GameServer(port, Path.Combine(AppContext.BaseDirectory, "data"));
            server.Start();
            // Built once and reused, so every later call returns this same address.
            address = "http://127.0.0.1:" + port;
        }
        return address;
    }

    // Starts the level shown on the page, waits for the battle scene.
    protected static void Kaishi(GuanKa guanka)
    {
        guanka.button_Start();
        // Waits while the menu (scene 1) is still active, capped at 200 frames so a start that
        // never leaves the menu cannot hang the test.
        for (int i = 0; i < 200 && SceneManager.GetActiveScene().buildIndex == 1; i++)
        {
            Player.Frame();
        }
        Player.Frames(5);
        // Errors logged while loading are dropped, so a test's Player.errors checks see only what
        // happens in the battle.
        Player.errors.Clear();
    }

    // A save with these stars on the easy level of a map.
    protected static GAMEDATASAVE Xingxing(int xing)
    {
        GAMEDATASAVE save = new GAMEDATASAVE();
        GK gk = new GK();
        gk.newgk(1);
        gk.xx[0] = xing;
        save.gk.Add(gk);
        return save;
    }

    // A finger on the map: press and release over this world point.
    protected static void Dian(Vector3 p)
    {
        // The world point goes through the main camera to a screen point; press and release fall
        // on separate frames so each is seen once.
        Input.mousePosition = Camera.main.WorldToScreenPoint(p);
        Input.Press(0);
        Player.Frame();
        Input.Release(0);
        Player.Frame();
    }

    protected static void Dian(float x, float z)
    {
        Dian(new Vector3(x, 0, z));
    }

    // Taps the foundation at this point and presses the tower's build button twice; the tower's panel opens.
    protected static TaData Jianzao(string ta, Vector3 p)
    {
        Dian(p);
        BUTTON_JIANZAO b = GameData.gamedata.gamectrl.UI_JIANZAO.transform.Find(ta).GetComponent<BUTTON_JIANZAO>();
        b.BUTTON();
        b.BUTTON();
        // One frame lets the upgrade panel take the new tower before its tadata is read.
        Player.Frame();
        return GameData.gamedata.gamectrl.UI_SHENGJI.tadata;
    }

    // A still target monster (靶子, 地) at this point of the battle.
    protected static GuaiData Guai(float x, float z)
    {
        GuaiData g = CHI.Get_CHI.Instantiate_GuaiData(0, GameData.gamedata.Guai[0], new Vector3(x, 0, z), Quaternion.identity);
        // A million HP keeps the target standing for the whole test.
        g.new_guai_shezhi(1000000, ShuXing.地, 0, 0, 0, 1, 1, "靶子", Vector3.one, 1, Guai_JiNeng_enum.无);
        return g;
    }

    protected static T Zujian<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    // Each test is a new install on a device the server has not seen.
    public void Dispose()
    {
        // Engine statics outlive the test, so everything a test may have changed is reset here by
        // hand.
        Player.Reset();
        // Only the blacklist and recharge records are emptied; the server itself stays up for the
        // next test.
        server?.heimingdan.Clear();
        server?.chongzhi.Clear();
        TD_static.GongJi = false;
        TD_static.pxb = null;
        TD_static.static_duoguai_nd = 0;
        TD_static.hy = new hy_data();
        GuangGao.IS_ads_load = GuangGao.IS_ads_ok = GuangGao.IS_ads_jiangli = false;
        game.GameUser.getInstance().callFuncWithParam("logout");
        Player.output = Console.WriteLine;
        foreach (string s in new[] { "TD_SERVER", "TD_PLATFORM", "TD_USER" }) Environment.SetEnvironmentVariable(s, null);
    }
}

// A battle entered as the player does: landing, the menu with a save, the level started from its page.
public abstract class ZhanDouYouXi : YouXi
{
    protected static GameData d { get { return GameData.gamedata; } }
    protected static GameChuguai chuguai { get { return d.gamechuguai; } }
    protected static Game_Victory v { get { return d.gamevictory; } }

    // Landing, then the menu with this save (stars of level 1 on easy, techs by name and level).
    protected GuanKa Caidan(int xing = 0, params (string, int)[] keji)
    {
        Qidong();
        Player.Frames(3);
        GAMEDATASAVE save = new GAMEDATASAVE();
        if (xing > 0)
        {
            GK gk = new GK();
            gk.newgk(2);
            gk.xx[0] = xing;
            // The recorded best wave of 12 is what the page shows as "历史最高（12）".
            gk.max_bo[0] = 12;
            save.gk.Add(gk);
        }
        foreach ((string name, int ji) in keji)
        {
            save.kejishu.Add(new keji { name = name, nowji = ji });
        }
        IOHelper.SetData("GAMEDATASAVE", save);
        Zujian<landing>().siyinbaohu.isOn = true;
        Player.Frames(2);
        Zujian<landing>().button_go_game();
        Player.Frames(2);
        return Zujian<GuanKa>();
    }

    protected static string Tishi()
    {
        // All top-bar texts joined with "|", so a test can look for any message with Contains.
        return string.Join("|", System.Array.ConvertAll(d.ui_top.GetComponentsInChildren<Text>(), t => t.text));
    }

    protected static List<GuaiData> Guai()
    {
        return new List<GuaiData>(CHI.Get_CHI.CHI_MapGuaidata.Values);
    }
}
