/*
 * Builds on BaseRepository for email formats, where Update changes only Subject and Message.
 */
namespace DataAccess.Repositories {
    using DataAccess.Repositories.Contexts;
    using DataAccess.Repositories.Interfaces;
    using Entities;

    public class EmailFormatRepository : BaseRepository<EmailFormat>, IEmailFormatRepository {

        public EmailFormatRepository(BelderexContext repoContext) : base(repoContext, repoContext.EmailFormats) {}

        /// <summary>
        /// Audit fields are left to base.Update, which stamps UpdatedAt and saves.
        /// </summary>
        public override void Update(EmailFormat dbEntity, EmailFormat entity) {
            dbEntity.Subject = entity.Subject;
            dbEntity.Message = entity.Message;

            base.Update(dbEntity, entity);
        }
    }
}
