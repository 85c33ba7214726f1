/*
 * Base manager for roles, plus lookup of a role by its description.
 */
using System;
using Entities;

namespace Business.Interfaces
{
    public interface IRoleManager : IBaseManager<Role>
    {
        Role Get(String description);
    }
}
