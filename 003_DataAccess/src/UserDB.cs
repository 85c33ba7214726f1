/*
 * Reads and writes user accounts, developer contracts and login flags by calling stored procedures
 * on SQL Server. Every public method follows the same sequence: build a new SqlCommand on the
 * shared connection, add parameters, open the connection, execute, map the results, and close the
 * connection in finally. One instance holds a single connection and a single command field that
 * each call overwrites. The connection is opened and closed inside every call, so calls on one
 * instance must not overlap: SqlConnection.Open on an already open connection throws. Reads copy
 * reader columns onto Entities.Legacy.User and Contract objects by column name. Writes return
 * either the affected-row count from ExecuteNonQuery or the value of a "Result" column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DataAccess.AppConfig;
using Entities.Legacy;
namespace DataAccess
{
	public class UserDB
	{
		/// <summary>
		/// Holds the command built by the most recent call; every method replaces it before using
		/// it.
		/// </summary>
		private SqlCommand cmd;
		/// <summary>
		/// Created once per instance and closed between calls; each method opens it just before
		/// executing and closes it in finally.
		/// </summary>
		private SqlConnection cnx;

		/// <summary>
		/// Field initializers run before the constructor body, so this string is already set when
		/// the constructor creates the connection.
		/// </summary>
		private string cnxString = new AppConfiguration().ConnectionString;

		/// <summary>
		/// Initializing an instance of the UserDB class
		/// </summary>
		public UserDB()
		{
			// The connection is only created here, not opened; opening waits until a method
			// executes its command.
			cnx = new SqlConnection(cnxString);
		}

		/// <summary>
		/// Returns a User even when the procedure yields no rows; in that case it carries only the
		/// defaults from the User constructor. If several rows come back, each pass overwrites the
		/// same object, so the last row wins. A NULL in an integer column makes Convert.ToInt32
		/// throw, and that exception reaches the caller after the connection is closed.
		/// </summary>
		public Entities.Legacy.User GetUserInformation(int loginId)
		{
			var _user = new Entities.Legacy.User() { };
			try
			{
				cmd = new SqlCommand("[BELDEREX].[sp_GetUser]", cnx);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@loginId", loginId);

				cnx.Open();

				SqlDataReader dataReader = cmd.ExecuteReader();
				if (dataReader.HasRows)
				{

					while (dataReader.Read())
					{
						_user.UserID = Convert.ToInt32(dataReader["loginId"]);
						_user.TitleID = Convert.ToInt32(dataReader["titleId"]);
						_user.UserFirstName = dataReader["firstName"].ToString();
						_user.UserMiddleInitial = dataReader["middleInitial"].ToString();
						_user.UserLastName = dataReader["lastName"].ToString();
						// The date of birth is kept as the column value's ToString text, so its
						// format depends on the column type and the current culture.
						_user.UserDOB = dataReader["dob"].ToString();
						_user.UserPhone = dataReader["phone"].ToString();
						_user.CountryID = Convert.ToInt32(dataReader["countryId"]);
						_user.UserAddress1 = dataReader["addressLine1"].ToString();
						_user.UserAddress2 = dataReader["addressLine2"].ToString();
						_user.UserCity = dataReader["city"].ToString();
						_user.StateID = Convert.ToInt32(dataReader["stateId"]);
						_user.UserZipCode = dataReader["zipCode"].ToString();
						_user.RoleID = Convert.ToInt32(dataReader["roleId"]);
						_user.UserEmailAddress = dataReader["email"].ToString();
						_user.UserName = dataReader["username"].ToString();
						// The password column is copied exactly as stored.
						_user.UserPassword = dataReader["password"].ToString();
						// bool.Parse accepts "True" or "False" in any letter case, which is what a
						// bit column's ToString produces. A NULL becomes "" and throws
						// FormatException here, unlike GetUsersAccount, which uses
						// Convert.ToBoolean.
						_user.LoginEnabled = bool.Parse(dataReader["loginEnabled"].ToString());
					}

				}
			}
			catch (Exception)
			{
				// The connection is closed if it had opened, and the exception is rethrown in every case.
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
				}
				throw;
			}
			finally
			{
				// Runs after success and after the rethrow in the catch block. Closing an already
				// closed SqlConnection does nothing, so the second Close on the error path does
				// not throw.
				cnx.Close();
			}
			return _user;
		}

		public Entities.Legacy.User GetDeveloperInformation(int loginId)
		{
			// The Contract is created up front so the contract columns below can be assigned;
			// without it, setting ReportUrl would throw NullReferenceException. When there are no
			// rows, the caller still gets this empty contract.
			var _user = new Entities.Legacy.User() { UserContract = new Entities.Legacy.Contract() };
			try
			{
				cmd = new SqlCommand("[BELDEREX].[sp_GetDeveloperAccount]", cnx);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@loginId", loginId);

				cnx.Open();

				SqlDataReader dataReader = cmd.ExecuteReader();
				if (dataReader.HasRows)
				{

					while (dataReader.Read())
					{
						_user.UserID = Convert.ToInt32(dataReader["loginId"]);
						// This procedure returns title and role descriptions rather than ids, and
						// no password, middle initial or address fields are read.
						_user.TitleDescription = dataReader["titleDescription"].ToString();
						_user.UserFirstName = dataReader["firstName"].ToString();
						_user.UserLastName = dataReader["lastName"].ToString();
						_user.UserDOB = dataReader["dob"].ToString();
						_user.UserPhone = dataReader["phone"].ToString();
						_user.UserEmailAddress = dataReader["email"].ToString();
						_user.UserName = dataReader["username"].ToString();
						_user.RoleDescription = dataReader["roleDescription"].ToString();
						_user.UserContract.ReportUrl = dataReader["reportUrl"].ToString();
						_user.UserContract.DemoUrl = dataReader["demoUrl"].ToString();
						_user.UserContract.ContractType = dataReader["contractType"].ToString();
						_user.UserContract.LeaseFrequency = dataReader["leaseFrequency"].ToString();
						_user.UserContract.SellType = dataReader["sellType"].ToString();
					}

				}
			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
				}
				throw;
			}
			finally
			{
				cnx.Close();
			}
			return _user;
		}
		public Entities.Legacy.User GetDeveloperProfile(int loginId)
		{
			// Maps the same user columns as GetUserInformation plus the full contract, including
			// its ids. That makes the result suitable for passing back to UpdateContract.
			var _user = new Entities.Legacy.User() { UserContract = new Entities.Legacy.Contract() };
			try
			{
				cmd = new SqlCommand("[BELDEREX].[sp_GetDeveloperProfile]", cnx);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@loginId", loginId);

				cnx.Open();

				SqlDataReader dataReader = cmd.ExecuteReader();
				if (dataReader.HasRows)
				{

					while (dataReader.Read())
					{
						_user.UserID = Convert.ToInt32(dataReader["loginId"]);
						_user.TitleID = Convert.ToInt32(dataReader["titleId"]);
						_user.UserFirstName = dataReader["firstName"].ToString();
						_user.UserMiddleInitial = dataReader["middleInitial"].ToString();
						_user.UserLastName = dataReader["lastName"].ToString();
						_user.UserDOB = dataReader["dob"].ToString();
						_user.UserPhone = dataReader["phone"].ToString();
						_user.CountryID = Convert.ToInt32(dataReader["countryId"]);
						_user.UserAddress1 = dataReader["addressLine1"].ToString();
						_user.UserAddress2 = dataReader["addressLine2"].ToString();
						_user.UserCity = dataReader["city"].ToString();
						_user.StateID = Convert.ToInt32(dataReader["stateId"]);
						_user.UserZipCode = dataReader["zipCode"].ToString();
						_user.RoleID = Convert.ToInt32(dataReader["roleId"]);
						_user.UserEmailAddress = dataReader["email"].ToString();
						_user.UserName = dataReader["username"].ToString();
						_user.UserPassword = dataReader["password"].ToString();
						// The row's "id" column becomes ContractId, which UpdateContract sends as
						// @contractId to identify the contract row.
						_user.UserContract.ContractId = Convert.ToInt32(dataReader["id"]);
						_user.UserContract.UserId = Convert.ToInt32(dataReader["userId"]);
						_user.UserContract.ReportUrl = dataReader["reportUrl"].ToString();
						_user.UserContract.DemoUrl = dataReader["demoUrl"].ToString();
						_user.UserContract.ContractType = dataReader["contractType"].ToString();
						_user.UserContract.LeaseFrequency = dataReader["leaseFrequency"].ToString();
						_user.UserContract.SellType = dataReader["sellType"].ToString();
					}

				}
			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
				}
				throw;
			}
			finally
			{
				cnx.Close();
			}
			return _user;
		}

		/// <summary>
		/// Looks the user up by username rather than login id. An unknown username returns a User
		/// left with its constructor defaults instead of null.
		/// </summary>
		public Entities.Legacy.User GetLoggedUser(string username)
		{
			var _user = new Entities.Legacy.User() { };
			try
			{
				cmd = new SqlCommand("[BELDEREX].[sp_GetLoggedUser]", cnx);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@username", username);

				cnx.Open();

				SqlDataReader dataReader = cmd.ExecuteReader();
				if (dataReader.HasRows)
				{

					while (dataReader.Read())
					{
						_user.UserID = Convert.ToInt32(dataReader["loginId"]);
						// The full name comes ready-made from the procedure; GetUsersAccount
						// builds it in code instead.
						_user.UserFullName = dataReader["fullName"].ToString();
						_user.RoleDescription = dataReader["roleDescription"].ToString();
						_user.UserEmailAddress = dataReader["email"].ToString();
						_user.UserName = dataReader["username"].ToString();
						_user.RoleID = Convert.ToInt32(dataReader["roleId"]);
					}

				}
			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
				}
				throw;
			}
			finally
			{
				cnx.Close();
			}
			return _user;
		}

		/// <summary>
		/// Returns ExecuteNonQuery's count of affected rows. A procedure that sets NOCOUNT ON makes
		/// this -1, and 0 means no row matched.
		/// </summary>
		public int UpdateUserProfile(Entities.Legacy.User _user)
		{
			int result = 0;
			try
			{
				cmd = new SqlCommand("[BELDEREX].sp_UpdateUserProfile", cnx);
				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.AddWithValue("@loginId", _user.UserID);
				cmd.Parameters.AddWithValue("@titleId", _user.TitleID);
				cmd.Parameters.AddWithValue("@firstName", _user.UserFirstName);
				// A parameter whose value is null is not sent, so the procedure would report it as
				// missing. Middle initial and second address line are therefore turned into "".
				// The other string fields must be non-null unless the procedure gives them
				// defaults.
				cmd.Parameters.AddWithValue("@middleInitial", _user.UserMiddleInitial ?? "");
				cmd.Parameters.AddWithValue("@lastName", _user.UserLastName);
				cmd.Parameters.AddWithValue("@dob", _user.UserDOB);
				cmd.Parameters.AddWithValue("@phone", _user.UserPhone);
				cmd.Parameters.AddWithValue("@countryId", _user.CountryID);
				cmd.Parameters.AddWithValue("@address1", _user.UserAddress1);
				cmd.Parameters.AddWithValue("@address2", _user.UserAddress2 ?? "");
				cmd.Parameters.AddWithValue("@city", _user.UserCity);
				cmd.Parameters.AddWithValue("@stateId", _user.StateID);
				cmd.Parameters.AddWithValue("@zipCode", _user.UserZipCode);

				cnx.Open();
				result = cmd.ExecuteNonQuery();

			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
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
		/// Sends no login id; the procedure is expected to return a single "Result" value. When no
		/// rows come back, the method returns 0.
		/// </summary>
		public int OpenAccount(Entities.Legacy.User _user)
		{
			int result = 0;
			try
			{
				cmd = new SqlCommand("[BELDEREX].sp_OpenAccount", cnx);
				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.AddWithValue("@titleId", _user.TitleID);
				cmd.Parameters.AddWithValue("@firstName", _user.UserFirstName);
				cmd.Parameters.AddWithValue("@middleInitial", _user.UserMiddleInitial ?? "");
				cmd.Parameters.AddWithValue("@lastName", _user.UserLastName);
				cmd.Parameters.AddWithValue("@dob", _user.UserDOB);
				cmd.Parameters.AddWithValue("@phone", _user.UserPhone);
				cmd.Parameters.AddWithValue("@countryId", _user.CountryID);
				cmd.Parameters.AddWithValue("@address1", _user.UserAddress1);
				cmd.Parameters.AddWithValue("@address2", _user.UserAddress2 ?? "");
				cmd.Parameters.AddWithValue("@city", _user.UserCity);
				cmd.Parameters.AddWithValue("@stateId", _user.StateID);
				cmd.Parameters.AddWithValue("@zipCode", _user.UserZipCode);
				cmd.Parameters.AddWithValue("@roleId", _user.RoleID);
				cmd.Parameters.AddWithValue("@email", _user.UserEmailAddress);
				cmd.Parameters.AddWithValue("@username", _user.UserName);
				// The password and the three answers are passed exactly as they sit on the User
				// object.
				cmd.Parameters.AddWithValue("@password", _user.UserPassword);
				cmd.Parameters.AddWithValue("@questionId1", _user.QuestionID1);
				cmd.Parameters.AddWithValue("@answer1", _user.Answer1);
				cmd.Parameters.AddWithValue("@questionId2", _user.QuestionID2);
				cmd.Parameters.AddWithValue("@answer2", _user.Answer2);
				cmd.Parameters.AddWithValue("@questionId3", _user.QuestionID3);
				cmd.Parameters.AddWithValue("@answer3", _user.Answer3);

				cnx.Open();

				var r = cmd.ExecuteReader();
				if (r.HasRows)
				{
					while (r.Read())
					{
						// Each Read overwrites result, so if several rows come back, the last
						// row's value is returned.
						result = Convert.ToInt32(r["Result"]);
					}
				}

			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
				}
				throw;
			}
			finally
			{
				cnx.Close();
			}
			return result;
		}

		public int InsertContract(Entities.Legacy.Contract _contract)
		{
			int result = 0;
			try
			{
				cmd = new SqlCommand("[BELDEREX].sp_InsertContract", cnx);
				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.AddWithValue("@loginId", _contract.UserId);
				cmd.Parameters.AddWithValue("@reportUrl", _contract.ReportUrl ?? "");
				cmd.Parameters.AddWithValue("@demoUrl", _contract.DemoUrl ?? "");
				cmd.Parameters.AddWithValue("@contractType", _contract.ContractType);
				cmd.Parameters.AddWithValue("@leaseFrequency", _contract.LeaseFrequency);
				cmd.Parameters.AddWithValue("@sellType", _contract.SellType);

				cnx.Open();

				result = cmd.ExecuteNonQuery();
			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
				}
				throw;
			}
			finally
			{
				cnx.Close();
			}
			return result;
		}

		public int UpdateContract(Entities.Legacy.Contract _contract)
		{
			int result = 0;
			try
			{
				// Differs from InsertContract only by also sending @contractId, which picks the
				// row to change. A ContractId that matches nothing yields a count of 0.
				cmd = new SqlCommand("[BELDEREX].sp_UpdateContract", cnx);
				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.AddWithValue("@contractId", _contract.ContractId);
				cmd.Parameters.AddWithValue("@loginId", _contract.UserId);
				cmd.Parameters.AddWithValue("@reportUrl", _contract.ReportUrl ?? "");
				cmd.Parameters.AddWithValue("@demoUrl", _contract.DemoUrl ?? "");
				cmd.Parameters.AddWithValue("@contractType", _contract.ContractType);
				cmd.Parameters.AddWithValue("@leaseFrequency", _contract.LeaseFrequency);
				cmd.Parameters.AddWithValue("@sellType", _contract.SellType);

				cnx.Open();

				result = cmd.ExecuteNonQuery();
			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
				}
				throw;
			}
			finally
			{
				cnx.Close();
			}
			return result;
		}

		public int SetLoginEnabled(int loginId, bool loginEnabled)
		{
			int result = 0;
			try
			{
				cmd = new SqlCommand("[BELDEREX].sp_SetloginEnabled", cnx);
				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.AddWithValue("@loginId", loginId);
				// AddWithValue infers a bit parameter from the C# bool.
				cmd.Parameters.AddWithValue("@loginEnabled", loginEnabled);

				cnx.Open();

				result = cmd.ExecuteNonQuery();
			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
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
		/// Returns null when the procedure yields no rows; otherwise it returns the last row's
		/// "Result". Convert.ToBoolean maps a numeric 0 to false and any other number to true.
		/// </summary>
		public bool? ValidateUsername(string username)
		{
			bool? result = null;
			try
			{
				cmd = new SqlCommand("[BELDEREX].sp_ValidateUsername", cnx);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@username", username);

				cnx.Open();

				var r = cmd.ExecuteReader();
				if (r.HasRows)
				{
					while (r.Read())
					{
						result = Convert.ToBoolean(r["Result"]);
					}
				}

			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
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
		/// Works like ValidateUsername, but checks an email address through its own procedure.
		/// </summary>
		public bool? ValidateUserEmail(string email)
		{
			bool? result = null;
			try
			{
				cmd = new SqlCommand("[BELDEREX].sp_ValidateUserEmail", cnx);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@email", email);

				cnx.Open();

				var r = cmd.ExecuteReader();
				if (r.HasRows)
				{
					while (r.Read())
					{
						result = Convert.ToBoolean(r["Result"]);
					}
				}

			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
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
		/// An overload that also sends the login id and calls a different procedure from the
		/// one-argument form. The null-on-no-rows rule is the same.
		/// </summary>
		public bool? ValidateUsername(string username, int loginId)
		{
			bool? result = null;
			try
			{
				cmd = new SqlCommand("[BELDEREX].sp_ValidateEditUsername", cnx);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@username", username);
				cmd.Parameters.AddWithValue("@loginId", loginId);

				cnx.Open();

				var r = cmd.ExecuteReader();
				if (r.HasRows)
				{
					while (r.Read())
					{
						result = Convert.ToBoolean(r["Result"]);
					}
				}

			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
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
		/// Same pattern as the username overload, applied to email with the login id.
		/// </summary>
		public bool? ValidateUserEmail(string email, int loginId)
		{
			bool? result = null;
			try
			{
				cmd = new SqlCommand("[BELDEREX].sp_ValidateEditUserEmail", cnx);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@email", email);
				cmd.Parameters.AddWithValue("@loginId", loginId);

				cnx.Open();

				var r = cmd.ExecuteReader();
				if (r.HasRows)
				{
					while (r.Read())
					{
						result = Convert.ToBoolean(r["Result"]);
					}
				}

			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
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
		/// Returns an empty list, never null, when the procedure yields no rows; otherwise it
		/// builds one User per row in reader order.
		/// </summary>
		public IEnumerable<Entities.Legacy.User> GetUsersAccount()
		{
			var _usersAccount = new List<Entities.Legacy.User>();
			try
			{
				cmd = new SqlCommand("[BELDEREX].[sp_GetUsersAccount]", cnx);
				cmd.CommandType = CommandType.StoredProcedure;

				cnx.Open();

				SqlDataReader dataReader = cmd.ExecuteReader();
				if (dataReader.HasRows)
				{

					while (dataReader.Read())
					{
						_usersAccount.Add(new Entities.Legacy.User()
						{
							UserID = Convert.ToInt32(dataReader["loginId"]),
							RoleID = Convert.ToInt32(dataReader["roleId"]),
							UserName = dataReader["username"].ToString(),
							UserEmailAddress = dataReader["email"].ToString(),
							UserFullName = dataReader["firstName"].ToString() + " " + dataReader["lastName"].ToString(),
							UserDOB = dataReader["dob"].ToString(),
							UserPhone = dataReader["phone"].ToString(),
							RoleDescription = dataReader["description"].ToString(),
							LoginEnabled = Convert.ToBoolean(dataReader["loginEnabled"]),
						});
					}

				}
			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
				}
				throw;
			}
			finally
			{
				cnx.Close();
			}
			return _usersAccount;
		}

		/// <summary>
		/// Updates account-level fields, including username, email, role and login flag, for the
		/// given UserID. It returns the affected-row count, with no null-to-"" handling on any
		/// string.
		/// </summary>
		public int UpdateUsersAccount(Entities.Legacy.User _user)
		{
			int result = 0;
			try
			{
				cmd = new SqlCommand("[BELDEREX].sp_UpdateUsersAccount", cnx);
				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.AddWithValue("@loginId", _user.UserID);
				cmd.Parameters.AddWithValue("@firstName", _user.UserFirstName);
				cmd.Parameters.AddWithValue("@lastName", _user.UserLastName);
				cmd.Parameters.AddWithValue("@dob", _user.UserDOB);
				cmd.Parameters.AddWithValue("@phone", _user.UserPhone);
				cmd.Parameters.AddWithValue("@username", _user.UserName);
				// The email goes in as @useremail, not @email as elsewhere. Parameter names must
				// match the procedure's declared names exactly.
				cmd.Parameters.AddWithValue("@useremail", _user.UserEmailAddress);
				cmd.Parameters.AddWithValue("@roleId", _user.RoleID);
				cmd.Parameters.AddWithValue("@loginEnabled", _user.LoginEnabled);

				cnx.Open();

				result = cmd.ExecuteNonQuery();
			}
			catch (Exception)
			{
				if (cnx.State == ConnectionState.Open)
				{
					cnx.Close();
					throw;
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
