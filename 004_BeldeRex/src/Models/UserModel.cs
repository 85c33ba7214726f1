using System;

namespace BeldeRex.Models
{
    /// <summary>
    /// One user as the administrator sees and edits it: the login (name, e-mail, role, enabled)
    /// and the profile fields shown beside it.
    /// </summary>
    public class UserModel
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Username { get; set; }
        public string Email { get; set; }
        public int RoleId { get; set; }
        public DateTime DateOfBirth { get; set; }
        public string Phone { get; set; }
        public bool Enabled { get; set; }
    }
}
