/*
 * Reads a UserContract by its own id or by loginid, and adds or updates one, with bool results.
 */
using Entities;

namespace WebAPI.Services.Interfaces
{
    public interface IContractService
    {
        UserContract Get(int id);
        UserContract GetByLoginId(int loginid);
        bool Add(UserContract contract);
        bool Update(int id, UserContract contract);
    }
}
