/*
 * Login accounts: CRUD and Toggle by id, password reset and recovery, validation of a new username
 * or email, and a basic-trader listing. TokenController passes the NameIdentifier claim to
 * GetLoggedUser and reads Role.Description from its result.
 */
using Entities;
using System.Collections.Generic;
using System;

namespace WebAPI.Services.Interfaces
{
    public interface ILoginService
    {
        Login Get(int id);
        Login GetLoggedUser(string username);
        IEnumerable<Login> GetAll();
        bool Add(Login login);
        bool Update(int id, Login login);
        bool Delete(int id);
        bool Toggle(int id);
        bool ResetPassword(int id, string newPassword);
        String ValidateLogin(string username, string password);
        bool ForgotPassword(string username, string email);
        bool ValidateNewUsername(string username);
        bool ValidateNewEmail(string email);
        bool UserForgetPassword(DateTime dob, String username, String email);
        IEnumerable<Login> GetListBasicTraders();
    }
}
