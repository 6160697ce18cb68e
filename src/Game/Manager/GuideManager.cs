/*
 * Runs a newbie tutorial: it loads guide templates, drops the ones already finished, and either
 * resumes the saved guide and step or starts the first pending guide whose trigger matches the
 * player's stars, wheel spins or map. It then runs that guide's step ids one at a time, creating a
 * TutorialStep for each, and reports each step and each finished guide to the server. Separately,
 * whenever a window is shown or hidden, it places one non-forced pointer hint on the wheel, island
 * or building UI, chosen from energy, gold and building levels. Init must run before Start, and
 * both before CheckGuide, because they fill taskTemplates and currentSteps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Moudles.Guide;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI.Event;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Moudles.Home.HomeState;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Message.ModelLocator;

namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// Reached through Singleton, which creates the one instance on first access; all guide
    /// progress lives in this instance's fields.
    /// </summary>
    class GuideManager
    {
        #region 指引完成监听
        /// <summary>
        /// Notification names; GUIDE_FINISH is posted through NotificationManager at the end of
        /// CompleteGuide.
        /// </summary>
        public const string GUIDE_MESSAGE="Guide_Message";
        public const string GUIDE_FINISH="Guide_Finish";
        #endregion

        #region 单例
        static GuideManager instance;
        public static GuideManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new GuideManager();
                }
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// When false, Start, CheckGuide and the three hint checks return at once, and FinishGuide
        /// reports true.
        /// </summary>
        public bool IsOpenGuide = true;
        /// <summary>
        /// Read only by KaiGuaBuild, which does nothing unless this is true.
        /// </summary>
        public bool IsKaiKua = false;

        #region 指引模板数据
        /// <summary>
        /// Guides still pending: a copy of the newbie templates made in Init, with entries removed
        /// in Init for guides already finished and in CompleteGuide for the guide just ended.
        /// </summary>
        List<NewbieTemplate> taskTemplates;
        /// <summary>
        /// Queue of step ids for the active guide, where index 0 is the next step to run;
        /// RunNextStep pops from the front, and an empty queue or a leading 0 ends the guide.
        /// </summary>
        List<int> currentSteps;
        /// <summary>
        /// For both ids, 0 means no guide or no step.
        /// </summary>
        int currentGuideId;
        int currentStepId;
        /// <summary>
        /// Incremented only in CheckGuide, which copies each new value into GuideModelLocator.
        /// </summary>
        int wheelRotateCount = 0;
        /// <summary>
        /// Number of steps taken from an otherSteps field and pushed in front of the queue; they
        /// are not reported. RunNextStep decrements it and only sends CSNewbieFinishStep once it is
        /// below zero. Example: with otherSteps "7|8" the count is 2, the next two runs bring it to
        /// 1 and 0 without a report, and the third run reaches -1 and sends one. It keeps falling
        /// after that, so every later step is reported.
        /// </summary>
        int extraStepCount = 0;
        public TutorialStep currentStep;
        /// <summary>
        /// Fetched from TemplateManager on every access instead of being kept in a field.
        /// </summary>
        Newbie newbie
        {
            get { return TemplateManager.GetTemplate<Newbie>(); }
        }
        Dialogue dialogue {
            get { return TemplateManager.GetTemplate<Dialogue>(); }
        }
        public List<OpenAnimTemplate> OpenAnimTemplates
        {
            get
            {
                return newbie.openTmpls;
            }
        }
        /// <summary>
        /// Linear search by id; returns null when no template matches, and the same holds for the
        /// three lookups below.
        /// </summary>
        public NewbieTemplate GetNewbieTemplate(int id)
        {
            foreach (NewbieTemplate tmpl in newbie.newbieTmpls)
            {
                if (tmpl.id == id)
                {
                    return tmpl;
                }
            }
            return null;
        }
        public NewbieStepTemplate GetNewbieStepTemplate(int stepId)
        {
            foreach (NewbieStepTemplate tmpl in newbie.stepTmpls)
            {
                if (tmpl.id == stepId)
                {
                    return tmpl;
                }
            }
            return null;
        }
        public DialogueTemplate GetDialogueTemplate(int id)
        {
            foreach (DialogueTemplate tmpl in dialogue.dialogueTmpls)
            {
                if (tmpl.id == id)
                {
                    return tmpl;
                }
            }
            return null;
        }
        public DialogueStepTemplate GetDialogueStepTemplate(int stepId)
        {
            foreach (DialogueStepTemplate tmpl in dialogue.stepTmpls)
            {
                if (tmpl.id == stepId)
                {
                    return tmpl;
                }
            }
            return null;
        }
        /// <summary>
        /// True only when guides are enabled and the saved model holds neither a guide id nor a
        /// step id, that is when nothing has been started yet.
        /// </summary>
        public bool PlayOpenAnim{
            get{
                if (IsOpenGuide && GuideModelLocator.Singleton.currentGuideId==0 && GuideModelLocator.Singleton.currentSteepId==0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Set true by RunNextStep and false by Init and CompleteGuide; OpenStageLock and the hint
        /// checks do nothing while it is true.
        /// </summary>
        public bool IsRuning{get;set;}

        /// <summary>
        /// True when no guide is pending, guides are off, or mapId is 3 or more. Otherwise it is
        /// true only when no pending guide uses the wheel-result trigger, so pending star or
        /// new-map guides do not count here.
        /// </summary>
        public bool FinishGuide
        {
            get
            {
                if (taskTemplates == null || taskTemplates.Count == 0 || !IsOpenGuide || PlayerModelLocator.Instance.mapId >= 3)
                {
                    return true;
                }
                foreach (NewbieTemplate temp in taskTemplates)
                {
                    if (temp.triggerType == (int)GuideTrigger.Trigger_WheelResult)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Stored per role in PlayerPrefs under the key plus roleId as 1 or 0; an unset key reads
        /// as 0, which is false.
        /// </summary>
        private bool WasFinishFirstBuild
        {
            get
            {
                return PlayerPrefs.GetInt(buildFirstRemindKey + PlayerModelLocator.Instance.roleId, 0) == 1;
            }
            set
            {
                PlayerPrefs.SetInt(buildFirstRemindKey + PlayerModelLocator.Instance.roleId, value ? 1 : 0);
            }
        }

        private bool WasFinishSecondBuild
        {
            get
            {
                return PlayerPrefs.GetInt(buildSecondRemindKey + PlayerModelLocator.Instance.roleId, 0) == 1;
            }
            set
            {
                PlayerPrefs.SetInt(buildSecondRemindKey + PlayerModelLocator.Instance.roleId, value ? 1 : 0);
            }
        }
        #endregion

        /// <summary>
        /// Copies the saved guide, step and spin count from GuideModelLocator and rebuilds the
        /// pending list. The removal loop walks backwards so that RemoveAt does not shift indices
        /// it has not visited yet.
        /// </summary>
        public void Init()
        {
            currentGuideId = GuideModelLocator.Singleton.currentGuideId;
            currentStepId = GuideModelLocator.Singleton.currentSteepId;
            GameLogger.LogWarning("currentGuideId:" + currentGuideId + ",currentStepId:" + currentStepId);
            wheelRotateCount = GuideModelLocator.Singleton.wheelRotateCount;
            // Copied so that removing entries never changes the template's own list.
            taskTemplates = new List<NewbieTemplate>(newbie.newbieTmpls);
            currentSteps = new List<int>();
            extraStepCount = 0;
            IsRuning = false;
            int count = taskTemplates.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                if (GuideModelLocator.Singleton.hasFinishedList != null 
                    && GuideModelLocator.Singleton.hasFinishedList.Contains(taskTemplates[i].id))
                {
                    taskTemplates.RemoveAt(i);
                }
            }
            if (FinishGuide)
            {
                GameLogger.LogWarning("guide end!");
            }
        }
        /// <summary>
        /// Resume path: the ids in front of the saved step are dropped one by one. At the saved
        /// step the loop stops if its template is missing, drops it and moves on if it is
        /// skippable, and otherwise pushes its otherSteps ids in front and stops. Example: steps
        /// [101,102,103] with a saved step of 102 that is not skippable and has otherSteps
        /// "201|202" give [201,202,102,103] with extraStepCount 2. If the saved id is never found,
        /// every id is dropped and the guide completes.
        /// </summary>
        public void Start()
        {
            if (!IsOpenGuide)
            {
                return;
            }
            bool needRun = false;
            // The saved guide is resumed only when it is not in the finished list.
            if (currentGuideId != 0 && (GuideModelLocator.Singleton.hasFinishedList == null || !GuideModelLocator.Singleton.hasFinishedList.Contains(currentGuideId)))
            {
                NewbieTemplate tmpl = this.GetNewbieTemplate(currentGuideId);
                if (tmpl == null)
                {
                    // The saved guide has no template, so it is ended at once, which still sends
                    // its finish message.
                    CompleteGuide();
                }
                else
                {
                    currentSteps = new List<int>(tmpl.steps);
                    int steps = currentSteps.Count;
                    int i = 0;
                    while (i < steps)
                    {
                        int stepId = currentSteps[i];
                        if (stepId == currentStepId)
                        {
                            NewbieStepTemplate stepTmpl = GetNewbieStepTemplate(currentStepId);
                            if (stepTmpl == null)
                            {
                                break;
                            }
                            // After the drop, currentStepId becomes the new front, so the next
                            // pass matches it at once and tests it the same way; a run of
                            // skippable steps is dropped entirely.
                            if (stepTmpl.canSkip)
                            {
                                currentSteps.RemoveAt(0);
                                steps -= 1;
                                // If the skipped step was the last one, no step is left and the
                                // guide completes below.
                                currentStepId = currentSteps.Count > 0 ? currentSteps[0] : 0;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(stepTmpl.otherSteps))
                                {
                                    string[] extraIds = stepTmpl.otherSteps.Split('|');
                                    extraStepCount = extraIds.Length;
                                    if (extraIds != null && extraIds.Length > 0)
                                    {
                                        int index = 0;
                                        foreach (string str in extraIds)
                                        {
                                            // int.Parse throws on any piece that is not a number,
                                            // for example an empty piece left by a trailing '|'.
                                            int extraId = int.Parse(str);
                                            currentSteps.Insert(index, extraId);
                                            index++;
                                        }
                                    }
                                }
                                break;
                            }
                        }
                        else
                        {
                            currentSteps.RemoveAt(0);
                            steps -= 1;
                        }
                    }
                    if (currentSteps == null || currentSteps.Count == 0 || currentSteps[0] == 0)
                    {
                        CompleteGuide();
                    }
                    else
                    {
                        needRun = true;
                        RunNextStep();
                    }
                }
            }
            // With nothing resumed, the triggers are tried in order: star, then wheel without
            // counting a spin, then new map. The first one that starts a guide ends the chain.
            if (!needRun)
            {
                bool isSuccess = false;
                isSuccess = CheckGuide(GuideTrigger.Trigger_Star, true);
                if (!isSuccess)
                {
                    isSuccess = CheckGuide(GuideTrigger.Trigger_WheelResult, false);
                }
                if (!isSuccess)
                {
                    isSuccess = CheckGuide(GuideTrigger.Trigger_NewMap);
                }
            }
            // Both window show and hide run the hint checks, so the hints are refreshed after
            // every window change.
            UIEventInterceptor.windowHideInterceptor = CheckPlayOrBuildGuide;
            UIEventInterceptor.windowShowInterceptor = CheckPlayOrBuildGuide;
        }
        /// <summary>
        /// Starts the first pending guide, in list order, whose trigger type and parameters match.
        /// Returns whether one started; when no guide matches, nothing changes except the spin
        /// count.
        /// </summary>
        public bool CheckGuide(GuideTrigger type, bool needAddRotate=true)
        {
            if (!IsOpenGuide)
            {
                return false;
            }
            if (type == GuideTrigger.Trigger_WheelResult)
            {
                // The spin is counted before matching, so a template with triggerParam1 3 fires on
                // the third counted spin and not again on later ones.
                if (needAddRotate)
                {
                    wheelRotateCount++;
                    GuideModelLocator.Singleton.wheelRotateCount = wheelRotateCount;
                }
            }
            bool hasGuide = false;
            foreach(NewbieTemplate temp in taskTemplates)
            {
                if((int)type != temp.triggerType)
                {
                    continue;
                }
                bool needShowRotateTip = false;
                switch (type)
                {
                    case GuideTrigger.Trigger_Star:
                        {
                            int starNum = temp.triggerParam1;
                            // Fires once the player has at least the required number of stars, for
                            // example param1 5 with 7 stars.
                            hasGuide = starNum <= PlayerModelLocator.Instance.starNum;
                        }
                        break;
                    case GuideTrigger.Trigger_WheelResult:
                        {
                            int showTime = temp.triggerParam1;
                            int dropId = temp.triggerParam2;
                            // When param3 is 1 and the energy reward has not been received, the
                            // reward window opens first and the guide's first step runs from its
                            // callback.
                            needShowRotateTip = temp.triggerParam3 == 1;
                            hasGuide = wheelRotateCount == showTime;
                        }
                        break;
                    case GuideTrigger.Trigger_NewMap:
                        {
                            int mapId = temp.triggerParam1;
                            hasGuide = mapId == PlayerModelLocator.Instance.mapId;
                        }
                        break;
                }
                if(hasGuide)
                {
                    currentGuideId = temp.id;
                    currentSteps = new List<int>(temp.steps);
                    // Reset to 0 so that RunNextStep skips the stage-lock check that it makes for
                    // the step it is leaving.
                    currentStepId = 0;
                    GameLogger.LogWarning("start:" + currentGuideId);
                    if (needShowRotateTip)
                    {
                        Action onResume = () =>
                        {
                            RunNextStep();
                        };
                        if (!GuideModelLocator.Singleton.isReceivedEnergy)
                        {
                            WindowManager.ToggleView((int)WindowEnum.WindowEngeryReward, onResume);
                        }
                        else
                        {
                            onResume();
                        }
                        
                    }
                    else
                    {
                        RunNextStep();
                    }
                    break;
                }
            }
            return hasGuide;
        }

        /// <summary>
        /// The checks run in this order and each one may replace unforcePointStep, so the last
        /// check that places a hint decides which hint stays.
        /// </summary>
        public void CheckPlayOrBuildGuide()
        {
            CheckWheelGuide();
            CheckMyIsLandGuide();
            CheckBuildGuide();
        }

        /// <summary>
        /// Skips when any window is open, the home menu is not closed, or the scene is switching.
        /// In the wheel state with the turntable active it chooses one hint: the first build
        /// reminder (not yet done, 4 to 13 spins, wheel guides pending, no guide running, an
        /// upgrade affordable), then the second reminder (not yet done, energy at 0 or below,
        /// upgrade affordable), and otherwise the play button while wheel guides are pending.
        /// </summary>
        private void CheckWheelGuide()
        {
            if (!IsOpenGuide)
            {
                return;
            }
            if (WindowManager.Instance.IsHasActiveWindow())
            {
                return;
            }
            FaceHome faceHome = FaceUIManager.Instance.GetUIElement(FaceUIManager.FACE_UI_TYPE.HOME) as FaceHome;
            if (!faceHome.faceMenu.IsCloseState)
            {
                return;
            }
            SceneHome sceneHome = SceneManager.Instance.GetScene(SceneManager.SCENE_TYPE.HOME) as SceneHome;
            if (sceneHome.isSwitchAnimation)
            {
                return;
            }
            if (HomeState.CurrentType == HomeState.HomeStateType.HOME_WHEEL && sceneHome.sceneTurnTable.IsActive)
            {
                if (!WasFinishFirstBuild && wheelRotateCount >= 4 && wheelRotateCount <= 13 && !this.FinishGuide && !GuideManager.Singleton.IsRuning && GuideManager.Singleton.CheckCanBuild())
                {
                    // Marks the reminder as shown so that UpdateBuildRemind can store it as done
                    // for this role.
                    isFirstBuildRemind = true;
                    // The previous hint is cleared first, so only one non-forced hint exists at a
                    // time; the same pattern repeats in every hint branch.
                    if (this.unforcePointStep != null)
                    {
                        this.unforcePointStep.Clear();
                    }
                    unforcePointStep = new PointStep("btn_wheel_to_build");
                    unforcePointStep.Execute();
                }
                else if (!WasFinishSecondBuild && PlayerModelLocator.Instance.energy <= 0 && !GuideManager.Singleton.IsRuning && GuideManager.Singleton.CheckCanBuild())
                {
                    isSecondBuildRemind = true;
                    if (this.unforcePointStep != null)
                    {
                        this.unforcePointStep.Clear();
                    }
                    unforcePointStep = new PointStep("btn_wheel_to_build");
                    unforcePointStep.Execute();
                }
                else if (!FinishGuide && !GuideManager.Singleton.IsRuning)
                {
                    if (this.unforcePointStep != null)
                    {
                        this.unforcePointStep.Clear();
                    }
                    unforcePointStep = new PointStep("btn_wheel_play");
                    unforcePointStep.Execute();
                }
            }
        }

        /// <summary>
        /// Stores whichever reminder is pending, with the first reminder taking precedence; once
        /// stored, CheckWheelGuide no longer offers that reminder for this role.
        /// </summary>
        public void UpdateBuildRemind()
        {
            if (isFirstBuildRemind)
            {
                isFirstBuildRemind = false;
                WasFinishFirstBuild = true;
            }
            else if (isSecondBuildRemind)
            {
                isSecondBuildRemind = false;
                WasFinishSecondBuild = true;
            }
        }

        /// <summary>
        /// Uses the same guards as CheckWheelGuide. In the build state with the island active, on
        /// map 1 or lower and with no guide running, it points to the wheel when nothing is
        /// affordable but energy is left, and to the build button when an upgrade is affordable.
        /// </summary>
        private void CheckMyIsLandGuide()
        {
            if (!IsOpenGuide)
            {
                return;
            }
            if (WindowManager.Instance.IsHasActiveWindow())
            {
                return;
            }
            FaceHome faceHome = FaceUIManager.Instance.GetUIElement(FaceUIManager.FACE_UI_TYPE.HOME) as FaceHome;
            if (!faceHome.faceMenu.IsCloseState)
            {
                return;
            }
            SceneHome sceneHome = SceneManager.Instance.GetScene(SceneManager.SCENE_TYPE.HOME) as SceneHome;
            if (sceneHome.isSwitchAnimation)
            {
                return;
            }
            if (HomeState.CurrentType == HomeState.HomeStateType.HOME_BUILD && sceneHome.sceneMyIsLand.IsActive)
            {
                if (PlayerModelLocator.Instance.mapId <= 1 && !GuideManager.Singleton.IsRuning && !GuideManager.Singleton.CheckCanBuild() && PlayerModelLocator.Instance.energy > 0)
                {
                    if (this.unforcePointStep != null)
                    {
                        this.unforcePointStep.Clear();
                    }
                    unforcePointStep = new PointStep("btn_build_to_wheel");
                    unforcePointStep.Execute();
                }
                else if (PlayerModelLocator.Instance.mapId <= 1 && !GuideManager.Singleton.IsRuning && GuideManager.Singleton.CheckCanBuild())
                {
                    if (this.unforcePointStep != null)
                    {
                        this.unforcePointStep.Clear();
                    }
                    unforcePointStep = new PointStep("btn_build_unforce");
                    unforcePointStep.Execute();
                }
            }
        }

        /// <summary>
        /// Passes a null click to UIEventInterceptor.RunMouseClick; CheckBuildGuide calls it after
        /// clearing its hint when nothing is affordable.
        /// </summary>
        public void RemoveUnforceGuide()
        {
            UIEventInterceptor.RunMouseClick(null);
        }

        /// <summary>
        /// Acts only while the building window is open. On map 1 or lower with no guide running, it
        /// points at the first affordable building item, or clears the hint when nothing is
        /// affordable.
        /// </summary>
        private void CheckBuildGuide()
        {
            if (!IsOpenGuide)
            {
                return;
            }
            if (!WindowManager.IsActive((int)WindowEnum.WindowBuilding))
            {
                return;
            }
            if (PlayerModelLocator.Instance.mapId <= 1 && !GuideManager.Singleton.IsRuning && GuideManager.Singleton.CheckCanBuild())
            {
                string itemName = GetBuildItemName();
                if (this.unforcePointStep != null)
                {
                    this.unforcePointStep.Clear();
                }
                unforcePointStep = new PointStep(itemName);
                unforcePointStep.Execute();
            }
            else if (PlayerModelLocator.Instance.mapId <= 1 && !GuideManager.Singleton.IsRuning && !GuideManager.Singleton.CheckCanBuild())
            {
                if (this.unforcePointStep != null)
                {
                    this.unforcePointStep.Clear();
                }
                RemoveUnforceGuide();
            }
        }

        /// <summary>
        /// True when any building below level 5 has a next-level template for the current map whose
        /// cost is no more than totalGold. Example: with 300 gold and a level-2 building whose
        /// level-3 cost is 250, it returns true. A null building list gives false.
        /// </summary>
        private bool CheckCanBuild()
        {
            bool result = false;
            if (PlayerModelLocator.Instance.listBuilding != null)
            {
                int currentGold = PlayerModelLocator.Instance.totalGold;
                foreach (MBuilding mBuilding in PlayerModelLocator.Instance.listBuilding)
                {
                    if (mBuilding.level >= 5)
                    {
                        continue;
                    }
                    IslandTemplate template = IsLandManager.Singleton.GetTemplate(PlayerModelLocator.Instance.mapId, mBuilding.type, mBuilding.level + 1);
                    if (template != null && currentGold >= template.costGold)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same scan as CheckCanBuild and returns the UI name for the first affordable
        /// building. Because only levels below 5 are considered, the next level is a single digit,
        /// so type 3 at level 1 gives "btn_build_item32". Returns an empty string when nothing is
        /// affordable.
        /// </summary>
        private string GetBuildItemName()
        {
            string result = string.Empty;
            if (PlayerModelLocator.Instance.listBuilding != null)
            {
                int currentGold = PlayerModelLocator.Instance.totalGold;
                foreach (MBuilding mBuilding in PlayerModelLocator.Instance.listBuilding)
                {
                    if (mBuilding.level >= 5)
                    {
                        continue;
                    }
                    IslandTemplate template = IsLandManager.Singleton.GetTemplate(PlayerModelLocator.Instance.mapId, mBuilding.type, mBuilding.level + 1);
                    if (template != null && currentGold >= template.costGold)
                    {
                        result = "btn_build_item" + mBuilding.type + (mBuilding.level + 1);
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Ends the guide when the queue is empty or starts with 0. Otherwise it marks the guide as
        /// running and shows the stage lock when the step being left has an empty or 0 param5
        /// (int.Parse throws on other text). It then pops the front id, reports it if
        /// extraStepCount allows, and creates and runs its TutorialStep.
        /// </summary>
        public void RunNextStep()
        {
            // Cleared so that an end callback stored by the previous step cannot fire for the new
            // one; the new step's ShowPoint or ShowTalk stores a fresh one.
            OnEnd = null;
            if (currentSteps == null || currentSteps.Count == 0 || currentSteps[0] == 0)
            {
                CompleteGuide();
            }
            else
            {
                IsRuning = true;
                if (currentStepId != 0)
                {
                    NewbieStepTemplate newTmpl = GetNewbieStepTemplate(currentStepId);
                    string type = newTmpl.param5;
                    if (string.IsNullOrEmpty(type) || int.Parse(type) == 0)
                    {
                        TopManager.Instance.ShowTop(TopManager.TopType.STAGE_LOCK);
                    }
                }
                currentStepId = currentSteps[0];
                currentSteps.RemoveAt(0);
                extraStepCount--;
                if (extraStepCount < 0)
                {
                    Message.CSNewbieFinishStep finishStepMessage = new Message.CSNewbieFinishStep();
                    finishStepMessage.curId = currentGuideId;
                    finishStepMessage.curStep = currentStepId;
                    NetManager.SendMessage(finishStepMessage);
                }
                GameLogger.LogWarning("id:" + currentGuideId + "---" + currentStepId);
                // The template is not checked for null here, so every id in the queue needs a step
                // template.
                NewbieStepTemplate tmpl = GetNewbieStepTemplate(currentStepId);
                currentStep = TutorialStep.Create(tmpl);
                currentStep.Execute();
            }
        }
        /// <summary>
        /// Sends the finish id, sends an Adjust event when a token exists for "guide_" plus the id,
        /// removes the guide from the pending list, resets both ids and posts GUIDE_FINISH.
        /// currentSteps is left as it is.
        /// </summary>
        public void CompleteGuide()
        {
            // Ending a guide always releases the stage lock and the running state, even when
            // finished from Start, and tells home the guide may be finished.
            TopManager.Instance.HideTop(TopManager.TopType.STAGE_LOCK);
            IsRuning = false;
            GameLogger.LogWarning("finish:" + currentGuideId);
            Message.CSNewbieFinishId finishMessage = new Message.CSNewbieFinishId();
            finishMessage.finishedId = currentGuideId;
            NetManager.SendMessage(finishMessage);
            string token = IsLandManager.Singleton.GetAdjustToken("guide_" + currentGuideId);
            if (token != string.Empty)
            {
                PlatformManager.Instance.SendAdjustEvent(token);
            }
            int index = 0;
            int count = taskTemplates.Count;
            // Stops at the first match, so the index shift caused by RemoveAt never matters; a
            // guide that is not in the list removes nothing.
            for (; index < count; index++)
            {
                if (taskTemplates[index].id == currentGuideId)
                {
                    taskTemplates.RemoveAt(index);
                    break;
                }
            }
            currentGuideId = 0;
            currentStepId = 0;
            NotificationManager.Instance.Notify(GUIDE_FINISH);
        }
        /// <summary>
        /// Handles only steps with guideType 1 whose param3 names a target step. Ids are dropped
        /// from the front of the queue until the target is at the front, and RunNextStep then pops
        /// and runs it. Example: queue [5,6,7] with param3 "7" becomes [7]. If the target is
        /// absent, the queue empties and the guide completes.
        /// </summary>
        public void GotoNextStep()
        {
            if (currentGuideId == 0 || currentStepId == 0)
            {
                return;
            }
            NewbieStepTemplate tmpl = GetNewbieStepTemplate(currentStepId);
            if (tmpl == null || tmpl.guideType != 1 || string.IsNullOrEmpty(tmpl.param3))
            {
                return;
            }
            int nextId = int.Parse(tmpl.param3);
            int i = 0;
            while (i < currentSteps.Count)
            {
                if (currentSteps[i] == nextId)
                {
                    // Because currentStepId becomes the target before RunNextStep, the stage-lock
                    // check there reads the target's param5 and not the finished step's.
                    currentStepId = nextId;
                    break;
                }
                currentSteps.RemoveAt(0);
            }
            RunNextStep();
        }
        /// <summary>
        /// Works like GotoNextStep but for guideType 5. When the target is found, its otherSteps
        /// ids are pushed in front of it and extraStepCount is reset, and currentStepId is left
        /// alone, so the stage-lock check uses the step just finished. Example: [5,9] with target 9
        /// and otherSteps "30" gives [30,9].
        /// </summary>
        public void GotoVerifyNextStep()
        {
            if (currentGuideId == 0 || currentStepId == 0)
            {
                return;
            }
            NewbieStepTemplate tmpl = GetNewbieStepTemplate(currentStepId);
            if (tmpl == null || tmpl.guideType != 5 || string.IsNullOrEmpty(tmpl.param3))
            {
                return;
            }
            int nextId = int.Parse(tmpl.param3);
            int i = 0;
            while (i < currentSteps.Count)
            {
                if (currentSteps[i] == nextId)
                {
                    NewbieStepTemplate nextTmpl = GetNewbieStepTemplate(nextId);
                    if (nextTmpl != null && !string.IsNullOrEmpty(nextTmpl.otherSteps))
                    {
                        string[] extraIds = nextTmpl.otherSteps.Split('|');
                        extraStepCount = extraIds.Length;
                        if (extraIds != null && extraIds.Length > 0)
                        {
                            int index = 0;
                            foreach (string str in extraIds)
                            {
                                int extraId = int.Parse(str);
                                currentSteps.Insert(index, extraId);
                                index++;
                            }
                        }
                    }
                    break;
                }
                currentSteps.RemoveAt(0);
            }
            RunNextStep();
        }

        /// <summary>
        /// Separate end callbacks for guide pointers and talks and for other ones, stored by
        /// ShowPoint and ShowTalk. A new show replaces the earlier callback of the same kind, and
        /// End does not clear it.
        /// </summary>
        Action OnEnd;
        Action OtherEnd;
        public void End(bool isGuide)
        {
            if (isGuide)
            {
                if (OnEnd != null)
                {
                    OnEnd();
                }
            }
            else
            {
                if (OtherEnd != null)
                {
                    OtherEnd();
                }
            }
        }
        /// <summary>
        /// The arguments are packed in a fixed order for the GUIDE top layer, which must read them
        /// back in the same order.
        /// </summary>
        public void ShowPoint(UIPointData uiInstance, int pos, string tip, bool hasModel, int messageType, Action onEnd, bool isGuide, float showDelay)
        {
            if (isGuide)
            {
                OnEnd = onEnd;
            }
            else
            {
                OtherEnd = onEnd;
            }
            TopManager.Instance.ShowTop(TopManager.TopType.GUIDE,
                new object[] { uiInstance, pos, tip, hasModel, messageType, isGuide, showDelay });
        }
        public void ShowTalk(int talkId, Action onEnd, bool isGuide)
        {
            if (isGuide)
            {
                OnEnd = onEnd;
            }
            else
            {
                OtherEnd = onEnd;
            }
            TopManager.Instance.ShowTop(TopManager.TopType.GUIDE_TALK, new object[] { talkId, isGuide });
        }
        /// <summary>
        /// Ignored while a guide is running, so outside callers cannot change the lock mid-guide;
        /// RunNextStep and CompleteGuide manage it then.
        /// </summary>
        public void OpenStageLock(bool isOpen,float audoCloseTime=0)
        {
            if (!IsRuning)
            {
                if (isOpen)
                {
                    TopManager.Instance.ShowTop(TopManager.TopType.STAGE_LOCK, audoCloseTime);
                }
                else
                {
                    TopManager.Instance.HideTop(TopManager.TopType.STAGE_LOCK);
                }
            }
        }

        /// <summary>
        /// The one non-forced hint currently shown; every check clears it before replacing it.
        /// </summary>
        private PointStep unforcePointStep = null;

        public bool isFirstBuildRemind = false;
        public bool isSecondBuildRemind = false;
        private string buildFirstRemindKey = "Guide_First_Build_Key";
        private string buildSecondRemindKey = "Guide_Second_Build_Key";

        /// <summary>
        /// True while a guide runs before any wheel spin has been counted.
        /// </summary>
        public bool IsFirstTask
        {
            get
            {
                return this.IsRuning && this.wheelRotateCount == 0;
            }
        }

        /// <summary>
        /// Returns unless IsKaiKua is set. Otherwise it schedules five passes through
        /// GameUtils.DelayExcute with delays of 0, 2, 4, 6 and 8. Each pass sends CSBuildBuilding
        /// for every building below level 5 whose next level fits the remaining gold. All passes
        /// share the one captured currentGold: with 1000 gold and costs of 400 and 500, the first
        /// pass sends both and leaves 100 for the later passes.
        /// </summary>
        public void KaiGuaBuild()
        {
            if (!GuideManager.Singleton.IsKaiKua)
                return;
            if (PlayerModelLocator.Instance.listBuilding != null)
            {
                int currentGold = PlayerModelLocator.Instance.totalGold;
                System.Action<int> autoAction = (index) =>
                {
                    GameUtils.DelayExcute(index * 2, () =>
                    {
                        // Building levels are read when each pass runs, not when it is scheduled,
                        // so later passes see any levels that have changed by then.
                        foreach (MBuilding mBuilding in PlayerModelLocator.Instance.listBuilding)
                        {
                            if (mBuilding.level >= 5)
                            {
                                continue;
                            }
                            IslandTemplate template = IsLandManager.Singleton.GetTemplate(PlayerModelLocator.Instance.mapId, mBuilding.type, mBuilding.level + 1);
                            if (template != null && currentGold >= template.costGold)
                            {
                                currentGold -= template.costGold;
                                Message.CSBuildBuilding buildMsg = new Message.CSBuildBuilding();
                                buildMsg.id = template.islandId;
                                buildMsg.type = template.buildingType;
                                NetManager.SendMessage(buildMsg);
                            }
                        }
                    });
                };
                for (int loop = 0; loop < 5; loop++)
                {
                    autoAction(loop);
                }
            }
        }
    }
}
