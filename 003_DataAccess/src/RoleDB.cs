/*
 * Reads the list of roles from a stored procedure into Role objects exposed as IRole. It opens and
 * closes the instance's connection around that single read.
 */
using Entities.Legacy;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DataAccess.AppConfig;
using Microsoft.Extensions.Configuration;

namespace DataAccess
{
    public class RoleDB
    {
        SqlCommand? cmd;
        SqlConnection cnx;

        string cnxString = new AppConfiguration().ConnectionString;

        public RoleDB()
        {
            cnx = new SqlConnection(cnxString);
        }

        /// <summary>
        /// Returns an empty list, not null, when there are no roles. Rows are added in the order
        /// the procedure returns them.
        /// </summary>
        public IEnumerable<IRole> GetListOfRoles()
        {
            var result = new List<IRole>();

            try
            {
                cmd = new SqlCommand("[BELDEREX].[sp_GetListOfRoles]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cnx.Open();

                var reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // The id goes through ToString before Convert.ToInt32. A NULL id therefore
                        // becomes an empty string and throws FormatException rather than
                        // InvalidCastException, while a value such as 7 becomes "7" and then 7.
                        result.Add(new Role
                        {
                            RoleID = Convert.ToInt32(reader["id"].ToString()!),
                            RoleDescription = reader["description"].ToString()!

                        });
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

            return result;
        }
    }
}
