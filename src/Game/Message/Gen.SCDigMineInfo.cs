/*
 * Defines a protobuf contract message with message id 802. It carries a repeated list of
 * MIslandDigMine entries and an optional integer, piggyBank. The nullable backing field records
 * whether piggyBank was ever set, and protobuf-net's ShouldSerialize/Reset naming convention uses
 * that record to skip an unset value.
 */
namespace Assets.Scripts.Game.Message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDigMineInfo")]
  public class SCDigMineInfo : MsgBase {
    private int? _piggyBank;
    /// <summary>
    /// The list is created once and exposed without a setter, so it is never null. Deserialization
    /// adds entries to this same instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MIslandDigMine> _allDigMineInfo = new global::System.Collections.Generic.List<MIslandDigMine>();
    public SCDigMineInfo() {}
  
    [global::ProtoBuf.ProtoMember(1, Name=@"allDigMineInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MIslandDigMine> allDigMineInfo {
      get { return _allDigMineInfo; }
    }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"piggyBank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int piggyBank {
      // An unset value reads as 0. Use piggyBankSpecified to tell it apart from an explicit 0.
      get { return _piggyBank ?? default(int); }
      set { _piggyBank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool piggyBankSpecified {
      get { return _piggyBank != null; }
      // Only acts when the requested state differs from the current one. Setting true on an unset
      // field stores the getter's 0, and setting false clears it to null.
      set { if (value == (_piggyBank == null)) _piggyBank = value ? piggyBank : (int?)null; }
    }
    /// <summary>
    /// protobuf-net finds these two methods by name, so renaming the property requires renaming
    /// them too.
    /// </summary>
    private bool ShouldSerializepiggyBank() { return piggyBankSpecified; }
    private void ResetpiggyBank() { piggyBankSpecified = false; }
  
  
    public override int _msgid() {
      return 802;
    }
  }
}
