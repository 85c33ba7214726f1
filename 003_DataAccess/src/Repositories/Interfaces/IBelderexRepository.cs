/*
 * Groups repositories for user answers, countries, roles, security questions, states, titles and
 * user contracts behind one object, together with a single Save method.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IBelderexRepository
    {
        public IUserAnswerRepository UserAnswer { get; }
        public IBaseRepository<Country> Country { get; }
        public IBaseRepository<Role> Role { get; }
        public IBaseRepository<SecurityQuestion> SecurityQuestion { get; }
        public IBaseRepository<State> State { get; }
        public IBaseRepository<Title> Title { get; }
        public IBaseRepository<UserContract> UserContract { get; }

        void Save();
    }
}
