// Part of the stand-in for the Unity engine: Transform, the position and place in the hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Position, rotation and scale of a GameObject, and its parent and children.</summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        private Vector3 localPos = Vector3.zero;
        private Quaternion localRot = Quaternion.identity;
        private Vector3 localScl = Vector3.one;

        internal Transform()
        {
        }

        // ---- hierarchy ----

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentTransform != null)
                {
                    t = t.parentTransform;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        /// <summary>Moves this transform under p (null: to the root); OnEnable/OnDisable run if activity changes.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTransform)
            {
                return;
            }
            for (Transform t = p; t != null; t = t.parentTransform)
            {
                if (t == this)
                {
                    Debug.LogError("SetParent: a transform cannot be its own ancestor (" + name + ")");
                    return;
                }
            }
            Vector3 wPos = position;
            Quaternion wRot = rotation;
            Vector3 wScale = lossyScale;
            List<KeyValuePair<GameObject, bool>> before = Lifecycle.SnapshotActive(gameObject);
            SetParentSilently(p);
            if (worldPositionStays)
            {
                position = wPos;
                rotation = wRot;
                Vector3 ps = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
                localScale = new Vector3(Div(wScale.x, ps.x), Div(wScale.y, ps.y), Div(wScale.z, ps.z));
            }
            Lifecycle.ApplyActiveChanges(before);
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        /// <summary>Relinks without life calls or position keeping (used while building and cloning).</summary>
        internal void SetParentSilently(Transform p)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                EngineLoop.RemoveRoot(gameObject);
            }
            parentTransform = p;
            if (p != null)
            {
                p.children.Add(this);
            }
            else if (!gameObject.isAsset && !gameObject.destroyed)
            {
                EngineLoop.AddRoot(gameObject);
            }
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
            {
                throw new UnityException("Transform child out of bounds");
            }
            return children[index];
        }

        public void SetSiblingIndex(int index)
        {
            // A root transform is left where it is in this stub, unlike Unity, which reorders a
            // root object among the scene's root objects.
            if (parentTransform == null)
            {
                return;
            }
            List<Transform> list = parentTransform.children;
            list.Remove(this);
            index = Math.Max(0, Math.Min(index, list.Count));
            list.Insert(index, this);
        }

        /// <summary>
        /// Finds a child by name or by path "a/b/c" (inactive ones too). On a placeholder a missing
        /// child is made empty (itself a placeholder).
        /// </summary>
        public Transform Find(string n)
        {
            // A null name gives null in this stub, unlike Unity, whose Transform.Find throws
            // ArgumentNullException.
            if (n == null)
            {
                return null;
            }
            Transform cur = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                if (part == "..")
                {
                    next = cur.parentTransform;
                }
                else
                {
                    foreach (Transform c in cur.children)
                    {
                        if (c.name == part && !c.destroyed)
                        {
                            next = c;
                            break;
                        }
                    }
                }
                // Unity's Find gives null when no child has the name; in this stub a placeholder
                // instead builds the missing child, so on a placeholder every part other than ".."
                // is found, and the path goes on through new placeholders.
                if (next == null && part != ".." && cur.gameObject.isPlaceholder)
                {
                    next = cur.MakePlaceholderChild(part);
                }
                if (next == null)
                {
                    return null;
                }
                cur = next;
            }
            return cur;
        }

        public Transform FindChild(string n)
        {
            return Find(n);
        }

        private Transform MakePlaceholderChild(string childName)
        {
            GameObject go = new GameObject(childName);
            go.isPlaceholder = true;
            go.layer = gameObject.layer;
            List<KeyValuePair<GameObject, bool>> before = Lifecycle.SnapshotActive(go);
            go.transform.SetParentSilently(this);
            Lifecycle.ApplyActiveChanges(before);
            return go.transform;
        }

        public IEnumerator GetEnumerator()
        {
            // The children are copied to an array first, so children added, removed or moved
            // during a foreach do not change what it visits; Unity's enumerator instead reads the
            // live child list by index as it goes.
            return children.ToArray().GetEnumerator();
        }

        // ---- local values ----

        public Vector3 localPosition
        {
            get { return localPos; }
            set
            {
                localPos = value;
            }
        }

        public Quaternion localRotation
        {
            get { return localRot; }
            set
            {
                localRot = value;
            }
        }

        public Vector3 localScale
        {
            get { return localScl; }
            set
            {
                localScl = value;
            }
        }

        public Vector3 localEulerAngles
        {
            get { return localRot.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        // ---- world values ----

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get
            {
                if (parentTransform == null)
                {
                    return localScl;
                }
                return Vector3.Scale(parentTransform.lossyScale, localScl);
            }
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(localPos, localRot, localScl);
                return parentTransform == null ? local : parentTransform.localToWorldMatrix * local;
            }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get { return localToWorldMatrix.inverse; }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            return localToWorldMatrix.MultiplyPoint3x4(p);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            return worldToLocalMatrix.MultiplyPoint3x4(p);
        }

        /// <summary>Turns by the Euler angles (degrees) in the object's own space.</summary>
        public void Rotate(Vector3 eulers)
        {
            localRotation = localRot * Quaternion.Euler(eulers);
        }
    }

    /// <summary>An error raised by the engine.</summary>
    public class UnityException : Exception
    {
        public UnityException()
        {
        }

        public UnityException(string message) : base(message)
        {
        }
    }
}
