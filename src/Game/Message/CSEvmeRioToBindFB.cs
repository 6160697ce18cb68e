/*
 * Defines a protobuf contract carrying five string fields and the message id 213. Each property
 * reads and writes its private field directly, with no presence tracking. A null value stays null
 * when read, unlike the optional string properties elsewhere in this namespace, which read back as
 * an empty string.
 */
namespace Assets.Scripts.Game.Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSEvmeRioToBindFB")]
	public class CSEvmeRioToBindFB : MsgBase
	{
		
		private string _fbToken;
		private string _f;
		private string _fbid;
		private string _characterName;
		private string _deviceUUID;
		
		public CSEvmeRioToBindFB()
		{
		}
		
		/// <summary>
		/// All five members are marked IsRequired=true, so none of them has a Specified,
		/// ShouldSerialize or Reset companion. Field numbers 1 to 5 follow the declaration order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="fbToken", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string fbToken
		{
			get { return this._fbToken; }
			set { this._fbToken = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="f", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string f
		{
			get { return this._f; }
			set { this._f = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="fbid", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string fbid
		{
			get { return this._fbid; }
			set { this._fbid = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="characterName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string characterName
		{
			get { return this._characterName; }
			set { this._characterName = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="deviceUUID", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string deviceUUID
		{
			get { return this._deviceUUID; }
			set { this._deviceUUID = value; }
		}


		/// <summary>
		/// The id is a fixed constant returned through the MsgBase override; giving another message
		/// the same id would make the two indistinguishable by id.
		/// </summary>
		public override int _msgid()
		{
			return 213;
		}


	}
	
}
