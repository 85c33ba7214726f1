/*
 * Reads, resets and edits the single admin settings record. EditSettings takes every setting as a
 * separate argument, including several ids, refresh rate, file names, shared folder paths and VPS
 * credentials, and returns an int.
 */
using Entities;

namespace Business.Interfaces
{
    public interface IAdminSettingsManager
    {
        AdminSettings GetSettings();
        int ResetSettings();
        int EditSettings(
            int ExpertAdvisorId,
            int PublisherId,
            int SubscriberId,
            int ValidatorScriptId,
            int StarterScriptId,
            int RefreshRate,
            string ThumbnailFile,
            string ReportFile,
            string SharedBaseUrl,
            string SharedFolderDirectory,
            string VPSUsername,
            string VPSPassword,
            int DefaultDesktopSessionNumber
            );
    }
}
