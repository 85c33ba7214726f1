/*
 * Carries the ids, username and new password for a password reset.
 */
namespace Entities.Legacy
{
    public class ResetPassword
    {
        public int LoginID { get; set; }

        public string username { get; set; }
        public string NewPassword { get; set; }
        public int UserID { get; set; }
    }

    
}
