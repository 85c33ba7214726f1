/*
 * StripeCustomer repository, limited to the generic IBaseRepository members it inherits.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IStripeCustomerRepository : IBaseRepository<StripeCustomer>
    {
    }
}
