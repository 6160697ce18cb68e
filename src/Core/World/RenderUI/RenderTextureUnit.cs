using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Core.World.RenderUI
{
    /// <summary>
    /// A render texture with the camera that draws into it, kept by RenderTextureManager under a
    /// name.
    /// </summary>
    public class RenderTextureUnit
    {
        public string name { get; private set; }

        public RenderTexture texture { get; private set; }

        public Camera camera { get; private set; }

        /// <summary>
        /// Makes a texWidth x texHeight texture and an orthographic camera that sees cameraWidth x
        /// cameraHeight units and draws into it.
        /// </summary>
        public RenderTextureUnit(string name, int texWidth, int texHeight, float cameraWidth, float cameraHeight)
        {
            this.name = name;
            texture = new RenderTexture(texWidth, texHeight, 24);
            GameObject go = new GameObject("RenderCamera_" + name);
            camera = go.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = cameraHeight / 2f;
            camera.aspect = cameraHeight > 0f ? cameraWidth / cameraHeight : 1f;
            camera.targetTexture = texture;
        }

        /// <summary>
        /// Releases the texture and destroys the camera.
        /// </summary>
        public void Destroy()
        {
            if (camera != null)
            {
                camera.targetTexture = null;
                Object.Destroy(camera.gameObject);
                camera = null;
            }
            if (texture != null)
            {
                texture.Release();
                texture = null;
            }
        }
    }
}
