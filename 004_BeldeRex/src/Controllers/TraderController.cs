/*
 * Serves the signed-in trader's pages: profile editing, linking and editing forex logins, browsing
 * and downloading report files, saving graph templates, fetching account equity series and
 * emailing a chart image. Most actions read the caller's identity through BaseController helpers
 * and use it to scope data, so posted ids are checked against the stored owner before the updates
 * and deletes run. Form posts store a one-shot outcome in TempData and redirect, and
 * MyForexAccounts later moves that outcome into ViewBag for display. Equity data for the recent
 * range is cached as JSON in the session, keyed by time frame and account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.IO;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Configuration;
using Entities;
using Business;
using Business.Interfaces;
using BeldeRex.Models;
using Newtonsoft.Json;
using Business.Services.Interfaces;

namespace BeldeRex.Controllers
{
    /// <summary>
    /// Every action here requires an authenticated user, because the identity helpers below are
    /// relied on to supply the login id.
    /// </summary>
    [Authorize]
    public class TraderController : BaseController
    {
        private readonly ILoginManager loginManager;
        private readonly IForexManager forexManager;
        /// <summary>
        /// Created directly rather than injected, so the constructor never sets it; it only
        /// supplies the country, title and state lists for the profile form.
        /// </summary>
        private readonly IBelderexManager belderexManager = new BelderexManager();
        private readonly IUserManager userManager;
        private readonly IRoleManager roleManager;
        private readonly IEncryptionService encryptionService;
        private readonly IAccountEquityManager accountEquityManager;
        private readonly IGraphTemplateManager templateManager;
        private readonly IReportFormatRoleManager reportFormatRoleManager;
        private readonly IReportFormatManager reportFormatManager;
        private readonly IConfiguration configuration;


        /// <summary>
        /// All dependencies except belderexManager come from the DI container; configuration
        /// supplies the reports folder and SMTP settings.
        /// </summary>
        public TraderController(ILoginManager loginManager, IForexManager forexManager, IRoleManager roleManager, IUserManager userManager, IEncryptionService encryptionService, IAccountEquityManager accountEquityManager, IGraphTemplateManager templateManager, IReportFormatRoleManager reportFormatRoleManager, IReportFormatManager reportFormatManager, IConfiguration configuration)
        {
            this.loginManager = loginManager;
            this.forexManager = forexManager;
            this.roleManager = roleManager;
            this.userManager = userManager;
            this.encryptionService = encryptionService;
            this.accountEquityManager = accountEquityManager;
            this.templateManager = templateManager;
            this.reportFormatRoleManager = reportFormatRoleManager;
            this.reportFormatManager = reportFormatManager;
            this.configuration = configuration;
        }

        public IActionResult EditUserProfile()
        {
            // Clears any outcome left from an earlier post so a stale message is not shown on the
            // form.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;
            EditUserProfileModel model = new EditUserProfileModel
            {
                ListCountries = belderexManager.CountryManager.GetAll().ToList(),
                ListTitles = belderexManager.TitleManager.GetAll().ToList(),
                ListStates = belderexManager.StateManager.GetAll().ToList(),
                ListRoles = roleManager.GetAll().ToList(),
                UserProfile = userManager.Get((GetUserIdFromIdentity())),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity(),
                UserName = GetUsernameFromIdentity(),
                UserEmail = loginManager.Get(GetUserIdFromIdentity()).Email
            };
            return View(model);
        }

        [HttpPost]
        public IActionResult EditUserProfile(EditUserProfileModel profile)
        {
            // Overwrites any posted LoginId with the caller's, so the update can only target the
            // signed-in login.
            profile.UserProfile.LoginId = GetUserIdFromIdentity();
            // The stored profile for this login must have the same Id as the posted one; because
            // && short-circuits, Update is never called on a mismatch or when no profile exists
            // (null Id).
            bool result = userManager.Get(profile.UserProfile.LoginId)?.Id == profile.UserProfile.Id && userManager.Update(profile.UserProfile);
            if (result)
            {
                TempData["SuccessMessage"] = "Profile successfully edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Profile was not edited, something went wrong";
            }
           // The outcome travels in TempData because a redirect follows and ViewBag would not
           // survive it.
           return RedirectToAction("Index", "Home");
        }
          /// <summary>
          /// The bound ForexUser's own LoginId is ignored and replaced, so the list always belongs
          /// to the caller.
          /// </summary>
          public IActionResult MyForexAccounts(UserProfile ForexUser)
        {
            ForexUser.LoginId = (GetUserIdFromIdentity());
            ForexAccountModel model = new ForexAccountModel
            {
                ForexAccountList = forexManager.GetAll(ForexUser.LoginId).ToList(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()
            };

            // Reading TempData here consumes the message set by the previous post; success wins if
            // both were somehow set.
            if (TempData["SuccessMessage"] != null)
            {
                ViewBag.Success = TempData["SuccessMessage"];
            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            return View(model);
        }

        public IActionResult AddForexAccount()
        {
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;
            ForexAccountModel model = new ForexAccountModel
            {
                LoggedUsername = GetUsernameFromIdentity(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = GetUserIsImpersonatedFromIdentity(),
                Impersonator = GetImpersonatorFromIdentity()
            };
            return View(model);
        }

        [HttpPost]
        public IActionResult AddForexAccount(ForexLogin forexAccount)
        {
            forexAccount.LoginId = (GetUserIdFromIdentity());
            // The password is stored only in encrypted form; EditForexAccount decrypts it again
            // for display.
            forexAccount.Password = encryptionService.Encrypt(forexAccount.Password);
            // A positive return is treated as success, so zero or a negative value reports
            // failure.
            int result = forexManager.Add(forexAccount);

            if (result > 0)
            {
                TempData["SuccessMessage"] = "Account successfully linked";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not linked, something went wrong";
            }
            return RedirectToAction("MyForexAccounts");
        }

        public IActionResult EditForexAccount(int forexId)
        {
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;
            ForexAccountModel model = new ForexAccountModel
            {
                ForexAccount = forexManager.Get(forexId),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()
            };
            // A missing account gives a null LoginId, which cannot equal the caller's id, so both
            // unknown and foreign ids send the user back to the list.
            if (model.ForexAccount?.LoginId != GetUserIdFromIdentity())
            {
                return RedirectToAction("MyForexAccounts");
            }

            // If unable to decrypt, then it is not already encrypted.
            try
            {
            // The Base64 test stands in for an encryption check: a value that parses is assumed
            // already encrypted, while a plain password such as "abc!" throws and is encrypted and
            // saved back before display.
            Convert.FromBase64String(model.ForexAccount.Password);
            }
             catch (Exception)
            {
            model.ForexAccount.Password = encryptionService.Encrypt(model.ForexAccount.Password);
            forexManager.Update(model.ForexAccount);
            }
            
            // Decrypted only on the model sent to the view; the stored row keeps the encrypted
            // value.
            model.ForexAccount.Password = encryptionService.Decrypt(model.ForexAccount.Password);

            return View(model);
        }

        [HttpPost]
        public IActionResult EditForexAccount(ForexLogin forexAccount)
        {
            forexAccount.LoginId = GetUserIdFromIdentity();
            // Encrypted before the ownership check so the stored value stays encrypted whichever
            // path is taken.
            forexAccount.Password = encryptionService.Encrypt(forexAccount.Password);
            // The existing row must belong to the caller; Update runs only after that check
            // passes.
            bool result = forexManager.Get(forexAccount.Id)?.LoginId == forexAccount.LoginId && forexManager.Update(forexAccount);

            if (result)
            {
                TempData["SuccessMessage"] = "Account successfully edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not edited, something went wrong";
            }
            return RedirectToAction("MyForexAccounts");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteForexAccount(int forexId)
        {
            // Delete receives a ForexLogin carrying only the Id, so the manager is expected to
            // delete by key.
            ForexLogin forexAccount = new ForexLogin
            {
                Id = forexId
            };
            // Ownership is checked on the stored row before Delete; an unknown id yields null and
            // fails the check.
            bool result = forexManager.Get(forexId)?.LoginId == GetUserIdFromIdentity() && forexManager.Delete(forexAccount);

            if (result)
            {
                TempData["SuccessMessage"] = "Account successfully unlinked";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not unlinked, something went wrong";
            }
            return RedirectToAction("MyForexAccounts");
        }

            public IActionResult ValidateForexAccount(int forexId)
            {
                // Passes the id straight to the manager, which decides the verification result;
                // the controller only maps it to a message.
                bool result = forexManager.ValidateForexAccount(forexId);
                if (result)
                {
                    TempData["SuccessMessage"] = "Account successfully verified";
                    TempData["ErrorMessage"] = null;
                }
                else
                {
                    TempData["SuccessMessage"] = null;
                    TempData["ErrorMessage"] = "Account was not verified, something went wrong";
                }
                    return RedirectToAction("MyForexAccounts");
            } 

             public IActionResult Reports()
            {
            // Builds a three-level tree from disk: account folders under the user's report folder,
            // their subfolders, and the files in each subfolder that the caller's role may see.
            DisplayViewModel model = new DisplayViewModel
            {
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()
            };

            string username = GetUsernameFromIdentity();
            string userRole = GetUserRoleFromIdentity();
            // The role is looked up by the name in the identity; its Id selects which report
            // formats are allowed.
            Role role = roleManager.Get(userRole);

            // Report files live under ReportsFolder/<username>; Directory.GetDirectories throws if
            // that folder does not exist.
            string path = Path.Combine(configuration["ReportsFolder"], username);

            // Loaded once before the walk so the role's allowed formats are not re-queried per
            // file.
            List<ReportFormatRole> roleFormats = reportFormatRoleManager.GetAllByRole(role.Id).ToList();

            string[] directories = Directory.GetDirectories(path);
            var serverDirectoryList = new List<ServerDirectory>();

            foreach (var account in directories)
            {
                // Create the account dirs
                var accDir = new ServerDirectory();
                accDir.DirectoryName = Path.GetFileName(account);
                accDir.DirectoryPath = account;

                // Create the report files for the account dirs
                string[] accountFiles = Directory.GetDirectories(account);
                accDir.AccountList = new List<AccountDirectory>();

                foreach (var accountFile in accountFiles)
                {
                    var report = new AccountDirectory();

                    report.DirectoryName = Path.GetFileName(accountFile);
                    report.DirectoryPath = accountFile;
                    // Only the files directly in each subfolder are listed; deeper folders are not
                    // visited.
                    string[] reportFiles = Directory.GetFiles(accountFile);

                    report.ReportList = new List<DownloadableFile>();

                    // The subfolder is added before its files are filtered, so a subfolder with no
                    // permitted files still appears with an empty list.
                    accDir.AccountList.Add(report);

                    foreach (var reportFile in reportFiles)
                    {
                        DownloadableFile downloadableFile = new DownloadableFile();
                        downloadableFile.FileName = Path.GetFileName(reportFile);
                        downloadableFile.Path = reportFile;

                        // Filter through the role list by getting the report format
                        foreach (ReportFormatRole roleFormat in roleFormats)
                        {
                            // The format is fetched per file and per allowed format, so the cost
                            // grows with files times formats.
                            ReportFormat format = reportFormatManager.Get(roleFormat.ReportFormatId);
                            // Regex.IsMatch is unanchored unless the rule anchors itself, so a
                            // rule of "Daily" matches "EURDaily_01.pdf" as well as "Daily.pdf".
                            bool isMatch = Regex.IsMatch(Path.GetFileName(reportFile), format.RegexRule);

                            if (isMatch)
                            {
                                // A file matching more than one allowed format is added once for
                                // each match; with no allowed formats no files are listed.
                                report.ReportList.Add(downloadableFile);
                            }
                        }
                    }
                }
                // Add the account to the final structure
                serverDirectoryList.Add(accDir);
            }

            model.ServerList = new List<ServerDirectory>();
            model.ServerList = serverDirectoryList;
            
            // Each file's full server path is passed to the view, while Download rebuilds and
            // re-checks the path from the folder and file names.
            return View(model);
            }

            public async Task<IActionResult> Download(string directory, string filename)
            {
                try
                {
                    if (filename == null)
                        return Content("filename not present");

                    var username = GetUsernameFromIdentity();

                    // The trailing separator makes the prefix check exact: with base
                    // "/reports/bob/", a path in a sibling folder "/reports/bobby/" does not start
                    // with it.
                    var basePath = Path.GetFullPath(Path.Combine(configuration["ReportsFolder"], username) + Path.DirectorySeparatorChar);

                    // GetFullPath resolves ".." segments, so directory "../alice" becomes
                    // "/reports/alice/..." and then fails the prefix check; a rooted filename
                    // makes Path.Combine drop the earlier parts, which the same check also
                    // rejects.
                    var path = Path.GetFullPath(Path.Combine(basePath, directory ?? "", filename));

                    // The comparison ignores case, so the accepted paths depend on how the base
                    // path's letters are cased.
                    if (!path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                        return BadRequest();

                    // The whole file is read into memory before the response is sent.
                    var memory = new MemoryStream();
                    using (var stream = new FileStream(path, FileMode.Open))
                    {
                        await stream.CopyToAsync(memory);
                    }
                    // Rewound after the copy; without this the result would stream from the end
                    // and send no bytes.
                    memory.Position = 0;
                    return File(memory, GetContentType(path), Path.GetFileName(path));
                }
                catch (Exception ex)
                {
                    throw ex;
                    
                }
            }

            /// <summary>
            /// Matches on the lower-cased extension, so "Report.PDF" gets "application/pdf"; a
            /// missing or unlisted extension gets "application/octet-stream".
            /// </summary>
            private string GetContentType(string path)
            {
                var mimeTypes = GetMimeTypes();
                var ext = Path.GetExtension(path).ToLowerInvariant();
                return mimeTypes.TryGetValue(ext, out var type) ? type : "application/octet-stream";
            }

            /// <summary>
            /// A new dictionary is built on every call; only the extensions listed here receive a
            /// specific type.
            /// </summary>
            private Dictionary<string, string> GetMimeTypes()
            {
                return new Dictionary<string, string>
                {
                    {".txt", "text/plain"},
                    {".pdf", "application/pdf"},
                    {".doc", "application/vnd.ms-word"},
                    {".docx", "application/vnd.ms-word"},
                    {".xls", "application/vnd.ms-excel"},
                    {".png", "image/png"},
                    {".jpg", "image/jpeg"},
                    {".jpeg", "image/jpeg"},
                    {".gif", "image/gif"},
                    {".csv", "text/csv" },
                    {".htm", "text/html" },
                    {".html", "text/html" }
                };
            }

            [HttpPost]
            public IActionResult AddTemplate(GraphTemplate settings)
            {
                // The owner and visit time are set on the server regardless of what the form
                // posted.
                settings.LoginId = (GetUserIdFromIdentity());
                settings.VisitedTime = DateTime.Now;
                // Every new template is saved with this fixed time frame value instead of a posted
                // one.
                settings.TimeFrameGS = "h4s";

                int result = templateManager.Add(settings);

                if (result > 0)
                {
                    TempData["SuccessMessage"] = "Settings successfully saved";
                    TempData["ErrorMessage"] = null;
                }
                else
                {
                    TempData["SuccessMessage"] = null;
                    TempData["ErrorMessage"] = "Settings were not saved, something went wrong";
                }
                // Redirects to the Trader action on HomeController, where the TempData outcome is
                // expected to be read.
                return RedirectToAction("Trader", "Home");
            }

            [HttpPost]
            public IActionResult DeleteTemplate (int templateId)
            {
                // Fetched first so the ownership check and the delete use the same stored row.
                GraphTemplate Template = templateManager.Get(templateId);
                // An unknown id gives null, failing the owner comparison, so Delete is not called.
                bool result = Template?.LoginId == GetUserIdFromIdentity() && templateManager.Delete(Template);

                if (result)
                {
                    TempData["SuccessMessage"] = "Template successfully deleted";
                    TempData["ErrorMessage"] = null;
                }
                else
                {
                    TempData["SuccessMessage"] = null;
                    TempData["ErrorMessage"] = "Template was not saved, something went wrong";
                }
                // Returns a JSON boolean for a script caller; the TempData message set above waits
                // for the next request that reads it.
                return Json(result);
            }

            public IActionResult LoadTemplate(int tempId)
            {
                GraphTemplate template = templateManager.Get(tempId);
                // Another user's template and an unknown id both produce a JSON null.
                return Json(template?.LoginId == GetUserIdFromIdentity() ? template : null);
            }

            /// <summary>
            /// Returns one equity series for a forex account by joining a historical range, fetched
            /// on every call, with a recent range that is cached per session; ForexAccount is
            /// matched on ForexId while the equity queries use the account's Id.
            /// </summary>
            public IActionResult TimeFrames(int timeFrame, int ForexAccount)
            {
                

                var userAccounts = forexManager.GetAll(GetUserIdFromIdentity());
                int accountId;
                // Zero and -1 both mean no account was chosen, so the caller's first account is
                // used.
                if (ForexAccount == 0 || ForexAccount == -1)
                {
                    accountId = userAccounts.FirstOrDefault()?.Id ?? 0;
                } else
                {
                    // SingleOrDefault throws if two of the caller's accounts share the same
                    // ForexId.
                    accountId = userAccounts.SingleOrDefault(r => r.ForexId == ForexAccount)?.Id ?? 0;
                }
                if (accountId == 0)
                {
                    // A user with no accounts, or a ForexId they do not own, gets an empty JSON
                    // array.
                    return Json(Enumerable.Empty<AccountEquity>());
                }

                
                var epochTime = new DateTime(2019, 1, 1);
                var fromOldTime = new DateTime(2019, 6, 30);
                var fromNewTime = new DateTime(2019, 7, 1);
                // The recent range starts the day after the historical range ends and runs through
                // tomorrow at midnight, so today's data is included.
                var toTime = DateTime.Today.AddDays(1);

                var recievedOldEquity = accountEquityManager.GetAccountEquity(accountId, epochTime, fromOldTime, timeFrame);
                var recievedNewEquity = Enumerable.Empty<AccountEquity>();

                // Each supported timeFrame caches its recent range under its own session key
                // prefix plus the account Id, for example "H1" + 7 gives "H17"; any other value
                // matches no case, leaving the recent part empty and only the historical range
                // returned.
                switch (timeFrame)
                {
                    case 1:
                        var accountEquityM1 = HttpContext.Session.GetString("M1" + accountId);
                        if (String.IsNullOrEmpty(accountEquityM1))
                        {
                            // Only on the first request in a session is the recent range queried;
                            // later requests reuse the stored JSON, so data added after that point
                            // is not seen until the session changes.
                            var serializedString = JsonConvert.SerializeObject(accountEquityManager.GetAccountEquity(accountId, fromNewTime, toTime, timeFrame));
                            HttpContext.Session.SetString("M1" + accountId, serializedString);
                            // Read back from the session so the cached and freshly fetched paths
                            // deserialize the same string.
                            accountEquityM1 = HttpContext.Session.GetString("M1" + accountId);
                        }
                        recievedNewEquity = JsonConvert.DeserializeObject<IEnumerable<AccountEquity>>(accountEquityM1).ToList();
                        break;
                    case 5:
                        var accountEquityM5 = HttpContext.Session.GetString("M5" + accountId);
                        if (String.IsNullOrEmpty(accountEquityM5))
                        {
                            var serializedString = JsonConvert.SerializeObject(accountEquityManager.GetAccountEquity(accountId, fromNewTime, toTime, timeFrame));
                            HttpContext.Session.SetString("M5" + accountId, serializedString);
                            accountEquityM5 = HttpContext.Session.GetString("M5" + accountId);
                        }
                        recievedNewEquity = JsonConvert.DeserializeObject<IEnumerable<AccountEquity>>(accountEquityM5).ToList();
                        break;
                    case 15:
                        var accountEquityM15 = HttpContext.Session.GetString("M15" + accountId);
                        if (String.IsNullOrEmpty(accountEquityM15))
                        {
                            var serializedString = JsonConvert.SerializeObject(accountEquityManager.GetAccountEquity(accountId, fromNewTime, toTime, timeFrame));
                            HttpContext.Session.SetString("M15" + accountId, serializedString);
                            accountEquityM15 = HttpContext.Session.GetString("M15" + accountId);
                        }
                        recievedNewEquity = JsonConvert.DeserializeObject<IEnumerable<AccountEquity>>(accountEquityM15).ToList();
                        break;
                    case 60:
                        var accountEquityH1 = HttpContext.Session.GetString("H1" + accountId);
                        if (String.IsNullOrEmpty(accountEquityH1))
                        {
                            var serializedString = JsonConvert.SerializeObject(accountEquityManager.GetAccountEquity(accountId, fromNewTime, toTime, timeFrame));
                            HttpContext.Session.SetString("H1" + accountId, serializedString);
                            accountEquityH1 = HttpContext.Session.GetString("H1" + accountId);
                        }
                        recievedNewEquity = JsonConvert.DeserializeObject<IEnumerable<AccountEquity>>(accountEquityH1).ToList();
                        break;
                    case 240:
                        var accountEquityH4 = HttpContext.Session.GetString("H4" + accountId);
                        if (String.IsNullOrEmpty(accountEquityH4))
                        {
                            var serializedString = JsonConvert.SerializeObject(accountEquityManager.GetAccountEquity(accountId, fromNewTime, toTime, timeFrame));
                            HttpContext.Session.SetString("H4" + accountId, serializedString);
                            accountEquityH4 = HttpContext.Session.GetString("H4" + accountId);
                        }
                        recievedNewEquity = JsonConvert.DeserializeObject<IEnumerable<AccountEquity>>(accountEquityH4).ToList();
                        break;
                    case 10080:
                        var accountEquityW1 = HttpContext.Session.GetString("W1" + accountId);
                        if (String.IsNullOrEmpty(accountEquityW1))
                        {
                            var serializedString = JsonConvert.SerializeObject(accountEquityManager.GetAccountEquity(accountId, fromNewTime, toTime, timeFrame));
                            HttpContext.Session.SetString("W1" + accountId, serializedString);
                            accountEquityW1 = HttpContext.Session.GetString("W1" + accountId);
                        }
                        recievedNewEquity = JsonConvert.DeserializeObject<IEnumerable<AccountEquity>>(accountEquityW1).ToList();
                        break;
                    case 43800:
                        var accountEquityMN1 = HttpContext.Session.GetString("MN1" + accountId);
                        if (String.IsNullOrEmpty(accountEquityMN1))
                        {
                            var serializedString = JsonConvert.SerializeObject(accountEquityManager.GetAccountEquity(accountId, fromNewTime, toTime, timeFrame));
                            HttpContext.Session.SetString("MN1" + accountId, serializedString);
                            accountEquityMN1 = HttpContext.Session.GetString("MN1" + accountId);
                        }
                        recievedNewEquity = JsonConvert.DeserializeObject<IEnumerable<AccountEquity>>(accountEquityMN1).ToList();
                        break;
                }

                // Historical items come first; Union drops items that compare equal under
                // AccountEquity's equality, keeping the first of each.
                var result = recievedOldEquity.Union(recievedNewEquity).ToList();

                return Json(result);
            }

            [HttpPost]
            public async Task<IActionResult> ShareEmail(ForexAccountModel forexAccountModel)
        {
                ForexAccountModel model = forexAccountModel;
                // Placeholders are filled in the order name {0}, sender address {1}, message {2},
                // matching the string.Format arguments below.
                string body =
                "Message from {0}\r\n\r\n{2}\r\n\r\n" +
                "Please reply to the following email: {1}\r\n \r\n" +
                "Message Sent from Empowered Forex Trader";

                System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient("efortsmptclient");

                client.UseDefaultCredentials = false;
                client.Credentials = new System.Net.NetworkCredential("mailer@mail.example", "<SMTP_PASSWORD>");
                // The host from configuration replaces the one given to the constructor; a missing
                // port or SSL setting reads as 0 or false.
                client.Host = configuration["Smtp:Host"];
                client.Port = configuration.GetValue<int>("Smtp:Port");
                client.EnableSsl = configuration.GetValue<bool>("Smtp:EnableSsl");

                MailMessage mailMessage = new MailMessage
                {
                    From = new MailAddress(model.FromEmail),
                    IsBodyHtml = false
                };
                mailMessage.To.Add(model.ToEmail);

                mailMessage.Body = string.Format(body, model.FromName, model.FromEmail, model.EmailFormat.Message);
                mailMessage.Subject = model.EmailFormat.Subject;


                //split the base64 data url and take the data part
                string base64Data = Regex.Match(model.Image, @"data:image/(?<type>.+?),(?<data>.+)").Groups["data"].Value;
                //convert to byte array
                byte[] binData = Convert.FromBase64String(base64Data);

                //attach to the email
                mailMessage.Attachments.Add(new Attachment(new MemoryStream(binData), "image.png"));

                try
                {
                    await client.SendMailAsync(mailMessage);
                    TempData["SuccessMessage"] = "Email message sent successfully";
                    TempData["ErrorMessage"] = null;
                }
                catch (Exception ex)
                {
                    TempData["SuccessMessage"] = null;
                    TempData["ErrorMessage"] = "Email was not sent: " + ex.Message;
                    // Rethrows after setting the message, so on failure the exception propagates
                    // and the redirect below is reached only when the send succeeds.
                    throw;
                }
                return RedirectToAction("Trader", "Home");
            }
        }
    }
