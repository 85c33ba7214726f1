/*
 * Wraps the account stored procedures in the ACCOUNTING schema: creating an account with an
 * optional external bank link, reading one or all of a user's accounts, deleting an account and
 * moving funds between two accounts. Every method builds a new stored-procedure command on the
 * shared connection, opens that connection, runs the command and closes it again in a finally
 * block. One instance can therefore serve calls one after another but not overlapping ones. Reads
 * map each result row onto an Account and turn empty column text into null for the optional dates
 * and ids. Writes report success as a bool, while reads let exceptions reach the caller.
 */
using DataAccess.AppConfig;
using Entities.Legacy;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
    public class AccountDB
    {
        /// <summary>
        /// Each method replaces this with its own command, so it holds only the command of the
        /// latest call.
        /// </summary>
        protected SqlCommand cmd;
        /// <summary>
        /// One connection per instance, opened at the start of each call and closed in its finally
        /// block; a call made while another still has it open would fail on Open, since an already
        /// open SqlConnection cannot be opened again.
        /// </summary>
        protected SqlConnection cnx;
        /// <summary>
        /// Read from AppConfiguration once per instance as the fields initialise, before the
        /// constructor body uses it.
        /// </summary>
        protected string cnxString = new AppConfiguration().ConnectionString;

        public AccountDB()
        {
            cnx = new SqlConnection(cnxString);
        }

        /// <summary>
        /// Returns true once the transaction commits and false after any exception, without
        /// checking the values either procedure returns. The external link is written only when
        /// ExternalBankAccountId is not null; the other two external values are passed exactly as
        /// given.
        /// </summary>
        public bool CreateAccount(int UserId, string AccountType, string ExternalCustomerId = null, string ExternalBankAccountId = null, string ExternalAccountType = null)
        {
            int rowsAffected = 0;

            try
            {
                cmd = new SqlCommand("[ACCOUNTING].[sp_CreateAccount]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };
                cmd.Parameters.AddWithValue("@userId", UserId);
                cmd.Parameters.AddWithValue("@accountType", AccountType);

                cnx.Open();
                // Both commands must carry this transaction, because SqlClient refuses to run a
                // command on a connection with a pending local transaction unless the command is
                // enlisted in it.
                SqlTransaction tx = cnx.BeginTransaction();
                cmd.Transaction = tx;


                // rowsAffected first holds the first column of the first row returned by
                // sp_CreateAccount, and that value is passed below as @accountId; a returned 42,
                // for example, links the external account to account 42. A null scalar makes
                // ToString throw, which ends in the catch and returns false.
                rowsAffected = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                Console.WriteLine("The output of the stored procedure is: " + rowsAffected.ToString());
                if(ExternalBankAccountId != null)
                {
                    // Both procedures run in one transaction on the open connection. If the second
                    // one fails, the transaction is not committed and the account row is not kept.
                    cmd = new SqlCommand("[ACCOUNTING].[sp_CreateExternalAccount]", cnx)
                    {
                        CommandType = CommandType.StoredProcedure
                    };
                    cmd.Parameters.AddWithValue("@accountId", rowsAffected);
                    cmd.Parameters.AddWithValue("@userId", UserId);
                    cmd.Parameters.AddWithValue("@externalCustomerId", ExternalCustomerId);
                    cmd.Parameters.AddWithValue("@externalBankAccountId", ExternalBankAccountId);
                    cmd.Parameters.AddWithValue("@externalAccountType", ExternalAccountType);

                    cmd.Transaction = tx;

                    // Overwrites the value above with the row count, which nothing reads
                    // afterwards.
                    rowsAffected = cmd.ExecuteNonQuery();

                }
                // Without this commit, the work of both procedures is discarded when the
                // connection closes in finally.
                tx.Commit();
            }
            catch (Exception ex)
            {
                Console.WriteLine("There was an exception thrown " + ex.Message);
                // The exception message goes only to the console; the caller sees just false.
                return false;
            }
            finally
            {
                cnx.Close();
            }
            return true;
        }

        /// <summary>
        /// Returns an empty list when the procedure yields no rows; otherwise it returns one
        /// Account per row, in the order the rows are read.
        /// </summary>
        public List<Account> GetListOfAccounts(int UserID)
        {
            Account account;
            List<Account> accountList = new List<Account>();

            try
            {
                cmd = new SqlCommand("[ACCOUNTING].[sp_GetListOfAccounts]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };
                cmd.Parameters.AddWithValue("@userId", UserID);

                cnx.Open();

                SqlDataReader rdr = cmd.ExecuteReader();
                if (rdr.HasRows)
                {
                    while (rdr.Read())
                    {
                        // A database NULL becomes an empty string through ToString, so a NULL
                        // UpdatedAt yields null here, and any other text goes to
                        // Convert.ToDateTime, which throws FormatException if it cannot parse it.
                        // Columns without this check, such as Balance or CreatedAt, make the
                        // conversion throw on NULL. The external text fields keep NULL as an empty
                        // string rather than null.
                        account = new Account
                        {
                            AccountId = Convert.ToInt32(rdr["AccountId"].ToString()),
                            Type = rdr["Type"].ToString(),
                            Balance = Convert.ToDecimal(rdr["Balance"].ToString()),
                            UserId = Convert.ToInt32(rdr["UserId"].ToString()),
                            CreatedAt = Convert.ToDateTime(rdr["CreatedAt"].ToString()),
                            UpdatedAt = rdr["UpdatedAt"].ToString().Equals("") ? default(DateTime?) : Convert.ToDateTime(rdr["UpdatedAt"].ToString()),
                            DeletedAt = rdr["DeletedAt"].ToString().Equals("") ? default(DateTime?) : Convert.ToDateTime(rdr["DeletedAt"].ToString()),
                            ExternalBankAccountId = rdr["ExternalBankAccountId"].ToString().Equals("")?default(int?): Convert.ToInt32(rdr["ExternalBankAccountId"].ToString()),
                            ExternalAccountId = rdr["ExternalAccountId"].ToString(),
                            ExternalAccountType = rdr["ExternalAccountType"].ToString(),
                            ExternalAccountNickname = rdr["ExternalAccountNickname"].ToString(),
                            ExternalAccountCreatedAt = rdr["ExternalAccountCreatedAt"].ToString().Equals("") ? default(DateTime?) : Convert.ToDateTime(rdr["ExternalAccountCreatedAt"].ToString()),
                            ExternalAccountUpdatedAt = rdr["ExternalAccountUpdatedAt"].ToString().Equals("") ? default(DateTime?) : Convert.ToDateTime(rdr["ExternalAccountUpdatedAt"].ToString()),
                            ExternalAccountDeletedAt = rdr["ExternalAccountDeletedAt"].ToString().Equals("") ? default(DateTime?) : Convert.ToDateTime(rdr["ExternalAccountDeletedAt"].ToString())

                        };
                        accountList.Add(account);
                    }
                }
                
            }
            catch (Exception ex)
            {
                // The connection is closed if still open, and the exception is rethrown in every
                // case.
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

            return accountList;
        }

        /// <summary>
        /// With no rows this returns a new Account holding default values rather than null.
        /// </summary>
        public Account GetAccount(int AccountId)
        {
            Account account = new Account();

            try
            {
                cmd = new SqlCommand("[ACCOUNTING].[sp_GetAccount]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };
                cmd.Parameters.AddWithValue("@accountId", AccountId);

                cnx.Open();

                SqlDataReader rdr = cmd.ExecuteReader();
                if (rdr.HasRows)
                {
                    // Each row overwrites the previous one, so if the procedure returns several
                    // rows only the last is kept.
                    while (rdr.Read())
                    {
                        account = new Account
                        {
                            AccountId = Convert.ToInt32(rdr["AccountId"].ToString()),
                            Type = rdr["Type"].ToString(),
                            Balance = Convert.ToDecimal(rdr["Balance"].ToString()),
                            UserId = Convert.ToInt32(rdr["UserId"].ToString()),
                            CreatedAt = Convert.ToDateTime(rdr["CreatedAt"].ToString()),
                            UpdatedAt = rdr["UpdatedAt"].ToString().Equals("") ? default(DateTime?) : Convert.ToDateTime(rdr["UpdatedAt"].ToString()),
                            DeletedAt = rdr["DeletedAt"].ToString().Equals("") ? default(DateTime?) : Convert.ToDateTime(rdr["DeletedAt"].ToString()),
                            ExternalBankAccountId = rdr["ExternalBankAccountId"].ToString().Equals("") ? default(int?) : Convert.ToInt32(rdr["ExternalBankAccountId"].ToString()),
                            ExternalAccountId = rdr["ExternalAccountId"].ToString(),
                            ExternalAccountType = rdr["ExternalAccountType"].ToString(),
                            ExternalAccountNickname = rdr["ExternalAccountNickname"].ToString(),
                            ExternalAccountCreatedAt = rdr["ExternalAccountCreatedAt"].ToString().Equals("") ? default(DateTime?) : Convert.ToDateTime(rdr["ExternalAccountCreatedAt"].ToString()),
                            ExternalAccountUpdatedAt = rdr["ExternalAccountUpdatedAt"].ToString().Equals("") ? default(DateTime?) : Convert.ToDateTime(rdr["ExternalAccountUpdatedAt"].ToString()),
                            ExternalAccountDeletedAt = rdr["ExternalAccountDeletedAt"].ToString().Equals("") ? default(DateTime?) : Convert.ToDateTime(rdr["ExternalAccountDeletedAt"].ToString())
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the list method, the exception is rethrown in every case.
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

            return account;
        }

        /// <summary>
        /// Reports true only when the procedure reports exactly one affected row.
        /// </summary>
        public bool DeleteAccount(int AccountId)
        {
            int rowsAffectd = 0;
            try
            {
                cmd = new SqlCommand("[ACCOUNTING].[sp_DeleteAccount]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };
                cmd.Parameters.AddWithValue("@accountId", AccountId);

                cnx.Open();

                // If this throws, rowsAffectd stays 0. When the connection was open the catch
                // returns false; otherwise control falls through to the final check, which also
                // yields false.
                rowsAffectd = cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                if (cnx.State == ConnectionState.Open)
                {
                    cnx.Close();
                    return false;
                }

            }
            finally
            {
                cnx.Close();
            }

            // Zero, anything above one, and -1 all give false. ExecuteNonQuery returns -1 when the
            // procedure suppresses row counts.
            return rowsAffectd == 1 ? true : false;
        }

        /// <summary>
        /// Succeeds only when sp_TransferFunds returns 1 as its scalar; any other value or any
        /// exception gives false.
        /// </summary>
        public bool Transfer(int fromAccountId, int toAccountId , decimal amount)
        {
            int result = 0;
            try
            {
                cmd = new SqlCommand("[ACCOUNTING].[sp_TransferFunds]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };
                cmd.Parameters.AddWithValue("@fromAccountId", fromAccountId);
                cmd.Parameters.AddWithValue("@toAccountId", toAccountId);
                cmd.Parameters.AddWithValue("@amount", amount);

                cnx.Open();


                // ExecuteScalar reads the first column of the first row, so a returned 0 makes the
                // method return false even though no exception occurred. A null result makes
                // ToString throw, which the catch turns into false.
                result = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                Console.WriteLine("*****Result of sp: " + result.ToString());
            }
            catch (Exception)
            {
                if (cnx.State == ConnectionState.Open)
                {
                    cnx.Close();
                    return false;
                }
            }
            finally
            {
                cnx.Close();
            }
            return result == 1 ? true : false;
        }
    }
}
