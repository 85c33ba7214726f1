/*
 * Fetches the Stripe customer record linked to a user through an ACCOUNTING stored procedure and
 * maps it onto an ExternalStripeAccount. The connection is opened for the call and closed in
 * finally, and errors are rethrown to the caller.
 */
using DataAccess.AppConfig;
using Entities.Legacy;
using System;
using System.Data.SqlClient;

namespace DataAccess
{
    public class ExternalStripeAccountDB
    {
        private SqlCommand cmd;
        private SqlConnection cnx;
        private string cnxString = new AppConfiguration().ConnectionString;

        public ExternalStripeAccountDB()
        {
            cnx = new SqlConnection(cnxString);
        }

        
        /// <summary>
        /// This method get the stripe account associated with the userID.
        /// </summary>
        public ExternalStripeAccount GetAccount(int UserID)
        {
            // With no rows the method returns this empty object rather than null, so callers see
            // default values instead of a missing result.
            ExternalStripeAccount stripeAccount = new ExternalStripeAccount();

            try
            {
                cmd = new SqlCommand("[ACCOUNTING].[sp_GetExternalStripeAccount]", cnx)
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };
                cmd.Parameters.AddWithValue("@userId", UserID);

                cnx.Open();

                SqlDataReader rdr = cmd.ExecuteReader();

                if (rdr.HasRows)
                {
                    // Each row overwrites the previous one, so only the last row read is kept if
                    // the procedure returns several.
                    while (rdr.Read())
                    {
                        // Unlike DeletedAt, UpdatedAt has no empty check, so a NULL in that column
                        // reaches Convert.ToDateTime as an empty string. That throws
                        // FormatException, and the exception reaches the caller.
                        stripeAccount = new ExternalStripeAccount
                        {
                            ExternalStripeAccountId = Convert.ToInt32(rdr["ExternalStripeAccountId"].ToString()),
                            ExternalStripeCustomerId = rdr["ExternalStripeCustomerId"].ToString(),
                            UserId = Convert.ToInt32(rdr["UserId"].ToString()),
                            CreatedAt = Convert.ToDateTime(rdr["CreatedAt"].ToString()),
                            UpdatedAt = Convert.ToDateTime(rdr["UpdatedAt"].ToString()),
                            DeletedAt = rdr["DeletedAt"].ToString().Equals("") ? default(DateTime?) : Convert.ToDateTime(rdr["DeletedAt"].ToString())
                        };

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

            return stripeAccount;


        }

       

        
    }

}
