/*
 * Defines a protobuf contract message with message id 808 that carries one optional integer,
 * piggyBank, as field 1. A nullable backing field tracks presence, so an absent value is not
 * written and reads back as 0.
 */
namespace Assets.Scripts.Game.Message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPiggyBank")]
  public class SCPiggyBank : MsgBase {
    private int? _piggyBank;
    public SCPiggyBank() {}
  
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"piggyBank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int piggyBank {
      // An absent value reads as 0. Check piggyBankSpecified to distinguish it from a received 0.
      get { return _piggyBank ?? default(int); }
      set { _piggyBank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool piggyBankSpecified {
      get { return _piggyBank != null; }
      // Example: while _piggyBank is null, setting true stores 0. While it holds 5, setting false
      // makes it null, and setting true leaves the 5 in place.
      set { if (value == (_piggyBank == null)) _piggyBank = value ? piggyBank : (int?)null; }
    }
    private bool ShouldSerializepiggyBank() { return piggyBankSpecified; }
    private void ResetpiggyBank() { piggyBankSpecified = false; }
  
  
    public override int _msgid() {
      return 808;
    }
  }
}
