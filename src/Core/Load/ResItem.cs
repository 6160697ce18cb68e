/*
 * Describes one resource request: where it loads from, the callbacks waiting on it, and the data
 * it yields. GetResItem picks the source. Loader feeds the item downloaded bytes or a bundle.
 * PraseHandler turns the bytes into a byte array, string or texture, and CompleteHandler hands the
 * result to each registered callback once. Downloaded bytes may be saved to the cache, so a later
 * GetResItem for the same path finds the cached file first.
 */
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Config.App;
using System;
using Assets.Scripts.Game.Utils;
using UnityEngine;

namespace Assets.Scripts.Core.Load
{
	public class ResItem
	{
		public string loadUrl;

		public bool IsParse = true;

		private FileLoadType loadType;

		private FileType fileType;

		private bool mIsCache;

		/// <summary>
		/// Holds each callback once; AddCallBack skips nulls and duplicates.
		/// </summary>
		private List<Action<string, LoaderEvent, object>> mCallBackList;

		/// <summary>
		/// Raw bytes before parsing, released once parsing finishes; mData holds the parsed result
		/// or the bundle set by the loader.
		/// </summary>
		private byte[] mContentData;
		private object mData;

		public ResItem(FileType fileType,string path, Action<string, LoaderEvent, object> callBack, bool mIsCache)
		{
			this.fileType = fileType;
			this.path = path;
			this.mIsCache = mIsCache;
			AddCallBack(callBack);
		}

		public string path { get; private set; }

		public string fullLoadUrl { get; set; }

		public FileType FileType
		{
			get
			{
				return fileType;
			}
		}

		/// <summary>
		/// 加载类型
		/// </summary>
		public FileLoadType LoadType
		{
			get
			{
				return loadType;
			}
			set
			{
				loadType = value;
			}
		}

		public override string ToString()
		{
			return string.Format("loadUrl:{0} fullLoadUrl:{1} loadType:{2}", loadUrl, fullLoadUrl, LoadType);
		}

		public static ResItem GetResItem(FileType fileType,string path, Action<string, LoaderEvent, object> callBack, bool isCache, bool isInApp)
		{
			var resItem = new ResItem(fileType, path, callBack, isCache);
			string loadUrl;

			loadUrl = path;
			// Sources are tried in order: the cache, then the in-app folder, then the remote
			// server.
			string newFullPath = Path.Combine(LoadConfig.CacheUrl, loadUrl);
			if (File.Exists(newFullPath))
			{
				resItem.LoadType = FileLoadType.res_inCache;
				resItem.loadUrl = loadUrl;
				resItem.fullLoadUrl = newFullPath;
				return resItem;
			}
			//检查本地包里是否有.
			newFullPath = Path.Combine(LoadConfig.InAppUrl, loadUrl);
			// isInApp forces the in-app source even when no file is found there.
			if (File.Exists(newFullPath) || isInApp)
			{
				resItem.LoadType = FileLoadType.res_inApp;
				resItem.loadUrl = loadUrl;
				resItem.fullLoadUrl = newFullPath;
				return resItem;
			}

			//全部不存在则，从web服务器上加载
			resItem.LoadType = FileLoadType.res_inGameServer;
			// loadUrl is stored before the query is appended, so cache file names and version
			// lookups use the bare path.
			resItem.loadUrl = loadUrl;
			if (!isCache)
			{
				// Uncached requests get a timestamp query in yyyyMMddHHmmss form, so each request
				// URL differs.
				loadUrl += "?v=" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
			}
			resItem.fullLoadUrl = LoadConfig.RemoteUrl + "/" + loadUrl;
			return resItem;
		}

		/// <summary>
		/// 添加回调函数
		/// </summary>
		/// <param name="callBack"></param>
		public void AddCallBack(Action<string, LoaderEvent, object> callBack)
		{
			if (mCallBackList == null)
			{
				mCallBackList = new List<Action<string, LoaderEvent, object>>();
			}
			if (callBack != null && !mCallBackList.Contains(callBack))
			{
				mCallBackList.Add(callBack);
			}
		}

		/// <summary>
		/// 移除回调函数
		/// </summary>
		/// <param name="callBack"></param>
		public void RemoveCallback(Action<string, LoaderEvent, object> callBack)
		{
			if (callBack != null && mCallBackList != null && mCallBackList.Contains(callBack))
			{
				mCallBackList.Remove(callBack);
			}
		}

		/// <summary>
		/// web加载到的数据
		/// </summary>
		public void SetResData(byte[] bytes)
		{
			mContentData = bytes;
			//是进行缓存(服务器加载到的直接缓存.path即是原始路径)
			if (mIsCache && bytes.Length > 0)
			{
				//载入下来的资源再保存到cache
				var fileName = Path.GetFileName(loadUrl);
				// Only the file name is kept, so items in different folders with the same name
				// share one cache file.
				ResourceManager.Instance.SaveToCache(fileName, bytes);
			}
		}

