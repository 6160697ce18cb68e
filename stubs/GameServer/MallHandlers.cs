// Stand-in for the game's server: orders, purchase checks and rewarded ads.
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;

namespace GameServer
{
    /// <summary>
    /// An order is made for a Mall product, checked when the store reports it paid, and granted
    /// when the client then asks for its result. Ads grant energy a few times a day.
    /// </summary>
    internal static class MallHandlers
    {
        /// <summary>
        /// Rewarded ads a player may cash in per day (the client offers six).
        /// </summary>
        private const int AdsPerDay = 6;

        private static int nextOrder = 1;

        public static void Register(HandlerTable t)
        {
            t.On<CSReqOrderId>(ReqOrderId);
            t.On<CSGoogleChargeCheck>(ChargeCheck);
            t.On<CSQueryResult>(QueryResult);
            t.On<CSQueryGuanggaoResult>(AdResult);
        }

        private static void ReqOrderId(GameRequest r, CSReqOrderId m)
        {
            MallTemplate product = r.Data.GetProduct(m.productId);
            if (product == null)
            {
                r.Fail(SystemCodes.TipMessage, "This product is not sold.");
                return;
            }
            if (product.mallType == 4 && r.Player.LimitBoughtDay == DateTime.Now.Date)
            {
                r.Fail(SystemCodes.BubbleMessage, "This offer was already bought today.");
                return;
            }
            string orderId = "GS" + r.Player.Id + "-" + (nextOrder++);
            r.Player.Orders[orderId] = new PlayerState.Order { ProductId = product.chargeLevel };
            r.Reply(new SCOrderId { orderId = orderId, productId = product.chargeLevel });
        }

        /// <summary>
        /// The store's receipt ("orderId|productData|signature" split by the client): it must name an
        /// order of this player and its product. flag 1 tells the client to consume the purchase.
        /// </summary>
        private static void ChargeCheck(GameRequest r, CSGoogleChargeCheck m)
        {
            PlayerState.Order order;
            string data = m.productData ?? string.Empty;
            if (m.orderId == null || !r.Player.Orders.TryGetValue(m.orderId, out order) || order.Paid
                || !data.Contains("\"orderId\":\"" + m.orderId + "\"") || !data.Contains("\"productId\":\"" + order.ProductId + "\""))
            {
                r.Reply(new SCGoogleChargeCheck { flag = 0, productId = string.Empty });
                return;
            }
            order.Paid = true;
            r.Reply(new SCGoogleChargeCheck { flag = 1, productId = order.ProductId });
        }

        /// <summary>
        /// Grants every paid order not yet granted, by its Mall row: func 1 a month card of para2
        /// days, func 2 para2 of reward type para1 (and para5 coins).
        /// </summary>
        private static void QueryResult(GameRequest r, CSQueryResult m)
        {
            SCBuyProductSucc bought = new SCBuyProductSucc();
            foreach (PlayerState.Order order in r.Player.Orders.Values)
            {
                if (!order.Paid || order.Granted)
                {
                    continue;
                }
                MallTemplate product = r.Data.GetProduct(order.ProductId);
                order.Granted = true;
                if (product.func == 1)
                {
                    r.Player.Grant(r.Data, PlayerState.Vip, product.para2, r.Now);
                }
                else
                {
                    r.Player.Grant(r.Data, product.para1, product.para2, r.Now);
                    if (product.para5 > 0)
                    {
                        r.Player.Grant(r.Data, PlayerState.GoldOfCharge, product.para5, r.Now);
                    }
                }
                if (product.mallType == 4)
                {
                    r.Player.LimitBoughtDay = DateTime.Now.Date;
                }
                r.Player.TotalSpent += product.costRMB;
                bought.productIds.Add(product.chargeLevel);
            }
            if (bought.productIds.Count == 0)
            {
                return;
            }
            r.ReplyCharacter();
            r.Reply(bought);
        }

        /// <summary>
        /// A watched ad, signed as the client signs it (md5 of key, time, key): one energy refill's
        /// worth, up to the daily count; 0 past it.
        /// </summary>
        private static void AdResult(GameRequest r, CSQueryGuanggaoResult m)
        {
            string key = r.Data.LoginKey;
            if (key != null && !string.Equals(m.gensign, ServerData.Md5(key + m.t + key), StringComparison.OrdinalIgnoreCase))
            {
                r.Fail(SystemCodes.TipMessage, "The ad reward could not be checked.");
                return;
            }
            int energy = 0;
            if (r.Player.AdsToday < AdsPerDay)
            {
                r.Player.AdsToday++;
                energy = r.Data.Restore.energyRestoreValue;
                r.Player.Grant(r.Data, PlayerState.Energy, energy, r.Now);
            }
            r.ReplyCharacter();
            r.Reply(new SCQueryGuanggaoResult { energy = energy });
        }
    }
}
