// Stand-in for the Unity engine: Application, device settings, sound, animation and rendering parts (they keep state, draw nothing), Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public static class Application
    {
        // TD_PLATFORM names the platform (default LinuxPlayer).
        public static RuntimePlatform platform
        {
            get
            {
                RuntimePlatform p;
                string v = Environment.GetEnvironmentVariable("TD_PLATFORM");
                return !string.IsNullOrEmpty(v) && Enum.TryParse(v, true, out p) ? p : RuntimePlatform.LinuxPlayer;
            }
        }
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Opens nothing, unlike Unity: the URL is only stored in Player.openedURL and passed on as
        /// a message to Player.output.
        /// </summary>
        public static void OpenURL(string url) { Player.openedURL = url; Player.output("OpenURL: " + url); }
        /// <summary>
        /// Does not end the program, unlike Unity; it only sets Player.quitRequested and reports
        /// the call.
        /// </summary>
        public static void Quit() { Player.quitRequested = true; Player.output("Quit"); }
    }

    public static class SystemInfo
    {
        public static readonly string deviceUniqueIdentifier = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1920 by 1080 in this stub, whereas Unity reports the current
        /// screen or window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1, SystemSetting = -2;
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() => level;
    }

    public class AssetBundle : Object
    {
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Plays no sound, and isPlaying stays true from then on, whereas in Unity it turns false
        /// once the clip has finished.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class Animation : Behaviour
    {
        public string playing { get; private set; }
        public bool isPlaying => playing != null;
        /// <summary>
        /// Both overloads always return true in this stub; Unity returns false when there is no
        /// animation to play.
        /// </summary>
        public bool Play() { playing = string.Empty; return true; }
        public bool Play(string animation) { playing = animation; return true; }
    }

    public class Animator : Behaviour
    {
        [SerializeField] float m_Speed = 1f;
        public float speed { get => m_Speed; set => m_Speed = value; }
    }

    public class Material : Object
    {
        [SerializeField] Color m_Color = Color.white;
        public Material() { }
        public Material(Material source) { m_Color = source.m_Color; name = source.name; }
        public Color color { get => m_Color; set => m_Color = value; }
    }

    // materials: the renderer's own copies of its shared materials, made at first use (as Unity does).
    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material[] m_Materials = { new Material() };
        bool instanced;
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public Material[] materials
        {
            get
            {
                if (!instanced) { m_Materials = Array.ConvertAll(m_Materials, m => m == null ? null : new Material(m)); instanced = true; }
                return m_Materials;
            }
            set { m_Materials = value ?? new Material[0]; instanced = true; }
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_FlipY;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
        public bool flipY { get => m_FlipY; set => m_FlipY = value; }
    }

    public class TextMesh : Component
    {
        [SerializeField] string m_Text = string.Empty;
        [SerializeField] Color m_Color = Color.white;
        public string text { get => m_Text; set => m_Text = value; }
        public Color color { get => m_Color; set => m_Color = value; }
    }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;
        public Mesh mesh { get => m_Mesh; set => m_Mesh = value; }
    }

    // The device side of Android: answers nothing and does nothing.
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public T GetStatic<T>(string fieldName) => typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) ? (T)(object)new AndroidJavaObject(fieldName) : default;
        public void Call(string methodName, params object[] args) { }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Android
{
    // Only Android asks; there the stand-in user grants a permission in the system dialog, which answers on the next frame.
    public struct Permission
    {
        public const string Microphone = "android.permission.RECORD_AUDIO";
        internal static readonly HashSet<string> granted = new HashSet<string>(), asked = new HashSet<string>();
        public static bool HasUserAuthorizedPermission(string permission) => Application.platform != RuntimePlatform.Android || granted.Contains(permission);
        public static void RequestUserPermission(string permission) { asked.Add(permission); }
        internal static void Answer() { granted.UnionWith(asked); asked.Clear(); }
    }
}
