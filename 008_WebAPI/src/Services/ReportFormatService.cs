/*
 * Guards the report-format repository: Add rejects null, Update and Delete load the record by id
 * first and report false when it is absent, and reads are passed through unchanged. Toggle flips
 * Active on the loaded record and saves it through Update, using that one object as both the
 * stored and the incoming value.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class ReportFormatService : IReportFormatService
    {
        private readonly IReportFormatRepository ReportFormatRepository;

        public ReportFormatService(IReportFormatRepository ReportFormatRepository)
        {
            this.ReportFormatRepository = ReportFormatRepository;
        }

        public bool Add(ReportFormat entity)
        {
            if (entity == null)
                return false;

            ReportFormatRepository.Add(entity);

            return true;
        }

        public bool Delete(int id)
        {
            var existing = ReportFormatRepository.Get(id);

            if (existing == null)
                return false;

            ReportFormatRepository.Delete(existing);

            return true;
        }

        public ReportFormat Get(int id)
        {
            return ReportFormatRepository.Get(id);
        }

        public IEnumerable<ReportFormat> GetAll()
        {
            return ReportFormatRepository.GetAll();
        }

        /// <summary>
        /// Both checks run before any write, so a false result means the repository's Update was
        /// never called.
        /// </summary>
        public bool Update(int id, ReportFormat entity)
        {
            if (entity == null)
                return false;

            var existing = ReportFormatRepository.Get(id);

            if (existing == null)
                return false;

            ReportFormatRepository.Update(existing, entity);

            return true;
        }
        public bool Toggle(int id)
        {
            var existing = ReportFormatRepository.Get(id);

            if (existing == null)
                return false;
            //set Active to the opposite of what it is now
            existing.Active = !existing.Active;

            // Passing the loaded record twice makes Update persist the in-memory flip; a second
            // call with the same id flips it back.
            ReportFormatRepository.Update(existing, existing);

            return true;
        }
        
    }
}
