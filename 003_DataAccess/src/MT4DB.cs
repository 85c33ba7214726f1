/*
 * Manages MT4 server and terminal records, lists basic traders and enabled expert advisors, and
 * starts, pauses or stops expert advisor instances, with each method wrapping exactly one stored
 * procedure. Every method follows the same path: it builds a command on the shared connection,
 * binds parameters with AddWithValue, opens the connection, executes, copies columns into entity
 * objects and closes in finally. Methods that call ExecuteNonQuery return its row count,
 * StartEATerminal returns a newId column instead, and read methods return freshly built objects or
 * lists. The cmd and cnx fields are the only state the methods share.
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
    /// <summary>
    /// All calls go through stored procedures in the MT4 or FOREX schemas on one connection per
    /// instance. Every method opens and closes that connection itself, so instances must not run
    /// two calls at once. If a call fails, the connection is closed and the exception is rethrown.
    /// </summary>
    public class MT4DB
    {
        /// <summary>
        /// Reassigned at the start of every method, so after a call it still refers to that call's
        /// command and parameters.
        /// </summary>
        SqlCommand? cmd;
        SqlConnection cnx;

        /// <summary>
        /// Evaluated once when the instance is created, before the constructor body runs, so
        /// configuration changes reach only instances built afterwards.
        /// </summary>
        string cnxString = new AppConfiguration().ConnectionString;

        public MT4DB()
        {
            cnx = new SqlConnection(cnxString);
        }

        /// <summary>
        /// Sends the name, address and data folder, but no ID. Returns the rows affected as
        /// reported by SQL Server, which is -1 if the procedure sets NOCOUNT ON.
        /// </summary>
        public int AddServer(MT4Server item)
        {
            int result = 0;

            try
            {
                // With CommandType.StoredProcedure the bracketed text is taken as the procedure
                // name, and input values travel only as parameters, never as SQL text.
                cmd = new SqlCommand("[MT4].[sp_AddServer]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                // AddWithValue infers the SQL type from the CLR value, so these strings are sent
                // as NVarChar. A null property leaves the parameter without a value, which SQL
                // Server treats as not supplied.
                cmd.Parameters.AddWithValue("@name", item.ServerName);
                cmd.Parameters.AddWithValue("@address", item.ServerAddress);
                cmd.Parameters.AddWithValue("@datafolder", item.ServerDataFolder);

                // The connection is opened only after the command is fully built, so a failure
                // while building it never leaves the connection open.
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
                // Runs after the catch as well. Close on an already closed connection does not
                // throw, so closing again in the error path has no effect.
                cnx.Close();
            }

            // Reached only when no exception occurred, with result holding the affected-row count
            // or -1.
            return result;
        }

        /// <summary>
        /// Unlike AddServer, this method also sends item.ServerID. All three other fields are sent
        /// as they stand, and the method returns ExecuteNonQuery's affected-row count.
        /// </summary>
        public int EditServer(MT4Server item)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[MT4].[sp_EditServer]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@id", item.ServerID);
                cmd.Parameters.AddWithValue("@name", item.ServerName);
                cmd.Parameters.AddWithValue("@address", item.ServerAddress);
                cmd.Parameters.AddWithValue("@datafolder", item.ServerDataFolder);

                cnx.Open();

                result = cmd.ExecuteNonQuery();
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

        /// <summary>
        /// Returns the affected-row count. With NOCOUNT off, 0 means the procedure changed no row
        /// for this serverId.
        /// </summary>
        public int DeleteServer(int serverId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[MT4].[sp_DeleteServer]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@id", serverId);

                cnx.Open();

                result = cmd.ExecuteNonQuery();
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

        /// <summary>
        /// Only calls the stored procedure with the server ID. This method makes no network
        /// connection to the server itself.
        /// </summary>
        public int ConnectServer(int serverId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[MT4].[sp_ConnectMT4Server]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@id", serverId);

                cnx.Open();

                result = cmd.ExecuteNonQuery();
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

        public int DisconnectServer(int serverId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[MT4].[sp_DisconnectMT4Server]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@id", serverId);

                cnx.Open();

                result = cmd.ExecuteNonQuery();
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

        /// <summary>
        /// When no row matches, the constructed MT4Server is returned rather than null, even though
        /// the return type allows null. When several rows come back, the last row read overwrites
        /// the earlier values.
        /// </summary>
        public MT4Server? GetServer(int serverId)
        {
            MT4Server result = new MT4Server();

            try
            {
                cmd = new SqlCommand("[MT4].[sp_GetServer]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@id", serverId);

                cnx.Open();

                var reader = cmd.ExecuteReader();

                // HasRows is false for an empty result set. In that case the loop is skipped and
                // result keeps its constructed values.
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Convert.ToInt32 and Convert.ToBoolean throw InvalidCastException on a
                        // NULL column, and that exception goes through the catch below. String
                        // columns read NULL as an empty string instead.
                        result.ServerID = Convert.ToInt32(reader["id"]);
                        result.ServerName = reader["name"].ToString()!;
                        result.ServerAddress = reader["address"].ToString()!;
                        result.ServerDataFolder = reader["dataFolder"].ToString()!;
                        // The column must hold a value Convert.ToBoolean accepts: a bit or number
                        // (1 gives true, 0 gives false) or the text "True" or "False".
                        result.ServerConnectionStatus = Convert.ToBoolean(reader["connectionStatus"]);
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


        /// <summary>
        /// Returns an empty list, never null, when there are no servers.
        /// </summary>
        public IEnumerable<MT4Server>? GetListMT4Servers()
        {
            var result = new List<MT4Server>();

            try
            {
                cmd = new SqlCommand("[MT4].[sp_GetListMT4Servers]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cnx.Open();

                var reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Each row becomes a new MT4Server with the same five columns GetServer
                        // maps, added in the order the procedure returns the rows.
                        result.Add(new MT4Server
                        {
                            ServerID = Convert.ToInt32(reader["id"]),
                            ServerName = reader["name"].ToString()!,
                            ServerAddress = reader["address"].ToString()!,
                            ServerDataFolder = reader["dataFolder"].ToString()!,
                            ServerConnectionStatus = Convert.ToBoolean(reader["connectionStatus"])
                        });
                    }
                }
            }
            catch(Exception ex)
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

        /// <summary>
        /// Fills the user, forex account and expert advisor fields for each terminal, but not
        /// Status. Returns an empty list, not null, when the procedure returns no rows.
        /// </summary>
        public IEnumerable<MT4Terminal>? GetListMT4Terminals(int serverId)
        {
            var result = new List<MT4Terminal>();

            try
            {
                cmd = new SqlCommand("[MT4].[sp_GetListMT4Terminals]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@serverId", serverId);

                cnx.Open();

                var reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Here the connection flag comes from a column named
                        // terminalConnectionStatus, while GetTerminal reads connectionStatus, so
                        // the two result sets differ. ExpertAdvisorConnectionStatus is read as an
                        // integer, not a boolean. A NULL in any of the nine integer or boolean
                        // columns throws and aborts the whole list.
                        var terminal = new MT4Terminal
                        {
                            TerminalID = Convert.ToInt32(reader["id"]),
                            ServerID = Convert.ToInt32(reader["serverId"]),
                            TerminalInstance = reader["instance"].ToString()!,
                            TerminalConnectionStatus = Convert.ToBoolean(reader["terminalConnectionStatus"]),
                            JunctionID = Convert.ToInt32(reader["junctionId"]),
                            UserID = Convert.ToInt32(reader["userId"]),
                            UserName = reader["username"].ToString()!,
                            ForexID = Convert.ToInt32(reader["forexId"]),
                            ForexAccount = reader["forexAccount"].ToString()!,
                            ExpertAdvisorID = Convert.ToInt32(reader["expertAdvisorId"]),
                            ExpertAdvisorInstanceID = Convert.ToInt32(reader["expertAdvisorInstanceId"]),
                            ExpertAdvisorConnectionStatus = Convert.ToInt32(reader["expertAdvisorConnectionStatus"]),
                            ExpertAdvisorName = reader["expertAdvisorName"].ToString()!
                        };

                        result.Add(terminal);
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

        /// <summary>
        /// Maps only id, serverId, instance and status. Every other MT4Terminal property keeps the
        /// value it has after construction.
        /// </summary>
        public IEnumerable<MT4Terminal>? GetInstalledTerminals(int serverId)
        {
            var result = new List<MT4Terminal>();

            try
            {
                cmd = new SqlCommand("[MT4].[sp_GetInstalledTerminals]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@serverId", serverId);

                cnx.Open();

                var reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        var terminal = new MT4Terminal
                        {
                            TerminalID = Convert.ToInt32(reader["id"]),
                            ServerID = Convert.ToInt32(reader["serverId"]),
                            TerminalInstance = reader["instance"].ToString()!,
                            Status = reader["status"].ToString()!
                        };

                        result.Add(terminal);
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

        /// <summary>
        /// Uses the same mapping as GetInstalledTerminals and differs only in the procedure called,
        /// so a terminal that appears in both lists is built as two separate objects.
        /// </summary>
        public IEnumerable<MT4Terminal>? GetRunningTerminals(int serverId)
        {
            var result = new List<MT4Terminal>();

            try
            {
                cmd = new SqlCommand("[MT4].[sp_GetRunningTerminals]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@serverId", serverId);

                cnx.Open();

                var reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        var terminal = new MT4Terminal
                        {
                            TerminalID = Convert.ToInt32(reader["id"]),
                            ServerID = Convert.ToInt32(reader["serverId"]),
                            TerminalInstance = reader["instance"].ToString()!,
                            Status = reader["status"].ToString()!
                        };

                        result.Add(terminal);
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

        public int ConnectTerminal(int terminalId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[MT4].[sp_ConnectMT4Terminal]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@id", terminalId);

                cnx.Open();

                result = cmd.ExecuteNonQuery();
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

        public int DisconnectTerminal(int terminalId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[MT4].[sp_DisconnectMT4Terminal]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@id", terminalId);

                cnx.Open();

                result = cmd.ExecuteNonQuery();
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

        public int ShutDownAllTerminals(int serverId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[MT4].[sp_ShutDownAllTerminals]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@serverId", serverId);

                cnx.Open();

                result = cmd.ExecuteNonQuery();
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

        /// <summary>
        /// Maps the user, forex and expert advisor columns plus status, but not
        /// ExpertAdvisorConnectionStatus. Returns the constructed MT4Terminal rather than null when
        /// no row matches, and the last row wins when there are several.
        /// </summary>
        public MT4Terminal? GetTerminal(int terminalId)
        {
            MT4Terminal result = new MT4Terminal();

            try
            {
                cmd = new SqlCommand("[MT4].[sp_GetTerminal]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@terminalId", terminalId);

                cnx.Open();

                var reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        result.TerminalID = Convert.ToInt32(reader["id"]);
                        result.ServerID = Convert.ToInt32(reader["serverId"]);
                        result.TerminalInstance = reader["instance"].ToString()!;
                        result.TerminalConnectionStatus = Convert.ToBoolean(reader["connectionStatus"]);
                        result.JunctionID = Convert.ToInt32(reader["junctionId"]);
                        result.UserID = Convert.ToInt32(reader["userId"]);
                        result.UserName = reader["username"].ToString()!;
                        result.ForexID = Convert.ToInt32(reader["forexId"]);
                        result.ForexAccount = reader["forexAccount"].ToString()!;
                        result.ExpertAdvisorInstanceID = Convert.ToInt32(reader["expertAdvisorInstanceId"]);
                        result.ExpertAdvisorID = Convert.ToInt32(reader["expertAdvisorId"]);
                        result.ExpertAdvisorName = reader["expertAdvisorName"].ToString()!;
                        result.Status = reader["status"].ToString()!;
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

        /// <summary>
        /// Builds User objects with only UserID, UserName and LoginEnabled. No other User field is
        /// read from the row.
        /// </summary>
        public IEnumerable<User> GetListBasicTraders()
        {
            var result = new List<User>();

            try
            {
                cmd = new SqlCommand("[MT4].[sp_GetListBasicTraders]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cnx.Open();

                var reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        result.Add(new User
                        {
                            UserID = Convert.ToInt32(reader["id"]),
                            UserName = reader["username"].ToString()!,
                            LoginEnabled = Convert.ToBoolean(reader["loginEnabled"])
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

            return result;
        }

        /// <summary>
        /// Returns an empty list when nothing is enabled. Enabled is still read from each row
        /// rather than set to true.
        /// </summary>
        public IEnumerable<ExpertAdvisor> GetEnabledExpertAdvisors()
        {
            var result = new List<ExpertAdvisor>();

            try
            {
                cmd = new SqlCommand("[MT4].[sp_GetEnabledExpertAdvisors]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cnx.Open();

                var reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Parameters is copied as raw text and is not parsed or checked here.
                        result.Add(new ExpertAdvisor
                        {
                            ExpertId = Convert.ToInt32(reader["id"]),
                            Name = reader["name"].ToString()!,
                            Parameters = reader["parameters"].ToString()!,
                            Enabled = Convert.ToBoolean(reader["enabled"])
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

            return result;
        }

        /// <summary>
        /// Sends only the terminal ID and the four linked IDs. The instance name, server and status
        /// are not passed, so this method cannot change them.
        /// </summary>
        public int EditTerminal(MT4Terminal item)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[MT4].[sp_EditTerminal]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@id", item.TerminalID);
                cmd.Parameters.AddWithValue("@userId", item.UserID);
                cmd.Parameters.AddWithValue("@forexId", item.ForexID);
                cmd.Parameters.AddWithValue("@expertAdvisorInstanceId", item.ExpertAdvisorInstanceID);
                cmd.Parameters.AddWithValue("@expertAdvisorId", item.ExpertAdvisorID);

                cnx.Open();

                result = cmd.ExecuteNonQuery();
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

        /// <summary>
        /// Unlike PauseEATerminal and StopEATerminal, this method reads a result set and returns
        /// the newId column of the last row instead of a row count. It returns 0 when no row comes
        /// back.
        /// </summary>
        public int StartEATerminal(int expertAdvisorInstanceId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_StartExpertAdvisor]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@id", expertAdvisorInstanceId);

                cnx.Open();

                var reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // A NULL newId makes Convert.ToInt32 throw InvalidCastException, which
                        // goes through the catch below.
                        result = Convert.ToInt32(reader["newId"]);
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

        /// <summary>
        /// Calls a FOREX-schema procedure like StartEATerminal, but returns ExecuteNonQuery's
        /// affected-row count rather than an ID.
        /// </summary>
        public int PauseEATerminal(int expertAdvisorInstanceId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_PauseExpertAdvisor]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@id", expertAdvisorInstanceId);

                cnx.Open();

                result = cmd.ExecuteNonQuery();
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

        /// <summary>
        /// Same shape as PauseEATerminal. Of these three expert advisor methods, only
        /// StartEATerminal returns an ID, so their results are not comparable.
        /// </summary>
        public int StopEATerminal(int expertAdvisorInstanceId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_StopExpertAdvisor]", cnx);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@id", expertAdvisorInstanceId);

                cnx.Open();

                result = cmd.ExecuteNonQuery();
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
