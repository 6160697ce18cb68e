// Part of the stand-in for the Unity engine: Input (keys, mouse, axes) fed by the player program.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Key codes (the engine's numbering).</summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        Delete = 127,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282,
        F2 = 283,
        F3 = 284,
        F4 = 285,
        F5 = 286,
        F6 = 287,
        F7 = 288,
        F8 = 289,
        F9 = 290,
        F10 = 291,
        F11 = 292,
        F12 = 293,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    /// <summary>
    /// Keyboard, mouse and axis state. Nothing is read from a device: the player program (or a test)
    /// presses keys with PressKey/SetKey and moves the mouse with SetMousePosition.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        private static readonly List<KeyCode> queuedPresses = new List<KeyCode>();
        private static readonly List<KeyCode> queuedReleases = new List<KeyCode>();
        private static readonly HashSet<KeyCode> oneFrame = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly object sync = new object();

        public static Vector3 mousePosition { get; private set; }

        public static Vector3 acceleration { get; private set; }

        /// <summary>Text typed this frame (fed with TypeText).</summary>
        public static string inputString { get; private set; } = string.Empty;

        private static string queuedText = string.Empty;

        // ---- feeding (player program and tests) ----

        /// <summary>Presses a key for one frame: down on the next frame, up on the frame after.</summary>
        public static void PressKey(KeyCode key)
        {
            lock (sync)
            {
                queuedPresses.Add(key);
                oneFrame.Add(key);
            }
        }

        /// <summary>Holds (true) or releases (false) a key from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            lock (sync)
            {
                if (pressed)
                {
                    queuedPresses.Add(key);
                }
                else
                {
                    queuedReleases.Add(key);
                }
            }
        }

        /// <summary>Feeds typed text to inputString on the next frame.</summary>
        public static void TypeText(string text)
        {
            lock (sync)
            {
                queuedText += text;
            }
        }

        public static void SetMousePosition(Vector3 position)
        {
            mousePosition = position;
        }

        public static void SetAcceleration(Vector3 value)
        {
            acceleration = value;
        }

        public static void SetAxis(string axisName, float value)
        {
            lock (sync)
            {
                axes[axisName] = value;
            }
        }

        // ---- reading ----

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        /// <summary>GetKey by the engine's key name ("left", "right", "up", "down", "a", "1", "escape", "return", "space" ...).</summary>
        public static bool GetKey(string name)
        {
            return GetKey(KeyByName(name));
        }

        private static KeyCode KeyByName(string name)
        {
            switch (name)
            {
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "escape": return KeyCode.Escape;
                case "return": return KeyCode.Return;
                case "enter": return KeyCode.KeypadEnter;
                case "space": return KeyCode.Space;
                case "backspace": return KeyCode.Backspace;
                case "tab": return KeyCode.Tab;
            }
            if (name != null && name.Length == 1 && char.IsLetter(name[0]))
            {
                return KeyCode.A + (char.ToLowerInvariant(name[0]) - 'a');
            }
            if (name != null && name.Length == 1 && char.IsDigit(name[0]))
            {
                return KeyCode.Alpha0 + (name[0] - '0');
            }
            // A name other than those listed above gives KeyCode.None, so GetKey(string) returns
            // false. Unity instead throws an ArgumentException for an unknown key name, and it
            // also accepts many names this stub does not, such as function keys and modifier keys.
            return KeyCode.None;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0 + button);
        }

        public static float GetAxis(string axisName)
        {
            float v;
            lock (sync)
            {
                // An axis never set with SetAxis reads as 0 here, whereas Unity throws an
                // ArgumentException for an axis that is not set up in its input manager.
                return axes.TryGetValue(axisName, out v) ? v : 0f;
            }
        }

        // ---- frame (EngineLoop) ----

        internal static void BeginFrame()
        {
            lock (sync)
            {
                down.Clear();
                foreach (KeyCode k in queuedPresses)
                {
                    if (held.Add(k))
                    {
                        down.Add(k);
                    }
                }
                queuedPresses.Clear();
                foreach (KeyCode k in queuedReleases)
                {
                    if (held.Remove(k))
                    {
                        up.Add(k);
                    }
                }
                queuedReleases.Clear();
                inputString = queuedText;
                queuedText = string.Empty;
            }
        }

        internal static void EndFrame()
        {
            lock (sync)
            {
                up.Clear();
                foreach (KeyCode k in down)
                {
                    if (oneFrame.Remove(k))
                    {
                        queuedReleases.Add(k);
                    }
                }
                down.Clear();
                inputString = string.Empty;
            }
        }

        internal static void ResetState()
        {
            lock (sync)
            {
                held.Clear();
                down.Clear();
                up.Clear();
                queuedPresses.Clear();
                queuedReleases.Clear();
                oneFrame.Clear();
                axes.Clear();
                queuedText = string.Empty;
                inputString = string.Empty;
                mousePosition = Vector3.zero;
                acceleration = Vector3.zero;
            }
        }
    }
}
