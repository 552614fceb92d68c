// Stand-in for the game's web server: the /KHD/... addresses the game calls, on 127.0.0.1.
// Saves, device bindings, leaderboards and the blacklist are kept in memory; files (config XML, announcements) come from data/.
// Recharge totals are 0 (unpaid) unless a test sets them in chongzhi. Gift codes come from data/LIBAO/codes.txt
// (code|gold|silver|double cards|triple cards|message|kind), answered encrypted as the game decrypts them; used ones are remembered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

public class GameServer
{
    readonly HttpListener listener = new HttpListener();
    readonly string data;
    readonly Dictionary<string, string[]> saves = new Dictionary<string, string[]>();// uid -> time, save
    readonly Dictionary<string, string> devices = new Dictionary<string, string>();// sbm -> uid
    public readonly HashSet<string> heimingdan = new HashSet<string>();// sbm reported for cheating
    readonly List<string[]> paihang = new List<string[]>();// map, nd, DG, uid, name, bo, sg
    readonly HashSet<string> yiyong = new HashSet<string>();// gift codes used
    public readonly Dictionary<string, int> chongzhi = new Dictionary<string, int>();// uid -> recharged gold

    public GameServer(int port, string data)
    {
        this.data = data;
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
    }

    public static void Main()
    {
        int port = int.Parse(Environment.GetEnvironmentVariable("TD_PORT") ?? "8080");
        new GameServer(port, Path.Combine(AppContext.BaseDirectory, "data")).Start();
        Console.WriteLine("game server stand-in on http://127.0.0.1:" + port);
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                lock (this) answer(c);
            }
        }) { IsBackground = true }.Start();
    }

    public void Stop() { listener.Close(); }

    void answer(HttpListenerContext c)
    {
        Dictionary<string, string> f = form(c.Request);
        string path = c.Request.Url.AbsolutePath;
        string reply = null;
        switch (path)
        {
            case "/KHD/gamesave.php":
                reply = gamesave(f);
                break;
            case "/KHD/onebiaojicz.php":
                devices[f["sbm"]] = f["uid"];
                reply = "OK";
                break;
            case "/KHD/HMD/":
                reply = heimingdan.Contains(f["sbm"]) ? "1" : "0";
                break;
            case "/KHD/HMD/hm.php":
                heimingdan.Add(f["sbm"]);
                Console.WriteLine("blacklisted " + f["sbm"] + " " + f["data"]);
                reply = "OK";
                break;
            case "/KHD/check_cz1.php":
            case "/KHD/huiyuan/hy.php":
                int jin;
                chongzhi.TryGetValue(f["uid"], out jin);
                reply = jin.ToString();
                break;
            case "/KHD/PHBSC.php":
                paihang.RemoveAll(r => r[0] == f["map"] && r[1] == f["nd"] && r[2] == f["DG"] && r[3] == f["uid"] && int.Parse(r[5]) <= int.Parse(f["bo"]));
                if (!paihang.Exists(r => r[0] == f["map"] && r[1] == f["nd"] && r[2] == f["DG"] && r[3] == f["uid"]))
                    paihang.Add(new[] { f["map"], f["nd"], f["DG"], f["uid"], f["mz"], f["bo"], f["sg"] });
                reply = "OK";
                break;
            case "/KHD/PHB.php":
            case "/KHD/PHB_DG.php":
                reply = bang(f["map"], f["nd"], f.ContainsKey("DuoGuai") ? f["DuoGuai"] : "0");
                break;
            case "/KHD/LIBAO/":
                reply = libao(f);
                break;
            default:
                string file = Path.Combine(data, path.Substring(Math.Min(5, path.Length)));
                if (path.StartsWith("/KHD/") && File.Exists(file)) reply = File.ReadAllText(file);
                break;
        }
        byte[] body = Encoding.UTF8.GetBytes(reply ?? "Not Found");
        c.Response.StatusCode = reply == null ? 404 : 200;
        c.Response.ContentType = "text/html; charset=utf-8";
        c.Response.OutputStream.Write(body, 0, body.Length);
        c.Response.Close();
    }

    // lei 1: when the uid's save was stored; 2: the save; 3: store it.
    string gamesave(Dictionary<string, string> f)
    {
        string[] save;
        saves.TryGetValue(f["uid"], out save);
        switch (f.GetValueOrDefault("lei"))
        {
            case "1": return save == null ? "null" : save[0];
            case "2": return save == null ? "null" : save[1];
            case "3":
                saves[f["uid"]] = new[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), f["save"] };
                Console.WriteLine("save of " + f["uid"] + " " + f["data"]);
                return "save_ok";
        }
        return "null";
    }

    // The best wave of each player on a map, difficulty and multi-monster level, highest first; lines joined by a literal \n.
    string bang(string map, string nd, string dg)
    {
        List<string[]> b = paihang.FindAll(r => r[0] == map && r[1] == nd && r[2] == dg);
        b.Sort((x, y) => int.Parse(y[5]) != int.Parse(x[5]) ? int.Parse(y[5]) - int.Parse(x[5]) : int.Parse(y[6]) - int.Parse(x[6]));
        List<string> lines = new List<string>();
        for (int i = 0; i < b.Count && i < 10; i++) lines.Add((i + 1) + ". " + b[i][4] + " 第" + b[i][5] + "波 击杀" + b[i][6]);
        return b.Count == 0 ? "暂无记录" : string.Join("\\n", lines);
    }

    // lei 1: the code's contents, or "null" when unknown or used; 2: mark it used.
    string libao(Dictionary<string, string> f)
    {
        if (f["lei"] == "2")
        {
            yiyong.Add(f["jhm"]);
            return "OK";
        }
        foreach (string line in File.ReadAllLines(Path.Combine(data, "LIBAO", "codes.txt")))
        {
            string[] d = line.Split('|');
            if (d[0] == f["jhm"] && !yiyong.Contains(d[0]))
            {
                using (Aes aes = Aes.Create())
                {
                    byte[] key = new byte[32];
                    byte[] k = Encoding.UTF8.GetBytes("YOUR_GIFT_CODE_KEY");
                    Array.Copy(k, key, Math.Min(k.Length, 32));
                    aes.Key = key;
                    aes.Mode = CipherMode.ECB;
                    byte[] b = Encoding.UTF8.GetBytes("ok|" + line.Substring(d[0].Length + 1));
                    return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(b, 0, b.Length));
                }
            }
        }
        return "null";
    }

    static Dictionary<string, string> form(HttpListenerRequest r)
    {
        Dictionary<string, string> f = new Dictionary<string, string>();
        string body = r.HasEntityBody ? new StreamReader(r.InputStream, Encoding.UTF8).ReadToEnd() : string.Empty;
        foreach (string query in new[] { r.Url.Query.TrimStart('?'), body })
        {
            foreach (string pair in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int i = pair.IndexOf('=');
                f[WebUtility.UrlDecode(i < 0 ? pair : pair.Substring(0, i))] = i < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(i + 1));
            }
        }
        return f;
    }
}
