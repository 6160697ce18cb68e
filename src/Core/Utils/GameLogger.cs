using UnityEngine;

namespace Assets.Scripts.Core.Utils
{
    /// <summary>
    /// The game's log: every line goes to the engine's Debug log.
    /// </summary>
    public static class GameLogger
    {
        public static void Log(object message)
        {
            Debug.Log(message);
        }

        public static void LogWarning(object message)
        {
            Debug.LogWarning(message);
        }

        public static void LogError(object message)
        {
            Debug.LogError(message);
        }
    }
}
