// Stand-in for the Unity engine: WWW and WWWForm over real HTTP (http:// goes to TD_SERVER when set), file:// reads a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW : IDisposable
    {
        /// <summary>
        /// Unity's WWW has no timeout, but here a request that takes longer than 15 seconds fails
        /// with the HttpClient's exception message as its error.
        /// </summary>
        static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(15) };
        readonly Task task;
        byte[] m_Bytes = new byte[0];
        string m_Error;

        public WWW(string url) { this.url = url; task = Task.Run(() => Fetch(null)); sent.Add(task); }
        public WWW(string url, WWWForm form) { this.url = url; task = Task.Run(() => Fetch(form)); sent.Add(task); }

        // Each request is answered by the end of the frame that sent it, so runs are repeatable.
        static readonly List<Task> sent = new List<Task>();
        internal static void Settle()
        {
            Task.WaitAll(sent.ToArray(), TimeSpan.FromSeconds(15));
            sent.Clear();
        }

        public string url { get; }
        public bool isDone => task.IsCompleted;
        public byte[] bytes { get { Wait(); return m_Bytes; } }
        public string text
        {
            get
            {
                Wait();
                string s = Encoding.UTF8.GetString(m_Bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }
        public string error { get { Wait(); return isDone ? m_Error : "Request timeout"; } }
        /// <summary>
        /// Unity's Dispose aborts a request that is still running and frees its data; here it does
        /// nothing, so the task keeps running and fills the object.
        /// </summary>
        public void Dispose() { }

        internal void Wait() { task.Wait(TimeSpan.FromSeconds(15)); }

        void Fetch(WWWForm form)
        {
            try
            {
                string u = url;
                if (u.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) { m_Bytes = File.ReadAllBytes(new Uri(u).LocalPath); return; }
                if (Path.IsPathRooted(u) && !u.Contains("://")) { m_Bytes = File.ReadAllBytes(u); return; }
                string server = Environment.GetEnvironmentVariable("TD_SERVER");
                if (!string.IsNullOrEmpty(server) && u.StartsWith("http://", StringComparison.OrdinalIgnoreCase)) u = server.TrimEnd('/') + new Uri(u).PathAndQuery;
                using (HttpResponseMessage r = form == null ? http.GetAsync(u).Result : http.PostAsync(u, new FormUrlEncodedContent(form.fields)).Result)
                {
                    m_Bytes = r.Content.ReadAsByteArrayAsync().Result;
                    if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                while (e is AggregateException && e.InnerException != null) e = e.InnerException;
                m_Error = e.Message;
            }
        }
    }
}

namespace UnityEngine.Networking
{
    // The scripts only import this namespace.
    internal static class NetworkingNamespace { }
}
