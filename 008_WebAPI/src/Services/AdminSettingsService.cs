/*
 * Reads and rewrites the single default admin settings record, and keeps the VPS login and the MT4
 * servers' credentials in step with it. Update loads the stored settings and replaces every field.
 * When no login is linked, or the VPS username or password changed, it creates or updates a Login
 * whose password is a BCrypt hash of the decrypted VPS password. The settings keep the VPS
 * password encrypted, and that encrypted value is what is pushed to all servers. ResetSettings
 * restores the repository defaults and routes them through Update, so these side effects happen on
 * reset too.
 */
using System;
using BCrypt.Net;
using DataAccess.Repositories.Interfaces;
using Entities;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class AdminSettingsService : IAdminSettingsService
    {

        private readonly IAdminSettingsRepository settingsRepository;
        private readonly ILoginService loginService;
        private readonly IMT4ServerService serverService;
        private readonly IEncryptionService encryptionService;

        public AdminSettingsService(IAdminSettingsRepository settingsRepository, ILoginService loginService, IMT4ServerService serverService, IEncryptionService encryptionService)
        {
            this.settingsRepository = settingsRepository;
            this.loginService = loginService;
            this.serverService = serverService;
            this.encryptionService = encryptionService;
        }

        public AdminSettings GetSettings()
        {
            return settingsRepository.GetDefaultSettings();
        }

        public void ResetSettings()
        {
            AdminSettings entity = settingsRepository.ResetSettings();
            // Update expects the password already encrypted, because it decrypts it before
            // hashing, so the reset value is encrypted first.
            entity.VPSPassword = encryptionService.Encrypt(entity.VPSPassword);
            Update(entity.ExpertAdvisorId, entity.PublisherId, entity.SubscriberId, entity.ValidatorScriptId,
                entity.StarterScriptId, entity.RefreshRate, entity.ThumbnailFile, entity.ReportFile, entity.SharedBaseUrl,
                entity.SharedFolderDirectory, entity.VPSUsername, entity.VPSPassword, entity.DefaultDesktopSessionNumber);
        }

        public bool Update(int expertAdvisorId, int publisherId, int subscriberId, int validatorScriptId, int starterScriptId,
            int refreshRate, string thumbnailFile, string reportFile, string sharedBaseUrl, string sharedFolderDirectory,
        string vpsUsername, string vpsPassword, int defaultDesktopSessionNumber)
        {
            AdminSettings settings = settingsRepository.GetDefaultSettings();
            if (settings == null)
            {
                return false;
            }

            int loginId = settings.LoginId;
            // The stored and incoming passwords are compared in their encrypted form; a loginId of
            // 0 means no login is linked yet, so one is found or created.
            if (loginId == 0 || !settings.VPSUsername.Equals(vpsUsername) || !settings.VPSPassword.Equals(vpsPassword))
            {
                loginId = UpdateVpsLogin(settings.LoginId, vpsUsername, encryptionService.Decrypt(vpsPassword));
            }

            settings.ExpertAdvisorId = expertAdvisorId;
            settings.PublisherId = publisherId;
            settings.SubscriberId = subscriberId;
            settings.ThumbnailFile = thumbnailFile;
            settings.ValidatorScriptId = validatorScriptId;
            settings.StarterScriptId = starterScriptId;
            settings.RefreshRate = refreshRate;
            settings.ReportFile = reportFile;
            settings.SharedBaseUrl = sharedBaseUrl;
            settings.SharedFolderDirectory = sharedFolderDirectory;
            settings.LoginId = loginId;
            settings.VPSUsername = vpsUsername;
            settings.VPSPassword = vpsPassword;
            settings.DefaultDesktopSessionNumber = defaultDesktopSessionNumber;
            // The loaded entity is passed as both arguments, so the repository writes the changes
            // made above to that same record.
            settingsRepository.Update(settings, settings);

            // Runs on every successful update, even when the username and password did not change.
            serverService.UpdateBelderexCredentialsForAllServers(vpsUsername, vpsPassword);
            return true;
        }

        /// <summary>
        /// Resolves the login to use: by id first, then by username, and only when both miss does
        /// it create a new one. The returned Id becomes the settings' LoginId.
        /// </summary>
        private int UpdateVpsLogin(int loginId, string username, string password)
        {
            Login entity = loginService.Get(loginId);
            if (entity == null)
            {
                entity = loginService.GetLoggedUser(username);
                if (entity == null)
                {
                    // A new login gets role id 1, an empty email and a UTC creation time.
                    entity = new Login()
                    {
                        Username = username,
                        Password = BCrypt.Net.BCrypt.HashPassword(password),
                        Email = string.Empty,
                        RoleId = 1,
                        CreatedAt = DateTime.UtcNow,
                        IsDeleted = false
                    };
                    loginService.Add(entity);
                    return entity.Id;
                }
            }
            // An existing login is renamed and rehashed even if only one of the two values
            // changed; BCrypt picks a fresh salt, so the stored hash differs on each call.
            entity.Username = username;
            entity.Password = BCrypt.Net.BCrypt.HashPassword(password);
            loginService.Update(entity.Id, entity);
            return entity.Id;
        }
    }
}
