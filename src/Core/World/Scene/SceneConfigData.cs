/*
 * Camera and fog settings for a scene; SetCamera copies the camera-related fields onto a Unity
 * camera and does not apply the fog and ambient fields.
 */
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Load;
using UnityEngine;

namespace Assets.Scripts.Core.World.Scene
{
    public class SceneConfigData
    {
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public float nearClipPlane;
        public float farClipPlane;

        public int depth = -1;
        public float fieldOfView;
        public float orthographicSize;
        public bool orthographic;
        public Color backgroundColor;

        public Vector3 eulerAngles;
        public Vector3 position;

        public FogMode fogMode = FogMode.Exponential;
        public float fogStartDistance;
        public float fogEndDistance;
        public Color ambientLight;
        public Color fogColor;
        public float fogDensity;

        public bool fog = true;

        public static void SetCamera(UnityEngine.Camera target, SceneConfigData data)
        {
            // Returns without changing anything if either argument is null.
            if (data == null || target == null)
            {
                return;
            }

            target.depth = data.depth;
            target.clearFlags = data.clearFlags;
            target.nearClipPlane = data.nearClipPlane;
            target.farClipPlane = data.farClipPlane;
            target.orthographic = data.orthographic;

            // Only the projection in use is set: orthographicSize when orthographic, fieldOfView
            // otherwise.
            if (data.orthographic)
            {
                target.orthographicSize = data.orthographicSize;
            }
            else
            {
                target.fieldOfView = data.fieldOfView;
            }
            
            // A background color with r, g and b all zero, as in the default, leaves the camera's
            // color unchanged; alpha is not checked.
            if (data.backgroundColor.r > 0 || data.backgroundColor.g > 0 || data.backgroundColor.b > 0)
            {
                target.backgroundColor = data.backgroundColor;
            }

            // Zero vectors count as unset here, so a config cannot place the camera at the origin
            // or set its rotation to zero.
            if (data.eulerAngles != Vector3.zero)
            {
                target.transform.localEulerAngles = data.eulerAngles;
            }
            
            if (data.position != Vector3.zero)
            {
                target.transform.localPosition = data.position;
            }
        }
    }
}
