/*
 * Defines a protobuf contract with the same three optional members and field numbers as
 * CSLoginCharacter, but sent under id 205. Presence is tracked by null in each nullable backing
 * field. The getters hide the null behind "" or 0, and the Specified property exposes it. The
 * ShouldSerialize and Reset methods delegate to Specified, so a field that was never assigned is
 * left out when serializing.
 */
namespace Assets.Scripts.Game.Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSUpdateCharacter")]
	public class CSUpdateCharacter : MsgBase
	{
		
		private string _characterName;
		private int? _photoId;
		private int? _flagId;
		
		public CSUpdateCharacter()
		{
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="characterName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string characterName
		{
			get { return this._characterName ?? ""; }
			set { this._characterName = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool characterNameSpecified
		{
			get { return this._characterName != null; }
			// The condition compares the request with the current null state. Setting true on a
			// null name assigns "", setting false on any stored name nulls it, and any other call
			// is ignored.
			set { if (value == (this._characterName == null)) this._characterName = value ? this.characterName : (string)null; }
		}
		private bool ShouldSerializecharacterName() { return characterNameSpecified; }
		private void ResetcharacterName() { characterNameSpecified = false; }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="photoId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int photoId
		{
			// Reading photoId never returns null; an unset value yields 0. Any assignment, even of
			// 0, flips photoIdSpecified to true.
			get { return this._photoId ?? default(int); }
			set { this._photoId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool photoIdSpecified
		{
			get { return this._photoId != null; }
			set { if (value == (this._photoId == null)) this._photoId = value ? this.photoId : (int?)null; }
		}
		private bool ShouldSerializephotoId() { return photoIdSpecified; }
		private void ResetphotoId() { photoIdSpecified = false; }
		
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="flagId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int flagId
		{
			get { return this._flagId ?? default(int); }
			set { this._flagId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool flagIdSpecified
		{
			get { return this._flagId != null; }
			set { if (value == (this._flagId == null)) this._flagId = value ? this.flagId : (int?)null; }
		}
		private bool ShouldSerializeflagId() { return flagIdSpecified; }
		private void ResetflagId() { flagIdSpecified = false; }


		public override int _msgid()
		{
			return 205;
		}


	}
	
}
