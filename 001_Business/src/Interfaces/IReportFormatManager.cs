/*
 * Base manager for report formats, plus toggling one by id.
 */
using System;
using Entities;

namespace Business.Interfaces
{
    public interface IReportFormatManager : IBaseManager<ReportFormat>
    {
        Boolean Toggle(int id);
    }
}
