/*
 * Defines a protobuf message with no fields, identified only by the message id 401 returned from
 * _msgid.
 */
namespace Assets.Scripts.Game.Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSIslandInfo")]
	public class CSIslandInfo : MsgBase
	{

		public CSIslandInfo()
		{
		}

		public override int _msgid()
		{
			return 401;
		}


	}
	
}
