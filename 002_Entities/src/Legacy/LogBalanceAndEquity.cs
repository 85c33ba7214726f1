/*
 * One logged float value for a login at a time slot.
 */
using System;

namespace Entities.Legacy
{
    public class LogBalanceAndEquity
    {
        public int LoginId { get; set; }
        public float Value { get; set; }
        public DateTime TimeSlot { get; set; }
    }
}
