/*
 * Switches the home scene back to the wheel, the screen that the build, attack and steal states
 * return to. It always turns island build mode off, then picks a transition from the previous
 * state. From NOTHING it shows the wheel layers at once, and from build, attack or steal it plays
 * exit animations with the stage locked. On the animated paths, releasing the lock, clearing
 * isSwitchAnimation and calling SwitchComplete on the turntable all happen in the last animation
 * callback.
 */
using Assets.Scripts.Core.World;
using UnityEngine;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Core.Audio;

namespace Assets.Scripts.Game.Moudles.Home.HomeState
{
    class WheelState : HomeState
    {
        private SceneHome sceneHome;
        private FaceHome faceHome;

        protected override void Enter(HomeStateType previousType, params object[] parameters)
        {
            base.Enter(previousType);

            sceneHome = SceneManager.Instance.GetScene(SceneManager.SceneType.Home) as SceneHome;
            faceHome = FaceUIManager.Instance.GetUIElement(FaceUIManager.FaceUIType.FaceUI_HOME) as FaceHome;
            // Build mode is cleared before any branch, so this happens even when no branch
            // matches.
            sceneHome.sceneMyIsLand.SetBuild(false);

            if (previousType == HomeStateType.NOTHING)
            {
                sceneHome.sceneAttack.Hide();
                sceneHome.sceneSteal.Hide();

                sceneHome.sceneMyIsLand.Show();
                sceneHome.sceneTurnTable.Show();
                sceneHome.sceneActivity.Show();
                sceneHome.sceneFloat.Show();
                // The shared wheel and build root is put back at its origin because no transition
                // clip moves it on this path.
                sceneHome.wheelBuildRoot.transform.localPosition = Vector3.zero;
            }
            else if (previousType == HomeStateType.HOME_BUILD)
            {
                sceneHome.sceneFloat.Show();

                AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.turntable_02);

                MoveManager.Singleton.PlayAnimation(sceneHome.sceneMyIsLand.ViewRoot, "Build_Hide");
                // An optional first parameter that is a boxed true sets isPlayChangeAnim on the
                // turntable before it is shown.
                if ((parameters != null) && (parameters.Length > 0) && ((bool)parameters[0]))
                {
                    sceneHome.sceneTurnTable.isPlayChangeAnim = true;
                }
                sceneHome.sceneTurnTable.Show();

                GuideManager.Singleton.OpenStageLock(true);
                sceneHome.isSwitchAnimation = true;
                // During the first guide task no wheel animation plays, and SwitchComplete runs at
                // once. The OpenStageLock(false) call is only in the animated branch.
                if (GuideManager.Singleton.IsFirstTask)
                {
                    sceneHome.isSwitchAnimation = false;
                    sceneHome.sceneTurnTable.SwitchComplete();
                }
                else
                {
                    // Wheel_ToBuild is the same clip that leaves the wheel, but here the third
                    // argument is true.
                    MoveManager.Singleton.PlayAnimation(sceneHome.sceneTurnTable.ViewRoot, "Wheel_ToBuild", true, () =>
                    {
                        GuideManager.Singleton.OpenStageLock(false);
                        sceneHome.isSwitchAnimation = false;
                        sceneHome.sceneTurnTable.SwitchComplete();
                    });
                }
                sceneHome.sceneBgs.SwitchEffect(true, false);
            }
            else if (previousType == HomeStateType.HOME_ATTACK)
            {
                AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.turntable_02);

                sceneHome.sceneFloat.Show();

                // The island and activity layers come back only after Attack_Hide ends, while the
                // turntable is shown and animated right away.
                MoveManager.Singleton.PlayAnimation(sceneHome.sceneAttack.ViewRoot, "Attack_Hide", false, () =>
                {
                    sceneHome.sceneAttack.Hide();
                    sceneHome.sceneMyIsLand.Show();
                    sceneHome.sceneActivity.Show();
                });

                sceneHome.sceneTurnTable.Show();

                sceneHome.isSwitchAnimation = true;
                // The face UI switches back to the home menu at once, before the animations end.
                FaceUIManager.Instance.HideAllView();
                FaceUIManager.Instance.Show(FaceUIManager.FaceUIType.FaceUI_HOME);
                faceHome.ShowMenu(true);

                GuideManager.Singleton.OpenStageLock(true);
                MoveManager.Singleton.PlayAnimation(sceneHome.sceneTurnTable.ViewRoot, "Wheel_ToBuild", true, () =>
                {
                    GuideManager.Singleton.OpenStageLock(false);
                    sceneHome.isSwitchAnimation = false;
                    sceneHome.sceneTurnTable.SwitchComplete();
                });
                sceneHome.sceneBgs.SwitchEffect(true, false);
            }
            else if (previousType == HomeStateType.HOME_STEAL)
            {
                AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.turntable_02);

                sceneHome.sceneFloat.Show();
                GuideManager.Singleton.OpenStageLock(true);
                sceneHome.isSwitchAnimation = true;
                // The steal exit is nested. Steal_Show with true plays first, and only in its
                // callback are the home layers restored and Wheel_ToSteal started. The lock is
                // released in the inner callback, so it covers both animations.
                MoveManager.Singleton.PlayAnimation(sceneHome.sceneSteal.ViewRoot, "Steal_Show", true, () =>
                {
                    sceneHome.sceneSteal.Hide();
                    sceneHome.sceneTurnTable.Show();
                    sceneHome.sceneMyIsLand.Show();
                    sceneHome.sceneActivity.Show();
                    sceneHome.sceneBgs.SwitchEffect(false, true);

                    MoveManager.Singleton.PlayAnimation(sceneHome.sceneTurnTable.ViewRoot, "Wheel_ToSteal", true, () =>
                    {
                        GuideManager.Singleton.OpenStageLock(false);
                        sceneHome.isSwitchAnimation = false;
                        sceneHome.sceneTurnTable.SwitchComplete();
                    });
                });
                // The face UI is switched at once, while the nested animations are still to run.
                FaceUIManager.Instance.HideAllView();
                FaceUIManager.Instance.Show(FaceUIManager.FaceUIType.FaceUI_HOME);
                faceHome.ShowMenu(true);
            }
        }

        protected override void Exit(HomeStateType nextType)
        {
            base.Exit(nextType);
        }
    }
}
