/*
 * Defines a protobuf contract for message id 210 with one optional int, flag. Presence is held by
 * a nullable field, and the getter returns 0 when nothing was set.
 */
namespace Assets.Scripts.Game.Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCEvmeRioToBindResult")]
	public class SCEvmeRioToBindResult : MsgBase
	{
		
		private int? _flag;
		
		public SCEvmeRioToBindResult()
		{
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="flag", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int flag
		{
			get { return this._flag ?? default(int); }
			set { this._flag = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool flagSpecified
		{
			get { return this._flag != null; }
			// Setting true on an absent flag stores 0, and setting false removes it. Requests that
			// match the current state are ignored.
			set { if (value == (this._flag == null)) this._flag = value ? this.flag : (int?)null; }
		}
		private bool ShouldSerializeflag() { return flagSpecified; }
		private void Resetflag() { flagSpecified = false; }


		public override int _msgid()
		{
			return 210;
		}


	}
	
}
