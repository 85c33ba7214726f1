/*
 * Signal CRUD keyed by int id, plus Toggle by id; writes return bool success.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface ISignalService
    {
        Signal Get(int id);
        IEnumerable<Signal> GetAll();
        bool Add(Signal signal);
        bool Update(int id, Signal signal);
        bool Delete(int id);
        bool Toggle(int id);
    }
}
