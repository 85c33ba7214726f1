/*
 * Holds one trade ticket for a login: its type, symbol, lot size, open and close prices and times,
 * stop loss, take profit, and the commission, swap and profit figures.
 */
using System;

namespace Entities.Legacy
{
    public class Order
    {
        /// <summary>
        /// A long, wider than the int LoginId.
        /// </summary>
        public long Ticket { get; set; }

        public string OrderType { get; set; }

        public int MagicNumber { get; set; }

        public int LoginId { get; set; }

        public double Lots { get; set; }

        public double OpenPrice { get; set; }

        public double ClosePrice { get; set; }

        public double StopLoss { get; set; }

        public double TakeProfit { get; set; }

        public double Commission { get; set; }

        public double Swap { get; set; }

        public double Profit { get; set; }

        public string Symbol { get; set; }        

        public string Comment { get; set; }

        public DateTime OpenTime { get; set; }

        public DateTime CloseTime { get; set; }

        /// <summary>
        /// CloseTime and Expiration are not nullable, so an unset time reads as DateTime.MinValue.
        /// </summary>
        public DateTime Expiration { get; set; }
    }
}
