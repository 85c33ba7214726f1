/*
 * Wraps stored procedures, mostly in the FOREX schema, with one method each. The methods map .NET
 * values to procedure parameters and map result rows to entity objects. Every method runs the same
 * steps on the one connection built in the constructor: put a new stored-procedure command into
 * the cmd field, add parameters, open, execute, and close in finally, while the catch closes and
 * rethrows. Writing methods return the ExecuteNonQuery count. Most reading methods return a new
 * object or list that stays unfilled or empty when no row comes back. Because cmd and cnx are
 * instance fields, calls on one instance have to run one after another.
 */
using System;
using DataAccess.AppConfig;
using System.Data.SqlClient;
using Entities.Legacy;
using System.Collections.Generic;

namespace DataAccess
{
    /// <summary>
    /// Holds no data of its own besides the connection and the last command. Each public method
    /// opens and closes the connection by itself, so the methods can be called in any order, as
    /// long as no two run at once on the same instance.
    /// </summary>
    public class ForexDB
    {
        /// <summary>
        /// A field initializer, so it is read from a fresh AppConfiguration before the constructor
        /// body runs and is already set when the constructor passes it to the SqlConnection.
        /// </summary>
        private string cnxString = new AppConfiguration().ConnectionString;
        /// <summary>
        /// Every method assigns a new command here before using it, and nothing reads it from an
        /// earlier call. After a call returns it simply holds that call's command.
        /// </summary>
        private SqlCommand cmd;
        /// <summary>
        /// The single connection shared by all methods. It starts closed. Each method opens it just
        /// before executing and closes it in finally, so it is open only while a call is running. A
        /// second call starting during a first would find it open, and SqlConnection.Open throws on
        /// an already open connection.
        /// </summary>
        private SqlConnection cnx;

        /// <summary>
        /// Only builds the connection object. The SqlConnection constructor rejects a malformed
        /// connection string at once, while an unreachable server shows up only at the first Open
        /// inside a method.
        /// </summary>
        public ForexDB()
        {
            this.cnx = new SqlConnection(cnxString);
        }

