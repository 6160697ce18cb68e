// Part of the stand-in for the Unity engine: Camera (its settings only, nothing is drawn).

namespace UnityEngine
{
    /// <summary>What a camera clears before drawing.</summary>
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    /// <summary>A camera: its projection settings, kept (nothing is drawn).</summary>
    public class Camera : Behaviour
    {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }

        private float setAspect = -1f;

        /// <summary>Width over height: the target's (or the screen's) unless set.</summary>
        public float aspect
        {
            get
            {
                if (setAspect > 0f)
                {
                    return setAspect;
                }
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                return h == 0f ? 1f : w / h;
            }
            set { setAspect = value; }
        }
    }

    /// <summary>A texture a camera can draw into (size only).</summary>
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            texWidth = width;
            texHeight = height;
            this.depth = depth;
        }

        public int depth { get; set; }

        public void Release()
        {
        }
    }
}
