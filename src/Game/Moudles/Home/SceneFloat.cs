/*
 * Controls an ad bubble on the home screen and reports rewarded ads to the server. The bubble
 * shows only while the player's star count reaches the remote adStar value, energy is below 10,
 * ads can be shown and fewer than 6 ads were counted for today; it is rechecked on ad
 * availability, energy changes and each server ad result. Clicking it opens the ad tips window, a
 * rewarded play sends a signed CSQueryGuanggaoResult, and the reply raises the per-role play count
 * kept in PlayerPrefs.
 */
using System;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
    public class SceneFloat : UIWindow
    {
        public SceneFloat()
        {
            Load("Home/Scene_Float", null);
        }

        private GameObject adpaopao;



        /// <summary>
        /// 播放广告次数
        /// </summary>
        public int PlayCount
        {
            get
            {
                // Stored per role id, so each role on the device keeps its own count; 0 when
                // nothing is stored.
                return PlayerPrefs.GetInt("PlayADCount" + PlayerModelLocator.Instance.roleId, 0);
            }
            set
            {
                PlayerPrefs.SetInt("PlayADCount" + PlayerModelLocator.Instance.roleId, value);
            }

        }

        /// <summary>
        /// 播放广告日期
        /// </summary>
        public string PlayDate
        {
            get
            {
                // Date of the last counted ad, per role; empty when nothing is stored.
                return PlayerPrefs.GetString("PlayDate" + PlayerModelLocator.Instance.roleId, string.Empty);
            }
            set
            {
                PlayerPrefs.SetString("PlayDate" + PlayerModelLocator.Instance.roleId, value);
            }

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            adpaopao = FindChild("paopao");
            adpaopao.SetActive(false);
            AddMouseClickEvent(adpaopao, OnPaopaoHandler);
            NotificationManager.Instance.Subscribe("AD_AVAILABILITY_COMPLETE", OnAdInitComplete);
            NotificationManager.Instance.Subscribe("AD_PLAY_COMPLETE", OnPlayComplete);
            NotificationManager.Instance.Subscribe("AD_PLAY_BEGIN", OnPlayBegin);
            NotificationManager.Instance.Subscribe("SCQUERYGUANGGAORESULT", OnSCQueryGuanggaoResult);

            // Today's date is taken once here, so the daily check keeps comparing against this
            // date for the window's lifetime.
            todaySeverTime = TimeUtils.GET_Y_M_D_NEW(TimeUtils.GetServerTimeStampNow);

            // Energy changes rerun the bubble check, since the energy below 10 condition can
            // change without an ad event.
            PlayerModelLocator.Instance.Subscribe("energy", OnAdInitComplete);
        }


        private void OnPlayBegin(MessageObject eb)
        {
            if (adpaopao != null)
            {
                adpaopao.SetActive(false);
            }
        }

        private string todaySeverTime;

        private void OnSCQueryGuanggaoResult(MessageObject eb)
        {
            SCQueryGuanggaoResult mSCQueryGuanggaoResult = eb.MsgValue as SCQueryGuanggaoResult;
            // Each result counts one play for today, whatever its energy field holds; e.g. after
            // the sixth result PlayCount is 6 and the bubble hides.
            PlayDate = todaySeverTime;
            PlayCount = PlayCount + 1;

            GameLogger.Log(" PlayDate  =" + PlayDate + "   PlayCount" + PlayCount);

            if (adpaopao)
                adpaopao.SetActive(PlayCount < 6 && PlayerModelLocator.Instance.energy < 10 &&
                                   IronSource.canShowAd);

            if (mSCQueryGuanggaoResult != null && mSCQueryGuanggaoResult.energy > 0)
            {
                Widget.BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.reward, "energy") + " + " + mSCQueryGuanggaoResult.energy);
            }
        }

        private void OnAdInitComplete(object value = null)
        {
            GameLogger.Log("==="+ "IronSource.isShowAd===" + IronSource.canShowAd);
            GameLogger.Log(" PlayDate  =" + PlayDate + "   PlayCount" + PlayCount);
            GameLogger.Log("AppManager.Instance.RemoteVersion.AppVersion.adStar  " + AppManager.Instance.RemoteVersion.AppVersion.adStar);

            // Below the remote star threshold the bubble stays hidden regardless of count or
            // energy.
            if (PlayerModelLocator.Instance.starNum < AppManager.Instance.RemoteVersion.AppVersion.adStar)
            {
                adpaopao.SetActive(false);
                return;
            }

            if (PlayDate == todaySeverTime)
            {
                adpaopao.SetActive(PlayCount < 6 && PlayerModelLocator.Instance.energy < 10 && IronSource.canShowAd);
            }
            else
            {
                // A new day resets the count; PlayDate moves forward only with the next server
                // result.
                PlayCount = 0;
                adpaopao.SetActive(PlayerModelLocator.Instance.energy < 10 && IronSource.canShowAd);
            }

        }

        private void OnPlayComplete(MessageObject eb)
        {
            SupersonicPlacement placement = (SupersonicPlacement)eb.MsgValue;
            GameLogger.Log(" getTimes " + placement.getRewardAmount());
            // Only plays that granted a reward are reported.
            if (placement.getRewardAmount() > 0)
            {
                long time = TimeUtils.GetServerTimeStampNow;
                // The signature is the MD5 of the time stamp wrapped in the remote login key on
                // both sides, sent with that same time stamp.
                string sign = MD5.GetMd5String(AppManager.Instance.RemoteVersion.AppVersion.loginKey + time + AppManager.Instance.RemoteVersion.AppVersion.loginKey);
                CSQueryGuanggaoResult mCSQueryGuanggaoResult = new CSQueryGuanggaoResult();
                mCSQueryGuanggaoResult.t = time;
                mCSQueryGuanggaoResult.gensign = sign;
                mCSQueryGuanggaoResult.param = placement.ToString();
                NetManager.SendMessage(mCSQueryGuanggaoResult);
            }
        }

        private void OnPaopaoHandler(object sender, EventArgs e)
        {
            WindowManager.ShowWindow((int)WindowEnum.WindowAdTips);
        }
    }
}
