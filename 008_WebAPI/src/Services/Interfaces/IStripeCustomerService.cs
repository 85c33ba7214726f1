/*
 * StripeCustomer CRUD keyed by int id, with bool results for Add, Update and Delete.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IStripeCustomerService
    {
        IEnumerable<StripeCustomer> GetAll();
        StripeCustomer Get(int id);
        bool Add(StripeCustomer entity);
        bool Update(int id, StripeCustomer entity);
        bool Delete(int id);
    }
}
