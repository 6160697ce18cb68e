/*
 * Defines a protobuf contract for message id 203 with a single optional int, flag. Its presence is
 * tracked by a nullable backing field.
 */
namespace Assets.Scripts.Game.Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCLoginResult")]
	public class SCLoginResult : MsgBase
	{
		
		private int? _flag;
		
		public SCLoginResult()
		{
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="flag", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int flag
		{
			// An absent flag reads as 0, so a receiver should check flagSpecified before treating
			// 0 as a value that was actually sent.
			get { return this._flag ?? default(int); }
			set { this._flag = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool flagSpecified
		{
			get { return this._flag != null; }
			set { if (value == (this._flag == null)) this._flag = value ? this.flag : (int?)null; }
		}
		private bool ShouldSerializeflag() { return flagSpecified; }
		private void Resetflag() { flagSpecified = false; }


		public override int _msgid()
		{
			return 203;
		}


	}
	
}
