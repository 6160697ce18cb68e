/*
 * NPC speech view with a text label and an NPC image. It is built either by loading the
 * "Guide/UINPCTalk" resource or around an existing GameObject.
 */
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Manager;

namespace Assets.Scripts.Game.Moudles.Guide
{
    class UINPCTalk : UIView
    {
        private UILabel contentLabel;
        private Image npcImage;

        public UINPCTalk()
        {
            Load("Guide/UINPCTalk");
            
        }

        public UINPCTalk(UnityEngine.GameObject obj)
        {
            ViewRoot = obj;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            contentLabel = this.FindChildComponent<UILabel>("Label_Talk");
            npcImage = this.FindChildComponent<Image>("Image_NPC");
        }

        /// <summary>
        /// Both setters use widgets found in OnInitComponents, so they work only after it has run.
        /// </summary>
        public void SetTalk(string talk)
        {
            contentLabel.text = talk;
        }

        public void SetNPCImage(string sourcePath)
        {
            npcImage.Source = sourcePath;
        }
    }
}
