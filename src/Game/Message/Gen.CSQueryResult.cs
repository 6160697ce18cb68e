/*
 * Defines a protobuf contract message with no fields; its _msgid override returns 1003.
 */
namespace Assets.Scripts.Game.Message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSQueryResult")]
  public class CSQueryResult : MsgBase {
    public CSQueryResult() {}
  
  
    public override int _msgid() {
      return 1003;
    }
  }
}
