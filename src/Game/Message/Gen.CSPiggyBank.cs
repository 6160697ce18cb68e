/*
 * Defines a protobuf contract message with no fields; its _msgid override returns 807.
 */
namespace Assets.Scripts.Game.Message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPiggyBank")]
  public class CSPiggyBank : MsgBase {
    public CSPiggyBank() {}
  
  
    public override int _msgid() {
      return 807;
    }
  }
}
