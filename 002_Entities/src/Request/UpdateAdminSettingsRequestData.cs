/*
 * Carries an admin settings update: ids of the expert advisor, publisher, subscriber, validator
 * and starter scripts, a refresh rate, file names, shared folder paths, VPS credentials and a
 * default desktop session number.
 */
namespace Entities.Request
{
    public class UpdateAdminSettingsRequestData
    {
        public int ExpertAdvisorId { get; set; }
        public int PublisherId { get; set; }
        public int SubscriberId { get; set; }
        public int ValidatorScriptId { get; set; }
        public int StarterScriptId { get; set; }
        /// <summary>
        /// Int fields stay 0 when a request leaves them unset.
        /// </summary>
        public int RefreshRate { get; set; }
        public string ThumbnailFile { get; set; }
        public string ReportFile { get; set; }
        public string SharedBaseUrl { get; set; }
        public string SharedFolderDirectory { get; set; }
        public string VPSUsername { get; set; }
        public string VPSPassword { get; set; }
        public int DefaultDesktopSessionNumber { get; set; }
    }
}