		public void SetAssetBundleData(object data)
		{
			mData = data;
		}

		/// <summary>
		/// 获取资源
		/// </summary>
		/// <returns></returns>
		private byte[] GetResData()
		{
			byte[] bytes = null;
			// Server loads already hold their bytes from SetResData.
			if (LoadType == FileLoadType.res_inGameServer || LoadType == FileLoadType.res_inOtherServer)
			{
				bytes = mContentData;
			}
			else if (fileType == FileType.res_text || fileType == FileType.res_bytes || fileType == FileType.res_texture2D)
			{
				//加载本地文件
				if (fullLoadUrl.IndexOf("jar:", StringComparison.Ordinal) == -1)
				{
					mContentData = ResourceManager.Instance.LoadFromLocalOrCache(LoadType, fullLoadUrl);
				}
				// For "jar:" URLs no local read happens, so the bytes set earlier by SetResData
				// are used as they stand, or null if none were set.
				bytes = mContentData;
			}
			return bytes;
		}

		public void ProgressHandler(float mProgress)
		{
			if (mCallBackList == null)
			{
				return;
			}
			foreach (var fun in mCallBackList)
			{
				fun(path, LoaderEvent.Progress, mProgress);
			}
		}

		public void LoadErrorHandler(string err)
		{
			if (mCallBackList == null)
			{
				return;
			}
			foreach (var fun in mCallBackList)
			{
				fun(path, LoaderEvent.Error, err);
			}
		}

		/// <summary>
		/// 解析
		/// </summary>
		/// <returns></returns>
		public LoaderState PraseHandler()
		{
			//不需要解析
			if (!IsParse)
			{
				// An unparsed item finishes at once with whatever mData already holds.
				return LoaderState.Finish;
			}
			var resData = GetResData();

			if (FileType == FileType.res_bytes)
			{
				mData = resData;
				mContentData = null;
				return LoaderState.Finish;
			}
			if (FileType == FileType.res_text)
			{
				// 有的txt有UTF-8标识，且解析为string类型时，是从1(UTF-8标识)开始的，所以需要去除第一个字符 
				var dataStr = System.Text.Encoding.UTF8.GetString(resData, 0, resData.Length);
				if (dataStr.Length > 0)
				{
					// 65279 is U+FEFF, the byte order mark that a UTF-8 BOM decodes to.
					if (dataStr[0] == 65279)
					{ 
						dataStr = dataStr.Substring(1);
					}
				}

				this.mData = dataStr;

				mContentData = null;
				//无需解析完成了
				return LoaderState.Finish;
			}
			if (FileType == FileType.res_texture2D)
			{
				// LoadImage replaces the 1x1 starting size with the image's own size.
				var texture2D = new Texture2D(1, 1, TextureFormat.ARGB32, false);
				//加载图片
				texture2D.LoadImage(resData);
				mData = texture2D;
				mContentData = null;
				return LoaderState.Finish;
			}
			// A bundle finishes once the loader has stored it; any other case returns Nothing.
			if (FileType == FileType.res_assetBundle && mData != null)
			{
				mContentData = null;
				return LoaderState.Finish;
			}
			return LoaderState.Nothing;
		}

		/// <summary>
		/// 加载完成,处理回调
		/// </summary>
		public void CompleteHandler()
		{
			if (mCallBackList == null)//这里可能为空
			{
				return;
			}

			// A parsed item with no data returns without calling back and keeps its callbacks.
			if (IsParse && mData == null)
			{
				return;
			}

			foreach (var fun in mCallBackList)
			{
				fun(path, LoaderEvent.Complete, mData);
			}

			// Dropping the list makes the callbacks fire at most once.
			mCallBackList = null;
		}

		/// <summary>
		/// 获取版本号
		/// </summary>
		/// <returns></returns>
		public int GetVersion()
		{
			// Stays 0 when there is no version info or no entry for the file name.
			int version = 0;
			var verInfo = UpdateManager.Instance.LocalInfo;
			if (verInfo != null)
			{
				if (verInfo.FileMd5Lists != null)
				{
					var fileName = Path.GetFileName(loadUrl);
					if (fileName != null)
					{
						ResInfo resInfo = null;
						verInfo.FileMd5Lists.TryGetValue(fileName, out resInfo);
						if (resInfo != null)
						{
							version = resInfo.Md5;
						}
					}
				}
			}
			return version;
		}

		/// <summary>
		/// 清理
		/// </summary>
		public void Clear()
		{
			mContentData = null;
			if (mCallBackList != null)
			{
				mCallBackList.Clear();
				mCallBackList = null;
			}
		}
	}
}
