/*
 * Keeps one access token per server. It finds a token by server id, refreshes the token fields on
 * update, and deletes a token by removing it from the set.
 */
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class VpsTokenRepository : BaseRepository<VpsToken>, IVpsTokenRepository
    {
        private readonly DbSet<VpsToken> vpsTokens;
        public VpsTokenRepository(BelderexContext repoContext) : base(repoContext, repoContext.VpsTokens)
        {
            vpsTokens = repoContext.VpsTokens;
        }

        /// <summary>
        /// Gives null when no token exists for the server.
        /// </summary>
        public VpsToken GetByServerId(int serverId) => vpsTokens.FirstOrDefault(token => token.ServerId == serverId);

        public override void Update(VpsToken dbEntity, VpsToken entity)
        {
            dbEntity.AccessToken = entity.AccessToken;
            dbEntity.IssuedAt = entity.IssuedAt;
            dbEntity.ExpiresAt = entity.ExpiresAt;

            base.Update(dbEntity, entity);
        }

        /// <summary>
        /// Remove only marks the token as deleted in the context, and this method does not call
        /// SaveChanges. The row is removed when the context is next saved.
        /// </summary>
        public override void Delete(VpsToken entity) => vpsTokens.Remove(entity);
    }
}
