using System.Collections.Generic;
using System.Linq;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Repository, which work with database ReportFormatRole Table
    /// </summary>
    public class ReportFormatRoleRepository : BaseRepository<ReportFormatRole>, IReportFormatRoleRepository
    {
        /// <summary>
        /// Held for the queries and the hard delete below, which bypass the base class.
        /// </summary>
        private readonly BelderexContext _repoContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportFormatRoleRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public ReportFormatRoleRepository(BelderexContext repoContext) : base(repoContext, repoContext.ReportFormatRoles)
        {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Get all enabled <see cref="ReportFormatRole"/> records
        /// </summary>
        /// <param name="reportFormatId">ID of the <see cref="ReportFormat"/> record</param>
        /// <returns>Collection of active <see cref="ReportFormatRole"/> records by report format ID</returns>
        public IEnumerable<ReportFormatRole> GetAllEnabled(int reportFormatId)
        {
            // ToList runs first, so Active and ReportFormatId are filtered in memory.
            return _repoContext.ReportFormatRoles.ToList().Where(r => r.Active && r.ReportFormatId == reportFormatId);
        }

        /// <summary>
        /// Get all <see cref="ReportFormatRole"/> records
        /// </summary>
        /// <param name="reportFormatId">ID of the <see cref="ReportFormat"/> record</param>
        /// <returns>Collection of <see cref="ReportFormatRole"/> records</returns>
        public IEnumerable<ReportFormatRole> GetAll(int reportFormatId)
        {
            // Loads the entire table, then filters by report format in memory; inactive rows are
            // included.
            return _repoContext.ReportFormatRoles.ToList().Where(r => r.ReportFormatId == reportFormatId);
        }

        /// <summary>
        /// Update record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="ReportFormatRole"/> record to update</param>
        /// <param name="entity">New <see cref="ReportFormatRole"/> record properties to set</param>
        public override void Update(ReportFormatRole dbEntity, ReportFormatRole entity)
        {
            // Only Active is copied; the role and report format links never change through Update.
            dbEntity.Active = entity.Active;
            base.Update(dbEntity, entity);
        }

        /// <summary>
        /// Method to delete <see cref="ReportFormatRole"/> record
        /// </summary>
        /// <param name="entity"><see cref="ReportFormatRole"/> record to delete</param>
        public override void Delete(ReportFormatRole entity)
        {
            // Unlike most repositories here, this removes the row for good instead of flagging it.
            _repoContext.ReportFormatRoles.Remove(entity);
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Get all Report Formats by roleId
        /// </summary>
        /// <param name="roleId">Id of the role</param>
        /// <returns>Collection of active <see cref="ReportFormatRole"/> records by roleId</returns>
        public IEnumerable<ReportFormatRole> GetAllByRole(int roleId)
        {
            // Filters in memory after loading every row; only active rows for this role are
            // returned.
            return _repoContext.ReportFormatRoles.ToList().Where(r => r.Active && r.RoleId == roleId);
        }
    }
}
