/*
 * Loads the list of titles from a stored procedure in the BELDEREX schema and maps each row to a
 * Title, returned through the ITitle interface. The instance's single connection is opened for the
 * call and closed in finally. An empty result gives an empty list, and any read or conversion
 * error is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DataAccess.AppConfig;
using Entities.Legacy;

namespace DataAccess
{
    public class TitleDB
    {
        private SqlCommand cmd;
        private SqlConnection cnx;
        private string cnxString = new AppConfiguration().ConnectionString;

        public TitleDB()
        {
            cnx = new SqlConnection(cnxString);
        }

        public IEnumerable<ITitle> GetListOfTitles()
        {
            var TitleList = new List<ITitle>();

            try
            {
                cmd = new SqlCommand("[BELDEREX].[sp_GetListOfTitles]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // A NULL id or description becomes an empty string through ToString; the
                        // id then fails Convert.ToInt32 with a FormatException.
                        TitleList.Add(new Title()
                        {
                            TitleID = Convert.ToInt32(reader["id"].ToString()),
                            TitleDescription = reader["description"].ToString()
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

            return TitleList;
        }
        
    }
}
