/*
 * Same bar shape as AccountBalance but for equity: open, high, low and close within a time slot,
 * with a volume, per forex login.
 */
using System;

namespace Entities.Legacy
{
    public class AccountEquity
    {
        public int AccountEquityId { get; set; }
        public long ForexLoginId { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public int Volume { get; set; }
        public DateTime TimeSlot { get; set; }
    }
}
