/*
 * Decides whether to open the five-star rating window, running the check on each SCEvaluation
 * notification and once at Init when the player data already holds evaluation state.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Template;
using System;

namespace Assets.Scripts.Game.Manager
{
    public class EvaluationManager
    {
        static EvaluationManager instance;
        public static EvaluationManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new EvaluationManager();
                }
                return instance;
            }
        }

        public void Init()
        {
            // Subscribes first and then checks at once if the data arrived before Init, so the
            // prompt is not missed either way.
            NotificationManager.Instance.Subscribe("SCEvaluation", SCEvaluation);
            if (PlayerModelLocator.Instance.fiveStarData != null)
            {
                SCEvaluation(null);
           }
        }

        /// <summary>
        /// Reads the stored fiveStarData rather than the message payload, which is why Init can
        /// pass null.
        /// </summary>
        void SCEvaluation(MessageObject eb = null)
        {
            if (GuideManager.Singleton.IsRuning)
            {
                return;
            }
            SCEvaluation sCEvaluation = PlayerModelLocator.Instance.fiveStarData;


            bool hasCommite= sCEvaluation.flag;
            // openState holds the IsFuncClose result, so the window opens only when this is false.
            bool openState = FuncOpenManager.Singleton.IsFuncClose((int)FuncIndex.five_star);

            GameLogger.Log("fiveStarUrl" + AppManager.Instance.RemoteVersion.AppVersion.fiveStarUrl+ "openstate=" + openState);
            //判断通关财富值
            if (!openState&&!hasCommite && PlayerModelLocator.Instance.starNum >= GetEvaluationTemplate().star)
            {
                WindowManager.ToggleView((int)WindowEnum.WindowFiveStar, null);
            }
        }

        public Evaluation evaluation
        {
            get { return TemplateManager.GetTemplate<Evaluation>(); }
        }

        /// <summary>
        /// Uses only the first template; returns null when the list is empty.
        /// </summary>
        public EvaluationTemplate GetEvaluationTemplate() { 
            if(evaluation.evaluationTemplate.Count>0)
            {
                return evaluation.evaluationTemplate[0];
            }
            return null;
        }
    }
}
