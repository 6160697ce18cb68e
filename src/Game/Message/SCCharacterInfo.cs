/*
 * Defines a protobuf contract sent under id 204 that holds an optional MCharacter object and an
 * optional long serverTime. The object field uses a null reference to mean absent. serverTime uses
 * a nullable long with the usual Specified, ShouldSerialize and Reset members to track presence.
 */
namespace Assets.Scripts.Game.Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCCharacterInfo")]
	public class SCCharacterInfo : MsgBase
	{
		
		private MCharacter _character;
		private long? _serverTime;
		
		public SCCharacterInfo()
		{
		}
		
		/// <summary>
		/// DefaultValue(null) marks null as the default, and this member has no Specified pair.
		/// Callers must null-check character, because an absent object reads back as null rather
		/// than an empty instance.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="character", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public MCharacter character
		{
			get { return this._character; }
			set { this._character = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="serverTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long serverTime
		{
			// An absent serverTime reads as 0. Check serverTimeSpecified to tell it apart from a
			// real zero.
			get { return this._serverTime ?? default(long); }
			set { this._serverTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool serverTimeSpecified
		{
			get { return this._serverTime != null; }
			set { if (value == (this._serverTime == null)) this._serverTime = value ? this.serverTime : (long?)null; }
		}
		private bool ShouldSerializeserverTime() { return serverTimeSpecified; }
		private void ResetserverTime() { serverTimeSpecified = false; }


		public override int _msgid()
		{
			return 204;
		}


	}
	
}
