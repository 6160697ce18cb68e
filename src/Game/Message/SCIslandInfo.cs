/*
 * Defines a protobuf contract for message id 402 with an optional MIsland object and three
 * optional numbers. The object uses a plain null reference to mean absent. The int and float
 * members each keep a nullable backing field with the usual Specified, ShouldSerialize and Reset
 * trio. Reading an absent number yields 0 or 0f, so presence checks go through the Specified
 * properties.
 */
namespace Assets.Scripts.Game.Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCIslandInfo")]
	public class SCIslandInfo : MsgBase
	{
		
		private MIsland _island;
		private int? _isNewIsland;
		private float? _rank;
		private int? _rewardId;
		
		public SCIslandInfo()
		{
		}
		
		/// <summary>
		/// The island reference has no Specified companion; null is both its default and its absent
		/// state, so callers must null-check it.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="island", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public MIsland island
		{
			get { return this._island; }
			set { this._island = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="isNewIsland", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int isNewIsland
		{
			// isNewIsland is carried as an int rather than a bool. An absent value reads as 0, and
			// the code shown assigns no meaning to particular values.
			get { return this._isNewIsland ?? default(int); }
			set { this._isNewIsland = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool isNewIslandSpecified
		{
			get { return this._isNewIsland != null; }
			set { if (value == (this._isNewIsland == null)) this._isNewIsland = value ? this.isNewIsland : (int?)null; }
		}
		private bool ShouldSerializeisNewIsland() { return isNewIslandSpecified; }
		private void ResetisNewIsland() { isNewIslandSpecified = false; }
		
		/// <summary>
		/// FixedSize encodes the float as a fixed four-byte value on the wire. An unset rank reads
		/// as 0f, which is indistinguishable from a real 0 unless rankSpecified is checked.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="rank", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public float rank
		{
			get { return this._rank ?? default(float); }
			set { this._rank = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool rankSpecified
		{
			get { return this._rank != null; }
			// Setting true on an absent rank stores 0f, and setting false clears any stored rank.
			// Other calls leave the value as it is.
			set { if (value == (this._rank == null)) this._rank = value ? this.rank : (float?)null; }
		}
		private bool ShouldSerializerank() { return rankSpecified; }
		private void Resetrank() { rankSpecified = false; }
		
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="rewardId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardId
		{
			// As with the other ints, storing any value, even 0, marks rewardId as present and
			// causes it to be serialized.
			get { return this._rewardId ?? default(int); }
			set { this._rewardId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool rewardIdSpecified
		{
			get { return this._rewardId != null; }
			set { if (value == (this._rewardId == null)) this._rewardId = value ? this.rewardId : (int?)null; }
		}
		private bool ShouldSerializerewardId() { return rewardIdSpecified; }
		private void ResetrewardId() { rewardIdSpecified = false; }


		public override int _msgid()
		{
			return 402;
		}


	}
	
}
