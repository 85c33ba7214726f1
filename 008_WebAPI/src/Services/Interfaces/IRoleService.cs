/*
 * Role CRUD by int id, with Get also overloaded to find a role by its description string.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IRoleService
    {
        Role Get(int id);
        Role Get(string description);
        IEnumerable<Role> GetAll();
        bool Add(Role entity);
        bool Update(int id, Role entity);
        bool Delete(int id);
    }
}
