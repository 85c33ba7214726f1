/*
 * CRUD for scripts by id, where Add returns an int while Update and Delete return booleans, plus a
 * toggle.
 */
using System;
using System.Collections.Generic;
using Entities;

namespace Business.Interfaces
{
    public interface IScriptManager
    {
        IEnumerable<Script> GetAll();
        Script Get(int scriptId);
        int Add(Script script);
        Boolean Update(Script script);
        Boolean Delete(int scriptID);
        Boolean Toggle(int scriptID);
    }
}
