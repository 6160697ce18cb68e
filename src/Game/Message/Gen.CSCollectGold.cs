/*
 * Defines a protobuf contract message with no fields; its _msgid override returns 805.
 */
namespace Assets.Scripts.Game.Message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCollectGold")]
  public class CSCollectGold : MsgBase {
    public CSCollectGold() {}
  
  
    public override int _msgid() {
      return 805;
    }
  }
}
