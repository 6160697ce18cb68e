// Stand-in for the IronSource (Supersonic) plug-in's event receiver: passes the ad events on to the game's notifications.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Receives the ad events and posts them to the game as notifications (the game's
/// NotificationManager, found by name since the game is built after this assembly). Events queued
/// with PostNextFrame go out on the following Update.
/// </summary>
public class SupersonicEvents : MonoBehaviour
{
    private const string NotificationManagerType = "Assets.Scripts.Core.Manager.NotificationManager";

    private readonly List<KeyValuePair<string, object>> pending = new List<KeyValuePair<string, object>>();

    private readonly List<KeyValuePair<string, object>> due = new List<KeyValuePair<string, object>>();

    /// <summary>
    /// Queues an event for the next frame.
    /// </summary>
    public void PostNextFrame(string name, object value)
    {
        pending.Add(new KeyValuePair<string, object>(name, value));
    }

    void Update()
    {
        // Events queued during this frame wait for the next one.
        if (due.Count > 0)
        {
            var now = new List<KeyValuePair<string, object>>(due);
            due.Clear();
            foreach (var item in now)
            {
                Post(item.Key, item.Value);
            }
        }
        due.AddRange(pending);
        pending.Clear();
    }

    /// <summary>
    /// Posts a notification to the game now: NotificationManager.Instance.Notify(name, value).
    /// </summary>
    public static void Post(string name, object value)
    {
        Debug.Log("[IronSource] event " + name);
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type type = assembly.GetType(NotificationManagerType, false);
            if (type == null)
            {
                continue;
            }
            PropertyInfo instance = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static);
            foreach (MethodInfo notify in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] parameters = notify.GetParameters();
                if (instance == null || notify.Name != "Notify" || parameters.Length != 2 || parameters[0].ParameterType != typeof(string))
                {
                    continue;
                }
                // Notify(string, object) or Notify(string, params object[]).
                object argument = parameters[1].ParameterType == typeof(object[]) ? new object[] { value } : value;
                notify.Invoke(instance.GetValue(null, null), new object[] { name, argument });
                return;
            }
        }
        Debug.LogWarning("[IronSource] no game notification manager for " + name);
    }
}
