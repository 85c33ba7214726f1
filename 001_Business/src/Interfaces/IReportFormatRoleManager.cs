/*
 * Base manager for ReportFormatRole records, listed by report format id, either all or enabled
 * only, or by role id. It also toggles one by id and reads the admin settings.
 */
using Entities;
using System;
using System.Collections.Generic;

namespace Business.Interfaces
{
    public interface IReportFormatRoleManager : IBaseManager<ReportFormatRole>
    {
        IEnumerable<ReportFormatRole> GetAllEnabled(int reportFormatId);
        IEnumerable<ReportFormatRole> GetAll(int reportFormatId);
        IEnumerable<ReportFormatRole> GetAllByRole(int roleId);
        AdminSettings GetSettings();
        Boolean Toggle(int id);
    }
}
