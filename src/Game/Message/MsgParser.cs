using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Turns a message body into the message class whose _msgid is its code. Every MsgBase of this
    /// assembly is known by its code.
    /// </summary>
    public static class MsgParser
    {
        private static Dictionary<int, Type> codeToType;

        public static MsgBase Parse(short msgType, Stream stream)
        {
            Type type;
            if (!CodeToType().TryGetValue(msgType, out type))
            {
                return null;
            }
            return (MsgBase)Serializer.NonGeneric.Deserialize(type, stream);
        }

        private static Dictionary<int, Type> CodeToType()
        {
            if (codeToType == null)
            {
                Dictionary<int, Type> map = new Dictionary<int, Type>();
                foreach (Type type in typeof(MsgBase).Assembly.GetTypes())
                {
                    if (type.IsAbstract || !typeof(MsgBase).IsAssignableFrom(type))
                    {
                        continue;
                    }
                    MsgBase msg = (MsgBase)Activator.CreateInstance(type);
                    map[msg._msgid()] = type;
                }
                codeToType = map;
            }
            return codeToType;
        }
    }
}
