/*
 * Looks up a user's stored password and checks forgotten-password details through two stored
 * procedures. Each call opens the instance's single connection, runs one command and closes the
 * connection before returning.
 */
using Entities.Legacy;
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess.AppConfig;
using Microsoft.Extensions.Configuration;

namespace DataAccess
{
    #nullable enable
    public class LoginDB
    {
        SqlCommand? cmd;
        SqlConnection cnx;

        /// <summary>
        /// Field initializers run before the constructor body, so each new instance reads the
        /// connection string from a fresh AppConfiguration before the constructor uses it.
        /// </summary>
        string cnxString = new AppConfiguration().ConnectionString;

        public LoginDB()
        {
            cnx = new SqlConnection(cnxString);
        }

        /// <summary>
        /// Only UserPassword is filled from the row. When no row matches, the new User comes back
        /// as constructed rather than null, so callers tell a miss from a match only by the
        /// password value.
        /// </summary>
        public User ValidateUser(string username)
        {
            User user = new User();

            try
            {
                cmd = new SqlCommand("[BELDEREX].sp_ValidateUser", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@username", username);

                cnx.Open();

                var reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // If the procedure returns several rows, the loop overwrites the value
                        // each time, so the last row wins. A NULL password reads as an empty
                        // string because DBNull.ToString returns "".
                        user.UserPassword = reader["password"].ToString()!; 
                    }
                }
            }
            catch (Exception ex)
            {
                // The connection is closed if it had opened, and the exception is rethrown in every case.
                if (cnx.State == ConnectionState.Open)
                {
                    cnx.Close();

                    throw ex;
                }
                throw;
            }
            finally
            {
                cnx.Close();
            }

            return user;
        }

        /// <summary>
        /// Returns the Result column of the last row read, or 0 when the procedure returns no rows.
        /// The date of birth is passed as a string, so its format is left to the procedure to
        /// interpret.
        /// </summary>
        public int UserForgetPassword(string dob, string username, string email)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[BELDEREX].[sp_UserForgetPassword]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@dob", dob);
                cmd.Parameters.AddWithValue("@username", username);
                cmd.Parameters.AddWithValue("@email", email);

                cnx.Open();

                var reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        result = Convert.ToInt32(reader["Result"]);
                    }
                }
            }
            catch (Exception ex)
            {
                if (cnx.State == ConnectionState.Open)
                {
                    cnx.Close();

                    throw ex;
                }
                throw;
            }
            finally
            {
                cnx.Close();
            }

            return result;
        }
    }
}
