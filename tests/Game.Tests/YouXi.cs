using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test boots the game's own scene 0 on a fresh engine, with the settings it names, and sees its output.
public abstract class YouXi : IDisposable
{
    protected static GameServer server;
    static string address;
    protected readonly List<string> shuchu = new List<string>();

    protected void Qidong(bool fuwuqi = true, string pingtai = null, string yonghu = null)
    {
        Environment.SetEnvironmentVariable("TD_SERVER", fuwuqi ? Fuwuqi() : null);
        Environment.SetEnvironmentVariable("TD_PLATFORM", pingtai);
        Environment.SetEnvironmentVariable("TD_USER", yonghu);
        Player.Reset();
        Player.output = shuchu.Add;
        Player.Boot();
    }

    // Boots, keeps the save (if any) where the game keeps it for that account, and enters the menu, scene 1.
    protected void Caidan(GAMEDATASAVE cundang = null, string pingtai = null, string yonghu = null)
    {
        Qidong(true, pingtai, yonghu);
        if (cundang != null) IOHelper.SetData(yonghu ?? "GAMEDATASAVE", cundang);
        Player.Frames(4);
        Zujian<landing>().button_go_game();
        if (yonghu != null) Zujian<landing>().button_go_game();
        Player.Frames(10);
    }

    // The server stand-in, in-process on a free port of 127.0.0.1.
    protected static string Fuwuqi()
    {
        if (server == null)
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            server = new GameServer(port, Path.Combine(AppContext.BaseDirectory, "data"));
            server.Start();
            address = "http://127.0.0.1:" + port;
        }
        return address;
    }

    protected static T Zujian<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    // Each test is a new install on a device the server has not seen.
    public void Dispose()
    {
        Player.Reset();
        server?.heimingdan.Clear();
        server?.chongzhi.Clear();
        TD_static.GongJi = false;
        TD_static.pxb = null;
        TD_static.hy = new hy_data();
        GuangGao.IS_ads_load = GuangGao.IS_ads_ok = GuangGao.IS_ads_jiangli = false;
        game.GameUser.getInstance().callFuncWithParam("logout");
        Player.output = Console.WriteLine;
        foreach (string s in new[] { "TD_SERVER", "TD_PLATFORM", "TD_USER" }) Environment.SetEnvironmentVariable(s, null);
    }
}
