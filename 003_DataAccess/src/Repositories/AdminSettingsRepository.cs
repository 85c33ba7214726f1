/*
 * Manages one settings row, the one with Id 1. Update copies the editable fields onto the tracked
 * row. ResetSettings overwrites the same fields with the values the context returns from
 * GetAdminSettings. Both finish through BaseRepository.Update, which stamps UpdatedAt and saves.
 */
namespace DataAccess.Repositories {
    using DataAccess.Repositories.Contexts;
    using DataAccess.Repositories.Interfaces;
    using Entities;

    public class AdminSettingsRepository : BaseRepository<AdminSettings>, IAdminSettingsRepository {        

        private readonly BelderexContext _repoContext;

        public AdminSettingsRepository(BelderexContext repoContext) : base(repoContext, repoContext.AdminSettings) {            
            _repoContext = repoContext;
        }

        /// <summary>
        /// Uses the inherited Get, which does not filter on IsDeleted. It returns null when no row
        /// has Id 1.
        /// </summary>
        public AdminSettings GetDefaultSettings() {
             return Get(1);
        }

        /// <summary>
        /// The copied fields are the same set that ResetSettings restores, so a new settings field
        /// needs a line in both methods. Id and the audit fields are not copied.
        /// </summary>
        public override void Update(AdminSettings dbEntity, AdminSettings entity) {
            dbEntity.ExpertAdvisorId = entity.ExpertAdvisorId;
            dbEntity.PublisherId = entity.PublisherId;
            dbEntity.SubscriberId = entity.SubscriberId;
            dbEntity.ValidatorScriptId = entity.ValidatorScriptId;
            dbEntity.StarterScriptId = entity.StarterScriptId;
            dbEntity.RefreshRate = entity.RefreshRate;
            dbEntity.ThumbnailFile = entity.ThumbnailFile;
            dbEntity.ReportFile = entity.ReportFile;
            dbEntity.SharedBaseUrl = entity.SharedBaseUrl;
            dbEntity.SharedFolderDirectory = entity.SharedFolderDirectory;
            dbEntity.VPSUsername = entity.VPSUsername;
            dbEntity.VPSPassword = entity.VPSPassword;
            dbEntity.DefaultDesktopSessionNumber = entity.DefaultDesktopSessionNumber;

            base.Update(dbEntity, entity);
        }

        /// <summary>
        /// The row with Id 1 must exist. If GetDefaultSettings returns null, the first assignment
        /// below throws.
        /// </summary>
        public AdminSettings ResetSettings() {
            var entity = GetDefaultSettings();

            var defaultValues = _repoContext.GetAdminSettings();

            entity.ExpertAdvisorId = defaultValues.ExpertAdvisorId;
            entity.PublisherId = defaultValues.PublisherId;
            entity.SubscriberId = defaultValues.SubscriberId;
            entity.ValidatorScriptId = defaultValues.ValidatorScriptId;
            entity.StarterScriptId = defaultValues.StarterScriptId;
            entity.RefreshRate = defaultValues.RefreshRate;
            entity.ThumbnailFile = defaultValues.ThumbnailFile;
            entity.ReportFile = defaultValues.ReportFile;
            entity.SharedBaseUrl = defaultValues.SharedBaseUrl;
            entity.SharedFolderDirectory = defaultValues.SharedFolderDirectory;
            entity.VPSUsername = defaultValues.VPSUsername;
            entity.VPSPassword = defaultValues.VPSPassword;
            entity.DefaultDesktopSessionNumber = defaultValues.DefaultDesktopSessionNumber;
            
            // This calls the base method directly, not the override above, so the fields are not
            // copied a second time. The base reads only the first argument: it stamps UpdatedAt
            // and saves.
            base.Update(entity, defaultValues);

            return entity;
        }
    }
}
