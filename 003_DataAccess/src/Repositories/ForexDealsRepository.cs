/*
 * Implements the deal repository directly over the context's Deals set without BaseRepository.
 * Every write method saves straight away.
 */
namespace DataAccess.Repositories {
    using DataAccess.Repositories.Contexts;
    using DataAccess.Repositories.Interfaces;
    using Entities;
    using Microsoft.EntityFrameworkCore;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ForexDealRepository : IForexDealRepository {
        private readonly BelderexContext _repoContext;
        public ForexDealRepository(BelderexContext repoContext) {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Inserts the deal as given. CreatedAt is not stamped here.
        /// </summary>
        public void Add(ForexDeal deal) {
            _repoContext.Deals.Add(deal);
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Soft delete that sets IsDeleted and DeletedAt but not UpdatedAt. dbEntity must be
        /// tracked for the change to be saved.
        /// </summary>
        public void Delete(ForexDeal dbEntity) {
            dbEntity.IsDeleted = true;
            dbEntity.DeletedAt = DateTime.UtcNow;
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Get and GetAll do not filter on IsDeleted.
        /// </summary>
        public ForexDeal Get(int id) {
            return _repoContext.Deals.FirstOrDefault(e => e.Id == id);
        }

        public IEnumerable<ForexDeal> GetAll() {
            return _repoContext.Deals.ToList();
        }

        /// <summary>
        /// Copies every deal field and stamps UpdatedAt itself, because there is no base Update to
        /// do it. A new deal field needs a line here or edits to it are dropped.
        /// </summary>
        public void Update(ForexDeal dbEntity, ForexDeal entity) {
            dbEntity.ForexLoginId = entity.ForexLoginId;
            dbEntity.Ticket = entity.Ticket;
            dbEntity.DealTypeId = entity.DealTypeId;
            dbEntity.OrderNumber = entity.OrderNumber;
            dbEntity.DealEntryId = entity.DealEntryId;
            dbEntity.DealMagicNumber = entity.DealMagicNumber;
            dbEntity.DealVolume = entity.DealVolume;
            dbEntity.DealPrice = entity.DealPrice;
            dbEntity.Commission = entity.Commission;
            dbEntity.DealSwap = entity.DealSwap;
            dbEntity.DealProfit = entity.DealProfit;
            dbEntity.Comment = entity.Comment;
            dbEntity.DealReasonId = entity.DealReasonId;
            dbEntity.UpdatedAt = DateTime.UtcNow;

            _repoContext.SaveChanges();
        }
    }
}
