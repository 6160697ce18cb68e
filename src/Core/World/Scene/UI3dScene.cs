/*
 * 3D scene on the UI3dCamera that hides the face UI window layer while it is loaded and shows it
 * again on Clear.
 */
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.World.UI;

namespace Assets.Scripts.Core.World.Scene
{
	public class UI3dScene : Base3dScene
    {
        public UI3dScene()
        {
            SceneCamera = LayerManager.Instance.UI3dCamera;
        }

        public override void Clear()
        {
            base.Clear();

            // The camera is switched off when the scene is cleared and is not switched back on
            // here.
            if (SceneCamera != null)
            {
                SceneCamera.gameObject.SetActive(false);
            }
            
            FaceUIManager.Instance.Show((int)FaceUIManager.FaceUIShowBits.Wnd);

            // Clearing this scene also resets the main 3D scene's lighting and releases resources
            // through GameUtils.
            SceneManager.Instance.CurMain3DScene.ResetLight();
            GameUtils.ClearResource();
        }

        public override void LoadScene(string _name,   System.Action<UnityEngine.GameObject> callBack, bool isAsync = false) 
        {
            base.LoadScene(_name, callBack, isAsync);
            
            // The window layer is hidden right after base.LoadScene returns, and Clear shows it
            // again.
            FaceUIManager.Instance.Hide((int)FaceUIManager.FaceUIShowBits.Wnd);
            
        }
    }
}
