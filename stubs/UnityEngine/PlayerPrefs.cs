// Stand-in for the Unity engine: PlayerPrefs (in memory, saved as JSON to the file TD_PREFS names) and JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> store;

        static string File_ => Environment.GetEnvironmentVariable("TD_PREFS");

        static Dictionary<string, object> Store
        {
            get
            {
                if (store != null) return store;
                store = new Dictionary<string, object>();
                string f = File_;
                if (!string.IsNullOrEmpty(f) && File.Exists(f))
                    foreach (JProperty p in JObject.Parse(File.ReadAllText(f)).Properties())
                        store[p.Name] = p.Value.Type == JTokenType.Integer ? (object)(int)p.Value : p.Value.Type == JTokenType.Float ? (object)(float)p.Value : (string)p.Value;
                return store;
            }
        }

        /// <summary>
        /// Each change writes the whole store to the TD_PREFS file at once, whereas Unity writes
        /// preferences to disk on Save or when the application quits.
        /// </summary>
        static void Set(string key, object value) { Store[key] = value; Save(); }
        static T Get<T>(string key, T defaultValue) { object v; return Store.TryGetValue(key, out v) && v is T t ? t : defaultValue; }

        public static int GetInt(string key) => Get(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key) => Get(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static string GetString(string key) => Get(key, string.Empty);
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? string.Empty);
        public static bool HasKey(string key) => Store.ContainsKey(key);
        public static void DeleteKey(string key) { if (Store.Remove(key)) Save(); }
        public static void DeleteAll() { Store.Clear(); Save(); }

        public static void Save()
        {
            string f = File_;
            // Without TD_PREFS nothing is written, and values last only for the process.
            if (string.IsNullOrEmpty(f)) return;
            JObject o = new JObject();
            foreach (KeyValuePair<string, object> p in Store) o[p.Key] = JToken.FromObject(p.Value);
            File.WriteAllText(f, o.ToString());
        }

        // Player.Reset: forget what is in memory; the next access reads TD_PREFS again.
        internal static void Unload() { store = null; }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
        };

        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj, settings);

        // Unity's serializer's fields (public, or [SerializeField]); no properties; UnityEngine.Object fields are left alone.
        sealed class FieldResolver : DefaultContractResolver
        {
            static bool IsObject(Type t) => typeof(Object).IsAssignableFrom(t) || (Serial.ElementType(t) != null && IsObject(Serial.ElementType(t)));

            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> r = new List<MemberInfo>();
                foreach (FieldInfo f in Serial.Fields(objectType)) if (!IsObject(f.FieldType)) r.Add(f);
                return r;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                if (Serial.ElementType(p.PropertyType) != null) p.ObjectCreationHandling = ObjectCreationHandling.Replace;
                return p;
            }
        }
    }
}
