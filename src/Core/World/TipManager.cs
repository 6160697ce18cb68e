using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.World.View;
using Assets.Scripts.Game.Moudles.Common;
using Assets.Scripts.Game.UI;

namespace Assets.Scripts.Core.World
{
    /// <summary>
    /// Alerts on the tip layer: the confirm dialog (TipGameAlert) and the result dialog
    /// (TipResultAlert). An alert asked for with id -1, and every result dialog, is a new dialog
    /// that is destroyed once closed; an alert with its own id (such as PREALERTID) is one dialog
    /// that a new request refills. Alerts never hide each other.
    /// </summary>
    public class TipManager : ViewNavigator
    {
        /// <summary>
        /// Id of the alert used while the game boots (app update prompt).
        /// </summary>
        public const int PREALERTID = 1;

        private const string GameAlertPrefab = "Common/GameAlert";
        private const string ResultAlertPrefab = "Common/GameAlert2";

        /// <summary>
        /// Ids given to one-off dialogs start here, above the fixed ids.
        /// </summary>
        private const int FirstTransientId = 1000;

        private int nextTransientId = FirstTransientId;
        private HashSet<int> transientIds = new HashSet<int>();

        public static TipManager Instance
        {
            get { return SingletonProvider<TipManager>.Instance; }
        }

        /// <summary>
        /// Opens a confirm dialog. callback gets true for the OK button and false for cancel;
        /// hasRefuse shows the cancel button; isExitGame shows the quit title.
        /// </summary>
        public void GameAlert(int id, string content, bool hasRefuse, Action<bool> callback, string labelOk, string labelCancle, string title = null, bool isExitGame = false)
        {
            AlertParams alertParams = new AlertParams(title, content, callback, hasRefuse, labelOk, labelCancle, false, isExitGame);
            if (id == -1)
            {
                id = NewTransientId(typeof(TipGameAlert), GameAlertPrefab);
            }
            else
            {
                RegistView(id, typeof(TipGameAlert), GameAlertPrefab, GameLayerType.TipLayer, false);
                // An open dialog is closed first, so it shows the new request from the start.
                if (IsActive(id))
                {
                    HideView(id, false, true);
                }
            }
            Open(id, alertParams);
        }

        /// <summary>
        /// Opens a result dialog: contents fill its text lines in order, icon names the item
        /// sprite (empty for none), hasCancel shows the second button.
        /// </summary>
        public void GameAlert2(List<string> contents, bool hasCancel, Action<bool> callback, string labelOk, string labelCancel, string icon)
        {
            int id = NewTransientId(typeof(TipResultAlert), ResultAlertPrefab);
            Open(id, new object[] { contents, callback, hasCancel, labelOk ?? string.Empty, labelCancel ?? string.Empty, icon ?? string.Empty });
        }

        /// <summary>
        /// Tells the player that loading failed; the retry button runs retry.
        /// </summary>
        public void OnFailReUpdate(Action retry)
        {
            GameAlert(-1, Lang.GetValue(MoudleName.preLoading, "networkError"), false, ok =>
            {
                if (retry != null)
                {
                    retry();
                }
            }, Lang.GetValue(MoudleName.preLoading, "retry"), null);
        }

        /// <summary>
        /// Destroys every dialog and forgets them.
        /// </summary>
        public void Reset()
        {
            foreach (ViewData viewData in ViewMap.Values)
            {
                IView view = viewData.Content as IView;
                if (view != null)
                {
                    view.Destroy();
                }
            }
            ViewMap.Clear();
            ActiveViews.Clear();
            InActiveViews.Clear();
            ExcludeViews.Clear();
            transientIds.Clear();
            nextTransientId = FirstTransientId;
        }

        /// <summary>
        /// A closed one-off dialog is destroyed and its id forgotten.
        /// </summary>
        protected override void OnViewClose(IView view)
        {
            base.OnViewClose(view);
            int id = view.ID;
            if (transientIds.Remove(id))
            {
                view.Destroy();
                ViewMap.Remove(id);
                InActiveViews.Remove(id);
            }
        }

        private int NewTransientId(Type type, string prefabName)
        {
            int id = nextTransientId++;
            transientIds.Add(id);
            RegistView(id, type, prefabName, GameLayerType.TipLayer, false);
            return id;
        }

        private void Open(int id, object data)
        {
            // Each dialog has a level of its own, so opening it hides no other dialog.
            ShowView(id, data, null, id);
        }
    }
}
