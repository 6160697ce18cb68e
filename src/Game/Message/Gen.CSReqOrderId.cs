/*
 * Defines a protobuf contract message with message id 1001 that carries two required strings:
 * productId as field 1 and provider as field 2.
 */
namespace Assets.Scripts.Game.Message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqOrderId")]
  public class CSReqOrderId : MsgBase {
    private string _productId;
    private string _provider;
    public CSReqOrderId() {}
  
    /// <summary>
    /// The field numbers, not the property names, identify each value in the encoded bytes. Keep 1
    /// and 2 fixed so both ends of the exchange read the same data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"productId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string productId {
      get { return _productId; }
      set { _productId = value; }
    }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"provider", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string provider {
      get { return _provider; }
      set { _provider = value; }
    }
  
    public override int _msgid() {
      return 1001;
    }
  }
}
