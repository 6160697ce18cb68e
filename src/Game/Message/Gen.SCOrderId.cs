/*
 * Defines a protobuf contract message with message id 1002 that carries two required strings:
 * orderId as field 1 and productId as field 2.
 */
namespace Assets.Scripts.Game.Message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCOrderId")]
  public class SCOrderId : MsgBase {
    private string _orderId;
    private string _productId;
    public SCOrderId() {}
  
    /// <summary>
    /// Field numbers 1 and 2 identify the values in the encoded bytes. Changing either number
    /// breaks decoding of data written under the old number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderId {
      get { return _orderId; }
      set { _orderId = value; }
    }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"productId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string productId {
      get { return _productId; }
      set { _productId = value; }
    }
  
    public override int _msgid() {
      return 1002;
    }
  }
}
