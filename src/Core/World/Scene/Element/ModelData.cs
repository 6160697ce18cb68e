/*
 * Per-type model settings read from one model config line; ParseModelConfig sets every field, so
 * these defaults apply only to instances built elsewhere.
 */
using System;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Load;
using UnityEngine;

namespace Assets.Scripts.Core.World.Scene.Element{
    public class ModelData
    {
        public int Type;
        public int Rotation;
        public float Scale = 1.0f;
        public float Pos = 0.2f;
        public float Height = 1.0f;
        public float Offset = 0.0f;
        public float OffsetY = 0.0f;
        public float TextureScale = 1.0f;
    }
}
