/*
 * Snapshot of a trading account's settings and figures for one login, such as balance, credit,
 * equity, leverage, margin and profit, plus its server, company and currency.
 */
namespace Entities.Legacy
{
    public class AccountInformation
    {
        public int AccountInformationId { get; set; }
        /// <summary>
        /// The figures are nullable floats, so a snapshot can leave any of them unset; only
        /// AccountInformationId and LoginId must hold a value.
        /// </summary>
        public float? Balance { get; set; }
        public int LoginId { get; set; }
        public float? Credit { get; set; }
        public string Company { get; set; }
        public string Currency { get; set; }
        public float? Equity { get; set; }
        public int? Leverage { get; set; }
        public float? Margin { get; set; }
        public string Name { get; set; }
        public float? Profit { get; set; }
        public float? MarginFree { get; set; }
        public float? FreeMarginCheck { get; set; }
        public string Server { get; set; }
        public int? StopOutLevel { get; set; }
        /// <summary>
        /// Mode fields are numeric ids, not enums, and nothing here checks their range.
        /// </summary>
        public int? MarginSoModeId { get; set; }
        public int? AccountTradeModeId { get; set; }
        public int? LimitOrders { get; set; }
        /// <summary>
        /// TradeAllowed and TradeExpert are nullable ints, not bools, so any integer can be stored
        /// in them.
        /// </summary>
        public int? TradeAllowed { get; set; }
        public int? TradeExpert { get; set; }
        public float? MarginLevel { get; set; }
        public float? MarginSoCall { get; set; }
        public float? MarginSoSo { get; set; }
        public float? MarginInitial { get; set; }
        public float? MarginMaintenance { get; set; }
        public float? Assets { get; set; }
        public float? Liabilities { get; set; }
        public float? CommissionBlocked { get; set; }
    }
}
