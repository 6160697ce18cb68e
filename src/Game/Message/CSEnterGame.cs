/*
 * Defines a protobuf message with no fields, so the message id 214 returned by its _msgid override
 * is its only content.
 */
namespace Assets.Scripts.Game.Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSEnterGame")]
	public class CSEnterGame : MsgBase
	{

		public CSEnterGame()
		{
		}

		public override int _msgid()
		{
			return 214;
		}


	}
	
}
