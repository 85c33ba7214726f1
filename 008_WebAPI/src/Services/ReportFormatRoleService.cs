/*
 * Wraps the report-format-role repository so callers get a boolean result instead of a call made
 * with null or missing records. Writes first confirm the target record through Get, then hand the
 * stored and incoming objects to the repository. Reads pass straight through, including the
 * lookups filtered by report format or by role. Toggle flips Active on the stored record and saves
 * it through the repository's Update, with that one record as both arguments.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class ReportFormatRoleService : IReportFormatRoleService
    {
        private readonly IReportFormatRoleRepository ReportFormatRoleRepository;

        public ReportFormatRoleService(IReportFormatRoleRepository ReportFormatRoleRepository)
        {
            this.ReportFormatRoleRepository = ReportFormatRoleRepository;
        }

        public bool Add(ReportFormatRole entity)
        {
            if (entity == null)
                return false;

            ReportFormatRoleRepository.Add(entity);

            return true;
        }

        public bool Delete(int id)
        {
            var existing = ReportFormatRoleRepository.Get(id);

            if (existing == null)
                return false;

            ReportFormatRoleRepository.Delete(existing);

            return true;
        }

        public ReportFormatRole Get(int id)
        {
            return ReportFormatRoleRepository.Get(id);
        }

        public IEnumerable<ReportFormatRole> GetAll()
        {
            return ReportFormatRoleRepository.GetAll();
        }

        /// <summary>
        /// Which links count as enabled is decided by the repository; the report format id is
        /// forwarded unchanged.
        /// </summary>
        public IEnumerable<ReportFormatRole> GetAllEnabled(int reportFormatId)
        {
            return ReportFormatRoleRepository.GetAllEnabled(reportFormatId);
        }

        public IEnumerable<ReportFormatRole> GetAll(int reportFormatId)
        {
            return ReportFormatRoleRepository.GetAll(reportFormatId);
        }

        /// <summary>
        /// Returns false for a null entity or an id with no stored record, before any write;
        /// otherwise the repository receives the stored record first and the incoming values
        /// second.
        /// </summary>
        public bool Update(int id, ReportFormatRole entity)
        {
            if (entity == null)
                return false;

            var existing = ReportFormatRoleRepository.Get(id);

            if (existing == null)
                return false;

            ReportFormatRoleRepository.Update(existing, entity);

            return true;
        }

        public IEnumerable<ReportFormatRole> GetAllByRole(int roleId)
        {
            return ReportFormatRoleRepository.GetAllByRole(roleId);
        }
        public bool Toggle(int id)
        {
            var existing = ReportFormatRoleRepository.Get(id);

            if (existing == null)
                return false;
            //set Active to the opposite of what it is now
            existing.Active = !existing.Active;

            // The stored record is both target and source, so the flipped flag is what gets saved;
            // calling Toggle twice with one id restores the original value.
            ReportFormatRoleRepository.Update(existing, existing);

            return true;
        }
        
    }
}
