/*
 * Stores and reads accounting transactions through stored procedures in the ACCOUNTING schema. One
 * call creates a transaction and returns its new id, three read one or many rows back into
 * Transaction objects, and two change a transaction's state and report whether exactly one row was
 * affected. Every method uses the instance's one connection and the shared cmd field, opening the
 * connection for the call and closing it in finally, so calls on one instance must not overlap.
 * Failures are handled differently by each group: creation returns null, the state changes return
 * false, and the readers rethrow.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using DataAccess.AppConfig;
using Entities.Legacy;

namespace DataAccess
{
    public class TransactionDB
    {

        /// <summary>
        /// Protected rather than private, so a derived class works on the same command and
        /// connection and has to keep the pattern of opening inside the call and closing in
        /// finally.
        /// </summary>
        protected SqlCommand cmd;
        protected SqlConnection cnx;
        protected string cnxString = new AppConfiguration().ConnectionString;
        public TransactionDB()
        {
            cnx = new SqlConnection(cnxString);
        }

        /// <summary>
        /// Returns the new id on success and null on any exception, so callers detect failure by
        /// checking for null; the exception message is written to the console and the exception is
        /// not rethrown.
        /// </summary>
        public int? CreateTransaction(Transaction Transaction)
        {
         
            int transactionId = 0;

            try
            {
                cmd = new SqlCommand("[ACCOUNTING].[sp_CreateTransaction]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };

                // Call Create Transaction SP. 
                // Pass transaction details. 
                // Get the transactionID of the created transaction. 
                cmd.Parameters.AddWithValue("@fromAccount", Transaction.FromAccount.AccountId);
                // Both accounts must be non-null: reading AccountId from a null account throws
                // NullReferenceException before the connection opens, and the catch block turns
                // that into a null result.
                cmd.Parameters.AddWithValue("@toAccount", Transaction.ToAccount.AccountId);
                cmd.Parameters.AddWithValue("@amount", Transaction.Amount);
                cmd.Parameters.AddWithValue("@requestedBy", Transaction.RequestedBy);
                cmd.Parameters.AddWithValue("@performedBy", Transaction.PerformedBy);
                cmd.Parameters.AddWithValue("@transactionType", Transaction.TransactionType);
                // AddWithValue sends no parameter value for null, so null string fields are sent
                // as DBNull instead.
                cmd.Parameters.AddWithValue("@externalTransactionId", (object)Transaction.ExternalTransactionID ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@isFinal", Transaction.IsFinal);
                cmd.Parameters.AddWithValue("@isInvalid", Transaction.IsInvalid);
                cmd.Parameters.AddWithValue("@invalidationReason", (object)Transaction.InvalidationReason ?? DBNull.Value);

                cnx.Open();
                // ExecuteScalar gives the first column of the first row the procedure returns, and
                // its text is parsed as the id; for example, a returned 42 becomes "42" and then
                // 42. No row gives null, so ToString throws NullReferenceException, and a NULL
                // value gives "" and a FormatException; both end in a null result.
                transactionId = Convert.ToInt32(cmd.ExecuteScalar().ToString());

                Console.WriteLine("The output of the stored procedure is: " + transactionId.ToString());

            }
            catch (Exception Ex)
            {
                Console.WriteLine("There was an exception thrown " + Ex.Message);
                return null;
            }
            finally
            {
                // Runs on both the success path and the null-returning path, so the connection is
                // closed before the caller sees either result.
                cnx.Close();
               
            }
            return Convert.ToInt32(transactionId);
        }

        /// <summary>
        /// Returns every transaction the procedure finds for the user id, or an empty list when
        /// there are none. A NULL or unparsable value in any numeric or date column throws during
        /// conversion, and the exception is rethrown after the connection closes.
        /// </summary>
        public List<Transaction> GetListOfTransactions(int UserID)

        {
            var ListOfTransaction = new List<Transaction>();
          
            try
            {
                cmd = new SqlCommand("[ACCOUNTING].[sp_GetListOfTransactions]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@userId", UserID);
                

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Only AccountId is set on these accounts; the query supplies no other
                        // account data.
                        Account FromAccount = new Account() { AccountId = Convert.ToInt32(reader["FromAccount"].ToString()) };
                        Account ToAccount = new Account() { AccountId = Convert.ToInt32(reader["ToAccount"].ToString()) };

                        // Each flag is true only when the column's text form is exactly "1", and
                        // any other value, including NULL, reads as false. NULL text columns such
                        // as ExternalTransactionID and InvalidationReason come back as empty
                        // strings, not null. DeletedAt is null only when its text form is empty,
                        // as it is for NULL.
                        ListOfTransaction.Add(
                            new Transaction()
                            {
                                TransactionId = Convert.ToInt32(reader["TransactionId"].ToString()),
                                FromAccount = FromAccount,
                                ToAccount = ToAccount,
                                Amount = Convert.ToDecimal(reader["Amount"].ToString()),
                                RequestedBy = Convert.ToInt32(reader["RequestedBy"].ToString()),
                                PerformedBy = Convert.ToInt32(reader["PerformedBy"].ToString()),
                                TransactionType = reader["TransactionType"].ToString(),
                                ExternalTransactionID = reader["ExternalTransactionID"].ToString(),
                                IsInvalid = reader["IsInvalid"].ToString().Equals("1"),
                                IsFinal = reader["IsFinal"].ToString().Equals("1"),
                                InvalidationReason = reader["InvalidationReason"].ToString(),
                                CreatedAt = Convert.ToDateTime(reader["CreatedAt"]),
                                UpdatedAt = Convert.ToDateTime(reader["UpdatedAt"]),
                                DeletedAt = reader["DeletedAt"].ToString().Equals("") ? (DateTime?)null : Convert.ToDateTime(reader["DeletedAt"])

                            });
                    }
                }
            }
            catch (Exception Ex)
            {
                // The connection is closed if it had opened, and the exception is rethrown.
                if(cnx.State == ConnectionState.Open)
                {
                    cnx.Close();
                    throw Ex;
                }        
                throw;
            }
            finally
            {
                cnx.Close();
            }
            return  ListOfTransaction;
        }

        /// <summary>
        /// The result is never null: a missing id gives a new Transaction whose fields were not
        /// filled from the database, so callers have to inspect its fields to tell a miss from a
        /// hit.
        /// </summary>
        public Transaction GetTransaction(int TransactionId)

        {
            var transaction = new Transaction();

            try
            {
                cmd = new SqlCommand("[ACCOUNTING].[sp_GetTransaction]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@transactionId", TransactionId);


                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    // If the procedure returns several rows, each one replaces the previous object
                    // and only the last is returned.
                    while (reader.Read())
                    {
                        Account FromAccount = new Account() { AccountId = Convert.ToInt32(reader["FromAccount"].ToString()) };
                        Account ToAccount = new Account() { AccountId = Convert.ToInt32(reader["ToAccount"].ToString()) };

                        transaction =
                            new Transaction()
                            {
                                TransactionId = Convert.ToInt32(reader["TransactionId"].ToString()),
                                FromAccount = FromAccount,
                                ToAccount = ToAccount,
                                Amount = Convert.ToDecimal(reader["Amount"].ToString()),
                                RequestedBy = Convert.ToInt32(reader["RequestedBy"].ToString()),
                                PerformedBy = Convert.ToInt32(reader["PerformedBy"].ToString()),
                                TransactionType = reader["TransactionType"].ToString(),
                                ExternalTransactionID = reader["ExternalTransactionID"].ToString(),
                                IsInvalid = reader["IsInvalid"].ToString().Equals("1"),                              
                                InvalidationReason = reader["InvalidationReason"].ToString(),
                                IsFinal = reader["IsFinal"].ToString().Equals("1"),
                                CreatedAt = Convert.ToDateTime(reader["CreatedAt"]),
                                UpdatedAt = Convert.ToDateTime(reader["UpdatedAt"]),
                                DeletedAt = reader["DeletedAt"].ToString().Equals("") ? (DateTime?)null : Convert.ToDateTime(reader["DeletedAt"].ToString())
                            };
                    }
                }
            }
            catch (Exception Ex)
            {
                if (cnx.State == ConnectionState.Open)
                {
                    cnx.Close();
                    throw Ex;
                }
                throw;
            }
            finally
            {
                cnx.Close();
            }
            return transaction;
        }

        /// <summary>
        /// Uses the same lookup and mapping as GetTransaction but is keyed by the external id; a
        /// missing match also returns an unfilled Transaction rather than null.
        /// </summary>
        public Transaction GetTransactionFromExternalId(string ExternalTransactionId)

        {
            var transaction = new Transaction();

            try
            {
                cmd = new SqlCommand("[ACCOUNTING].[sp_GetTransactionFromExternalId]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@externalTransactionId", ExternalTransactionId);


                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        Account FromAccount = new Account() { AccountId = Convert.ToInt32(reader["FromAccount"].ToString()) };
                        Account ToAccount = new Account() { AccountId = Convert.ToInt32(reader["ToAccount"].ToString()) };

                        // CreatedAt and UpdatedAt are parsed here from their text form, which uses
                        // the current culture, while the other readers convert the column values
                        // directly.
                        transaction =
                            new Transaction()
                            {
                                TransactionId = Convert.ToInt32(reader["TransactionId"].ToString()),
                                FromAccount = FromAccount,
                                ToAccount = ToAccount,
                                Amount = Convert.ToDecimal(reader["Amount"].ToString()),
                                RequestedBy = Convert.ToInt32(reader["RequestedBy"].ToString()),
                                PerformedBy = Convert.ToInt32(reader["PerformedBy"].ToString()),
                                TransactionType = reader["TransactionType"].ToString(),
                                ExternalTransactionID = reader["ExternalTransactionID"].ToString(),
                                IsInvalid = reader["IsInvalid"].ToString().Equals("1"),                             
                                InvalidationReason = reader["InvalidationReason"].ToString(),
                                IsFinal = reader["IsFinal"].ToString().Equals("1"),
                                CreatedAt = Convert.ToDateTime(reader["CreatedAt"].ToString()),
                                UpdatedAt = Convert.ToDateTime(reader["UpdatedAt"].ToString()),
                                DeletedAt = reader["DeletedAt"].ToString().Equals("") ? (DateTime?)null : Convert.ToDateTime(reader["DeletedAt"].ToString())
                            };
                    }
                }
            }
            catch (Exception Ex)
            {
                if (cnx.State == ConnectionState.Open)
                {
                    cnx.Close();
                    throw Ex;
                }
                throw;
            }
            finally
            {
                cnx.Close();
            }
            return transaction;
        }

        /// <summary>
        /// Returns true only when exactly one row is reported as affected; a missing id gives 0 and
        /// therefore false. Any exception is swallowed and also gives false, whether it occurs
        /// before or after the connection opens; before opening, the catch does nothing and result
        /// is still 0.
        /// </summary>
        public bool Invalidate(int TransactionId, string Reason)
        {
            int result = 0;
            try
            {
                cmd = new SqlCommand("[ACCOUNTING].[sp_InvalidateTransaction]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@transactionId", TransactionId);
                cmd.Parameters.AddWithValue("@reason", Reason);

                cnx.Open();
               // ExecuteNonQuery returns the number of rows the procedure's statements affect; a
               // procedure that reports no counts gives -1, which also yields false.
               result = cmd.ExecuteNonQuery();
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
            return (result == 1);
        }

        /// <summary>
        /// Works like Invalidate: one affected row means success, and any other count or any
        /// exception gives false, so a failed call and a transaction that was not found look the
        /// same to the caller.
        /// </summary>
        public bool Approve(int TransactionId)
        {
            int result = 0;
            try
            {
                cmd = new SqlCommand("[ACCOUNTING].[sp_ApproveTransaction]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@transactionId", TransactionId);

                cnx.Open();
                result = cmd.ExecuteNonQuery();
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
            return (result == 1);

        }


    }
}
