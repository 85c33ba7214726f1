/*
 * Binds the Plaid callback post; the property names match the public_token and plaid_account_id
 * keys as sent.
 */
namespace BeldeRex.Models
{
    public class PlaidCallback
    {
        public string public_token { get; set; }
        public string plaid_account_id { get; set; }
    }
}
