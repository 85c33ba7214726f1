/*
 * Passes contract reads and writes through to the contract repository. Add and Update return false
 * for a null contract, and Update also returns false when no contract has the given id.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class ContractService : IContractService
    {
        private readonly IContractRepository contractRepository;

        public ContractService(IContractRepository contractRepository)
        {
            this.contractRepository = contractRepository;
        }

        public bool Add(UserContract contract)
        {
            if(contract == null)
            {
                return false;
            }

            contractRepository.Add(contract);
            return true;
        }

        public UserContract Get(int id)
        {
            return contractRepository.Get(id);
        }

        /// <summary>
        /// Looks the contract up by login id rather than by contract id and passes the repository's
        /// result back unchanged.
        /// </summary>
        public UserContract GetByLoginId(int loginid)
        {
            return this.contractRepository.GetByLoginId(loginid);
        }

        public bool Update(int id, UserContract contract)
        {
            if (contract == null)
            {
                return false;
            }

            var foundContract = contractRepository.Get(id);
            if (foundContract == null)
            {
                return false;
            }

            contractRepository.Update(foundContract, contract);
            return true;
        }
    }
}
