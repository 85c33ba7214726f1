/*
 * Extends base CRUD for report format roles with queries by report format id, for all or only
 * enabled ones, and by role id.
 */
using Entities;
using System.Collections.Generic;

namespace DataAccess.Repositories.Interfaces
{
    public interface IReportFormatRoleRepository : IBaseRepository<ReportFormatRole>
    {
        public IEnumerable<ReportFormatRole> GetAllEnabled(int reportFormatId);

        /// <summary>
        /// Overloads the base parameterless GetAll with a report format id filter.
        /// </summary>
        public IEnumerable<ReportFormatRole> GetAll(int reportFormatId);

        public IEnumerable<ReportFormatRole> GetAllByRole(int roleId);
    }
}
