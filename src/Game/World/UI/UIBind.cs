/*
 * Binds UI labels and callbacks to model properties under keys of the form "ClassName:PropName".
 * The first binding for a key subscribes OnSetValue to that key on NotificationManager; later
 * bindings join the key's list unless an entry with the same callback key is already there. When a
 * notification arrives, OnSetValue casts its value to BindArgs, finds the list for that class and
 * property, and writes the value into each label or invokes each callback. UnBind drops a key's
 * whole list, while UnBindCallback removes a single entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game;
using Assets.Scripts.Game.Net;
using UnityEngine;

namespace Assets.Scripts.Game.World.UI
{
    public class BindCallObject
    {
        /// <summary>
        /// IsLabel decides which path OnSetValue takes: writing label text or invoking CallBack.
        /// </summary>
        public bool IsLabel = false;
        public UILabel Label;
        public Action<BindArgs> CallBack;
        public string CallbackKey = string.Empty;

        public BindCallObject(UILabel UILabel, Action<BindArgs> CallBack = null)
        {
            // The label's ToString is the duplicate key, so binding the same label twice to one
            // property keeps only the first entry.
            CallbackKey = UILabel.ToString();
            Label = UILabel;
            this.CallBack = CallBack;
            IsLabel = true;
        }

        public BindCallObject(Action<BindArgs> CallBack = null)
        {
            // For example, a handler OnGold on an object whose ToString is "Bag" gives the key
            // "BagOnGold"; a null callback gives an empty key.
            this.CallbackKey = CallBack != null ? CallBack.Target.ToString() + CallBack.Method.Name : string.Empty;
            this.IsLabel = false;
            this.CallBack = CallBack;
        }
    }

    /// <summary>
    /// 客户端数据绑定
    /// </summary>
    public class UIBind : MonoBehaviour
    {
        public const string DATA_BIND_UPDATE = "DB_";

        public enum BIND_VALUE_TYPE
        { 
            VALUE,
            REF,
            LIST,
        }

        /// <summary>
        /// 全局单例
        /// </summary>
        private static UIBind sInstance;
		/// <summary>
		/// Maps each "ClassName:PropName" key to its bound entries, kept in the order they were
		/// bound.
		/// </summary>
		Dictionary<string, List<BindCallObject>> BindItemList = new Dictionary<string, List<BindCallObject>>();

        private void Awake()
        {
            sInstance = this;
        }
        /// <summary>
        /// 连接对象实例
        /// </summary>
        public static UIBind Singleton
        {
            get
            {
                if (sInstance == null)
                {
                    // Adding the component runs its Awake, which sets sInstance, so the getter can
                    // return it straight away; this needs a GameObject named Setting to be found.
                    GameObject.Find("Setting").AddComponent<UIBind>();
                }
                return sInstance;
            }
        }

        /// <summary>
        /// Static so bindings can be cleared without creating the component through Singleton; it
        /// does nothing if no instance exists yet.
        /// </summary>
        public static void Reset()
        {
			if (sInstance == null)
			{
				return;
			}
			sInstance.BindItemList.Clear();
			Debug.Log("UIBind Reset");
        }

        public void Bind(UILabel Label, string ModelName, string PropName, Action<BindArgs> CallBack = null, bool AutoFill = true)
        {
			DoBind(Label.ToString(), ModelName, PropName, new BindCallObject(Label, CallBack));
        }

        public void Bind(string CallbackKey, string ModelName, string PropName, Action<BindArgs> CallBack = null)
        {
            BindCallObject Item = new BindCallObject(CallBack);
            // Replaces the key the constructor built from the delegate, so duplicate checks and
            // UnBindCallback match the caller's own key.
            Item.CallbackKey = CallbackKey;
            DoBind(CallbackKey, ModelName, PropName, Item);
        }


        public void Bind(BindArgs BindArgs)
        {
            DoBind(BindArgs.CallbackKey, BindArgs.ClassName, BindArgs.PropName, new BindCallObject(BindArgs.CallBack));
        }

        public void BindList(BindArgs BindArgs)
        {
            // Uses only the callback's method name as the key, so two handlers with the same
            // method name bound to one property count as a single binding.
            Assets.Scripts.Game.World.UI.UIBind.Singleton.Bind(BindArgs.CallBack.Method.Name, BindArgs.ClassName, BindArgs.PropName, BindArgs.CallBack);
        }

        public void UnBindList(BindArgs Param)
        {
            // Passing no callback key makes UnBindCallback remove every label and callback on
            // Param.Key.
            Singleton.UnBind(Param); 
        }

        private void DoBind(string CallbackKey, string ModelName, string PropName, BindCallObject Item)
        {
            string Key = GetKey(ModelName, PropName);
            if (!BindItemList.ContainsKey(Key))
            {
                BindItemList.Add(Key, new List<BindCallObject>());
                // Subscribing only when the key is first added gives one OnSetValue subscription
                // for that key, however many entries later join its list.
                NotificationManager.Instance.Subscribe(Key, OnSetValue);
            }
            List<BindCallObject> OneBindItem = BindItemList[Key];
            if (!IsExist(OneBindItem, CallbackKey))
            {
                OneBindItem.Add(Item);
            }
        }

        public void Bind(UILabel Label, string ModelName, string PropName)
        {
            this.Bind(Label, ModelName, PropName, null, true);
        }

        /// <summary>
        /// An empty CallbackKey removes the whole list for Param.Key; otherwise only the first
        /// entry with a matching key is removed. A null Param, an empty Param.Key or an unknown key
        /// does nothing.
        /// </summary>
        public void UnBindCallback(BindArgs Param, string CallbackKey)
        {
            if (Param == null || string.IsNullOrEmpty(Param.Key))
            {
                return;
            }
            List<BindCallObject> OneBindItem = null;
            if (BindItemList.ContainsKey(Param.Key))
            {
                if (string.IsNullOrEmpty(CallbackKey))
                {
                    BindItemList.Remove(Param.Key);
                    return;
                }
                OneBindItem = BindItemList[Param.Key];
                if (OneBindItem != null)
                {
                    for (int i = 0; i < OneBindItem.Count; i++)
                    {
                        if (OneBindItem[i].CallbackKey == CallbackKey)
                        {
                            OneBindItem.Remove(OneBindItem[i]);
                            break;
                        }
                    }
                }
            }
        }

        public void UnBindCallback(BindArgs Param)
        {
            UnBindCallback(Param, Param.CallbackKey);
        }

        public void UnBind(BindArgs Param)
        {
            UnBindCallback(Param, string.Empty);
        }


        public void OnSetValue(MessageObject O)
        {
            // The message value must be a BindArgs; any other type throws InvalidCastException
            // here.
            BindArgs Args = (BindArgs)O.MsgValue;
            List<BindCallObject> OneBindItem = null;
            if (BindItemList.ContainsKey(GetKey(Args.ClassName, Args.PropName)))
            {
                OneBindItem = BindItemList[GetKey(Args.ClassName, Args.PropName)];
                if (OneBindItem != null)
                {
                    for (int i = 0; i < OneBindItem.Count; i++)
                    {
                        if (OneBindItem[i] != null)
                        {
                            if (OneBindItem[i].IsLabel)
                            {
                                // Label entries need Args.Value to be a string or null, since the
                                // cast throws for any other type.
                                OneBindItem[i].Label.text = (string)Args.Value;
                            }
                            else
                            {
                                if (OneBindItem[i].CallBack != null)
                                {
                                    OneBindItem[i].CallBack(Args);
                                }
                            }
                        }
                    }
                }
            }
        }


        private bool IsExist(List<BindCallObject> OneBindItem, string ItemKey)
        {
            bool _IsExist = false;
            if (OneBindItem != null)
            {
                for (int i = 0; i < OneBindItem.Count; i++)
                {
                    if (OneBindItem[i].CallbackKey == ItemKey)
                    {
                        _IsExist = true;
                        break;
                    }
                }
            }
            return _IsExist;
        }

        /// <summary>
        /// For example, ClassName "Player" and PropName "Gold" give the key "Player:Gold", the same
        /// key DoBind subscribes and OnSetValue looks up.
        /// </summary>
        public static string GetKey(string ClassName, string PropName)
        {
            StringBuilder _Key = new StringBuilder(ClassName);
            _Key.Append(":");
            _Key.Append(PropName);
            return _Key.ToString();
        }
    }
}
