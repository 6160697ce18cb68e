using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// Makes the particle effects under this object follow a scale: Make sets every direct child
    /// to its own first-seen scale times scale, so effects keep their size relative to a scaled
    /// view however often Make runs.
    /// </summary>
    public class ParticleScale : MonoBehaviour
    {
        public float scale = 1f;

        private readonly Dictionary<Transform, Vector3> mOriginalScales = new Dictionary<Transform, Vector3>();

        public void Make()
        {
            // Effects destroyed since the last call are forgotten.
            List<Transform> gone = new List<Transform>();
            foreach (Transform known in mOriginalScales.Keys)
            {
                if (known == null)
                {
                    gone.Add(known);
                }
            }
            for (int i = 0; i < gone.Count; i++)
            {
                mOriginalScales.Remove(gone[i]);
            }

            Transform root = transform;
            for (int i = 0; i < root.childCount; i++)
            {
                Transform child = root.GetChild(i);
                Vector3 original;
                if (!mOriginalScales.TryGetValue(child, out original))
                {
                    original = child.localScale;
                    mOriginalScales[child] = original;
                }
                child.localScale = original * scale;
            }
        }
    }
}
