/*
 * CRUD for user contracts by id, plus a single-contract lookup by login id, with boolean results
 * for writes.
 */
using Entities;
using System.Collections.Generic;

namespace Business.Interfaces
{
    public interface IUserContractManager
    {
        IEnumerable<UserContract> GetAll();
        UserContract Get(int id);
        UserContract GetByLoginId(int loginid);
        bool Add(UserContract contract);
        bool Update(UserContract contract);
        bool Delete(int id);
    }
}
