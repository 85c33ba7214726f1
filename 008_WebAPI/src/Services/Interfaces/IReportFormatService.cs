/*
 * ReportFormat CRUD keyed by int id, plus Toggle by id; writes report success as bool.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IReportFormatService
    {
        ReportFormat Get(int id);
        IEnumerable<ReportFormat> GetAll();
        bool Add(ReportFormat entity);
        bool Update(int id, ReportFormat entity);
        bool Delete(int id);
        bool Toggle(int id);
    }
}
