/*
 * Holds callbacks keyed by message id and runs the matching one for a decoded message. The
 * constructor calls the virtual RegisterActions, where a subclass calls Register for each id it
 * handles; Register also records this instance in GameMessageMapper so the mapper can find the
 * handler for an id. InvokeCallback logs, rather than throws, both callback exceptions and unknown
 * ids.
 */
using Assets.Scripts.Core.Base;
using Assets.Scripts.Game.Message;

using System;
using System.Collections.Generic;
using Object = System.Object;

namespace Assets.Scripts.Game.Net
{
	//@info -> 命令解析
    public class GameMessage : IGameMessage
    {

		private static GameMessage sinstance = null;
		public Dictionary<int, Action<MsgBase>> RegisteredAction = new Dictionary<int, Action<MsgBase>>();
        
		public static GameMessage Singleton
		{
			get
			{
				if (sinstance == null)
				{
					sinstance = new GameMessage ();
				}
				return sinstance;
			}
		}

		public GameMessage()
		{
			RegisterActions ();
		}

		public virtual void RegisterActions()
		{
		}

		/// <summary>
		/// Only the first callback per id is kept here, yet the mapper is told on every call; it
		/// too keeps only the first GameMessage per id.
		/// </summary>
		public void Register(int msgId, Action<MsgBase> callback)
		{
			if(!RegisteredAction.ContainsKey(msgId))
			{
				RegisteredAction.Add(msgId, callback);
			}

            GameMessageMapper.Singleton.Register(msgId, this);
		}

        public void InvokeCallback(int msgId, MsgBase msgBody)
		{
			if(RegisteredAction.ContainsKey(msgId))
			{
                Action<MsgBase> callback = RegisteredAction[msgId];
                try
                {
                    callback(msgBody);
                }
                catch(Exception ex)
                {
                    UnityEngine.Debug.Log("Read Message Error:" + msgId + ":" + ex.Message +"   msgBody:" + msgBody + "  callback:"+callback);
                }
               
			}
			else
			{
                Core.Utils.GameLogger.Log(" Callback Invoked not found");
			}
		}
	}
}
