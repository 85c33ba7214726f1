/*
 * Loads the country list through a BELDEREX stored procedure and maps each row's id and
 * description onto Country objects, which are returned as ICountry. The connection is opened for
 * the call and closed in finally. An empty result gives an empty list, and failures propagate to
 * the caller.
 */
using DataAccess.AppConfig;
using Entities.Legacy;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DataAccess
{
    public class CountryDB
    {
        private SqlCommand cmd;
        /// <summary>
        /// Held per instance, and opened and closed inside each call.
        /// </summary>
        private SqlConnection cnx;
        private string cnxString = new AppConfiguration().ConnectionString;

        public CountryDB()
        {
            cnx = new SqlConnection(cnxString);

        }

        /// <summary>
        /// Gets the list of countries
        /// </summary>
        /// <returns>IEnumerable<ICountry></returns>
        public IEnumerable<ICountry> GetListOfCountries()
        {
            // Created before the query so the caller gets an empty list, not null, when there are
            // no rows.
            List<ICountry> listOfCountries = new List<ICountry>();
            try
            {

                cmd = new SqlCommand("[BELDEREX].[sp_GetListOfCountries]", cnx)
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };


                cnx.Open();
                SqlDataReader rdr = cmd.ExecuteReader();

                if (rdr.HasRows)
                {
                    while (rdr.Read())
                    {
                        // A NULL id becomes an empty string and makes Convert.ToInt32 throw, while
                        // a NULL description is kept as an empty string.
                        listOfCountries.Add(new Entities.Legacy.Country
                        {
                            CountryID = Convert.ToInt32(rdr["id"].ToString()),
                            CountryDescription = rdr["description"].ToString()
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // The connection is closed if it had opened, and the exception is rethrown in every case.
                if (cnx.State == System.Data.ConnectionState.Open)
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
            return listOfCountries;
        }
    }
}
