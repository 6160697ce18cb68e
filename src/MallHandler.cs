/*
 * Handles store replies: order ids, VIP rewards, purchase results and a query result are forwarded
 * to listeners, while the charge-check reply calls into the current platform.
 */
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Message.ModelLocator;

public class MallHandler : GameMessage
{
    public override void RegisterActions()
    {       
        Register(1002, SCOrderId);
        Register(1005, SCGetVipReward);
        Register(1007, OnSCGoogleChargeCheck);
        Register(1008, SCBuyProductSucc);
        Register(1010, OnSCQueryGuanggaoResult);

    }

    void OnSCQueryGuanggaoResult(MsgBase obj)
    {
        NotificationManager.Instance.Notify("SCQUERYGUANGGAORESULT", obj);
    }

    void OnSCGoogleChargeCheck(MsgBase obj)
    {
        SCGoogleChargeCheck msg = obj as SCGoogleChargeCheck;
        // Only flag 1 triggers CheckRecharge for the product. Any other flag does nothing, and no
        // notification is raised either way.
        if (msg.flag == 1)
        {
            PlatformManager.Instance.CurPlatform.CheckRecharge(msg.productId);
        }
    }

    void SCGetVipReward(MsgBase obj)
    {
        NotificationManager.Instance.Notify("SCGetVipReward", obj);
    }

    void SCOrderId(MsgBase obj)
    {
        NotificationManager.Instance.Notify("SCOrderId", obj);
    }

    void SCBuyProductSucc(MsgBase obj)
    {
        SCBuyProductSucc msg = obj as SCBuyProductSucc;
        // Each purchased product id gets its own notification with the id as payload, so a reply
        // listing three products notifies three times and an empty list notifies none.
        foreach (var item in msg.productIds)
        {
            NotificationManager.Instance.Notify("SCBuyProductSucc", item);
        }
    }
}
