/*
 * Extends base CRUD for logins with credential validation, password hashing and comparison against
 * a stored value, reset and recovery by date of birth, username and email, and availability checks
 * for new usernames and emails. It also covers logout and toggling.
 */
using System;
using Entities;

namespace Business.Interfaces
{
    public interface ILoginManager : IBaseManager<Login>
    {
        Int32 ResetPassword(int userId, string newPassword);
        string ValidateUser(String username, String password);
        int ForgotPassword(DateTime dob, string username, string email);
        String HashPassword(String password);
        bool ValidatePassword(String submittedPassword, String storedPassword);
        Boolean Logout();
        Login GetLoggedUser(String username);
        bool ValidateNewUsername(string username);
        bool ValidateNewEmail(string email);
        Int32 UserForgetPassword(DateTime dob, string username, string email);
        Boolean Toggle(int id);
    }
}
