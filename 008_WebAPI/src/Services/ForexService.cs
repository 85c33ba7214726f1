/*
 * Manages forex login records and records trading activity, keeping each kind in its own
 * repository. Login records get read, add, update and delete calls with one rule throughout: a
 * null input or an unknown id returns false instead of reaching the repository. The Log methods
 * only add records. Each rejects null with false and otherwise writes to the order, deal, position
 * or balance repository and returns true.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class ForexService : IForexService
    {
        private readonly IForexLoginRepository forexLoginRepository;
        private readonly IForexOrderRepository forexOrderRepository;
        private readonly IForexDealRepository forexDealRepository;
        private readonly IForexPositionRepository forexPositionRepository;
        private readonly IForexBalanceRepository forexBalanceRepository;

        public ForexService(IForexLoginRepository forexLoginRepository,
            IForexOrderRepository forexOrderRepository,
            IForexDealRepository forexDealRepository,
            IForexPositionRepository forexPositionRepository,
            IForexBalanceRepository forexBalanceRepository)
        {
            this.forexLoginRepository = forexLoginRepository;
            this.forexOrderRepository = forexOrderRepository;
            this.forexDealRepository = forexDealRepository;
            this.forexPositionRepository = forexPositionRepository;
            this.forexBalanceRepository = forexBalanceRepository;
        }

        public ForexLogin Get(int id)
        {
            return forexLoginRepository.Get(id);
        }

        /// <summary>
        /// Looks up by login id rather than by record id. GetAll(int) below returns every record
        /// for a login id.
        /// </summary>
        public ForexLogin GetByLoginId(int loginId)
        {
            return forexLoginRepository.GetByLoginId(loginId);
        }

        /// <summary>
        /// The forex id and the server name are both passed to the repository, so the lookup
        /// depends on the pair.
        /// </summary>
        public ForexLogin GetByForexId(int forexId, string serverName)
        {
            return forexLoginRepository.GetByForexId(forexId, serverName);
        }

        public IEnumerable<ForexLogin> GetAll()
        {
            return forexLoginRepository.GetAll();
        }

        public IEnumerable<ForexLogin> GetAll(int loginId)
        {
            return forexLoginRepository.GetAllWithLoginId(loginId);
        }

        public bool Add(ForexLogin forex)
        {
            if (forex == null)
            {
                return false;
            }
            forexLoginRepository.Add(forex);
            return true;
        }

        public bool Update(int id, ForexLogin forex)
        {
            if (forex == null)
            {
                return false;
            }

            var foundReceiver = forexLoginRepository.Get(id);
            if (foundReceiver == null)
            {
                return false;
            }

            // The stored record is passed first and the incoming values second, and the id
            // argument alone picks the record.
            forexLoginRepository.Update(foundReceiver, forex);
            return true;
        }

        public bool Delete(int id)
        {
            // Loading by id first means an unknown id returns false without any delete call.
            var foundReceiver = forexLoginRepository.Get(id);
            if (foundReceiver == null)
            {
                return false;
            }
            forexLoginRepository.Delete(foundReceiver);
            return true;
        }

        public bool LogOrder(ForexOrder forexOrder)
        {
            if (forexOrder == null)
            {
                return false;
            }
            forexOrderRepository.Add(forexOrder);
            return true;
        }

        public bool LogDeal(ForexDeal forexDeal)
        {
            if (forexDeal == null)
            {
                return false;
            }
            forexDealRepository.Add(forexDeal);
            return true;
        }

        public bool LogPosition(ForexPosition forexPosition)
        {
            if (forexPosition == null)
            {
                return false;
            }
            forexPositionRepository.Add(forexPosition);
            return true;
        }

        /// <summary>
        /// Uses the repository's LogForexBalance, whereas the other Log methods call Add.
        /// </summary>
        public bool LogForexBalance(ForexBalance forexBalance)
        {
            if (forexBalance == null)
            {
                return false;
            }
            forexBalanceRepository.LogForexBalance(forexBalance);
            return true;
        }
    }
}
