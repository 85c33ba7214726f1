/*
 * Works on a single admin settings record, read and reset without an id. Update overwrites every
 * field at once, taking each id, file name, FTP value and the session number as a separate
 * argument.
 */
using Entities;

namespace WebAPI.Services.Interfaces
{
    public interface IAdminSettingsService
    {
        AdminSettings GetSettings();
        void ResetSettings();
        bool Update(int ExpertAdvisorId, int PublisherId, int SubscriberId, int ValidatorScriptId,
            int StarterScriptId, int RefreshRate, string ThumbnailFile, string ReportFile, string FTPServerBaseUrl, string FTPServerBaseDir, string FTPUsername, string FTPPassword, 
            int DefaultDesktopSessionNumber);
    }
}
