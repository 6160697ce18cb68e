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
        Clear = 12,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Exclaim = 33,
        DoubleQuote = 34,
        Hash = 35,
        Dollar = 36,
        Ampersand = 38,
        Quote = 39,
        LeftParen = 40,
        RightParen = 41,
        Asterisk = 42,
        Plus = 43,
        Comma = 44,
        Minus = 45,
        Period = 46,
        Slash = 47,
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
        Colon = 58,
        Semicolon = 59,
        Less = 60,
        Equals = 61,
        Greater = 62,
        Question = 63,
        At = 64,
        LeftBracket = 91,
        Backslash = 92,
        RightBracket = 93,
        Caret = 94,
        Underscore = 95,
        BackQuote = 96,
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
        Keypad0 = 256,
        Keypad1 = 257,
        Keypad2 = 258,
        Keypad3 = 259,
        Keypad4 = 260,
        Keypad5 = 261,
        Keypad6 = 262,
        Keypad7 = 263,
        Keypad8 = 264,
        Keypad9 = 265,
        KeypadPeriod = 266,
        KeypadDivide = 267,
        KeypadMultiply = 268,
        KeypadMinus = 269,
        KeypadPlus = 270,
        KeypadEnter = 271,
        KeypadEquals = 272,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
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
        Numlock = 300,
        CapsLock = 301,
        ScrollLock = 302,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        RightCommand = 309,
        LeftCommand = 310,
        Menu = 319,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325,
        Mouse3 = 326,
        Mouse4 = 327,
        Mouse5 = 328,
        Mouse6 = 329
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

        public static bool multiTouchEnabled { get; set; } = true;

        public static bool simulateMouseWithTouches { get; set; } = true;

        /// <summary>No touch screen here: touches are not fed.</summary>
        public static int touchCount
        {
            get { return 0; }
        }

        public static bool touchSupported
        {
            get { return false; }
        }

        public static bool mousePresent
        {
            get { return true; }
        }

        public static bool anyKey
        {
            get { return held.Count > 0; }
        }

        public static bool anyKeyDown
        {
            get { return down.Count > 0; }
        }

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

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        public static bool GetKey(string name)
        {
            return GetKey(ParseKey(name));
        }

        public static bool GetKeyDown(string name)
        {
            return GetKeyDown(ParseKey(name));
        }

        public static bool GetKeyUp(string name)
        {
            return GetKeyUp(ParseKey(name));
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return GetKeyUp(KeyCode.Mouse0 + button);
        }

        public static float GetAxis(string axisName)
        {
            float v;
            lock (sync)
            {
                return axes.TryGetValue(axisName, out v) ? v : 0f;
            }
        }

        public static float GetAxisRaw(string axisName)
        {
            return GetAxis(axisName);
        }

        public static bool GetButton(string buttonName)
        {
            return GetAxis(buttonName) != 0f;
        }

        private static KeyCode ParseKey(string name)
        {
            switch (name)
            {
                case "escape": return KeyCode.Escape;
                case "return": case "enter": return KeyCode.Return;
                case "space": return KeyCode.Space;
                case "backspace": return KeyCode.Backspace;
                case "tab": return KeyCode.Tab;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
            }
            if (name != null && name.Length == 1)
            {
                char c = char.ToLowerInvariant(name[0]);
                if ((c >= 'a' && c <= 'z') || (c >= '0' && c <= '9'))
                {
                    return (KeyCode)c;
                }
            }
            KeyCode k;
            return System.Enum.TryParse(name, true, out k) ? k : KeyCode.None;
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
