/*
 * A model name paired with its scale factor, read from the scale config.
 */
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Load;
using UnityEngine;

namespace Assets.Scripts.Core.World.Scene.Element{
    public class ModelScale
    {
        public string Name = string.Empty;
        public float Scale = 1.0f;
    }
}
