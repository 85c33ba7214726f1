/*
 * Base manager for graph templates, with an extra listing filtered by login id.
 */
using System.Collections.Generic;
using Entities;

namespace Business.Interfaces
{
    public interface IGraphTemplateManager : IBaseManager<GraphTemplate>
    {
        IEnumerable<GraphTemplate> GetAll(int loginId);
    }
}
