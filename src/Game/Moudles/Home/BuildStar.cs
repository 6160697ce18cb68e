/*
 * A star sprite that flies along a scene path and then credits a star. The constructor loads it
 * and schedules its destruction at 1.1 s. MovoTo, called right after Show, starts a 1 s linear
 * tween along the iTween path "path1".
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Core.Utils;

namespace Assets.Scripts.Game.Moudles.Home
{
    public class BuildStar : UIView
    {
        public BuildStar()
            : base()
        {
            Load("Home/Build_Star");
            // The root is destroyed 1.1 s after construction whether or not MovoTo runs, so the
            // tween and its 0.9 s callback have to start soon after.
            GameUtils.DelayExcute(1.1f, () =>
            {
                GameLogger.Log("play  complete");
                GameUtils.DestoryObject(ViewRoot);
            });
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
        }

        public void MovoTo()
        {
            if (ViewRoot == null)
            {
                return;
            }
            Hashtable param = new Hashtable();
            param.Add("path", iTweenPath.GetPath("path1"));
            param.Add("easeType", iTween.EaseType.linear);
            param.Add("movetopath", true);
            param.Add("time", 1f);
            param.Add("looptype", iTween.LoopType.none);
            iTween.MoveTo(ViewRoot, param);
            // At 0.9 s, before the 1 s tween ends and before the 1.1 s destroy, the star is hidden
            // and the star notification, home star refresh and sound fire.
            GameUtils.DelayExcute(0.9f, () =>
            {
                if (ViewRoot != null)
                {
                    ViewRoot.SetActive(false);
                }
                NotificationManager.Instance.Notify(NotificationType.CHANGESTAR, null);
                WheelManager.Singleton.RefreshHomeStar(true);
                AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.star, false);
            });
        }
    }
}
