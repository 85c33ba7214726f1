/*
 * Links an account, by AccountId, to an external account with a type and nickname, and records its
 * timestamps.
 */
using System;

namespace Entities.Legacy
{
    public class ExternalBankAccount : IExternalBankAccount
    {
        public int ExternalBankAccountId { get; set; }
        public int ExternalAccountId { get; set; }
        public string ExternalAccountType { get; set; }
        public string Nickname { get; set; }
        public int AccountId { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime UpdatedAt { get; set; }
        /// <summary>
        /// UpdatedAt and DeletedAt are not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime DeletedAt { get; set; }
    }
}
