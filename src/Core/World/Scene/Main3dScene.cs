/*
 * Main 3D scene whose camera is the layer manager's Main3dCamera.
 */
using UnityEngine;

namespace Assets.Scripts.Core.World.Scene
{
	public class Main3dScene : Base3dScene
    {
        public Main3dScene()
        {
            SceneCamera = LayerManager.Instance.Main3dCamera;
        }
    }
}
