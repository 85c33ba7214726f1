/*
 * Forwards Stripe customer records to their repository, with guards that turn a null customer or
 * an unknown id into a false result. Update and Delete look the record up by its integer id before
 * acting, so the repository only ever receives a stored customer as the target. Get and GetAll
 * return repository results unchanged.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class StripeCustomerService : IStripeCustomerService
    {
        private readonly IStripeCustomerRepository _stripeCustomerRepository;

        public StripeCustomerService(IStripeCustomerRepository StripeCustomerRepository)
        {
            _stripeCustomerRepository = StripeCustomerRepository;
        }

        public StripeCustomer Get(int id)
        {
            return _stripeCustomerRepository.Get(id);
        }

        public IEnumerable<StripeCustomer> GetAll()
        {
            return _stripeCustomerRepository.GetAll();
        }

        public bool Add(StripeCustomer Customer)
        {
            if (Customer == null)
                return false;
            _stripeCustomerRepository.Add(Customer);

            return true;
        }

        public bool Update(int id, StripeCustomer Customer)
        {
            if (Customer == null)
                return false;

            var existing = _stripeCustomerRepository.Get(id);

            if (existing == null)
                return false;

            // The first argument is the stored customer found by id, and the second supplies the
            // caller's values.
            _stripeCustomerRepository.Update(existing, Customer);

            return true;
        }

        public bool Delete(int id)
        {
            var existing = _stripeCustomerRepository.Get(id);

            if (existing == null)
                return false;

            _stripeCustomerRepository.Delete(existing);

            return true;
        }
    }

}
