/*
 * Defines a protobuf contract for message id 206. It has two required token strings followed by
 * five optional fields with the same numbers and presence handling as CSLogin's optional fields.
 * The optional values sit in nullable backing fields, where null means absent. The getters turn
 * absence into 0 or "", and the Specified, ShouldSerialize and Reset members all read or clear
 * that same null state.
 */
namespace Assets.Scripts.Game.Message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSfeidouFBLogin")]
	public class CSfeidouFBLogin : MsgBase
	{
		
		private string _fbToken;
		private string _evmerioToken;
		private int? _deviceType;
		private string _deviceModel;
		private string _deviceOSVersion;
		private string _deviceUUID;
		private string _appversion;
		
		public CSfeidouFBLogin()
		{
		}
		
		/// <summary>
		/// The two tokens are required members without presence tracking. Their getters return
		/// whatever was stored, so null is possible when reading.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="fbToken", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string fbToken
		{
			get { return this._fbToken; }
			set { this._fbToken = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="evmerioToken", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string evmerioToken
		{
			get { return this._evmerioToken; }
			set { this._evmerioToken = value; }
		}
		/// <summary>
		/// Storing any int makes deviceTypeSpecified true. An absent value reads as 0, the same as
		/// an explicit 0.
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
			// Example trace: with _deviceType null, assigning deviceTypeSpecified = true evaluates
			// true == true and stores deviceType, which is 0. With _deviceType at 3, assigning
			// true evaluates true == false, so nothing changes. Assigning false then nulls the
			// field.
			set { if (value == (this._deviceType == null)) this._deviceType = value ? this.deviceType : (int?)null; }
		}
		private bool ShouldSerializedeviceType() { return deviceTypeSpecified; }
		private void ResetdeviceType() { deviceTypeSpecified = false; }
		
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="deviceModel", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string deviceModel
		{
			// Null is reported as "", and writing null through this setter returns the field to
			// the absent state.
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


		/// <summary>
		/// Message ids in this namespace are distinct constants across the classes shown; this one
		/// is 206.
		/// </summary>
		public override int _msgid()
		{
			return 206;
		}


	}
	
}
