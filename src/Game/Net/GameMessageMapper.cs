/*
 * Keeps two lookups keyed by message id: which GameMessage instance handles it, filled by
 * GameMessage.Register, and the name of the MessageType field holding that id, filled by
 * InitCodeMsgMap through reflection. Both are reached through the lazily created Singleton, and
 * InitAllGameMessage passes on to MessageController's Init.
 */
using Assets.Scripts.Core.Base;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Moudles.Activity;
using Assets.Scripts.Game.Moudles.BadRank;
using Assets.Scripts.Game.Moudles.Building;
using Assets.Scripts.Game.Moudles.Friend;
using Assets.Scripts.Game.Moudles.Guide;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Moudles.Login;
using Assets.Scripts.Game.Moudles.Notice;
using Assets.Scripts.Game.Moudles.Planet;
using Assets.Scripts.Game.Moudles.Rank;
using Assets.Scripts.Game.Moudles.Reward;
using Assets.Scripts.Game.Moudles.Shop;
using Assets.Scripts.Game.Moudles.Pet;

using System;
using System.Collections.Generic;
using System.Reflection;


namespace Assets.Scripts.Game.Net
{
    public class GameMessageMapper
    {
        private static GameMessageMapper sinstance = null;
        private Dictionary<int, GameMessage> registeredGameMessage = new Dictionary<int, GameMessage>();
        private Dictionary<int, string> CodeToMsgList = new Dictionary<int, string>();


        public static GameMessageMapper Singleton
        {
            get
            {
                if (sinstance == null)
                {
                    sinstance = new GameMessageMapper();
                }
                return sinstance;
            }
        }

        /// <summary>
        /// Keys each MessageType field by its value, so a field X holding 7 adds 7 mapped to "X".
        /// GetValue(null) and the int cast need static int fields, and Dictionary.Add throws on a
        /// repeated value, including when this method runs a second time.
        /// </summary>
        public void InitCodeMsgMap()
        {
            Type t = typeof(MessageType);
            FieldInfo[] fieldInfo = t.GetFields(BindingFlags.Instance | BindingFlags.Static |
           BindingFlags.Public | BindingFlags.NonPublic);

            for (int i = 0; i < fieldInfo.Length; i++)
            {
                CodeToMsgList.Add((int)fieldInfo[i].GetValue(null), fieldInfo[i].Name);
            }
        }

        /// <summary>
        /// Never returns null: an unknown id, or a map not yet filled by InitCodeMsgMap, yields the
        /// literal string "NULL".
        /// </summary>
        public string GetRegisterMsgName(int MsgId)
        {
            if (CodeToMsgList.Count > 0 && CodeToMsgList.ContainsKey(MsgId))
            {
                return CodeToMsgList[MsgId];
            }
            else
                return "NULL";

        }

        public void Register(int msgId, GameMessage gameMessage)
        {
            if (!registeredGameMessage.ContainsKey(msgId))
            {
                registeredGameMessage.Add(msgId, gameMessage);
            }
        }

        /// <summary>
        /// Returns null for an unregistered id after writing a note to the console, so callers must
        /// check the result.
        /// </summary>
        public GameMessage GetGameMessage(int msgId)
        {
            if (registeredGameMessage.ContainsKey(msgId))
            {
                return registeredGameMessage[msgId];
            }
            else
                Console.Write("No msg reg this GameMessage :" + msgId);
            return null;
        }

        public void InitAllGameMessage()
        {
            SingletonProvider<MessageController>.Instance.Init();

        }
    }

}
