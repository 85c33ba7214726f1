using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Represent repository to work with database ForexPosition table
    /// </summary>
    public class ForexPositionRepository : IForexPositionRepository
    {
        private readonly BelderexContext _repoContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="ForexPositionRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public ForexPositionRepository(BelderexContext repoContext)
        {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Add new <see cref="ForexPosition"/> record to database
        /// </summary>
        /// <param name="position"><see cref="ForexPosition"/> record to add</param>
        public void Add(ForexPosition position)
        {
            // Saved at once, so a constraint failure surfaces from this call.
            _repoContext.Positions.Add(position);
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Mark <see cref="ForexPosition"/> record as deleted
        /// </summary>
        /// <param name="dbEntity"><see cref="ForexPosition"/> record to delete</param>
        public void Delete(ForexPosition dbEntity)
        {
            // Soft delete: the row is kept and still shows up in Get and GetAll.
            dbEntity.IsDeleted = true;
            dbEntity.DeletedAt = DateTime.UtcNow;
            // Writes only if dbEntity is tracked by this same context.
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Get <see cref="ForexPosition"/> record by Id
        /// </summary>
        /// <param name="id">Position Id to get</param>
        /// <returns><see cref="ForexPosition"/> record</returns>
        public ForexPosition Get(int id)
        {
            // Null when no row matches; deleted positions are returned too.
            return _repoContext.Positions.FirstOrDefault(e => e.Id == id);
        }

        /// <summary>
        /// Get all <see cref="ForexPosition"/> records
        /// </summary>
        /// <returns>Collection of <see cref="ForexPosition"/> records</returns>
        public IEnumerable<ForexPosition> GetAll()
        {
            // Loads every position, deleted ones included.
            return _repoContext.Positions.ToList();
        }

        /// <summary>
        /// Update <see cref="ForexPosition"/> record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="ForexPosition"/> record to update</param>
        /// <param name="entity">New <see cref="ForexPosition"/> record properties to set</param>
        public void Update(ForexPosition dbEntity, ForexPosition entity)
        {
            // Only these fields are copied; Id and the deletion fields keep their stored values.
            dbEntity.ForexAccountNumber = entity.ForexAccountNumber;
            dbEntity.Ticket = entity.Ticket;
            dbEntity.SymbolDescription = entity.SymbolDescription;
            dbEntity.PositionTypeId = entity.PositionTypeId;
            dbEntity.PositionVolume = entity.PositionVolume;
            dbEntity.OpenPrice = entity.OpenPrice;
            dbEntity.TakeProfit = entity.TakeProfit;
            dbEntity.StopLoss = entity.StopLoss;
            dbEntity.CurrentPrice = entity.CurrentPrice;
            dbEntity.PositionMagicNumber = entity.PositionMagicNumber;
            dbEntity.PositionProfit = entity.PositionProfit;
            dbEntity.Commission = entity.Commission;
            dbEntity.Comment = entity.Comment;
            dbEntity.PositionSwap = entity.PositionSwap;
            dbEntity.TimeOffset = entity.TimeOffset;
            // Set from the server clock in UTC regardless of what entity carries.
            dbEntity.UpdatedAt = DateTime.UtcNow;
            _repoContext.SaveChanges();
        }
    }
}
