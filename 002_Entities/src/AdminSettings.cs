using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// The single settings row (Id 1), with the fields of UpdateAdminSettingsRequestData. The ids
    /// point at ExpertAdvisor, Login and Script rows. VPSPassword is stored encrypted.
    /// </summary>
    [Table("AdminSettings", Schema = "BELDEREX")]
    public class AdminSettings : BaseEntity
    {
        public int ExpertAdvisorId { get; set; }
        public int PublisherId { get; set; }
        public int SubscriberId { get; set; }
        public int ValidatorScriptId { get; set; }
        public int StarterScriptId { get; set; }
        public int RefreshRate { get; set; }
        public string ThumbnailFile { get; set; }
        public string ReportFile { get; set; }
        public string SharedBaseUrl { get; set; }
        public string SharedFolderDirectory { get; set; }
        public string VPSUsername { get; set; }
        public string VPSPassword { get; set; }
        public int DefaultDesktopSessionNumber { get; set; }
        /// <summary>
        /// The login that last saved the settings; the seed leaves it 0.
        /// </summary>
        public int LoginId { get; set; }
    }
}
