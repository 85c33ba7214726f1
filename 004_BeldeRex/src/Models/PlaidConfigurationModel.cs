/*
 * Carries the Plaid endpoint, client id, public key and secret values for a configuration page.
 */
namespace BeldeRex.Models
{
    public class PlaidConfigurationModel : BaseModel
    {
        public string PlaidEndpoint { get; set; }

        public string PlaidClientId { get; set; }

        public string PlaidPublicKey { get; set; }

        public string PlaidSecret { get; set; }
    }
}
