/*
 * Defines a protobuf contract message with message id 803 that carries one required 32-bit
 * integer, isLandId, as field 1.
 */
namespace Assets.Scripts.Game.Message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSHireWorker")]
  public class CSHireWorker : MsgBase {
    private int _isLandId;
    public CSHireWorker() {}
  
    /// <summary>
    /// Field number 1 is what identifies this value in the encoded bytes. TwosComplement writes it
    /// as a plain varint, so negative ids take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isLandId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isLandId {
      get { return _isLandId; }
      set { _isLandId = value; }
    }
  
    public override int _msgid() {
      return 803;
    }
  }
}
