/*
 * Drives one ResItem through a WWW request and then its parse step. LoadStart opens the request.
 * Loading is polled with Time.deltaTime until it returns Loaded or Error. Parse is then polled
 * until the item reports Finish, after which the callbacks fire and the loader releases both the
 * item and the request.
 */
using System;
using Assets.Scripts.Game.Config.App;
using UnityEngine;

namespace Assets.Scripts.Core.Load
{
	public class Loader
	{
		private ResItem mResItem;
		private WWW www;
		private float mTimer;
		private float mProgress;

		public ResItem ResItem
		{
			get
			{
				return mResItem;
			}
		}

		public Loader(ResItem mItem)
		{
			mResItem = mItem;
		}


		public void LoadStart()
		{
			string loadUrl = (mResItem.fullLoadUrl.Contains("://")) ? mResItem.fullLoadUrl : "file:///" + mResItem.fullLoadUrl;

			// Server items and text items read raw bytes, while every other item goes through
			// Unity's versioned bundle cache, keyed by GetVersion.
			if (this.ResItem.LoadType == FileLoadType.res_inGameServer || this.ResItem.LoadType == FileLoadType.res_inOtherServer || this.ResItem.FileType == FileType.res_text)
			{
				//通过服务器加载
				www = new WWW(loadUrl);
			}
			else
			{
				//通过www加载包
				www = WWW.LoadFromCacheOrDownload(loadUrl, this.ResItem.GetVersion());
			}
			mTimer = 0f;
		}

		public LoaderState Loading()
		{
			// Progress is forwarded only when it rises or the request ends, so callbacks never see
			// it go backwards.
			if (www.isDone || www.progress > mProgress)
			{
				mProgress = www.progress;
				mResItem.ProgressHandler(mProgress);
			}

			if (www.isDone)
			{
				if (!string.IsNullOrEmpty(www.error))
				{
					mResItem.LoadErrorHandler(www.error);
					return LoaderState.Error;
				}
				if (this.ResItem.LoadType == FileLoadType.res_inGameServer || this.ResItem.LoadType == FileLoadType.res_inOtherServer || this.ResItem.FileType == FileType.res_text)
				{
					//记录资源
					mResItem.SetResData(www.bytes);
				}
				else
				{
					//记录assetbundle
					mResItem.SetAssetBundleData(www.assetBundle);
				}
				return LoaderState.Loaded;

			}
			else
			{
				// On timeout the request is restarted, the timer goes back to zero, and an error
				// is reported while loading carries on.
				float timeOut = AppSetting.IsLoadExtendsPackage ? 1800f : 180f;
				if (mTimer >= timeOut)
				{
					LoadStart();
					mResItem.LoadErrorHandler("load time out");
				}
				mTimer += Time.deltaTime;
			}
			return LoaderState.Nothing;
		}

		public LoaderState Parse()
		{
			LoaderState state = mResItem.PraseHandler();
			if (state == LoaderState.Finish)
			{
				//解析状态解析完成-处理回调-清理资源
				mResItem.CompleteHandler();
				// Clear must come after CompleteHandler because it drops the item and its callback
				// list, leaving the loader empty.
				Clear();
			}
			return state;
		}

		public void Clear()
		{
			if (mResItem != null)
			{
				mResItem.Clear();
				mResItem = null;
			}
			if (www != null)
			{
				www.Dispose();
				www = null;
			}
			mTimer = 0f;
			mProgress = 0f;
		}
	}
}
