using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Represents a repository, which works with database ForexOrder table
    /// </summary>
    public class ForexOrderRepository : IForexOrderRepository
    {
        private readonly BelderexContext _repoContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="ForexOrderRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public ForexOrderRepository(BelderexContext repoContext)
        {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Add new <see cref="ForexOrder"/> record to the database
        /// </summary>
        /// <param name="order"><see cref="ForexOrder"/> record to add</param>
        public void Add(ForexOrder order)
        {
            // Add and SaveChanges run as one step, so the order is written at once and any
            // database failure is thrown to the caller with the entity left tracked as Added.
            _repoContext.Orders.Add(order);
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Mark <see cref="ForexOrder"/> as deleted
        /// </summary>
        /// <param name="dbEntity"><see cref="ForexOrder"/> record to delete</param>
        public void Delete(ForexOrder dbEntity)
        {
            // Soft delete: the row stays in the table, so Get and GetAll here still return it
            // afterwards.
            dbEntity.IsDeleted = true;
            dbEntity.DeletedAt = DateTime.UtcNow;
            // Only the flag and timestamp change, so dbEntity must be tracked by this context or
            // nothing is written.
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Get <see cref="ForexOrder"/> record by Id
        /// </summary>
        /// <param name="id">Order Id</param>
        /// <returns><see cref="ForexOrder"/> record</returns>
        public ForexOrder Get(int id)
        {
            // Returns null when no row has this id; deleted rows are not filtered out.
            return _repoContext.Orders.FirstOrDefault(e => e.Id == id);
        }

        /// <summary>
        /// Get All <see cref="ForexOrder"/> records
        /// </summary>
        /// <returns>Collection of <see cref="ForexOrder"/> records</returns>
        public IEnumerable<ForexOrder> GetAll()
        {
            // Materialized at once, including soft-deleted orders.
            return _repoContext.Orders.ToList();
        }

        /// <summary>
        /// Update record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="ForexOrder"/> record to update</param>
        /// <param name="entity">New <see cref="ForexOrder"/> record properties to set</param>
        public void Update(ForexOrder dbEntity, ForexOrder entity)
        {
            // Copies the listed fields onto the tracked entity; Id, created and deleted fields are
            // left as they are.
            dbEntity.ForexLoginId = entity.ForexLoginId;
            dbEntity.Ticket = entity.Ticket;
            dbEntity.OrderPositionId = entity.OrderPositionId;
            dbEntity.OrderTypeId = entity.OrderTypeId;
            dbEntity.OrderStateId = entity.OrderStateId;
            dbEntity.OrderExpiration = entity.OrderExpiration;
            dbEntity.OrderMagicNumber = entity.OrderMagicNumber;
            dbEntity.OrderVolumeInitial = entity.OrderVolumeInitial;
            dbEntity.OpenPrice = entity.OpenPrice;
            dbEntity.StopLoss = entity.StopLoss;
            dbEntity.TakeProfit = entity.TakeProfit;
            dbEntity.Comment = entity.Comment;
            dbEntity.SymbolDescription = entity.SymbolDescription;
            dbEntity.OrderReasonId = entity.OrderReasonId;
            // The update time is taken here in UTC, so any UpdatedAt value in entity is ignored.
            dbEntity.UpdatedAt = DateTime.UtcNow;
            _repoContext.SaveChanges();
        }
    }
}
