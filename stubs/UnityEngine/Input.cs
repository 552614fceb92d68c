// Stand-in for the Unity engine: Input (mouse, keys, touches, axes as the host sets them), Touch, KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3], pressNext = new bool[3], releaseNext = new bool[3];
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysNext = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }
        // Stand-in: what EventSystem.IsPointerOverGameObject answers.
        public static bool overUI;

        /// <summary>
        /// Only buttons 0, 1 and 2 exist in this stub, and a higher index throws
        /// IndexOutOfRangeException; Unity also accepts its extra mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>
        /// An axis that was never set gives 0 in this stub, unlike Unity, which throws an
        /// ArgumentException for an axis name that is not defined in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];

        // Driver: the next frame sees ButtonDown, and the button is held until Release.
        public static void Press(int button) { pressNext[button] = true; }
        // Driver: the next frame sees ButtonUp.
        public static void Release(int button) { releaseNext[button] = true; }
        // Driver: GetKeyDown is true for the next frame only.
        public static void PressKey(KeyCode key) { keysNext.Add(key); }
        // Driver: an axis value that stays until changed.
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        // Driver: the touches of the next frame (mouseScrollDelta and touches last one frame).
        public static void SetTouches(params Touch[] next) { touches = next ?? new Touch[0]; }

        internal static void BeginFrame()
        {
            for (int b = 0; b < 3; b++)
            {
                down[b] = pressNext[b];
                up[b] = releaseNext[b];
                if (down[b]) held[b] = true;
                else if (up[b]) held[b] = false;
                pressNext[b] = releaseNext[b] = false;
            }
            keysDown.Clear();
            keysDown.UnionWith(keysNext);
            keysNext.Clear();
        }

        internal static void EndFrame()
        {
            for (int b = 0; b < 3; b++)
            {
                if (up[b]) held[b] = false;
                down[b] = up[b] = false;
            }
            keysDown.Clear();
            mouseScrollDelta = Vector2.zero;
            touches = new Touch[0];
        }

        internal static void Clear()
        {
            EndFrame();
            for (int b = 0; b < 3; b++) held[b] = pressNext[b] = releaseNext[b] = false;
            keysNext.Clear();
            axes.Clear();
            mousePosition = Vector3.zero;
            overUI = false;
        }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LeftShift = 304, LeftControl = 306, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2
    }
}
