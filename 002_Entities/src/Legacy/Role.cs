/*
 * Lookup pair of a role id and its description.
 */
namespace Entities.Legacy
{
    public class Role : IRole
    {
        public int RoleID { get; set; }
        public string RoleDescription { get; set; }
    }
}
