// Part of the stand-in for the Unity engine: colliders (the UI's hit areas, kept as shapes).
namespace UnityEngine
{
    /// <summary>A hit shape on an object; off when not enabled.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>A box hit shape: centre and size in the object's space.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;
    }
}
