/*
 * Contract for synchronous transaction access: lookups by numeric id, external id or login id,
 * plus add, update, delete, invalidate and approve operations that each report their outcome as a
 * bool.
 */
using Entities;
namespace WebAPI.Services.Interfaces
{
    public interface ITransactionService
    {
        System.Collections.Generic.IEnumerable<Entities.Transaction> GetAll();
        Entities.Transaction Get(int id);
        Entities.Transaction GetByExternalId(string externalId);
        System.Collections.Generic.IEnumerable<Entities.Transaction> GetAllByLoginId(int loginId);
        bool Add(Entities.Transaction entity);
        bool Update(int id, Entities.Transaction entity);
        bool Delete(int id);
        bool Invalidate(int id, string reason);
        bool Approve(int id);
    }
}
