/*
 * Defines a protobuf contract with two required strings, account and password, and five optional
 * fields, sent under id 202. Each optional field is stored in a nullable backing field, and null
 * means the field is absent. The public getter replaces null with 0 or "". The paired Specified
 * property reports or toggles presence. ShouldSerialize and Reset methods follow the protobuf-net
 * naming conventions and forward to Specified, so an optional field is written only after it has
 * been given a value.
 */
namespace Assets.Scripts.Game.Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSLogin")]
	public class CSLogin : MsgBase
	{
		
		/// <summary>
		/// account and password are plain strings with no presence wrapper; the remaining five
		/// fields rely on null to mean not set.
		/// </summary>
		private string _account;
		private string _password;
		private int? _deviceType;
		private string _deviceModel;
		private string _deviceOSVersion;
		private string _deviceUUID;
		private string _appversion;
		
		public CSLogin()
		{
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="account", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string account
		{
			get { return this._account; }
			set { this._account = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="password", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string password
		{
			get { return this._password; }
			set { this._password = value; }
		}
		/// <summary>
		/// Assigning any value, including 0, stores a non-null int, so the field then counts as
		/// specified and is serialized. TwosComplement writes it as a plain varint, so negative
		/// numbers take ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="deviceType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int deviceType
		{
			get { return this._deviceType ?? default(int); }
			set { this._deviceType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool deviceTypeSpecified
		{
			get { return this._deviceType != null; }
			// The setter acts only when the requested state differs from the current one. On a
			// fresh message, setting true finds the field null, and true == true, so it stores
			// deviceType's default of 0. Setting true again when the field holds 7 changes nothing
			// and keeps the 7. Setting false when the field holds 7 clears it to null.
			set { if (value == (this._deviceType == null)) this._deviceType = value ? this.deviceType : (int?)null; }
		}
		/// <summary>
		/// These two methods let protobuf-net skip or reset the field through the same null check
		/// that the Specified property uses.
		/// </summary>
		private bool ShouldSerializedeviceType() { return deviceTypeSpecified; }
		private void ResetdeviceType() { deviceTypeSpecified = false; }
		
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="deviceModel", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string deviceModel
		{
			// An unset field reads as "", so callers cannot tell an absent value from an empty one
			// without checking deviceModelSpecified. Assigning null marks the field absent again.
			get { return this._deviceModel ?? ""; }
			set { this._deviceModel = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool deviceModelSpecified
		{
			get { return this._deviceModel != null; }
			set { if (value == (this._deviceModel == null)) this._deviceModel = value ? this.deviceModel : (string)null; }
		}
		private bool ShouldSerializedeviceModel() { return deviceModelSpecified; }
		private void ResetdeviceModel() { deviceModelSpecified = false; }
		
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="deviceOSVersion", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string deviceOSVersion
		{
			get { return this._deviceOSVersion ?? ""; }
			set { this._deviceOSVersion = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool deviceOSVersionSpecified
		{
			get { return this._deviceOSVersion != null; }
			set { if (value == (this._deviceOSVersion == null)) this._deviceOSVersion = value ? this.deviceOSVersion : (string)null; }
		}
		private bool ShouldSerializedeviceOSVersion() { return deviceOSVersionSpecified; }
		private void ResetdeviceOSVersion() { deviceOSVersionSpecified = false; }
		
		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="deviceUUID", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string deviceUUID
		{
			get { return this._deviceUUID ?? ""; }
			set { this._deviceUUID = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool deviceUUIDSpecified
		{
			get { return this._deviceUUID != null; }
			set { if (value == (this._deviceUUID == null)) this._deviceUUID = value ? this.deviceUUID : (string)null; }
		}
		private bool ShouldSerializedeviceUUID() { return deviceUUIDSpecified; }
		private void ResetdeviceUUID() { deviceUUIDSpecified = false; }
		
		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="appversion", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string appversion
		{
			get { return this._appversion ?? ""; }
			set { this._appversion = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool appversionSpecified
		{
			get { return this._appversion != null; }
			set { if (value == (this._appversion == null)) this._appversion = value ? this.appversion : (string)null; }
		}
		private bool ShouldSerializeappversion() { return appversionSpecified; }
		private void Resetappversion() { appversionSpecified = false; }


		public override int _msgid()
		{
			return 202;
		}


	}
	
}
