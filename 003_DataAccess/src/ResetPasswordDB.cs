/*
 * Resets the password for one login ID through a single stored procedure. It opens and closes its
 * own connection on each call and returns the number of rows affected.
 */
using Entities.Legacy;
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess.AppConfig;
using Microsoft.Extensions.Configuration;

namespace DataAccess
{
    public class ResetPasswordDB
    {
        SqlCommand? cmd;
        SqlConnection cnx;

        string cnxString = new AppConfiguration().ConnectionString;

        public ResetPasswordDB()
        {
            cnx = new SqlConnection(cnxString);
        }

        /// <summary>
        /// newPassword is sent exactly as given. The result is SQL Server's affected-row count, or
        /// -1 if the procedure sets NOCOUNT ON; with NOCOUNT off, 0 means no row was changed.
        /// </summary>
        public int ResetPassword(int loginId, string newPassword)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[BELDEREX].sp_ResetPassword", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@loginId", loginId);
                cmd.Parameters.AddWithValue("@NewPassword", newPassword);

                cnx.Open();

                result = cmd.ExecuteNonQuery();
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

            return result;
        }
    }
}
