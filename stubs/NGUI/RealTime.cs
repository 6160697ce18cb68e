// Part of the replacement for the NGUI widget kit: time that ignores the game's time scale.
using UnityEngine;

/// <summary>
/// Unscaled time as NGUI reads it: seconds since start and the length of the last frame, both
/// unaffected by Time.timeScale.
/// </summary>
public class RealTime
{
    /// <summary>Seconds since the start, unscaled.</summary>
    public static float time
    {
        get { return Time.realtimeSinceStartup; }
    }

    /// <summary>Length of the last frame in seconds, unscaled.</summary>
    public static float deltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}
