// Stands in for the Unity player (host): starts the scene's Main, runs its frames, and carries out the typed commands for screen and touch.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Assets.Scripts.Game;
using Facebook.Unity;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace UnityPlayer
{
    /// <summary>
    /// The player's part of a run, shared by the console program and in-process tests: Start makes
    /// the scene's root object with the game's Main component (Awake) and runs the first frame
    /// (Start); RunFrame/RunFrames advance game time 1/30 s a frame (paced to the wall clock while
    /// RealTime is on, so replies from the network threads arrive as in a real run); Run carries
    /// out one typed command and returns the text it prints; Screen reads what is shown.
    /// Commands: click, drag, type, key, wait, screen, quit (see Help).
    /// </summary>
    public class PlayerHost
    {
        /// <summary>Game time of one frame (30 frames a second).</summary>
        public const float FrameTime = 1f / 30f;

        /// <summary>Seconds within which a second click on the same object is also a double click (as NGUI).</summary>
        private const float DoubleClickTime = 0.35f;

        /// <summary>The commands, one a line, as Help prints them.</summary>
        public const string Help =
            "commands:\n" +
            "  click <object path or name>   press, release and click it (as a touch)\n" +
            "  drag <object> <dx> <dy>       press, drag by (dx, dy) and release\n" +
            "  type <object> <text>          select its input field, type the text, press Return\n" +
            "  key <KeyCode>                 press a key for one frame (e.g. key Escape)\n" +
            "  wait <seconds>                run the game for that long\n" +
            "  screen                        print what is shown\n" +
            "  quit                          end the run";

        private readonly Stopwatch clock = new Stopwatch();
        private double nextFrameAt;
        private volatile bool quitCommand;
        private GameObject selected;
        private GameObject lastClicked;
        private float lastClickTime = float.NegativeInfinity;

        /// <summary>Frames keep pace with the wall clock (default); off, they run as fast as they can.</summary>
        public bool RealTime { get; set; } = true;

        /// <summary>The scene's root object holding Main (null before Start).</summary>
        public GameObject MainObject { get; private set; }

        /// <summary>The game's Main component (null before Start).</summary>
        public Main Main { get; private set; }

        /// <summary>True once the game called Application.Quit or the quit command was given.</summary>
        public bool QuitRequested
        {
            get { return quitCommand || Application.QuitRequested; }
        }

        /// <summary>Ends the run as the quit command does (callable from any thread, e.g. on Ctrl+C); frames stop at once.</summary>
        public void RequestQuit()
        {
            quitCommand = true;
        }

        /// <summary>
        /// The Facebook user id the sign-in stand-in logs in as (empty: every Facebook login is
        /// cancelled). Same as FB.TestUserId.
        /// </summary>
        public string FacebookUserId
        {
            get { return FB.TestUserId; }
            set { FB.TestUserId = value ?? string.Empty; }
        }

        /// <summary>Makes the root object "Main" with the Main component (its Awake runs) and runs the first frame (its Start).</summary>
        public void Start()
        {
            if (MainObject != null)
            {
                return;
            }
            clock.Restart();
            nextFrameAt = 0;
            MainObject = new GameObject("Main");
            Main = MainObject.AddComponent<Main>();
            RunFrame();
        }

        /// <summary>Runs one frame of FrameTime game time (waiting for its turn on the wall clock while RealTime).</summary>
        public void RunFrame()
        {
            if (RealTime)
            {
                if (!clock.IsRunning)
                {
                    clock.Start();
                }
                double now = clock.Elapsed.TotalSeconds;
                if (nextFrameAt > now)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(nextFrameAt - now));
                }
                else if (now - nextFrameAt > 0.25)
                {
                    // Frames fell behind (slow frames or a pause): go on from now rather than rushing.
                    nextFrameAt = now;
                }
                nextFrameAt += FrameTime;
            }
            EngineLoop.RunFrame(FrameTime);
        }

        /// <summary>Runs frames for that many seconds of game time (at least one frame); stops early when the game quits.</summary>
        public void RunFrames(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                RunFrame();
            }
        }

        /// <summary>What is shown, as text (see ScreenReader).</summary>
        public string Screen()
        {
            return ScreenReader.Read();
        }

        /// <summary>
        /// Carries out one typed command line and returns what it prints (empty for none). Blank
        /// lines and lines starting with '#' do nothing.
        /// </summary>
        public string Run(string command)
        {
            string line = (command ?? string.Empty).Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                return string.Empty;
            }
            string verb = FirstWord(line, out string rest);
            try
            {
                switch (verb.ToLowerInvariant())
                {
                    case "click":
                        return Click(rest);
                    case "drag":
                        return Drag(rest);
                    case "type":
                        return Type(rest);
                    case "key":
                        return Key(rest);
                    case "wait":
                        return Wait(rest);
                    case "screen":
                        return Screen();
                    case "quit":
                    case "exit":
                        quitCommand = true;
                        return string.Empty;
                    case "help":
                        return Help;
                    default:
                        return "unknown command: " + verb + "\n" + Help;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return verb + " failed: " + e.Message;
            }
        }

        /// <summary>The end of the run: OnApplicationQuit to every script, then every object is destroyed (OnDisable, OnDestroy).</summary>
        public void Stop()
        {
            foreach (GameObject root in EngineLoop.Roots)
            {
                if (root != null && root.activeInHierarchy)
                {
                    root.BroadcastMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
                }
            }
            EngineLoop.Reset();
            MainObject = null;
            Main = null;
            selected = null;
            lastClicked = null;
        }

        // ---- commands ----

        /// <summary>
        /// click: the touch lands on the object (or the nearest parent listening to clicks, else to
        /// presses, as a touch on a button's label lands on the button); it gets OnPress(true), a frame later OnPress(false) and OnClick (and
        /// OnDoubleClick when it was clicked just before), as NGUI sends them.
        /// </summary>
        private string Click(string args)
        {
            string name = Unquote(args);
            GameObject go = FindOrNull(name, out string error);
            if (go == null)
            {
                return "click: " + error;
            }
            GameObject target = SceneQuery.TouchTarget(go, "OnClick", "OnPress");
            if (!SceneQuery.TakesTouches(target))
            {
                return "click: " + SceneQuery.PathOf(target) + " takes no touch (its hit area is switched off)";
            }
            bool listened = SceneQuery.Listens(target, "OnClick") || SceneQuery.Listens(target, "OnPress");
            string path = SceneQuery.PathOf(target);
            Select(target);
            Send(target, "OnPress", true);
            RunFrame();
            Send(target, "OnPress", false);
            Send(target, "OnClick", null);
            bool isDouble = ReferenceEquals(lastClicked, target) && Time.realtimeSinceStartup - lastClickTime <= DoubleClickTime;
            if (isDouble)
            {
                Send(target, "OnDoubleClick", null);
                lastClicked = null;
            }
            else
            {
                lastClicked = target;
                lastClickTime = Time.realtimeSinceStartup;
            }
            RunFrame();
            return "clicked " + path + (isDouble ? " (double click)" : string.Empty)
                + (listened ? string.Empty : " (nothing listens to it)");
        }

        /// <summary>
        /// drag: the touch lands on the object (or the nearest parent listening to drags, such as
        /// the scroll view item holding a UIDragScrollView, else to presses); it gets OnPress(true), OnDragStart, OnDrag(dx, dy), OnDragEnd and
        /// OnPress(false), one frame apart, and no click.
        /// </summary>
        private string Drag(string args)
        {
            string[] words = SplitWords(args);
            float dx;
            float dy;
            if (words.Length != 3 || !TryParseFloat(words[1], out dx) || !TryParseFloat(words[2], out dy))
            {
                return "usage: drag <object> <dx> <dy>";
            }
            GameObject go = FindOrNull(words[0], out string error);
            if (go == null)
            {
                return "drag: " + error;
            }
            GameObject target = SceneQuery.TouchTarget(go, "OnDrag", "OnPress");
            if (!SceneQuery.TakesTouches(target))
            {
                return "drag: " + SceneQuery.PathOf(target) + " takes no touch (its hit area is switched off)";
            }
            bool listened = SceneQuery.Listens(target, "OnDrag");
            string path = SceneQuery.PathOf(target);
            Select(target);
            Send(target, "OnPress", true);
            RunFrame();
            Send(target, "OnDragStart", null);
            Send(target, "OnDrag", new Vector2(dx, dy));
            RunFrame();
            Send(target, "OnDragEnd", null);
            Send(target, "OnPress", false);
            RunFrame();
            lastClicked = null;
            return "dragged " + path + " by (" + Format(dx) + ", " + Format(dy) + ")"
                + (listened ? string.Empty : " (nothing listens to drags on it)");
        }

        /// <summary>
        /// type: selects the input field on (or under) the object with OnSelect(true), types the
        /// text in place of what the field held (backspaces, then the characters, through the
        /// engine's typed-text input), and presses Return, which submits it.
        /// </summary>
        private string Type(string args)
        {
            string objectName = FirstWord(args, out string text);
            text = Unquote(text);
            if (objectName.Length == 0)
            {
                return "usage: type <object> <text>";
            }
            GameObject go = FindOrNull(Unquote(objectName), out string error);
            if (go == null)
            {
                return "type: " + error;
            }
            UIInput input = go.GetComponentInChildren<UIInput>();
            for (Transform t = go.transform.parent; input == null && t != null; t = t.parent)
            {
                input = SceneQuery.Own<UIInput>(t.gameObject);
            }
            if (input == null)
            {
                return "type: " + SceneQuery.PathOf(go) + " has no input field";
            }
            GameObject field = input.gameObject;
            string path = SceneQuery.PathOf(field);
            Select(field);
            RunFrame();
            string old = input.value ?? string.Empty;
            Input.TypeText(new string('\b', old.Length) + text);
            RunFrame();
            Input.PressKey(KeyCode.Return);
            RunFrame();
            RunFrame();
            return "typed \"" + text + "\" into " + path;
        }

        /// <summary>key: presses the key for one frame (down, then up on the next frame).</summary>
        private string Key(string args)
        {
            string name = args.Trim();
            KeyCode key;
            if (name.Length == 0 || !Enum.TryParse(name, true, out key) || key == KeyCode.None || int.TryParse(name, out int unused))
            {
                return "key: unknown KeyCode \"" + name + "\" (e.g. Escape, Return, Space, A)";
            }
            Input.PressKey(key);
            RunFrame();
            RunFrame();
            RunFrame();
            return "pressed " + key;
        }

        /// <summary>wait: runs the game for that many seconds of game time.</summary>
        private string Wait(string args)
        {
            float seconds;
            if (!TryParseFloat(args.Trim(), out seconds) || seconds < 0f)
            {
                return "usage: wait <seconds>";
            }
            RunFrames(seconds);
            return string.Empty;
        }

        // ---- helpers ----

        /// <summary>
        /// NGUI's selection: a touched object becomes the selected one; the one selected before
        /// gets OnSelect(false) and the new one OnSelect(true). A field is selected afresh each time.
        /// </summary>
        private void Select(GameObject go)
        {
            if (selected != null && selected.activeInHierarchy)
            {
                Send(selected, "OnSelect", false);
            }
            selected = go;
            Send(go, "OnSelect", true);
        }

        private static void Send(GameObject go, string message, object value)
        {
            if (go == null || !go.activeInHierarchy)
            {
                return;
            }
            if (value == null)
            {
                go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
            }
        }

        private static GameObject FindOrNull(string name, out string error)
        {
            error = null;
            if (string.IsNullOrEmpty(name))
            {
                error = "name an object (a path from a root, or a name)";
                return null;
            }
            GameObject go = SceneQuery.Find(name);
            if (go == null)
            {
                error = "no active object \"" + name + "\" (see screen)";
            }
            return go;
        }

        /// <summary>The first word (or "quoted words") of the text; rest gets what follows, trimmed.</summary>
        private static string FirstWord(string text, out string rest)
        {
            string t = (text ?? string.Empty).TrimStart();
            int end;
            if (t.StartsWith("\""))
            {
                end = t.IndexOf('"', 1);
                end = end < 0 ? t.Length : end + 1;
            }
            else
            {
                end = 0;
                while (end < t.Length && !char.IsWhiteSpace(t[end]))
                {
                    end++;
                }
            }
            rest = t.Substring(end).Trim();
            return t.Substring(0, end);
        }

        private static string[] SplitWords(string text)
        {
            List<string> words = new List<string>();
            string rest = text;
            while (true)
            {
                string word = FirstWord(rest, out rest);
                if (word.Length == 0)
                {
                    break;
                }
                words.Add(Unquote(word));
            }
            return words.ToArray();
        }

        private static string Unquote(string text)
        {
            string t = (text ?? string.Empty).Trim();
            if (t.Length >= 2 && t[0] == '"' && t[t.Length - 1] == '"')
            {
                return t.Substring(1, t.Length - 2);
            }
            return t;
        }

        private static bool TryParseFloat(string text, out float value)
        {
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private static string Format(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
