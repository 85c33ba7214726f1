/*
 * CRUD for Stripe customer records keyed by id, with Add returning an int and Update taking the id
 * separately.
 */
using System.Collections.Generic;
using Entities;

namespace Business.Interfaces
{
    public interface IStripeCustomerManager
    {
        IEnumerable<StripeCustomer> GetAll();
        StripeCustomer Get(int id);
        int Add(StripeCustomer Customer);
        bool Update(int id, StripeCustomer Customer);
        bool Delete(int id);
    }
}
