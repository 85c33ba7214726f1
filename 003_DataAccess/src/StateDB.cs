/*
 * Loads the list of states from a stored procedure in the BELDEREX schema and maps each row to a
 * State, returned through the IState interface. The instance's single connection is opened for the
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
    public class StateDB
    {
        private SqlCommand cmd;
        private SqlConnection cnx;
        private string cnxString = new AppConfiguration().ConnectionString;

        public StateDB()
        {
            cnx = new SqlConnection(cnxString);
        }

        public IEnumerable<IState> GetListOfStates()
        {
            var StatesList = new List<IState>();

            try
            {
                cmd = new SqlCommand("[BELDEREX].[sp_GetListOfStates]", cnx)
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
                        StatesList.Add(new State()
                        {
                            StateID = Convert.ToInt32(reader["id"].ToString()),
                            StateDescription = reader["description"].ToString()
                        });
                    }
                }
            }
            catch(Exception ex)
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

            return StatesList;
        }

    }
}
