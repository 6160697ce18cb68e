// Part of the stand-in for the Unity engine: colliders (shapes kept for the UI's hit areas).
namespace UnityEngine
{
    /// <summary>A hit shape on an object.</summary>
    public class Collider : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public bool isTrigger { get; set; }

        /// <summary>The world box of the shape.</summary>
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    /// <summary>A box hit shape: centre and size in the object's space.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                return new Bounds(transform.TransformPoint(center), new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)));
            }
        }
    }
}
