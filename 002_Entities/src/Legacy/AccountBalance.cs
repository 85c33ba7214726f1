/*
 * Holds one bar of an account's balance over a time slot, as open, high, low and close values with
 * a volume, keyed by a forex login.
 */
using System;

namespace Entities.Legacy
{
    public class AccountBalance
    {
        public int AccountBalanceId { get; set; }
        public long ForexLoginId { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public int Volume { get; set; }
        public DateTime TimeSlot { get; set; }
    }
}
