/*
 * Template repository; every operation is inherited from IBaseRepository<Template>.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface ITemplateRepository : IBaseRepository<Template>
    {
    }
}
