/*
 * ReportFormatRole CRUD and Toggle by int id, with listings of all links, those for one
 * reportFormatId, only the enabled ones for a reportFormatId, or those for a roleId.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IReportFormatRoleService
    {
        ReportFormatRole Get(int id);
        IEnumerable<ReportFormatRole> GetAll();
        IEnumerable<ReportFormatRole> GetAllEnabled(int reportFormatId);
        IEnumerable<ReportFormatRole> GetAll(int reportFormatId);
        IEnumerable<ReportFormatRole> GetAllByRole(int roleId);
        bool Add(ReportFormatRole entity);
        bool Update(int id, ReportFormatRole entity);
        bool Delete(int id);
        bool Toggle(int id);
    }
}
