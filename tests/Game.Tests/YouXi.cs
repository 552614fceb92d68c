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
    static GameServer server;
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

    public void Dispose()
    {
        Player.Reset();
        game.GameUser.getInstance().callFuncWithParam("logout");
        Player.output = Console.WriteLine;
        foreach (string s in new[] { "TD_SERVER", "TD_PLATFORM", "TD_USER" }) Environment.SetEnvironmentVariable(s, null);
    }
}
