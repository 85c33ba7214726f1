/*
 * Legacy-entity variant of user editing: one legacy User and its assignable roles typed as IRole.
 */
using Entities.Legacy;
using System.Collections.Generic;

namespace BeldeRex.Models
{
    public class EditUsersAccountModel : BaseModel
    {
        public User EditUsersAccount { get; set; }
        public List<IRole> ListRoles { get; set; }
    }
}
