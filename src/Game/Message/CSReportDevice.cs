/*
 * Defines a protobuf contract carrying three required strings sent under message id 211. None of
 * them has a presence flag, and the getters return the stored reference as is, so an unassigned
 * field reads as null rather than "".
 */
namespace Assets.Scripts.Game.Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSReportDevice")]
	public class CSReportDevice : MsgBase
	{
		
		private string _deviceOSVersion;
		private string _deviceUUID;
		private string _deviceTag;
		
		public CSReportDevice()
		{
		}
		
		/// <summary>
		/// Field numbers 1 to 3 follow declaration order. Changing a number changes the wire format
		/// that receivers expect.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="deviceOSVersion", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string deviceOSVersion
		{
			get { return this._deviceOSVersion; }
			set { this._deviceOSVersion = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="deviceUUID", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string deviceUUID
		{
			get { return this._deviceUUID; }
			set { this._deviceUUID = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="deviceTag", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string deviceTag
		{
			get { return this._deviceTag; }
			set { this._deviceTag = value; }
		}

		public override int _msgid()
		{
			return 211;
		}


	}
	
}
