// Part of the stand-in for the Unity engine: immediate-mode GUI (nothing is drawn or clicked here).
namespace UnityEngine
{
    /// <summary>Kinds of GUI events.</summary>
    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseMove = 2,
        MouseDrag = 3,
        KeyDown = 4,
        KeyUp = 5,
        ScrollWheel = 6,
        Repaint = 7,
        Layout = 8,
        Ignore = 11,
        Used = 12
    }

    /// <summary>The GUI event being handled in OnGUI: here always a Layout pass.</summary>
    public sealed class Event
    {
        private static readonly Event layoutEvent = new Event();

        public static Event current
        {
            get { return layoutEvent; }
        }

        public EventType type
        {
            get { return EventType.Layout; }
        }
    }

    /// <summary>Automatic-layout GUI controls: nothing is shown, so no button is ever clicked.</summary>
    public static class GUILayout
    {
        public static bool Button(string text)
        {
            return false;
        }
    }
}
