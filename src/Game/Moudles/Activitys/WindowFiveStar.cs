/*
 * Asks the player to rate the app, showing the coin reward from the evaluation template. OK opens
 * the store link taken from the remote version info, reports flag 1 with CSEvaluation and hides
 * the window. Close and Pass both hide the window and report flag 0.
 */
using System;
using UnityEngine;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Net;

namespace Assets.Scripts.Game.Moudles.Activitys
{
    internal class WindowFiveStar : Core.World.UI.UIWindow
    {
        private UILabel label_Title;
        private UILabel label_PriseDes;
        private UILabel label_Pass;
        private UILabel label_OK;
        private UILabel label_CoinCount;

        public WindowFiveStar()
            : base()
        {

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            this.label_Title = FindChildComponent<UILabel>("Label_PriseTitle");
            this.label_Title.text = Lang.GetValue(MoudleName.activity, "niceEvaluateTitle");
            this.label_PriseDes = FindChildComponent<UILabel>("Label_PriseDes");
            this.label_PriseDes.text = Lang.GetValue(MoudleName.activity, "iReward");
            this.label_Pass = FindChildComponent<UILabel>("Label_Pass");
            this.label_Pass.text = "PASS";
            this.label_OK = FindChildComponent<UILabel>("Label_Ok");
            this.label_OK.text = "OK";
            this.label_CoinCount = FindChildComponent<UILabel>("Label_CoinCount");


            AddChildMouseClickEvent("IconButton_Ok", OnOK);
            AddChildMouseClickEvent("IconButton_Close", OnClose);
            AddChildMouseClickEvent("IconButton_Pass", OnClose);
        }

        protected override void OnShow()
        {
            base.OnShow();

            InitData();
        }

        /// <summary>
        /// The coin count is read again on each show. If there is no template, the label keeps
        /// whatever text it had.
        /// </summary>
        private void InitData()
        {
            EvaluationTemplate evaluationTemplate = EvaluationManager.Singleton.GetEvaluationTemplate();
            if (evaluationTemplate == null)
            {
                return;
            }

            int count = evaluationTemplate.coinCount;
            this.label_CoinCount.text = count.ToString();
        }

        /// <summary>
        /// The link comes from the remote version data held by AppManager, so that data must be
        /// loaded before OK is pressed.
        /// </summary>
        private void OnOK(object sender, System.EventArgs e)
        {
            string appDownLoadUrl = AppManager.Instance.RemoteVersion.AppVersion.fiveStarUrl;
            Application.OpenURL(appDownLoadUrl);
            CSEvaluation cs = new CSEvaluation();
            cs.flag = 1;
            NetManager.SendMessage(cs);
            Hide();
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            this.Hide();
            CSEvaluation cs = new CSEvaluation();
            cs.flag = 0;
            NetManager.SendMessage(cs);
        }
    }
}
