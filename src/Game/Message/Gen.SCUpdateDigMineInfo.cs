/*
 * Defines a protobuf contract message with message id 804. It carries an optional MIslandDigMine,
 * updateDigMine, and an optional integer, piggyBank. Either may be absent. A missing updateDigMine
 * stays null, and a missing piggyBank reads as 0 with piggyBankSpecified false.
 */
namespace Assets.Scripts.Game.Message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCUpdateDigMineInfo")]
  public class SCUpdateDigMineInfo : MsgBase {
    private MIslandDigMine _updateDigMine = null;
    private int? _piggyBank;
    public SCUpdateDigMineInfo() {}
  
    /// <summary>
    /// A null default means protobuf-net writes nothing for this field while it is unset, so
    /// callers must handle a null updateDigMine.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"updateDigMine", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MIslandDigMine updateDigMine {
      get { return _updateDigMine; }
      set { _updateDigMine = value; }
    }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"piggyBank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int piggyBank {
      // Returns 0 when no value was set or received.
      get { return _piggyBank ?? default(int); }
      set { _piggyBank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool piggyBankSpecified {
      get { return _piggyBank != null; }
      // Assigning true to an unset field stores 0. Assigning false discards any stored value. An
      // assignment matching the current state does nothing.
      set { if (value == (_piggyBank == null)) _piggyBank = value ? piggyBank : (int?)null; }
    }
    /// <summary>
    /// protobuf-net calls these by naming convention to decide whether to write field 2 and to
    /// clear it.
    /// </summary>
    private bool ShouldSerializepiggyBank() { return piggyBankSpecified; }
    private void ResetpiggyBank() { piggyBankSpecified = false; }
  
  
    public override int _msgid() {
      return 804;
    }
  }
}
