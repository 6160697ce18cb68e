namespace Assets.Scripts.Core.World.UI
{
    /// <summary>
    /// A view that the window, scene, face, top and tip managers open by id: they build it from
    /// its prefab, put it under its layer and show and hide it through the UIView life cycle.
    /// </summary>
    public class UIWindow : UIView
    {
        public UIWindow()
        {
        }

        /// <summary>
        /// Shows (or hides) the waiting overlay while the window waits for the server; it goes by
        /// itself after timeout seconds.
        /// </summary>
        protected void SetLoading(bool isLoading, float timeout)
        {
            if (isLoading)
            {
                SceneManager.Instance.ShowWaiting(timeout, waited => SceneManager.Instance.HideWaiting());
            }
            else
            {
                SceneManager.Instance.HideWaiting();
            }
        }
    }
}
