/*
 * Gathers seven repositories for lookup and user tables behind one object. Each property builds
 * its repository on first use and then returns that same instance. Every repository is given the
 * same BelderexContext, so changes tracked through any of them are written by one call to Save.
 */
namespace DataAccess.Repositories {
    using DataAccess.Repositories.Contexts;
    using DataAccess.Repositories.Interfaces;
    using Entities;

    public class BelderexRepository : IBelderexRepository{

        /// <summary>
        /// This is the context shared with every repository built below.
        /// </summary>
        private readonly BelderexContext _repoContext; 

        /// <summary>
        /// Each field stays null until its property is first read.
        /// </summary>
        private IUserAnswerRepository userAnswerRepository;
        private IBaseRepository<Country> countryRepository;
        private IBaseRepository<Role> roleRepository;
        private IBaseRepository<SecurityQuestion> securityQuestionRepository;
        private IBaseRepository<State> stateRepository;
        private IBaseRepository<Title> titleRepository;
        private IBaseRepository<UserContract> userContractRepository;

        public BelderexRepository(BelderexContext context) {
            _repoContext = context;
        }

        /// <summary>
        /// The repository is built on the first read and reused afterwards. The other properties
        /// follow the same pattern.
        /// </summary>
        public IUserAnswerRepository UserAnswer {
            get {
                if(userAnswerRepository == null) {
                    userAnswerRepository = new UserAnswerRepository(_repoContext);
                }

                return userAnswerRepository;
            }
        }

        /// <summary>
        /// CountryRepository implements the interface directly, and its Update throws
        /// NotSupportedException.
        /// </summary>
        public IBaseRepository<Country> Country {
            get {
                if(countryRepository == null) {
                    countryRepository = new CountryRepository(_repoContext);
                }

                return countryRepository;
            }
        }

        public IBaseRepository<Role> Role {
            get {
                if(roleRepository == null) {
                    roleRepository = new RoleRepository(_repoContext);
                }

                return roleRepository;
            }
        }

        public IBaseRepository<SecurityQuestion> SecurityQuestion {
            get {
                if(securityQuestionRepository == null) {
                    securityQuestionRepository = new SecurityQuestionRepository(_repoContext);
                }

                return securityQuestionRepository;
            }
        }

        public IBaseRepository<State> State {
            get {
                if(stateRepository == null) {
                    stateRepository = new StateRepository(_repoContext);
                }

                return stateRepository;
            }
        }

        public IBaseRepository<Title> Title {
            get {
                if(titleRepository == null) {
                    titleRepository = new TitleRepository(_repoContext);
                }

                return titleRepository;
            }
        }

        /// <summary>
        /// Reuses the same context instance as the other properties, as they all do.
        /// </summary>
        public IBaseRepository<UserContract> UserContract{
            get {
                if(userContractRepository == null) {
                    userContractRepository = new UserContractRepository(_repoContext);
                }

                return userContractRepository;
            }
        }

        /// <summary>
        /// Commits whatever the shared context is tracking, including changes made through any
        /// repository above. Many repository methods already save on their own.
        /// </summary>
        public void Save() {
            _repoContext.SaveChanges();
        }
    }
}
