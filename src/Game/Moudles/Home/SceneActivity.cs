/*
 * A window that shows the pet panel and the activity panel only after the guide is finished. Both
 * panels are built from child nodes at init. CheckGuideFinish either shows them or deactivates the
 * window, and it runs on each show and on every Guide_Finish notification. The subscription is
 * removed on destroy.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
    class SceneActivity : UIWindow
    {

        public ContentPet contentPet;
        private ContentActivity contentActivity;

        public SceneActivity()
        {
            this.Load("Home/Scene_Activity");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            contentPet = new ContentPet(FindChild("BottomRight"));
            contentActivity = new ContentActivity(FindChild("TopRight"));

            NotificationManager.Instance.Subscribe("Guide_Finish",CheckGuideFinish);
        }


        protected override void OnShow()
        {
            base.OnShow();
            CheckGuideFinish();

        }

        /// <summary>
        /// The default null lets OnShow call this without a message.
        /// </summary>
        void CheckGuideFinish(MessageObject eb=null)
        {
            if (GuideManager.Singleton.FinishGuide)
            {
                IsActive = true;
                contentPet.Show();
                contentActivity.Show();
            }
            else
            {
                IsActive = false;
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
            contentPet.Hide();
            contentActivity.Hide();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            contentPet.Destroy();
            contentActivity.Destroy();
            NotificationManager.Instance.UnSubscribe("Guide_Finish",CheckGuideFinish);
        }
    }



}
