/*
 * ReportFormat repository; everything is inherited from the generic base interface.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IReportFormatRepository : IBaseRepository<ReportFormat>
    {
    }
}
