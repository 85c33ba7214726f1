/*
 * Reads security-question data through stored procedures in the BELDEREX schema and maps each
 * result row onto entity objects, and asks one procedure to check three submitted answers for a
 * login. Each instance builds one SqlConnection from the configured connection string. Every
 * method reuses that connection together with the shared cmd field: it builds a stored-procedure
 * command, opens the connection, reads rows, then closes the connection in finally. Because the
 * connection is shared, calls on one instance must run one after another, since opening a
 * connection that is already open throws. Read and conversion failures are rethrown to the caller
 * rather than turned into empty results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Entities.Legacy;
using DataAccess.AppConfig;

namespace DataAccess
{
    public class SecurityQuestionsDB
    {
        private SqlCommand cmd;
        private SqlConnection cnx;
        /// <summary>
        /// Read once per instance when the object is built, before the constructor body runs, so
        /// the constructor can pass it to the connection.
        /// </summary>
        private readonly string cnxString = new AppConfiguration().ConnectionString;

        public SecurityQuestionsDB()
        {
            // The connection is created here but opened only inside each method and closed in its
            // finally block, so it is closed between calls and the instance can run the next
            // query.
            cnx = new SqlConnection(cnxString);
        }

        public IEnumerable<SecurityQuestions> GetListOfSecurityQuestions()
        {
            var QuestionList = new List<SecurityQuestions>();

            try
            {
                cmd = new SqlCommand("[BELDEREX].[sp_GetListOfSecurityQuestions]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                // With no rows the loop is skipped and an empty list, not null, is returned.
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // A NULL id becomes an empty string through ToString, which
                        // Convert.ToInt32 rejects with a FormatException; that exception passes
                        // through the catch block to the caller.
                        QuestionList.Add(new SecurityQuestions()
                        {
                            QuestionID = Convert.ToInt32(reader["id"].ToString()),
                            QuestionDescription = reader["question"].ToString()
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
                // Runs after the catch block too; closing an already closed SqlConnection does not
                // throw, so closing twice on the error path has no effect.
                cnx.Close();
            }

            return QuestionList;
        }

        public IEnumerable<SecurityQuestions> GetUserSecurityQuestions(string username)
        {
            var QuestionList = new List<SecurityQuestions>();

            try
            {
                cmd = new SqlCommand("[BELDEREX].[sp_GetUserSecurityQuestions]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };
                cmd.Parameters.AddWithValue("@username", username);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Unlike the full question list, each row here also carries the login id,
                        // so every returned question is tied to the user looked up by username.
                        QuestionList.Add(new SecurityQuestions()
                        {
                            LoginID = Convert.ToInt32(reader["loginId"].ToString()),
                            QuestionID = Convert.ToInt32(reader["securityQuestionId"].ToString()),
                            QuestionDescription = reader["question"].ToString()
                        });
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

            return QuestionList;
        }

        public IEnumerable<UserSecurityQuestion> GetUserAnswers(int loginId)
        {
            var QuestionList = new List<UserSecurityQuestion>();

            try
            {
                cmd = new SqlCommand("[BELDEREX].[sp_GetUserAnswers]", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };
                cmd.Parameters.AddWithValue("@loginId", loginId);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // These columns are converted directly, without ToString, so a NULL value
                        // throws InvalidCastException instead of the FormatException raised by the
                        // other readers.
                        QuestionList.Add(new UserSecurityQuestion()
                        {
                            UserID = Convert.ToInt32(reader["loginId"]),
                            SecurityQuestionID = Convert.ToInt32(reader["securityQuestionId"]),
                            Answer = reader["answer"].ToString()
                        });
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

            return QuestionList;
        }

        public int ValidateSecurityAnswer(int loginId, int questionId1, int questionId2, int questionId3, String answer1, String answer2, String answer3)
        {
            int result = 0;


            try
            {
                // The login id and three question id and answer pairs are sent as parameters, and
                // the comparison of answers happens in the procedure, not here.
                cmd = new SqlCommand("[BELDEREX].sp_ValidateUserSecAnswer", cnx)
                {
                    CommandType = CommandType.StoredProcedure
                };
                cmd.Parameters.AddWithValue("@loginId", loginId);
                cmd.Parameters.AddWithValue("@questionId1", questionId1);
                cmd.Parameters.AddWithValue("@answer1", answer1);
                cmd.Parameters.AddWithValue("@questionId2", questionId2);
                cmd.Parameters.AddWithValue("@answer2", answer2);
                cmd.Parameters.AddWithValue("@questionId3", questionId3);
                cmd.Parameters.AddWithValue("@answer3", answer3);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                // result stays 0 when the procedure returns no rows; if several rows come back,
                // the Result of the last one wins, because each Read overwrites it.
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
