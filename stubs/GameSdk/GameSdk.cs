// Stand-in for the phone SDK (namespace game): sign-in logs in the user of TD_USER, billing answers unpaid,
// ads report a loaded ad and its reward (and the next ad loaded after one has played), analytics print what they are given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace game
{
    public class GameParam
    {
        readonly object value;
        public GameParam(int value) { this.value = value; }
        public GameParam(string value) { this.value = value; }
        public GameParam(Dictionary<string, string> value) { this.value = value; }
        public override string ToString()
        {
            Dictionary<string, string> d = value as Dictionary<string, string>;
            return d == null ? Convert.ToString(value) : "{" + string.Join(",", d.Select(p => p.Key + "=" + p.Value)) + "}";
        }
    }

    // What every SDK part has: a listener that gets its messages the way the native SDK sends them.
    public abstract class SdkPart
    {
        MonoBehaviour listener;
        string method;
        public void setListener(MonoBehaviour listener, string method) { this.listener = listener; this.method = method; }
        protected void report(int code, string msg)
        {
            if (listener != null) listener.SendMessage(method, "{code:'" + code + "',msg:'" + msg + "'}");
        }
        protected static void log(string what) { Debug.Log("[SDK] " + what); }
        public virtual bool isFunctionSupported(string name) { return false; }
        public void callFuncWithParam(string name) { call(name, null); }
        public void callFuncWithParam(string name, GameParam param) { call(name, param == null ? null : new List<GameParam> { param }); }
        public void callFuncWithParam(string name, List<GameParam> param) { call(name, param); }
        protected virtual void call(string name, List<GameParam> param)
        {
            log(GetType().Name + " " + name + (param == null ? string.Empty : " " + string.Join(",", param)) + (isFunctionSupported(name) ? string.Empty : " (unsupported)"));
        }
    }

    public class Game
    {
        static readonly Game instance = new Game();
        public static Game getInstance() { return instance; }
        public void init(string gameId, string appKey, string privateKey, string serverUrl) { Debug.Log("[SDK] init " + gameId); }
        public void release() { Debug.Log("[SDK] release"); }
        public bool isUserPluginExist() { return true; }
        public string getChannelId() { return "111548"; }
        public string getCustomParam() { return string.Empty; }
    }

    public class GameUser : SdkPart
    {
        static readonly GameUser instance = new GameUser();
        public static GameUser getInstance() { return instance; }
        string uid;
        public bool isLogined() { return uid != null; }
        public string getUserID() { return uid ?? string.Empty; }
        public override bool isFunctionSupported(string name) { return name == "logout" || name == "showToolBar" || name == "submitLoginGameRole"; }
        // The login page: the user of TD_USER signs in (code 0), or, already signed in, switches to it (code 2);
        // without one the user cancels the page (code 6).
        public void login(Dictionary<string, string> data)
        {
            string user = Environment.GetEnvironmentVariable("TD_USER");
            if (string.IsNullOrEmpty(user))
            {
                log("login cancelled");
                report(6, string.Empty);
                return;
            }
            int code = isLogined() ? 2 : 0;
            uid = user;
            log("login " + uid);
            report(code, "{uid=" + uid + ",sessionID=" + Guid.NewGuid().ToString("N") + ",username=" + uid + ",isSuc=true}");
        }
        protected override void call(string name, List<GameParam> param)
        {
            base.call(name, param);
            if (name == "logout" && isLogined())
            {
                uid = null;
                report(8, string.Empty);
            }
        }
    }

    // Billing: nothing is paid and nothing is supported.
    public class GameIAP : SdkPart
    {
        static readonly GameIAP instance = new GameIAP();
        public static GameIAP getInstance() { return instance; }
        public bool isFunctionSupported(string name, string pluginId) { return false; }
        public void callFuncWithParam(string name, List<GameParam> param, string pluginId) { call(name, param); }
    }

    public class GameAds : SdkPart
    {
        static readonly GameAds instance = new GameAds();
        public static GameAds getInstance() { return instance; }
        bool loaded;
        public override bool isFunctionSupported(string name) { return name == "preloadAd" || name == "showAd" || name == "couldShowAd"; }
        public bool callBoolFuncWithParam(string name, GameParam param) { return name == "couldShowAd" && loaded; }
        protected override void call(string name, List<GameParam> param)
        {
            base.call(name, param);
            if (name == "preloadAd")
            {
                loaded = true;
                report(40001, "ad loaded");
            }
            else if (name == "showAd" && loaded)
            {
                report(40004, "ad finished");
                report(40005, "reward");
                report(40001, "ad loaded");// the next ad is ready
            }
        }
    }

    public class GameAnalytics : SdkPart
    {
        static readonly GameAnalytics instance = new GameAnalytics();
        public static GameAnalytics getInstance() { return instance; }
        public override bool isFunctionSupported(string name) { return true; }
        public void logEvent(string name, Dictionary<string, string> data)
        {
            log("event " + name + " " + string.Join(",", data.Select(p => p.Key + "=" + p.Value)));
        }
    }

    public static class GameUtil
    {
        // Parses the SDK's messages, e.g. {code:'0',msg:'{uid=1,isSuc=true}'}, into key and value.
        public static Dictionary<string, string> stringToDictionary(string text)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string s = text.Trim();
            if (s.StartsWith("{") && s.EndsWith("}")) s = s.Substring(1, s.Length - 2);
            int i = 0;
            while (i < s.Length)
            {
                int colon = s.IndexOf(':', i);
                if (colon < 0) break;
                string key = s.Substring(i, colon - i).Trim().Trim('\'', '"');
                i = colon + 1;
                StringBuilder value = new StringBuilder();
                char quote = i < s.Length && (s[i] == '\'' || s[i] == '"') ? s[i] : '\0';
                if (quote != '\0')
                {
                    int end = s.IndexOf(quote, i + 1);
                    if (end < 0) end = s.Length;
                    value.Append(s, i + 1, end - i - 1);
                    i = end + 1;
                }
                else
                {
                    int depth = 0;
                    for (; i < s.Length && (s[i] != ',' || depth > 0); i++)
                    {
                        if (s[i] == '{') depth++;
                        if (s[i] == '}') depth--;
                        value.Append(s[i]);
                    }
                }
                while (i < s.Length && s[i] != ',') i++;
                i++;
                dic[key] = value.ToString().Trim();
            }
            return dic;
        }
    }
}
