/*
 * Contract that links a Stripe customer id to a login.
 */
namespace Entities.Interfaces
{
    public interface IStripeCustomer : IEntity
    {
        string ExternalStripeCustomerId { get; set; }
        int LoginId { get; set; }       
    }
}
