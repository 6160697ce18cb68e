/*
 * Loads a list of asset bundle paths as one batch through ResourceManager, passes each item's
 * events to one shared handler, and reports combined progress and a single completion. Call
 * AddCallBack first, since it creates the list and the progress table, then SetLoadList, then
 * Load. SetLoadList and Load are both ignored while a batch is running. The batch ends only when
 * the count of Complete events equals the list size.
 */
using System;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Config.App;
using System.Collections.Generic;

namespace Assets.Scripts.Core.Load
{
	public class QueueLoad
	{
		private List<string> downList;
		private Action<string, LoaderEvent, object> singleCallBack;
		private Action<LoaderEvent> commpleteCallBack;
		private Action<float> progressCallBack;
		private int curLoadedNum;
		private int loadedTotal;
		private bool isWorking;
		private Dictionary<string, float> progressList;

		public QueueLoad()
		{
		}

		public void AddCallBack(Action<string, LoaderEvent, object> singleCallBack, Action<LoaderEvent> commpleteCallBack,
			Action<float> progressCallBack)
		{
			this.singleCallBack = singleCallBack;
			this.commpleteCallBack = commpleteCallBack;
			this.progressCallBack = progressCallBack;
			// Calling this after SetLoadList replaces the list that was set with an empty one.
			downList = new List<string>();
			progressList = new Dictionary<string, float>();
		}

		public void Load(bool isParse = true, bool isInApp = false, bool isLocal = true)
		{
			if (isWorking)
			{
				return;
			}
			// An empty list reports completion at once without marking the queue busy.
			if (downList.Count == 0)
			{
				if (commpleteCallBack != null)
				{
					commpleteCallBack(LoaderEvent.Complete);
				}
				return;
			}
			isWorking = true;
			string path;

			foreach (var t in downList)
			{
				path = t;
				// Every path is requested in this one loop, so the loads run side by side and
				// report back through LoadCallBack.
				if (isLocal)
				{
					ResourceManager.Instance.LoadRes(path,
						FileType.res_assetBundle,
						LoadCallBack,
						isParse,
						isInApp);
				}
				else
				{
					ResourceManager.Instance.LoadWebUrl(path,
						FileType.res_assetBundle,
						LoadCallBack,
						true,
						isParse);
				}
			}
		}

		private void LoadCallBack(string path, LoaderEvent eventType, object data)
		{
			if (singleCallBack != null)
			{
				singleCallBack(path, eventType, data);
			}

			if (eventType == LoaderEvent.Progress && progressCallBack != null)
			{
				if (progressList.ContainsKey(path))
				{
					progressList[path] = (float) data;
				}
				else
				{
					progressList.Add(path, (float) data);
				}

				// Sums each path's latest progress over the list size, scaled by 100: with two
				// items at 0.5 and 1.0 this gives 25 + 50 = 75.
				var p = 0f;
				foreach (var pro in progressList)
				{
					p += pro.Value/loadedTotal*100;
				}
				progressCallBack(p);
			}
			if (eventType == LoaderEvent.Complete)
			{
				curLoadedNum++;
				if (progressCallBack != null)
				{
					// Here the value is the completed fraction instead, e.g. 1 of 2 items gives
					// 0.5.
					progressCallBack(((float) curLoadedNum/loadedTotal));
				}
				GameLogger.Log(curLoadedNum + ":" + loadedTotal);
				// Only Complete events advance the count, so the busy flag clears only after the
				// last item completes.
				if (curLoadedNum == loadedTotal)
				{
					if (commpleteCallBack != null)
					{
						commpleteCallBack(LoaderEvent.Complete);
					}
					isWorking = false;
				}
			}
		}

		public void SetLoadList(List<string> list)
		{
			if (isWorking)
			{
				return;
			}
			if (list != null)
			{
				curLoadedNum = 0;
				loadedTotal = list.Count;
				downList = list;
			}
		}
	}
}
