/*
 * CRUD for signals where every write, including Add, returns a boolean, plus toggling a signal by
 * id.
 */
using System;
using System.Collections.Generic;
using Entities;

namespace Business.Interfaces
{
    public interface ISignalManager
    {
        IEnumerable<Signal> GetAll();
        Signal Get(Int32 id);
        Boolean Add(Signal signal);
        Boolean Update(Signal signal);
        Boolean Delete(Int32 id);
        Boolean Toggle(int id);
    }
}
