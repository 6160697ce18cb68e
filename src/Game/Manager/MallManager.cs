/*
 * Drives in-app purchases and answers mall table lookups. A purchase starts in Buy, which shows a
 * waiting indicator and asks the server for an order id. The SCOrderId handler then passes the
 * product and order ids to the current platform's Pay, and SCBuyProductSucc later hides the
 * indicator and shows success bubbles. Init must run once so both server replies reach their
 * handlers. The lookup methods scan the mallTemplates list, fetched afresh through digMine on each
 * access, and return the first match or a filtered list.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Template;
using System;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Manager
{
    public class MallManager
    {
        static MallManager instance;
        public bool beforeBuyVip;
        public MallManager()
        {

        }


        public static MallManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new MallManager();
                }
                return instance;
            }
        }

        public void Reset()
        {
            // Only clears the shared reference; Init must be called on the next instance so that
            // its handlers are subscribed.
            instance = null;
        }

        public void Init()
        {
            NotificationManager.Instance.Subscribe("SCOrderId", SCOrderId);
            NotificationManager.Instance.Subscribe("SCBuyProductSucc", SCBuyProductSucc);
        }

        public void Buy(string productId)
        {
            // The indicator's callback hides it again, so it is not left up when no reply arrives;
            // the success handler also hides it.
            SceneManager.Instance.ShowWaiting(12, arg => { 
                SceneManager.Instance.HideWaiting(); 
            });
            CSReqOrderId req = new CSReqOrderId();
            req.productId = productId;
            req.provider = "fb";
            NetManager.SendMessage(req);
        }

        void SCOrderId(MessageObject eb)
        {
            if (eb == null)
            {
                return;
            }

            SCOrderId sCOrderData = eb.MsgValue as SCOrderId;
            if (sCOrderData == null)
            {
                GameLogger.Log("sCOrderData is null");
                return;
            }
            GameLogger.Log("sCOrderId.orderId " + sCOrderData.orderId + "   mallTemp.chargeLevel" + sCOrderData.productId);
            // The product id comes from the server reply, not from Buy's argument, so the platform
            // is asked to pay for what the server returned.
            PlatformManager.Instance.CurPlatform.Pay(sCOrderData.productId, sCOrderData.orderId);
        }

        public void ConsumeFinish()
        {
            // Sends two requests whose replies are not handled here: a result query and a red-tip
            // refresh of type MALL1.
            CSQueryResult coin = new CSQueryResult();
            NetManager.SendMessage(coin);
            CSSingleRedTips minetip = new CSSingleRedTips();
            minetip.type = (int)SingleRedTipsType.MALL1;
            NetManager.SendMessage(minetip);
        }

        void SCBuyProductSucc(MessageObject eb)
        {
            SceneManager.Instance.HideWaiting();
            // The payload is read as the product id text and matched against chargeLevel through
            // GetMallById; for an unknown id the first bubble still shows, but the item bubble is
            // skipped.
            string productId = eb.MsgValue.ToString();
            BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.shop, "buySucc"));
            MallTemplate mallTemp = GetMallById(productId);
            if (mallTemp != null)
            {
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.shop, "getNum", mallTemp.title));
            }
        }

        public Mall digMine
        {
            get
            {
                return TemplateManager.GetTemplate<Mall>();
            }
        }

        public List<MallTemplate> GetMallsByPlatform(string mallType)
        {
            return digMine.mallTemplates.FindAll(o => o.platForm == mallType);
        }

        public List<MallTemplate> GetMallsByType(int mallType)
        {
            List<MallTemplate> list = new List<MallTemplate>();
            List<MallTemplate> mallList = digMine.mallTemplates;
            // A missing list gives null, while a list with no match gives an empty list, so
            // callers must handle both cases.
            if (mallList == null) return null;
            foreach (MallTemplate temp in mallList)
            {
                if (temp.mallType == mallType)
                {
                    list.Add(temp);
                }
            }
            return list;
        }

        /// <summary>
        /// Matches on chargeLevel, not on the template id; GetMallTemplateById is the lookup that
        /// compares the numeric id as text.
        /// </summary>
        public MallTemplate GetMallById(string chargeLevel)
        {
            List<MallTemplate> mallList = digMine.mallTemplates;
            if (mallList == null) return null;
            foreach (MallTemplate temp in mallList)
            {
                if (temp.chargeLevel == chargeLevel)
                {
                    return temp;
                }
            }
            return null;
        }

        public MallTemplate GetMallTemplateById(string productId)
        {
            List<MallTemplate> mallList = digMine.mallTemplates;
            if (mallList == null) return null;
            foreach (MallTemplate temp in mallList)
            {
                if (temp.id.ToString() == productId)
                {
                    return temp;
                }
            }
            return null;
        }

        public MallTemplate GetMallByMoneyType(int moneyType)
        {
            List<MallTemplate> mallList = digMine.mallTemplates;
            if (mallList == null) return null;
            foreach (MallTemplate temp in mallList)
            {
                // Compares para1 against the money type, and the first row in table order wins.
                if (temp.para1 == moneyType)
                {
                    return temp;
                }
            }
            return null;
        }

        public List<MallTemplate> GetLackMallsByType(int mallType)
        {
            List<MallTemplate> list = new List<MallTemplate>();
            List<MallTemplate> mallList = digMine.mallTemplates;
            if (mallList == null) return null;
            foreach (MallTemplate temp in mallList)
            {
                // Keeps only rows whose lack is 1 or 2, with the same null and empty-list results
                // as GetMallsByType.
                if (temp.mallType == mallType && (temp.lack == 1 || temp.lack == 2))
                {
                    list.Add(temp);
                }
            }
            return list;
        }
    }
}
