// Part of the stand-in for the Unity engine: the attributes scripts put on classes and fields.
using System;

namespace UnityEngine
{
    /// <summary>Makes a non-public field serialized (copied by Instantiate).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>Hides a field in the editor; no effect here.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    /// <summary>Runs a script in the editor; no effect here.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    /// <summary>The editor menu a script appears in; no effect here.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