        public int LinkForexAccount(User _user)
        {
            int _result = 0;

            try
            {
                // CommandType StoredProcedure makes SqlClient call the named procedure and bind
                // the parameters below to its parameters by name. This is also why the order the
                // parameters are added in does not matter.
                cmd = new SqlCommand("[FOREX].sp_LinkForexAccount", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                // AddWithValue infers the SQL type from the .NET type of each value, for example
                // int to Int and string to NVarChar.
                cmd.Parameters.AddWithValue("@loginId", _user.UserID);
                // _user.UserForex must be set. A null here throws before the connection is opened,
                // and the exception is rethrown.
                cmd.Parameters.AddWithValue("@server", _user.UserForex.ServerName);
                cmd.Parameters.AddWithValue("@login", _user.UserForex.Login);
                cmd.Parameters.AddWithValue("@password", _user.UserForex.Password);

                // Open comes only after every parameter is built. Any failure while reading the
                // input therefore happens with the connection still closed and takes the plain
                // rethrow in the catch.
                cnx.Open();
                _result = cmd.ExecuteNonQuery();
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
                // This runs after the catch as well, so after a failed execute the connection gets
                // a second Close. SqlConnection.Close raises no error on a closed connection, and
                // on the success path this is the only Close.
                cnx.Close();
            }

            // Every path that fails before ExecuteNonQuery throws, so the starting 0 is never
            // returned as it is. The value is always the count from the procedure.
            return _result;
        }

        /// <summary>
        /// Inserts an expert advisor. Returns the ExecuteNonQuery count.
        /// </summary>
        public int AddExpertAdvisor(ExpertAdvisor _expertAdvisor)
        {
            // Sends only name, parameters text and enabled flag. No id is passed, so the key of
            // the new row is chosen by the procedure and is not handed back to the caller.
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_AddExpertAdvisor", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                // If Name or Parameters is null, the parameter gets a null Value. SqlClient treats
                // that as not supplied rather than as SQL NULL, so the procedure's default
                // applies, or execution fails if the procedure has no default.
                cmd.Parameters.AddWithValue("@name", _expertAdvisor.Name);
                cmd.Parameters.AddWithValue("@parameters", _expertAdvisor.Parameters);
                cmd.Parameters.AddWithValue("@enabled", _expertAdvisor.Enabled);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Records one balance value for an account at a time slot. The float argument is typed by
        /// AddWithValue as a real parameter, which holds about seven significant digits. For
        /// example, 1234567.89 is held as 1234567.875, because floats near that size are spaced
        /// 0.125 apart.
        /// </summary>
        public int LogForexAccountBalance(int loginId, float balance, DateTime timeSlot)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_LogForexAccountBalance", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@loginId", loginId);
                cmd.Parameters.AddWithValue("@balance", balance);
                // The DateTime is sent as a SQL datetime parameter. A value below that type's
                // range, such as default(DateTime), fails at execution with an overflow, and the
                // exception is rethrown after the connection is closed.
                cmd.Parameters.AddWithValue("@timeSlot", timeSlot);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        public int LogForexAccountEquity(int loginId, float equity, DateTime timeSlot)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_LogForexAccountEquity", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@loginId", loginId);
                cmd.Parameters.AddWithValue("@equity", equity);
                cmd.Parameters.AddWithValue("@timeSlot", timeSlot);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Returns true or false from the autoTradingEnabled column. It returns null when that
        /// column is NULL or empty text, and false when no row comes back at all, so a false result
        /// alone doesn't show that the account exists. With several rows, the last row read
        /// decides.
        /// </summary>
        public bool? GetAutoTradingById(int loginId)
        {
            bool? _result = false;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_GetAutoTradingById", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@loginId", loginId);
                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // DBNull.Value.ToString() is the empty string, so this one test catches
                        // both a SQL NULL and an empty text value. Example: NULL gives null, and a
                        // bit of 1 gives true.
                        if (reader["autoTradingEnabled"].ToString() == "") {
                            _result = null;
                        } else {
                            // Convert.ToBoolean takes a bit value directly. A text value must read
                            // "True" or "False", in any case, or a FormatException is thrown and
                            // rethrown after the connection is closed.
                            _result = Convert.ToBoolean(reader["autoTradingEnabled"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Sends the bool as a bit parameter. This method has no way to write the NULL that
        /// GetAutoTradingById reports as null.
        /// </summary>
        public int SetAutoTrading(int loginId, bool autoTrading)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_SetAutoTrading", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@loginId", loginId);
                cmd.Parameters.AddWithValue("@autoTrading", autoTrading);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Returns one AccountBalance per row for the account between the two dates, in the order
        /// the procedure returns them. Whether the ends of the range are included is decided by the
        /// procedure. No rows gives an empty list rather than null.
        /// </summary>
        public IEnumerable<AccountBalance> GetAccountBalance(
            int loginId,
            DateTime startDate,
            DateTime endDate
        )
        {
            var result = new List<AccountBalance>();
            var item = new AccountBalance();

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_GetAccountBalance]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@loginId", loginId);
                cmd.Parameters.AddWithValue("@startDate", startDate);
                cmd.Parameters.AddWithValue("@endDate", endDate);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Each row needs its own object. Reusing one instance would fill the list
                        // with references to a single AccountBalance, and every entry would show
                        // the last row.
                        item = new AccountBalance();
                        item.AccountBalanceId = Convert.ToInt32(reader["id"]);
                        item.ForexLoginId = Convert.ToInt32(reader["loginId"]);
                        item.Open = Convert.ToDouble(reader["open"]);
                        item.High = Convert.ToDouble(reader["high"]);
                        // The column is asked for as "Low" here but as "low" in GetAccountEquity.
                        // The reader's name lookup falls back to a case-insensitive match, so both
                        // find the same column.
                        item.Low = Convert.ToDouble(reader["Low"]);
                        item.Close = Convert.ToDouble(reader["close"]);
                        // Volume goes through Convert.ToInt32, so a stored value above 2147483647
                        // throws OverflowException and ends the read.
                        item.Volume = Convert.ToInt32(reader["volume"]);
                        item.TimeSlot = Convert.ToDateTime(reader["timeSlot"]);
                        result.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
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

            return result;
        }

        /// <summary>
        /// Same query shape and NULL rules as GetAccountBalance. The object initializer gives each
        /// row its own AccountEquity without needing a shared variable.
        /// </summary>
        public IEnumerable<AccountEquity> GetAccountEquity(
            int loginId,
            DateTime startDate,
            DateTime endDate
        )
        {
            var result = new List<AccountEquity>();

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_GetAccountEquity]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@loginId", loginId);
                cmd.Parameters.AddWithValue("@startDate", startDate);
                cmd.Parameters.AddWithValue("@endDate", endDate);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        result.Add(new AccountEquity
                        {
                            AccountEquityId = Convert.ToInt32(reader["id"]),
                            ForexLoginId = Convert.ToInt32(reader["loginId"]),
                            Open = Convert.ToDouble(reader["open"]),
                            High = Convert.ToDouble(reader["high"]),
                            Low = Convert.ToDouble(reader["low"]),
                            Close = Convert.ToDouble(reader["close"]),
                            Volume = Convert.ToInt32(reader["volume"]),
                            TimeSlot = Convert.ToDateTime(reader["timeSlot"])
                        });
                    }
                }
            }
            catch (Exception ex)
            {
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

            return result;
        }

        /// <summary>
        /// Returns the stored id, login, server and password for one id. When nothing matches, the
        /// object returned is the one created above with no field set, so callers must check its
        /// fields rather than test for null. If several rows come back, the last row's values
        /// remain.
        /// </summary>
        public ForexLogin GetForexLogin(int login)
        {
            var result = new ForexLogin();

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_GetForexLogin]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                // The argument named login is sent as @loginId. This is the same procedure input
                // that GetUserForexAccount fills from its own loginId.
                cmd.Parameters.AddWithValue("@loginId", login);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        result.ForexId = Convert.ToInt32(reader["id"]);
                        result.Login = Convert.ToInt32(reader["login"]);
                        // Convert.ToString turns a NULL password or server into the empty string,
                        // not null. A NULL id or login makes Convert.ToInt32 throw instead.
                        result.Password = Convert.ToString(reader["password"]);
                        result.ServerName = Convert.ToString(reader["server"]);
                    }
                }
            }
            catch (Exception ex)
            {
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

            return result;
        }

        /// <summary>
        /// Unlike the other writing methods, this one declares each parameter's SQL type instead of
        /// letting AddWithValue infer it, so each value is converted to the listed int, float, char
        /// or bit type. Returns the ExecuteNonQuery count.
        /// </summary>
        public int LogAccountInformation(AccountInformation accountInformation)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_LogAccountInformation", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                // With an explicit SqlDbType, a value that can't be converted to that type fails
                // when the command executes, after Open. The error then goes through the
                // close-and-rethrow branch of the catch.
                cmd.Parameters.Add("@loginId", System.Data.SqlDbType.Int).Value = accountInformation.LoginId;
                // SqlDbType.Float is SQL float, a double-precision type. Compare
                // LogForexAccountBalance, whose float argument is inferred as the single-precision
                // real type.
                cmd.Parameters.Add("@balance", System.Data.SqlDbType.Float).Value = accountInformation.Balance;
                cmd.Parameters.Add("@credit", System.Data.SqlDbType.Float).Value = accountInformation.Credit;
                cmd.Parameters.Add("@company", System.Data.SqlDbType.Char).Value = accountInformation.Company;
                // Currency is upper-cased before sending, so "usd" becomes "USD". A null Currency
                // throws NullReferenceException here, before Open, so nothing is written and the
                // plain rethrow path is taken.
                cmd.Parameters.Add("@currency", System.Data.SqlDbType.Char).Value = accountInformation.Currency.ToUpper();
                cmd.Parameters.Add("@equity", System.Data.SqlDbType.Float).Value = accountInformation.Equity;
                cmd.Parameters.Add("@leverage", System.Data.SqlDbType.Int).Value = accountInformation.Leverage;
                cmd.Parameters.Add("@margin", System.Data.SqlDbType.Float).Value = accountInformation.Margin;
                cmd.Parameters.Add("@name", System.Data.SqlDbType.Char).Value = accountInformation.Name;
                cmd.Parameters.Add("@profit", System.Data.SqlDbType.Float).Value = accountInformation.Profit;
                cmd.Parameters.Add("@marginFree", System.Data.SqlDbType.Float).Value = accountInformation.MarginFree;
                cmd.Parameters.Add("@freeMarginCheck", System.Data.SqlDbType.Float).Value = accountInformation.FreeMarginCheck;
                cmd.Parameters.Add("@server", System.Data.SqlDbType.Char).Value = accountInformation.Server;
                cmd.Parameters.Add("@stopoutLevel", System.Data.SqlDbType.Int).Value = accountInformation.StopOutLevel;

                cmd.Parameters.Add("@marginSoModeId", System.Data.SqlDbType.Int).Value = accountInformation.MarginSoModeId;
                cmd.Parameters.Add("@accountTradeModeId", System.Data.SqlDbType.Int).Value = accountInformation.AccountTradeModeId;
                cmd.Parameters.Add("@limitOrders", System.Data.SqlDbType.Int).Value = accountInformation.LimitOrders;
                // On a Bit parameter, true is sent as 1 and false as 0.
                cmd.Parameters.Add("@tradeAllowed", System.Data.SqlDbType.Bit).Value = accountInformation.TradeAllowed;
                cmd.Parameters.Add("@tradeExpert", System.Data.SqlDbType.Bit).Value = accountInformation.TradeExpert;
                cmd.Parameters.Add("@marginLevel", System.Data.SqlDbType.Float).Value = accountInformation.MarginLevel;
                cmd.Parameters.Add("@marginSoCall", System.Data.SqlDbType.Float).Value = accountInformation.MarginSoCall;
                cmd.Parameters.Add("@marginSoSo", System.Data.SqlDbType.Float).Value = accountInformation.MarginSoSo;
                cmd.Parameters.Add("@marginInitial", System.Data.SqlDbType.Float).Value = accountInformation.MarginInitial;
                cmd.Parameters.Add("@marginMaintenance", System.Data.SqlDbType.Float).Value = accountInformation.MarginMaintenance;
                cmd.Parameters.Add("@assets", System.Data.SqlDbType.Float).Value = accountInformation.Assets;
                cmd.Parameters.Add("@liabilities", System.Data.SqlDbType.Float).Value = accountInformation.Liabilities;
                cmd.Parameters.Add("@commissionBlocked", System.Data.SqlDbType.Float).Value = accountInformation.CommissionBlocked;




                // Twenty-seven parameters are added above. SqlClient sends every one of them, so
                // the procedure must declare each of these names, since an unknown parameter name
                // makes execution fail.
                cnx.Open();
                result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return result;
        }

        /// <summary>
        /// Returns balance and equity for one account side by side for each time slot, one object
        /// per row. A NULL in any of the four mapped columns throws and aborts the read. Unlike the
        /// open, high, low and close readers, it maps no row id and no price range.
        /// </summary>
        public IEnumerable<AccountBalanceAndEquity> GetAccountBalanceAndEquity(
            int loginId,
            DateTime startDate,
            DateTime endDate
        )
        {
            var result = new List<AccountBalanceAndEquity>();

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_GetAccountBalanceAndEquity]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@loginId", loginId);
                cmd.Parameters.AddWithValue("@startDate", startDate);
                cmd.Parameters.AddWithValue("@endDate", endDate);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        result.Add(new AccountBalanceAndEquity
                        {
                            LoginId = Convert.ToInt32(reader["loginId"]),
                            Balance = Convert.ToDouble(reader["balance"]),
                            Equity = Convert.ToDouble(reader["equity"]),
                            TimeSlot = Convert.ToDateTime(reader["timeSlot"]),
                        });
                    }
                }
            }
            catch (Exception ex)
            {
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

            return result;
        }

        /// <summary>
        /// Lists the linked trading accounts for loginId as ForexLogin objects typed as
        /// IForexLogin. Each carries the id, login, server and password as read. No rows gives an
        /// empty list.
        /// </summary>
        public IEnumerable<IForexLogin> GetListOfForexAccounts(int loginId)
        {
            var result = new List<IForexLogin>();

            try
            {

                cmd = new SqlCommand("[FOREX].[sp_GetListOfForexAccounts]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@loginId", loginId);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // ToString turns a NULL server or password into the empty string, while a
                        // NULL id or login makes Convert.ToInt32 throw and ends the whole list.
                        result.Add(new ForexLogin
                        {
                            ForexId = Convert.ToInt32(reader["id"]),
                            Login = Convert.ToInt32(reader["login"]),
                            ServerName = reader["server"].ToString(),
                            Password = reader["password"].ToString()
                        });
                    }

                }
            }
            catch (Exception ex)
            {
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

            return result;


        }
        /// <summary>
        /// Adds no parameters and no filter, so which advisors appear is decided by the procedure
        /// alone. Each row becomes an ExpertAdvisor typed as IExpertAdvisor.
        /// </summary>
        public IEnumerable<IExpertAdvisor> GetListOfExpertAdvisors()
        {
            var result = new List<IExpertAdvisor>();

            try
            {

                cmd = new SqlCommand("[FOREX].[sp_GetListOfExpertAdvisors]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };


                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // The enabled column must be non-NULL, because Convert.ToBoolean throws
                        // InvalidCastException on DBNull. Name and parameters turn a NULL into the
                        // empty string.
                        result.Add(new ExpertAdvisor
                        {
                            ExpertId = Convert.ToInt32(reader["id"]),
                            Name = reader["name"].ToString(),
                            Parameters = reader["parameters"].ToString(),
                            Enabled = Convert.ToBoolean(reader["enabled"])
                        });
                    }

                }
            }
            catch (Exception ex)
            {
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

            return result;


        }
        /// <summary>
        /// Same mapping as the advisor list, with ScriptId in place of ExpertId, run against the
        /// scripts procedure. It has the same NULL rules for the enabled column.
        /// </summary>
        public IEnumerable<IScripts> GetListOfScripts()
        {
            var result = new List<IScripts>();

            try
            {

                cmd = new SqlCommand("[FOREX].[sp_GetListOfScripts]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };


                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        result.Add(new Scripts
                        {
                            ScriptId = Convert.ToInt32(reader["id"]),
                            Name = reader["name"].ToString(),
                            Parameters = reader["parameters"].ToString(),
                            Enabled = Convert.ToBoolean(reader["enabled"])
                        });
                    }

                }
            }
            catch (Exception ex)
            {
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

            return result;


        }
        /// <summary>
        /// Mirrors AddExpertAdvisor for scripts. Name, parameters and enabled are sent without an
        /// id, and the count from ExecuteNonQuery is returned.
        /// </summary>
        public int AddScript(Scripts _script)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_AddScript", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@name", _script.Name);
                cmd.Parameters.AddWithValue("@parameters", _script.Parameters);
                cmd.Parameters.AddWithValue("@enabled", _script.Enabled);

                cnx.Open();
                result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return result;
        }

        public ForexLogin GetUserForexAccount(int loginId)
        {
            var result = new ForexLogin();

            try
            {

                cmd = new SqlCommand("[FOREX].[sp_GetForexLogin]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };
                cmd.Parameters.AddWithValue("@loginId", loginId);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        result.ForexId = Convert.ToInt32(reader["id"]);
                        result.Login = Convert.ToInt32(reader["login"]);
                        result.Password = reader["password"].ToString();
                        result.ServerName = reader["server"].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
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

            return result;

        }

        public int EditLinkedAccount(ForexLogin _forexaccount)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_EditLinkedAccount", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@loginId", _forexaccount.ForexId);
                cmd.Parameters.AddWithValue("@server", _forexaccount.ServerName);
                cmd.Parameters.AddWithValue("@login", _forexaccount.Login);
                cmd.Parameters.AddWithValue("@password", _forexaccount.Password);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Stores one order with its ticket, times, prices and totals. OrderType and Symbol are
        /// upper-cased when present, so "buy" becomes "BUY" and "eurusd" becomes "EURUSD". Every
        /// other field is sent as it is.
        /// </summary>
        public int LogForexOrder(Entities.Legacy.Order _order)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_LogForexOrder", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };


                cmd.Parameters.AddWithValue("@loginId", _order.LoginId);
                cmd.Parameters.AddWithValue("@ticket", _order.Ticket);
                cmd.Parameters.AddWithValue("@openTime", _order.OpenTime);
                // When OrderType is null, @orderType is not added at all. The procedure then runs
                // without it and uses its own default, or execution fails if that parameter has no
                // default.
                if (_order.OrderType != null)
                {
                    cmd.Parameters.AddWithValue("@orderType", _order.OrderType.ToUpper());
                }
                cmd.Parameters.AddWithValue("@lots", _order.Lots);
                // Symbol follows the same rule as OrderType. A null symbol leaves @symbol off the
                // call instead of sending NULL.
                if (_order.Symbol != null)
                {
                    cmd.Parameters.AddWithValue("@symbol", _order.Symbol.ToUpper());
                }
                cmd.Parameters.AddWithValue("@openPrice", _order.OpenPrice);
                cmd.Parameters.AddWithValue("@stopLoss", _order.StopLoss);
                cmd.Parameters.AddWithValue("@takeProfit", _order.TakeProfit);
                // CloseTime and Expiration are passed as they are. If they are DateTime values
                // below the SQL datetime range, such as an unset default, execution fails with an
                // overflow.
                cmd.Parameters.AddWithValue("@closeTime", _order.CloseTime);
                cmd.Parameters.AddWithValue("@closePrice", _order.ClosePrice);
                cmd.Parameters.AddWithValue("@commission", _order.Commission);
                cmd.Parameters.AddWithValue("@swap", _order.Swap);
                cmd.Parameters.AddWithValue("@profit", _order.Profit);
                cmd.Parameters.AddWithValue("@comment", _order.Comment);
                cmd.Parameters.AddWithValue("@magicNumber", _order.MagicNumber);
                cmd.Parameters.AddWithValue("@expiration", _order.Expiration);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Returns one advisor by id. When nothing matches, it returns a new ExpertAdvisor with no
        /// field set, and with several rows the last one wins. A NULL enabled column throws.
        /// </summary>
        public ExpertAdvisor GetExpertAdvisor(int expertId)
        {
            var _result = new ExpertAdvisor();

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_GetExpertAdvisor]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@expertId", expertId);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {

                        _result.ExpertId = Convert.ToInt32(reader["id"]);
                        _result.Name = reader["name"].ToString();
                        _result.Parameters = reader["parameters"].ToString();
                        _result.Enabled = Convert.ToBoolean(reader["enabled"]);
                    }
                }
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Sends ExpertId together with the three editable fields, so the object passed in has to
        /// carry the id of an existing advisor. The result is the ExecuteNonQuery count, or -1
        /// under NOCOUNT.
        /// </summary>
        public int EditExpertAdvisor(ExpertAdvisor _expertAdvisor)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_EditExpertAdvisor", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@expertId", _expertAdvisor.ExpertId);
                cmd.Parameters.AddWithValue("@name", _expertAdvisor.Name);
                cmd.Parameters.AddWithValue("@parameters", _expertAdvisor.Parameters);
                cmd.Parameters.AddWithValue("@enabled", _expertAdvisor.Enabled);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// The script counterpart of GetExpertAdvisor. When nothing matches, it returns a new
        /// Scripts with nothing set, and the last row wins when several match.
        /// </summary>
        public Scripts GetScript(int scriptId)
        {

            var result = new Scripts();

            try
            {

                cmd = new SqlCommand("[FOREX].[sp_GetScript]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@scriptId", scriptId);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        result.ScriptId = Convert.ToInt32(reader["id"]);
                        result.Name = reader["name"].ToString();
                        result.Parameters = reader["parameters"].ToString();
                        result.Enabled = Convert.ToBoolean(reader["enabled"]);
                    }
                }
            }
            catch (Exception ex)
            {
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

            return result;
        }

        /// <summary>
        /// The script counterpart of EditExpertAdvisor. ScriptId selects the row, and name,
        /// parameters and enabled are the values sent.
        /// </summary>
        public int EditScript(Scripts _script)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_EditScript", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@scriptId", _script.ScriptId);
                cmd.Parameters.AddWithValue("@name", _script.Name);
                cmd.Parameters.AddWithValue("@parameters", _script.Parameters);
                cmd.Parameters.AddWithValue("@enabled", _script.Enabled);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Both ids are sent together, so the procedure receives the pair that identifies the link
        /// rather than the trading account alone.
        /// </summary>
        public int DeleteLinkedAccount(int belderexLoginId, int forexLoginId)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_DeleteLinkedAccount", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@belderexLoginId", belderexLoginId);
                cmd.Parameters.AddWithValue("@forexLoginId", forexLoginId);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }
        /// <summary>
        /// Looks up the stored id for a login and server pair. Returns 0 when there is no match.
        /// If several rows match, the last id read is returned.
        /// </summary>
        public int GetForexLoginId(int login, string server)
        {
            int result = 0;

            try
            {

                cmd = new SqlCommand("[FOREX].[sp_GetForexLoginId]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                // The login and the server text are sent as a pair. A null server gives a
                // parameter with no value, which SqlClient treats as not supplied.
                cmd.Parameters.AddWithValue("@login", login);
                cmd.Parameters.AddWithValue("@server", server);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Convert.ToInt32 throws on a NULL id, so any matched row must carry an
                        // id.
                        result = Convert.ToInt32(reader["id"]);
                    }
                }
            }
            catch (Exception ex)
            {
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

            return result;
        }

        /// <summary>
        /// Deletes by advisor id only. Whether rows that refer to this advisor are also removed is
        /// up to the procedure.
        /// </summary>
        public int DeleteExpertAdvisor(int _expertID)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_DeleteExpertAdvisor", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@expertId", _expertID);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Sends only the id, so the new enabled state is worked out by the procedure.
        /// UpdateEAStatus passes the flag explicitly when a known value is needed.
        /// </summary>
        public int ToggleExpertAdvisor(int _expertID)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_ToggleExpertAdvisor", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@expertId", _expertID);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Works like ToggleExpertAdvisor, but for scripts: only the id is sent and the procedure
        /// decides the new state. No method in this class sets a script's state to a given value.
        /// </summary>
        public int ToggleScripts(int _scriptID)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_ToggleScripts", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@scriptId", _scriptID);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Deletes one script by id and returns the ExecuteNonQuery count.
        /// </summary>
        public int DeleteScript(int _scriptID)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_DeleteScript", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@scriptId", _scriptID);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Reads id, signal code, widget and enabled for one signal. showOnHome is not read, so
        /// ShowOnHome on the returned object keeps its default. When no row matches, a fresh Signal
        /// with nothing set is returned.
        /// </summary>
        public Signal GetSignal(int signalId)
        {
            var result = new Signal();
            try
            {
                cmd = new SqlCommand("[FOREX].[sp_GetSignal]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@signalId", signalId);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // ID holds the numeric key. SignalID holds the text from the signalId
                        // column, while this method's int argument is what goes into @signalId.
                        result.ID = Convert.ToInt32(reader["id"]);
                        result.SignalID = reader["signalId"].ToString();
                        result.SignalWidget = reader["widget"].ToString();
                        result.Enabled = Convert.ToBoolean(reader["enabled"]);
                    }
                }
            }
            catch (Exception ex)
            {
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

            return result;
        }

        public int EditSignal(Signal item)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_EditSignal", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@id", item.ID);
                cmd.Parameters.AddWithValue("@signalId", item.SignalID);
                cmd.Parameters.AddWithValue("@widget", item.SignalWidget);
                cmd.Parameters.AddWithValue("@enabled", item.Enabled);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        public int DeleteSignal(int signalId)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_DeleteSignal", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@signalId", signalId);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Adds a signal without ID or ShowOnHome. The new row's key comes from the procedure and
        /// is not returned.
        /// </summary>
        public int AddSignal(Signal item)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_AddSignal", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@signalId", item.SignalID);
                cmd.Parameters.AddWithValue("@widget", item.SignalWidget);
                cmd.Parameters.AddWithValue("@enabled", item.Enabled);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Only the id is sent, so the procedure decides the new state. UpdateSignalStatus is the
        /// way to set a given value.
        /// </summary>
        public int ToggleSignals(int signalId)
        {
            int _result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].sp_ToggleSignals", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@signalId", signalId);

                cnx.Open();
                _result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return _result;
        }

        /// <summary>
        /// Unlike GetSignal, each row here also maps showOnHome, and a NULL there or in enabled
        /// throws. An empty result gives an empty list.
        /// </summary>
        public IEnumerable<Signal> GetListOfSignals()
        {
            var result = new List<Signal>();

            try
            {

                cmd = new SqlCommand("[FOREX].sp_GetSignals", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };


                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        result.Add(new Signal
                        {
                            ID = Convert.ToInt32(reader["id"]),
                            SignalID = reader["signalId"].ToString(),
                            SignalWidget = reader["widget"].ToString(),
                            Enabled = Convert.ToBoolean(reader["enabled"]),
                            ShowOnHome = Convert.ToBoolean(reader["showOnHome"])
                        });
                    }

                }
            }
            catch (Exception ex)
            {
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

            return result;


        }

        /// <summary>
        /// Sets an explicit enabled value for one advisor on one trading account, identified by
        /// forexId and eaId. UpdateEAStatus, by contrast, sends no account id.
        /// </summary>
        public int UpdateStatusAutoTradingEA(bool enabled, int forexId, int eaId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_UpdateStatusAutoTradingEA]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@enabled", enabled);
                cmd.Parameters.AddWithValue("@forexID", forexId);
                cmd.Parameters.AddWithValue("@eaID", eaId);

                cnx.Open();
                result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return result;
        }

        /// <summary>
        /// Sets a signal's enabled flag to the given bool, sent as a bit, where ToggleSignals sends
        /// no value.
        /// </summary>
        public int UpdateSignalStatus(bool enabled, int signalId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_UpdateSignalStatus]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@enabled", enabled);
                cmd.Parameters.AddWithValue("@signalID", signalId);

                cnx.Open();
                result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return result;
        }

        /// <summary>
        /// Sets an advisor's enabled flag without an account id, unlike UpdateStatusAutoTradingEA.
        /// </summary>
        public int UpdateEAStatus(bool enabled, int eaId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_UpdateEAStatus]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@enabled", enabled);
                cmd.Parameters.AddWithValue("@eaId", eaId);

                cnx.Open();
                result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return result;
        }

        /// <summary>
        /// The only method in this class that writes showOnHome. The bool goes in as a bit for the
        /// given signal id.
        /// </summary>
        public int UpdateSignalHomeStatus(bool showOnHome, int signalId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_UpdateSignalHomeStatus]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@showOnHome", showOnHome);
                cmd.Parameters.AddWithValue("@signalID", signalId);

                cnx.Open();
                result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return result;
        }

        /// <summary>
        /// The signal counterpart of UpdateStatusAutoTradingEA. It takes the enabled value, the
        /// account id and the signal id.
        /// </summary>
        public int UpdateStatusAutoTradingSignal(bool enabled, int forexId, int signalId)
        {
            int result = 0;

            try
            {
                cmd = new SqlCommand("[FOREX].[sp_UpdateStatusAutoTradingSignal]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@enabled", enabled);
                cmd.Parameters.AddWithValue("@forexID", forexId);
                cmd.Parameters.AddWithValue("@signalId", signalId);

                cnx.Open();
                result = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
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

            return result;
        }


        /// <summary>
        /// Turns flat rows, each carrying user, account, advisor and signal columns, into one
        /// AutoTrading per user. Each user holds its accounts, and each account holds its advisors
        /// and signals, with no duplicates. Rows for one user need not be adjacent, since every row
        /// searches the users gathered so far. searchText is passed to the procedure unchanged.
        /// </summary>
        public List<AutoTrading> GetAutoTradingInfoOfAllUser(string searchText)
        {
            var _result = new List<AutoTrading>();

            try
            {
                cmd = new SqlCommand("[FOREX].sp_GetAutoTradingListForAdmin", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@searchText", searchText);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    // Example: take rows (user 1, account 10, advisor 5, no signal), (1, 10, 6,
                    // signal 7), (1, 11, none, none) and (2, none, none, none). The result is user
                    // 1 with account 10 holding advisors 5 and 6 and signal 7, plus account 11
                    // with empty lists, and user 2 with no accounts.
                    while (reader.Read())
                    {

                        // check user if exists o nthe collection
                        bool _isfounduser = false;

                        // A linear scan by the user id column, so the work grows with rows times
                        // users. The loop condition ends the scan at the first match and leaves
                        // _isfounduser true for the check after the loop.
                        for (int i = 0; i < _result.Count && !_isfounduser; i++)
                        {
                            // The flag is reset on every pass, and the loop stops after the pass
                            // that finds the user.
                            _isfounduser = false;


                            if (_result[i].UserID == Convert.ToInt32(reader["belderexLoginId"]))
                            {

                                _isfounduser = true;



                                // check forex if exists on the list of forex
                                bool _isforexExisted = false;

                                // Unlike the user scan, this loop doesn't stop at a match. It runs
                                // over every account, and _isforexExisted only records that some
                                // account matched this row's account id.
                                for (int f = 0; f < _result[i].AutoTradingEachForexList.Count; f++)
                                {
                                    if (_result[i].AutoTradingEachForexList[f].ForexID == Convert.ToInt32(reader["forexId"]))
                                    {
                                        // An advisor is added to the matched account only if its
                                        // id is not already there, so an advisor id repeated
                                        // across several rows appears once. A NULL advisor id
                                        // skips this step.
                                        if (reader["ExpertAdvisorId"] != DBNull.Value)
                                        {

                                            bool IsExisted = false;

                                            for (int x = 0; x < _result[i].AutoTradingEachForexList[f].ExpertAdvisors.Count; x++)
                                            {

                                                if (_result[i].AutoTradingEachForexList[f].ExpertAdvisors[x].ExpertAdvisorID == Convert.ToInt32(reader["ExpertAdvisorId"]))
                                                {
                                                    IsExisted = true;
                                                }

                                            }

                                            if (!IsExisted)
                                            {
                                                _result[i].AutoTradingEachForexList[f].ExpertAdvisors.Add(new ExpertAdvisor
                                                {
                                                    ExpertAdvisorID = Convert.ToInt32(reader["ExpertAdvisorId"]),
                                                    Description = reader["eaDescription"].ToString(),
                                                    Enabled = Convert.ToBoolean(reader["eaEnabled"])
                                                });

                                            }
                                        }


                                        // Signals are deduplicated the same way, by ID and
                                        // separately from the advisor, so one row can add an
                                        // advisor, a signal, both or neither.
                                        if (reader["SignalId"] != DBNull.Value)
                                        {

                                            bool IsExisted = false;

                                            for (int x = 0; x < _result[i].AutoTradingEachForexList[f].Signals.Count; x++)
                                            {

                                                if (_result[i].AutoTradingEachForexList[f].Signals[x].ID == Convert.ToInt32(reader["SignalId"]))
                                                {
                                                    IsExisted = true;
                                                }

                                            }

                                            if (!IsExisted)
                                            {
                                                _result[i].AutoTradingEachForexList[f].Signals.Add(new Signal
                                                {
                                                    ID = Convert.ToInt32(reader["SignalId"]),
                                                    SignalID = reader["signalCode"].ToString(),
                                                    SignalWidget = reader["signalWidget"].ToString(),
                                                    Enabled = Convert.ToBoolean(reader["sEnabled"])
                                                });

                                            }
                                        }
                                        _isforexExisted = true;
                                    } // end if
                                }

                                // A known user with an account id not seen before gets a new
                                // account entry holding this row's advisor and signal. A NULL
                                // account id adds nothing and leaves the user's list as it is.
                                if (!_isforexExisted)
                                {

                                    List<ExpertAdvisor> ea = new List<ExpertAdvisor>();

                                    if (reader["ExpertAdvisorId"] != DBNull.Value)
                                    {
                                        ea.Add(new ExpertAdvisor
                                        {
                                            ExpertAdvisorID = Convert.ToInt32(reader["ExpertAdvisorId"]),
                                            Description = reader["eaDescription"].ToString(),
                                            Enabled = Convert.ToBoolean(reader["eaEnabled"])
                                        });
                                    }

                                    List<Signal> signal = new List<Signal>();

                                    if (reader["SignalId"] != DBNull.Value)
                                    {
                                        signal.Add(new Signal
                                        {
                                            ID = Convert.ToInt32(reader["SignalId"]),
                                            SignalID = reader["signalCode"].ToString(),
                                            SignalWidget = reader["signalWidget"].ToString(),
                                            Enabled = Convert.ToBoolean(reader["sEnabled"])
                                        });
                                    }


                                    if (reader["forexId"] != DBNull.Value)
                                    {
                                        _result[i].AutoTradingEachForexList.Add(new AutoTradingEachForex
                                        {
                                            ForexID = Convert.ToInt32(reader["forexId"]),
                                            ForexLoginID = Convert.ToInt32(reader["forexLogin"]),
                                            ForexServer = reader["server"].ToString(),
                                            ExpertAdvisors = ea,
                                            Signals = signal
                                        });
                                    }

                                }


                            }


                        }

                        // The first row for a user builds that user's account list from this row
                        // alone. The list stays empty when the account id is NULL, so users with
                        // no linked account still appear.
                        if (!_isfounduser)
                        {

                            List<ExpertAdvisor> ea = new List<ExpertAdvisor>();

                            if (reader["ExpertAdvisorId"] != DBNull.Value)
                            {
                                ea.Add(new ExpertAdvisor
                                {
                                    ExpertAdvisorID = Convert.ToInt32(reader["ExpertAdvisorId"]),
                                    Description = reader["eaDescription"].ToString(),
                                    Enabled = Convert.ToBoolean(reader["eaEnabled"])
                                });
                            }

                            List<Signal> signal = new List<Signal>();

                            if (reader["SignalId"] != DBNull.Value)
                            {
                                signal.Add(new Signal
                                {
                                    ID = Convert.ToInt32(reader["SignalId"]),
                                    SignalID = reader["signalCode"].ToString(),
                                    SignalWidget = reader["signalWidget"].ToString(),
                                    Enabled = Convert.ToBoolean(reader["sEnabled"])
                                });
                            }

                            List<AutoTradingEachForex> forekItem = new List<AutoTradingEachForex>();

                            if (reader["forexId"] != DBNull.Value)
                            {
                                forekItem.Add(new AutoTradingEachForex
                                {
                                    ForexID = Convert.ToInt32(reader["forexId"]),
                                    ForexLoginID = Convert.ToInt32(reader["forexLogin"]),
                                    ForexServer = reader["server"].ToString(),
                                    ExpertAdvisors = ea,
                                    Signals = signal
                                });
                            }

                            // FullName is lastName, a comma and a space, then firstName: lastName
                            // "B" and firstName "A" give "B, A". NULL names become empty strings,
                            // so two NULLs give ", ".
                            _result.Add(new AutoTrading
                            {
                                FullName = reader["lastName"].ToString() + ", " + reader["firstName"].ToString(),
                                UserID = Convert.ToInt32(reader["belderexLoginId"]),
                                AutoTradingEachForexList = forekItem
                            });


                        }



                    }
                }
            }
            catch (Exception ex)
            {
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

            // Returns a List in the order users were first met in the rows, with accounts,
            // advisors and signals also kept in first-seen order.
            return _result;
        }

        /// <summary>
        /// Same mapping as GetListOfSignals, but from a different procedure. The Enabled and
        /// ShowOnHome columns are asked for with capitals, and the reader's case-insensitive
        /// fallback finds them either way.
        /// </summary>
        public IEnumerable<Signal> GetAllSignals()
        {
            var result = new List<Signal>();

            try
            {

                cmd = new SqlCommand("[FOREX].sp_GetAllSignals", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };


                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        result.Add(new Signal
                        {
                            ID = Convert.ToInt32(reader["id"]),
                            SignalID = reader["signalId"].ToString(),
                            SignalWidget = reader["widget"].ToString(),
                            Enabled = Convert.ToBoolean(reader["Enabled"]),
                            ShowOnHome = Convert.ToBoolean(reader["ShowOnHome"])
                        });
                    }

                }
            }
            catch (Exception ex)
            {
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

            return result;


        }

        /// <summary>
        /// Same mapping again. Any restriction to enabled signals comes from the procedure, since
        /// nothing here checks Enabled.
        /// </summary>
        public IEnumerable<Signal> GetEnabledOnlySignals()
        {
            var result = new List<Signal>();

            try
            {

                cmd = new SqlCommand("[FOREX].sp_GetEnabledOnlySignals", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };


                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        result.Add(new Signal
                        {
                            ID = Convert.ToInt32(reader["id"]),
                            SignalID = reader["signalId"].ToString(),
                            SignalWidget = reader["widget"].ToString(),
                            Enabled = Convert.ToBoolean(reader["Enabled"]),
                            ShowOnHome = Convert.ToBoolean(reader["ShowOnHome"])
                        });
                    }

                }
            }
            catch (Exception ex)
            {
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

            return result;


        }

        /// <summary>
        /// This calls a procedure in the BELDEREX schema rather than FOREX. It returns one
        /// ForexLogin per row, carrying account, expert advisor instance, terminal and connection
        /// status.
        /// </summary>
        public IEnumerable<ForexLogin> GetUserListForexAccounts(int loginId)
        {
            var result = new List<ForexLogin>();

            try
            {

                cmd = new SqlCommand("[BELDEREX].[sp_GetUserForexAccounts]", (cnx))
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                cmd.Parameters.AddWithValue("@loginId", loginId);

                cnx.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {

                        // All five integer columns go through Convert.ToInt32, so a NULL in any of
                        // them throws InvalidCastException and aborts the whole list. The text
                        // columns turn NULL into the empty string.
                        ForexLogin forexLogin = new ForexLogin
                        {
                            UserId = Convert.ToInt32(reader["userId"]),
                            ForexId = Convert.ToInt32(reader["forexId"]),
                            ForexAccount = reader["forexAccount"].ToString(),
                            ExpertAdvisorID = Convert.ToInt32(reader["expertAdvisorInstanceId"]),
                            ExpertAdvisor = reader["expertAdvisor"].ToString(),
                            TerminalId = Convert.ToInt32(reader["terminalId"]),
                            Terminal = reader["terminal"].ToString(),
                            Server = reader["server"].ToString(),
                            ConnectionStatus = Convert.ToInt32(reader["connectionStatus"])
                        };

                        result.Add(forexLogin);
                    }
                }
            }
            catch (Exception ex)
            {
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

            // One entry per row as read, with no grouping, so an account appears once for each row
            // the procedure returns for it.
            return result;
        }
    }
}
