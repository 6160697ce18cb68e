/*
 * Defines a protobuf contract message with no fields; its _msgid override returns 806.
 */
namespace Assets.Scripts.Game.Message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCollectGoldSucceed")]
  public class SCCollectGoldSucceed : MsgBase {
    public SCCollectGoldSucceed() {}
  
  
    public override int _msgid() {
      return 806;
    }
  }
}
