/*
 * Defines a protobuf contract message with no fields; its _msgid override returns 1004.
 */
namespace Assets.Scripts.Game.Message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetVipReward")]
  public class CSGetVipReward : MsgBase {
    public CSGetVipReward() {}
  
  
    public override int _msgid() {
      return 1004;
    }
  }
}
