/*
 * Pairs an account's balance and equity for one login at a single time slot.
 */
using System;

namespace Entities.Legacy
{
    public class AccountBalanceAndEquity
    {
        public int LoginId { get; set; }
        public double Balance { get; set; }
        public double Equity { get; set; }
        public DateTime TimeSlot { get; set; }
    }
}
