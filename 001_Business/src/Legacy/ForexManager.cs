/*
 * Wraps a remote legacy forex web service: each public call builds a POST to a fixed route under
 * the configured service URL, attaches the caller's bearer token, sends either a JSON body or URL
 * path segments, and returns RestSharp's deserialized Data unchanged. All calls share one
 * RestClient built in the constructor, carry no state between them and need no particular order;
 * the caller passes the token every time. No status code is checked, so a failed call yields the
 * result type's default, 0 for int and null for objects and lists. Two local methods pair AES
 * encryption and decryption under a key string held in each method.
 */
using Entities.Legacy;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Business.Legacy
{
    /// <summary>
    /// Holds no state besides the client and its URL, so one instance can serve many calls made
    /// with different tokens.
    /// </summary>
    public class ForexManager
    {
        readonly RestClient service;
        /// <summary>
        /// Field initializers run before the constructor body, so the URL is already read from a
        /// fresh AppConfiguration when the client is built below; every new instance reads the
        /// configuration again.
        /// </summary>
        readonly string serviceURL = new AppConfig.AppConfiguration().ServiceURL;
        public ForexManager()
        {
            service = new RestClient(serviceURL);
        }

        /// <summary>
        /// Posts the whole User as JSON and returns the server's int reply; the meaning of that int
        /// comes from the service, and a transport or parse failure also shows up as 0.
        /// </summary>
        public int LinkForexAccount(User item, string token)
        {
            var request = new RestRequest("legacy/forex/LinkForexAccount/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            // The token is concatenated with no check, so a null token produces the header "Bearer
            // " alone.
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(item);

            // Execute does not throw on HTTP errors; it returns a response whose Data stays at the
            // type's default when the body cannot be read as the requested type.
            var response = service.Execute<int>(request);

            return response.Data;
        }

        public int AddExpertAdvisor(ExpertAdvisor item, string token)
        {
            var request = new RestRequest("legacy/forex/AddExpertAdvisor/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        public int AddSignal(Signal item, string token)
        {
            var request = new RestRequest("legacy/forex/AddSignal/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        /// <summary>
        /// The id is posted as a bare JSON number rather than an object or path segment, so 42
        /// becomes the body 42; the reply is read into a Signal, or null on failure.
        /// </summary>
        public Signal GetSignal(int signalId, string token)
        {
            var request = new RestRequest("legacy/forex/GetSignal/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(signalId);

            var response = service.Execute<Signal>(request);

            return response.Data;
        }

        public int EditSignal(Signal item, string token)
        {
            var request = new RestRequest("legacy/forex/EditSignal/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        /// <summary>
        /// Uses the same bare-number body as GetSignal; no target state is sent, so the resulting
        /// state is whatever the service makes of the toggle.
        /// </summary>
        public int ToggleSignals(int signalId, string token)
        {
            var request = new RestRequest("legacy/forex/ToggleSignals/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(signalId);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        public int DeleteSignal(int signalId, string token)
        {
            var request = new RestRequest("legacy/forex/DeleteSignal/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(signalId);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        /// <summary>
        /// Sends no body and no Content-type header, so the token is the only input; the list is
        /// null, not empty, when nothing could be deserialized.
        /// </summary>
        public List<Signal> GetListOfSignals(string token)
        {
            var request = new RestRequest("legacy/forex/GetListOfSignals/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Authorization", "Bearer " + token);


            var response = service.Execute<List<Signal>>(request);

            return response.Data;
        }

        public List<ExpertAdvisor> GetListOfExpertAdvisors(string token)
        {
            var request = new RestRequest("legacy/forex/GetListOfExpertAdvisors/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Authorization", "Bearer " + token);


            var response = service.Execute<List<ExpertAdvisor>>(request);

            return response.Data;
        }

        public int LogForexAccountBalance(AccountBalance item, string token)
        {
            var request = new RestRequest("legacy/forex/LogForexAccountBalance/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        public int LogForexAccountEquity(AccountEquity item, string token)
        {
            var request = new RestRequest("legacy/forex/LogForexAccountEquity/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        /// <summary>
        /// Posts balance and equity together as one AccountBalanceAndEquity object in a single
        /// request, instead of the two separate calls above.
        /// </summary>
        public int LogForexAccountBalanceAndEquity(AccountBalanceAndEquity item, string token)
        {
            var request = new RestRequest("legacy/forex/LogForexAccountBalanceAndEquity/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }
        /// <summary>
        /// Routes to the belderex path rather than forex and carries the id in the URL; bool? lets
        /// null come back when the server sends no value or the call fails, which stays distinct
        /// from false.
        /// </summary>
        public bool? GetAutoTradingById(int loginId, string token)
        {
            var request = new RestRequest("legacy/belderex/GetAutoTradingById/{loginId}", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            // Replaces the {loginId} placeholder in the resource path, so 7 gives
            // legacy/belderex/GetAutoTradingById/7.
            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);

            request.AddHeader("Authorization", "Bearer " + token);


            var response = service.Execute<bool?>(request);

            return response.Data;
        }

        public int SetAutoTrading(int loginId, bool autoTrading, string token)
        {
            var request = new RestRequest("legacy/belderex/SetAutoTrading/{loginId}/{autoTrading}", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);
            // The bool goes into the path in its text form, so both values travel as URL segments
            // and no body is sent.
            request.AddParameter("autoTrading", autoTrading, ParameterType.UrlSegment);

            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<int>(request);

            return response.Data;
        }
        /// <summary>
        /// Passes the date range as two path segments, each the DateTime's tick count, and reads
        /// the reply as a list of combined records.
        /// </summary>
        public IEnumerable<AccountBalanceAndEquity> GetAccountBalanceAndEquity(
           int loginId, DateTime startDate, DateTime endDate, string token)
        {
            // Ticks are 100-nanosecond units, so one day is 864,000,000,000 ticks; DateTime.Kind
            // is not sent, so a local and a UTC value with the same clock reading produce the same
            // number.
            string start = startDate.Ticks.ToString();
            string end = endDate.Ticks.ToString();
            var request = new RestRequest("legacy/belderex/GetAccountBalanceAndEquity/{loginId}/{startDate}/{endDate}", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);
            request.AddParameter("startDate", start, ParameterType.UrlSegment);
            request.AddParameter("endDate", end, ParameterType.UrlSegment);

            request.AddHeader("Authorization", "Bearer " + token);


            // A List is deserialized and handed back as IEnumerable; it is null when the call
            // fails.
            var response = service.Execute<List<AccountBalanceAndEquity>>(request);

            return response.Data;
        }

        public IEnumerable<AccountEquity> GetAccountEquity(int loginId, DateTime startDate, DateTime endDate, string token)
        {
            string start = startDate.Ticks.ToString();
            string end = endDate.Ticks.ToString();
            // Same tick-based range encoding as GetAccountBalanceAndEquity, but on the forex route
            // and returning equity records only.
            var request = new RestRequest("legacy/forex/GetAccountEquity/{loginId}/{startDate}/{endDate}", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);
            request.AddParameter("startDate", start, ParameterType.UrlSegment);
            request.AddParameter("endDate", end, ParameterType.UrlSegment);

            request.AddHeader("Authorization", "Bearer " + token);


            var response = service.Execute<List<AccountEquity>>(request);

            return response.Data;
        }

        public IEnumerable<IForexLogin> GetListOfForexAccounts(int loginId, string token)
        {
            var request = new RestRequest("legacy/forex/GetListOfForexAccounts/{loginId}", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);

            request.AddHeader("Authorization", "Bearer " + token);


            // Deserializes into concrete ForexLogin objects because the deserializer needs a class
            // it can create; IEnumerable's covariance lets that list be returned as
            // IEnumerable<IForexLogin>.
            var response = service.Execute<List<ForexLogin>>(request);

            return response.Data;
        }

        /// <summary>
        /// Returns a single account for the id in the path, or null when none could be read.
        /// </summary>
        public ForexLogin GetUserForexAccount(int loginId, string token)
        {
            var request = new RestRequest("legacy/forex/GetUserForexAccount/{loginId}", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);

            request.AddHeader("Authorization", "Bearer " + token);


            var response = service.Execute<ForexLogin>(request);

            return response.Data;
        }

        public ExpertAdvisor GetExpertAdvisor(int expertId, string token)
        {
            var request = new RestRequest("legacy/forex/GetExpertAdvisor/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            // Like the other id lookups, the id is the entire JSON body.
            request.AddJsonBody(expertId);

            var response = service.Execute<ExpertAdvisor>(request);

            return response.Data;
        }

        public Scripts GetScript(int scriptId, string token)
        {
            var request = new RestRequest("legacy/forex/GetScript/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(scriptId);

            var response = service.Execute<Scripts>(request);

            return response.Data;
        }

        public int EditLinkedAccount(ForexLogin item, string token)
        {
            var request = new RestRequest("legacy/forex/EditLinkedAccount/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        public int EditExpertAdvisor(ExpertAdvisor item, string token)
        {
            var request = new RestRequest("legacy/forex/EditExpertAdvisor/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        public int EditScript(Scripts item, string token)
        {
            var request = new RestRequest("legacy/forex/EditScript/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        /// <summary>
        /// Both ids go into the path, belderex login first and forex login second, matching the
        /// placeholder order in the route.
        /// </summary>
        public int DeleteLinkedAccount(int belderexLoginId, int forexLoginId, string token)
        {
            var request = new RestRequest("legacy/forex/DeleteLinkedAccount/{belderexLoginId}/{forexLoginId}", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddParameter("belderexLoginId", belderexLoginId, ParameterType.UrlSegment);
            request.AddParameter("forexLoginId", forexLoginId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        public int DeleteExpertAdvisor(int expertID, string token)
        {
            var request = new RestRequest("legacy/forex/DeleteExpertAdvisor/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(expertID);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        public int ToggleExpertAdvisor(int expertID, string token)
        {
            var request = new RestRequest("legacy/forex/ToggleExpertAdvisor/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(expertID);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        public int ToggleScripts(int scriptID, string token)
        {
            var request = new RestRequest("legacy/forex/ToggleScripts/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(scriptID);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        public IEnumerable<Scripts> GetListOfScripts(string token)
        {
            var request = new RestRequest("legacy/forex/GetListOfScripts/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<List<Scripts>>(request);

            return response.Data;
        }

        public int AddScript(Scripts item, string token)
        {
            var request = new RestRequest("legacy/forex/AddScript/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        public int DeleteScript(int scriptID, string token)
        {
            var request = new RestRequest("legacy/forex/DeleteScript/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(scriptID);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        /// <summary>
        /// Encrypts text with AES under a fresh random IV from Aes.Create and returns Base64 of the
        /// IV followed by the ciphertext, so the same text encrypts differently on each call and
        /// DecryptString can recover the IV from the first 16 bytes.
        /// </summary>
        public string EncryptString(string text)
        {
            string aes256key = "YOUR-32-CHARACTER-AES-KEY-HERE!!";

            // The key is the UTF-8 bytes of the string; that byte length must be a valid AES key
            // size (16, 24 or 32), or creating the encryptor throws, and it must equal the key
            // DecryptString uses.
            byte[] bytes = Encoding.UTF8.GetBytes(aes256key);
            using (Aes aesAlg = Aes.Create())
            {
                // Default Aes settings apply, CBC mode with PKCS7 padding; DecryptString also
                // keeps the defaults, which is what lets the two match.
                using (ICryptoTransform encryptor = aesAlg.CreateEncryptor(bytes, aesAlg.IV))
                {
                    using (MemoryStream msEncrypt = new MemoryStream())
                    {
                        // The writer and crypto stream must be disposed before the memory stream
                        // is read, because disposal flushes the writer and writes the final padded
                        // block; reading inside this block would lose the last bytes.
                        using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(text);
                        }
                        var iv = aesAlg.IV;

                        // Holds the ciphertext. For a 5-character ASCII text the writer emits 5
                        // UTF-8 bytes with no byte-order mark, padding fills one 16-byte block,
                        // and the combined result is 16 + 16 = 32 bytes, or 44 Base64 characters.
                        var decryptedContent = msEncrypt.ToArray();

                        var result = new byte[iv.Length + decryptedContent.Length];

                        // IV first, then ciphertext; DecryptString splits the bytes in exactly
                        // this layout.
                        Buffer.BlockCopy(iv, 0, result, 0, iv.Length);
                        Buffer.BlockCopy(decryptedContent, 0, result, iv.Length, decryptedContent.Length);

                        return Convert.ToBase64String(result);
                    }
                }
            }

        }

        /// <summary>
        /// Reverses EncryptString: decodes the Base64, takes the first 16 bytes as the IV and the
        /// rest as ciphertext, and decrypts under the same key string.
        /// </summary>
        public string DecryptString(string cipherText)
        {
            string aes256key = "YOUR-32-CHARACTER-AES-KEY-HERE!!";

            var fullCipher = Convert.FromBase64String(cipherText);

            // 16 is the AES block size and so the IV length EncryptString writes.
            var iv = new byte[16];
            // Input that decodes to fewer than 16 bytes makes this length negative, and the
            // allocation throws.
            var cipher = new byte[fullCipher.Length - iv.Length];

            Buffer.BlockCopy(fullCipher, 0, iv, 0, iv.Length);
            Buffer.BlockCopy(fullCipher, iv.Length, cipher, 0, cipher.Length);

            byte[] bytes = Encoding.UTF8.GetBytes(aes256key);

            using (Aes aesAlg = Aes.Create())
            {
                using (ICryptoTransform decryptor = aesAlg.CreateDecryptor(bytes, iv))
                {
                    string result;
                    using (MemoryStream msDecrypt = new MemoryStream(cipher))
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {

                            // ReadToEnd pulls every block through the crypto stream, which removes
                            // the padding, and decodes the bytes as UTF-8 by default.
                            result = srDecrypt.ReadToEnd();
                        }
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// Same call shape as GetListOfForexAccounts but on its own route, and returns the concrete
        /// ForexLogin type.
        /// </summary>
        public IEnumerable<ForexLogin> GetUserListForexAccounts(int loginId, string token)
        {
            var request = new RestRequest("legacy/forex/GetUserListForexAccounts/{loginId}", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);

            request.AddHeader("Authorization", "Bearer " + token);


            var response = service.Execute<List<ForexLogin>>(request);

            return response.Data;
        }

    }

}
