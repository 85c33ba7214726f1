/*
 * Defines the Entity Framework Core context for the application's tables and fills many of them
 * with fixed starting rows through HasData. OnModelCreating passes each entity's seed rows from
 * the Get methods below, and each of those methods builds new objects stamped with DateTime.UtcNow
 * at the moment the model is built. Seed rows refer to one another only by explicit Id numbers.
 * Logins point at role Ids, and profiles at login, title, state and country Ids. Expert advisors
 * and the admin settings row point at symbol, period, expert advisor and script Ids, so these
 * numbers must stay in step across the methods. When the configured provider is SQLite, the
 * finished model is then rewritten so that schema-qualified tables get flat names and varchar(max)
 * columns become TEXT.
 */
using BCrypt.Net;
using Entities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;

namespace DataAccess.Repositories.Contexts
{
    /// <summary>
    /// Derives from DbContext, and each DbSet property below exposes one entity type for queries
    /// and change tracking. By EF Core convention the property name is also the default table name
    /// for an entity that does not configure its own, so renaming a property can rename its table
    /// and require a new migration.
    /// </summary>
    public class BelderexContext : DbContext
    {
        /// <summary>
        /// Seeded with a single row, Id 1, and every seeded UserProfile refers to it through
        /// CountryId.
        /// </summary>
        public DbSet<Country> Countries { get; set; }
        /// <summary>
        /// BankAccount, CreditCard, StripeCustomer and Transaction get no seed rows in
        /// OnModelCreating. Their property names are singular, so their default table names are
        /// singular too, unlike plural sets such as Countries or Accounts.
        /// </summary>
        public DbSet<BankAccount> BankAccount { get; set; }
        public DbSet<CreditCard> CreditCard { get; set; }
        public DbSet<StripeCustomer> StripeCustomer { get; set; }
        public DbSet<Transaction> Transaction { get; set; }
        public DbSet<Account> Accounts { get; set; }
        public DbSet<Subscription> Subscription { get; set; }
        /// <summary>
        /// Receives exactly one seed row, Id 1, built by GetStartupSettings.
        /// </summary>
        public DbSet<StartupSettings> StartupSettings { get; set; }
        /// <summary>
        /// Seeded with seven rows, Ids -1 and 1 through 6. Every RoleId used in GetLogins is one of
        /// these.
        /// </summary>
        public DbSet<Role> Roles { get; set; }
        /// <summary>
        /// Seeded with six rows from GetLogins, Ids -1 and 1 through 5. These are the LoginId
        /// values that the answer, profile, contract and graph template seeds point at.
        /// </summary>
        public DbSet<Login> Logins { get; set; }
        /// <summary>
        /// Holds ForexBalance rows under the shorter property name Balance, which is also the
        /// default table name unless the entity sets another.
        /// </summary>
        public DbSet<ForexBalance> Balance { get; set; }
        /// <summary>
        /// Orders, Deals and Positions, like Balance, hold Forex-prefixed entity types under
        /// shorter names, and none of these four sets is seeded here.
        /// </summary>
        public DbSet<ForexOrder> Orders { get; set; }
        public DbSet<ForexDeal> Deals { get; set; }
        public DbSet<ForexPosition> Positions { get; set; }
        /// <summary>
        /// Twelve seeded rows, three for each of logins 1 to 4, each pointing at one of security
        /// questions 1, 2 or 3.
        /// </summary>
        public DbSet<UserAnswer> UserAnswers { get; set; }
        /// <summary>
        /// Seven seeded questions with Ids 1 to 7, of which the seeded answers use only 1 to 3.
        /// </summary>
        public DbSet<SecurityQuestion> SecurityQuestions { get; set; }
        /// <summary>
        /// Fifty seeded rows with Ids 1 to 50 in alphabetical order of the description.
        /// </summary>
        public DbSet<State> States { get; set; }
        /// <summary>
        /// Five seeded titles, Ids 1 to 5; all seeded profiles use Id 1.
        /// </summary>
        public DbSet<Title> Titles { get; set; }
        /// <summary>
        /// One seeded contract, attached to LoginId 3.
        /// </summary>
        public DbSet<UserContract> UserContracts { get; set; }
        /// <summary>
        /// Four seeded profiles, one each for logins 2, 3, 4 and 5.
        /// </summary>
        public DbSet<UserProfile> UserProfiles { get; set; }
        public DbSet<Signal> Signals { get; set; }
        /// <summary>
        /// Two seeded scripts, Ids 1 and 2, which the admin settings row refers to by number.
        /// </summary>
        public DbSet<Script> Scripts { get; set; }
        /// <summary>
        /// Three seeded advisors, Ids 1 to 3, each pointing at a symbol and a period by number.
        /// </summary>
        public DbSet<ExpertAdvisor> ExpertAdvisors { get; set; }
        public DbSet<ForexLogin> ForexLogins { get; set; }
        public DbSet<MT4Server> MT4Servers { get; set; }
        public DbSet<MT4Terminal> MT4Terminals { get; set; }
        /// <summary>
        /// One seeded row, Id 1, built by GetAdminSettings.
        /// </summary>
        public DbSet<AdminSettings> AdminSettings { get; set; }
        public DbSet<VpsToken> VpsTokens { get; set; }
        /// <summary>
        /// Eighty-four seeded symbols with Ids 1 to 84 in alphabetical order.
        /// </summary>
        public DbSet<Symbol> Symbols { get; set; }
        /// <summary>
        /// Twenty-two seeded periods, Ids 1 to 22, with CURRENT first at Id 1.
        /// </summary>
        public DbSet<Period> Periods { get; set; }
        public DbSet<TerminalError> TerminalErrors { get; set; }
        /// <summary>
        /// Holds Template rows and is a separate set from GraphTemplates, which is the one that
        /// receives a seeded default row.
        /// </summary>
        public DbSet<Template> Templates { get; set; }
        public DbSet<AccountEquity> AccountEquities { get; set; }
        /// <summary>
        /// One seeded row, the default template owned by LoginId 1.
        /// </summary>
        public DbSet<GraphTemplate> GraphTemplates { get; set; }
        /// <summary>
        /// Three seeded filename rules, Ids 1 to 3. ReportFormatRoles below gets no seed rows.
        /// </summary>
        public DbSet<ReportFormat> ReportFormats { get; set; }
        public DbSet<ReportFormatRole> ReportFormatRoles { get; set; }
        /// <summary>
        /// One seeded email format, Id 1.
        /// </summary>
        public DbSet<EmailFormat> EmailFormats { get; set; }

        /// <summary>
        /// The options decide which database provider the context uses. OnModelCreating reads that
        /// choice through Database.IsSqlite, so one class serves SQLite and the other providers.
        /// </summary>
        public BelderexContext(DbContextOptions<BelderexContext> options) : base(options) { }

        /// <summary>
        /// Runs when EF Core builds the model for this context type: it registers seed data first
        /// and then, for SQLite only, rewrites table names and column types. The rewrite loop walks
        /// the entity types present when it runs. Any configuration that adds entities, schemas or
        /// column types must come before that loop, or it will escape the rewrite.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // HasData needs an explicit primary key on every row and takes related rows as plain
            // Id values rather than navigation objects. The order of these calls does not set
            // insert order, because EF Core orders seed inserts by foreign key dependencies.
            modelBuilder.Entity<Role>().HasData(GetRoles());
            // Logins use RoleId -1, 1, 4, 5 and 6, all present in GetRoles. Changing a role Id
            // means changing the matching RoleId values as well.
            modelBuilder.Entity<Login>().HasData(GetLogins());
            modelBuilder.Entity<Country>().HasData(GetCountries());
            modelBuilder.Entity<Title>().HasData(GetTitles());
            // The only contract row refers to LoginId 3, the guru login in GetLogins.
            modelBuilder.Entity<UserContract>().HasData(GetUserContracts());
            modelBuilder.Entity<SecurityQuestion>().HasData(GetSecurityQuestions());
            modelBuilder.Entity<State>().HasData(GetStates());
            // Profiles refer to logins 2 to 5, title 1, state 1 and country 1, so those seed rows
            // must keep these Ids.
            modelBuilder.Entity<UserProfile>().HasData(GetUserProfiles());
            // Answers refer to logins 1 to 4 and to questions 1 to 3, all seeded above.
            modelBuilder.Entity<UserAnswer>().HasData(GetUserAnswers());
            // HasData also takes a single object, which is how the one StartupSettings row and the
            // one AdminSettings row are passed.
            modelBuilder.Entity<StartupSettings>().HasData(GetStartupSettings());
            // Every advisor carries DefaultSymbol 38 and DefaultPeriod 1, the Ids of EURUSD in
            // GetSymbols and CURRENT in GetPeriods.
            modelBuilder.Entity<ExpertAdvisor>().HasData(GetExpertAdvisors());
            // The settings row uses ExpertAdvisorId 1, PublisherId 2, SubscriberId 3 and script
            // Ids 1 and 2. Each of these numbers must match a row seeded elsewhere in this class.
            modelBuilder.Entity<AdminSettings>().HasData(GetAdminSettings());
            modelBuilder.Entity<Script>().HasData(GetScripts());
            // Period and Symbol rows set only an Id and a value string.
            modelBuilder.Entity<Period>().HasData(GetPeriods());
            modelBuilder.Entity<Symbol>().HasData(GetSymbols());
            // Report formats hold regular expressions as strings; nothing in this class checks
            // them, so a malformed pattern is stored as written.
            modelBuilder.Entity<ReportFormat>().HasData(GetReportFormats());
            modelBuilder.Entity<EmailFormat>().HasData(GetEmailFormats());
            // The template refers to LoginId 1, the vps_api login.
            modelBuilder.Entity<GraphTemplate>().HasData(GetGraphTemplates());

            // SQLite has no schemas: BELDEREX.Login and FOREX.Login would become one table, so
            // each schema-qualified table is named SCHEMA_Table there.
            if (Database.IsSqlite())
            {
                // Visits every entity type in the model at this point, including those registered
                // through the DbSet properties, so a table gets renamed whether or not it has seed
                // data.
                foreach (var entityType in modelBuilder.Model.GetEntityTypes())
                {
                    // GetSchema gives null when no schema applies to the entity, and such tables
                    // keep their plain names.
                    var schema = entityType.GetSchema();
                    if (schema != null)
                    {
                        // GetTableName is read before the schema is cleared, so it still gives the
                        // unprefixed name. An entity whose table is Orders in a schema therefore
                        // ends up as that schema's name, an underscore, then Orders.
                        entityType.SetTableName(schema + "_" + entityType.GetTableName());
                        // Once the schema is cleared, the prefixed name alone keeps tables that
                        // share a name in different schemas apart.
                        entityType.SetSchema(null);
                    }
                    // Column types are checked on every entity type, not only on those that had a
                    // schema.
                    foreach (var property in entityType.GetProperties())
                    {
                        // An exact, case-sensitive string comparison, so only columns configured
                        // as varchar(max) in exactly this spelling are changed. VARCHAR(MAX) or
                        // nvarchar(max) would be left as they are.
                        if (property.GetColumnType() == "varchar(max)")
                        {
                            // TEXT is SQLite's own string storage type and has no declared length.
                            property.SetColumnType("TEXT");
                        }
                    }
                }
            }
        }

        //Function that add startup values

        public StartupSettings GetStartupSettings()
        {
            // Public, unlike most of the seed builders, and each call returns a fresh object whose
            // CreatedAt is the time of that call. ProductionMode starts false, and
            // SubscriptionAmount is the decimal 10.
            return new StartupSettings
            {
                Id = 1,
                ProductionMode = false, //default to development
                StripePublishableKey = "<STRIPE_PUBLISHABLE_KEY>",
                StripeSecretKey = "<STRIPE_SECRET_KEY>",
                StripeOAuthToken = "SOME_TOKEN_THATS_UNIQUE_BUT_NOT_PRIVATE",
                StripeClientId = "<STRIPE_CLIENT_ID>",
                PlaidEndpoint = "https://sandbox.plaid.com",
                PlaidClientId = "<PLAID_CLIENT_ID>",
                PlaidPublicKey = "<PLAID_PUBLIC_KEY>",
                PlaidSecret = "<PLAID_SECRET>",
                SubscriptionPlanId = "<STRIPE_SUBSCRIPTION_PLAN_ID>",
                SubscriptionAmount = 10M,
                CreatedAt = DateTime.UtcNow,
                IsDeleted = false
            };
        }

        /// <summary>
        /// Builds the six seed logins with Ids -1 and 1 to 5. Their RoleId values tie each login to
        /// a row from GetRoles.
        /// </summary>
        private IEnumerable<Login> GetLogins()
        {
            // Each HashPassword call generates its own random salt, so equal input still gives a
            // different hash per row and per model build. A password check must therefore use
            // BCrypt verification, not a string comparison.
            return new List<Login>()
            {
                new Login
                {
                    // A negative Id is still a valid HasData key, since only the type's default
                    // value, 0 for an int, is refused. Unlike the rows below, this row's Password
                    // is stored exactly as written and does not come from HashPassword.
                    Id = -1,
                    Username = "the_system_api",
                    Password = "THIS_ACCOUNT_SHOULD_NOT_BE_ALLOWED_TO_LOGIN",
                    Email = "the_system_api@localhost.com",
                    RoleId = -1,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Login
                {
                    Id = 1,
                    Username = "vps_api",
                    Password = BCrypt.Net.BCrypt.HashPassword("<DEFAULT_PASSWORD>"), //password hashing
                    Email = string.Empty,
                    RoleId = 1,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Login
                {
                    Id = 2,
                    Username = "administrator",
                    Password = BCrypt.Net.BCrypt.HashPassword("<DEFAULT_PASSWORD>"),
                    Email = "administrator@localhost.com",
                    RoleId = 4,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Login
                {
                    Id = 3,
                    Username = "guru",
                    Password = BCrypt.Net.BCrypt.HashPassword("<DEFAULT_PASSWORD>"),
                    Email = "guru@localhost.com",
                    RoleId = 5,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Login
                {
                    Id = 4,
                    Username = "developer",
                    Password = BCrypt.Net.BCrypt.HashPassword("<DEFAULT_PASSWORD>"),
                    Email = "dev@localhost.com",
                    RoleId = 6,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Login
                {
                    Id = 5,
                    Username = "trader",
                    Password = BCrypt.Net.BCrypt.HashPassword("<DEFAULT_PASSWORD>"),
                    Email = "trader@localhost.com",
                    RoleId = 1,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                }
            };
        }

        //Function that add role values

        private IEnumerable<Role> GetRoles()
        {
            // Seven roles. Among seeded logins, RoleId 1 goes to vps_api and trader, 4 to
            // administrator, 5 to guru, 6 to developer and -1 to the -1 login, while roles 2 and 3
            // have no seeded login.
            return new List<Role>()
            {
                new Role
                {
                    // Matches RoleId -1 on the first login in GetLogins, and role Ids must stay
                    // unique within this list.
                    Id = -1,
                    Description = "SYSTEM_API",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Role
                {
                    Id = 1,
                    Description = "Basic Trader",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Role
                {
                    Id = 2,
                    Description = "Advanced Trader",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Role
                {
                    Id = 3,
                    Description = "Expert Trader",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Role
                {
                    Id = 4,
                    Description = "Administrator",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Role
                {
                    Id =5,
                    Description = "Guru",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Role
                {
                    Id=6,
                    Description = "Developer",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                }
            };
        }

        //Function that add country values

        private IEnumerable<Country> GetCountries()
        {
            // A single country, the one every seeded profile points at.
            return new List<Country>()
            {
                new Country
                {
                    // Id 1 is the CountryId of all four profiles in GetUserProfiles.
                    Id=1,
                    Description = "United States",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                }
            };
        }

        //Function that add title values

        private IEnumerable<Title> GetTitles()
        {
            // Five titles with Ids 1 to 5, ordered as listed.
            return new List<Title>()
            {
                new Title
                {
                    // Id 1 is the TitleId used by all four seeded profiles.
                    Id=1,
                    Description = "Mr.",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Title
                {
                    Id=2,
                    Description = "Mrs.",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Title
                {
                    Id=3,
                    Description = "Miss.",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Title
                {
                    Id=4,
                    Description = "Ms.",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new Title
                {
                    Id=5,
                    Description = "Dr.",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                }
            };
        }

        //Function that add contract values

        private IEnumerable<UserContract> GetUserContracts()
        {
            // One contract, owned by LoginId 3, which GetLogins seeds as guru with role 5.
            return new List<UserContract>()
            {
                new UserContract
                {
                    // ContractType, LeaseFrequency and SellType are plain strings with no
                    // constraint in this class, so any code comparing them needs these exact
                    // spellings.
                    Id= 1,
                    LoginId = 3,
                    ReportUrl = "report",
                    DemoUrl = "demo",
                    ContractType = "Rent",
                    LeaseFrequency = "Weekly",
                    SellType = "Both",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted =false
                },
            };
        }

        /// <summary>
        /// Three filename rules, each active. The verbatim strings keep backslashes as regex
        /// escapes rather than C# escapes.
        /// </summary>
        private IEnumerable<ReportFormat> GetReportFormats()
        {
            // Rows pair a display label in FilenameFormat with the pattern in RegexRule, and only
            // the pattern is meant for matching.
            return new List<ReportFormat>()
            {
                new ReportFormat
                {
                    // The class allows letters, digits, whitespace, underscore, backslash, dot,
                    // hyphen, parentheses and colon, repeated one or more times before the pdf
                    // group at the end. For example, Monthly Report (1).pdf matches in full. In
                    // the second rule the four year digits allow 2000 to 2029, and the month and
                    // day pairs allow first digits 0 to 1 and 0 to 3. In the third, x.docx fails
                    // with .doc because $ finds a leftover x, so the engine retries with .docx and
                    // matches.
                    Id = 1,
                    FilenameFormat = "PDF Files",
                    RegexRule = @"([a-zA-Z0-9\s_\\.\-\(\):])+(.pdf)$",
                    Active = true,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new ReportFormat
                {
                    Id = 2,
                    FilenameFormat = "Report Monthly",
                    RegexRule = @"Report-Monthly-[2][0][0-2][0-9]-[0-1][0-9]-[0-3][0-9](.htm|.html)$",
                    Active = true,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new ReportFormat
                {
                    Id = 3,
                    FilenameFormat = "Word Documents",
                    RegexRule = @"([a-zA-Z0-9\s_\\.\-\(\):])+(.doc|.docx)$",
                    Active = true,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                }
            };
        }

        //Function that add question values

        private IEnumerable<SecurityQuestion> GetSecurityQuestions()
        {
            // Seven questions; the seeded answers use only the first three.
            return new List<SecurityQuestion>()
            {
                new SecurityQuestion
                {
                    // Ids 1 to 7 follow list order, so a new question takes Id 8.
                    Id=1,
                    Description = "What is the make/model of your first car?",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new SecurityQuestion
                {
                    Id=2,
                    Description = "What was the name of your first pet?",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new SecurityQuestion
                {
                    Id=3,
                    Description = "What is the name of your elementary school?",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new SecurityQuestion
                {
                    Id=4,
                    Description = "City in which were you born?",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new SecurityQuestion
                {
                    Id=5,
                    Description = "What is your mother maiden name?",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new SecurityQuestion
                {
                    Id=6,
                    Description = "Name of your favorite band or singer?",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new SecurityQuestion
                {
                    Id=7,
                    Description = "What is the name of your best friend in high school?",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                }
            };
        }

        /// <summary>
        /// Three answers each for logins 1 to 4, always on questions 1, 2 and 3. Answer text is
        /// stored as given, with no HashPassword call as used for passwords.
        /// </summary>
        private IEnumerable<UserAnswer> GetUserAnswers()
        {
            return new List<UserAnswer>()
            {
                new UserAnswer
                {
                    // Ids run 1 to 12 in list order, grouped by login in blocks of three: 1 to 3,
                    // 4 to 6, 7 to 9 and 10 to 12. A new answer takes the next unused Id, 13.
                    Id = 1, //This guys starts from one
                    LoginId = 1,
                    SecurityQuestionId = 1,
                    Answer = "ad",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserAnswer
                {
                    Id = 2,
                    LoginId = 1,
                    SecurityQuestionId = 2,
                    Answer = "ad",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserAnswer
                {
                    Id = 3,
                    LoginId = 1,
                    SecurityQuestionId = 3,
                    Answer = "gu",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserAnswer
                {
                    Id = 4,
                    LoginId = 2,
                    SecurityQuestionId = 1,
                    Answer = "gu",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserAnswer
                {
                    Id=5,
                    LoginId = 2,
                    SecurityQuestionId = 2,
                    Answer = "gu",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserAnswer
                {
                    Id=6,
                    LoginId = 2,
                    SecurityQuestionId = 3,
                    Answer = "gu",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserAnswer
                {
                    Id=7,
                    LoginId = 3,
                    SecurityQuestionId = 1,
                    Answer = "dev",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserAnswer
                {
                    Id=8,
                    LoginId = 3,
                    SecurityQuestionId = 2,
                    Answer = "dev",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserAnswer
                {
                    Id=9,
                    LoginId = 3,
                    SecurityQuestionId = 3,
                    Answer = "dev",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserAnswer
                {
                    Id=10,
                    LoginId = 4,
                    SecurityQuestionId = 1,
                    Answer = "tr",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserAnswer
                {
                    Id=11,
                    LoginId = 4,
                    SecurityQuestionId = 2,
                    Answer = "tr",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserAnswer
                {
                    Id=12,
                    LoginId = 4,
                    SecurityQuestionId = 3,
                    Answer = "tr",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
            };
        }

        /// <summary>
        /// A single email format supplying the default subject and message text.
        /// </summary>
        private IEnumerable<EmailFormat> GetEmailFormats()
        {
            return new List<EmailFormat>()
            {
                new EmailFormat
                {
                    // The only row, so anything looking up email format Id 1 finds this subject
                    // and message.
                    Id=1,
                    Subject = "BeldeRex Chart Sharing",
                    Message = "Chart shared from BeldeRex.com",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                }
            };
        }
        /// <summary>
        /// One default chart template owned by LoginId 1, the vps_api login. VisitedTime and
        /// CreatedAt both take the moment the model is built.
        /// </summary>
        private IEnumerable<GraphTemplate> GetGraphTemplates()
        {
            return new List<GraphTemplate>()
            {
                new GraphTemplate
                {
                    // Colours are stored as plain names, and the graph style and time frame are
                    // stored as code strings read elsewhere. YAxisMargin 5, VolumeViewPercentage
                    // 15 and DataPointsOnScreen 16 are plain numbers with no unit given here.
                    Id = 1,
                    VisitedTime = DateTime.UtcNow,
                    LoginId = 1,
                    TemplateName = "Default Template",
                    TimeIntTool = true,
                    MovingAverageTool = true,
                    VolumeTool = true,
                    CrosshairTool = true,
                    GraphStyleTool = true,
                    FindDateTool = true,
                    MovingAverageInd = true,
                    MovingAverageColor = "orange",
                    MovingAverageOption = "close",
                    VolumeInd = true,
                    VolumeColor = "orange",
                    CrosshairInd = true,
                    GraphStyleGS = "candlestick",
                    TimeFrameGS = "h4s",
                    TitleColor = "black",
                    LabelColor = "black",
                    BullColor = "green",
                    BearColor = "red",
                    BarColor = "green",
                    LineColor = "green",
                    ForegroundColor = "black",
                    BackgroundColor = "white",
                    YAxisMargin = 5,
                    VolumeViewPercentage = 15,
                    DataPointsOnScreen = 16,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                }
            };
        }
        //Function that add profile values

        private IEnumerable<UserProfile> GetUserProfiles()
        {
            // Four profiles for logins 2 to 5. Logins -1 and 1 get no profile.
            return new List<UserProfile>()
            {
                new UserProfile
                {
                    // DateOfBirth is set to the build time like CreatedAt, and the contact and
                    // address fields hold N/A rather than null or an empty string.
                    Id=1,
                    LoginId = 2,
                    TitleId = 1,
                    FirstName = "BeldeRex",
                    LastName = "Administrator",
                    DateOfBirth = DateTime.UtcNow,
                    Phone = "N/A",
                    AddressLine1 = "N/A",
                    AddressLine2 = "N/A",
                    City = "N/A",
                    StateId = 1,
                    CountryId = 1,
                    ZipCode = "N/A",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserProfile
                {
                    Id=2,
                    LoginId = 3,
                    TitleId = 1,
                    FirstName = "BeldeRex",
                    LastName = "Guru",
                    DateOfBirth = DateTime.UtcNow,
                    Phone = "N/A",
                    AddressLine1 = "N/A",
                    AddressLine2 = "N/A",
                    City = "N/A",
                    StateId = 1,
                    CountryId = 1,
                    ZipCode = "N/A",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserProfile
                {
                    Id=3,
                    LoginId = 4,
                    TitleId = 1,
                    FirstName = "BeldeRex",
                    LastName = "Developer",
                    DateOfBirth = DateTime.UtcNow,
                    Phone = "N/A",
                    AddressLine1 = "N/A",
                    AddressLine2 = "N/A",
                    City = "N/A",
                    StateId = 1,
                    CountryId = 1,
                    ZipCode = "N/A",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new UserProfile
                {
                    Id=4,
                    LoginId = 5,
                    TitleId = 1,
                    FirstName = "BeldeRex",
                    LastName = "Trader",
                    DateOfBirth = DateTime.UtcNow,
                    Phone = "N/A",
                    AddressLine1 = "N/A",
                    AddressLine2 = "N/A",
                    City = "N/A",
                    StateId = 1,
                    CountryId = 1,
                    ZipCode = "N/A",
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                }
            };
        }

        /// <summary>
        /// Twenty-two period codes with Ids 1 to 22, listed with CURRENT first.
        /// </summary>
        private IEnumerable<Period> GetPeriods()
        {
            return new List<Period>()
            {
                new Period
                {
                    // Id 1, CURRENT, is the DefaultPeriod of every advisor in GetExpertAdvisors,
                    // so it must keep this Id.
                    Id = 1,
                    PeriodValue = "CURRENT"
                },
                new Period
                {
                    Id = 2,
                    PeriodValue = "M1"
                },
                new Period
                {
                    Id = 3,
                    PeriodValue = "M2"
                },
                new Period
                {
                    Id = 4,
                    PeriodValue = "M3"
                },
                new Period
                {
                    Id = 5,
                    PeriodValue = "M4"
                },
                new Period
                {
                    Id = 6,
                    PeriodValue = "M5"
                },
                new Period
                {
                    Id = 7,
                    PeriodValue = "M6"
                },
                new Period
                {
                    Id = 8,
                    PeriodValue = "M10"
                },
                new Period
                {
                    Id = 9,
                    PeriodValue = "M12"
                },
                new Period
                {
                    Id = 10,
                    PeriodValue = "M15"
                },
                new Period
                {
                    Id = 11,
                    PeriodValue = "M20"
                },
                new Period
                {
                    Id = 12,
                    PeriodValue = "M30"
                },
                new Period
                {
                    Id = 13,
                    PeriodValue = "H1"
                },
                new Period
                {
                    Id = 14,
                    PeriodValue = "H2"
                },
                new Period
                {
                    Id = 15,
                    PeriodValue = "H3"
                },
                new Period
                {
                    Id = 16,
                    PeriodValue = "H4"
                },
                new Period
                {
                    Id = 17,
                    PeriodValue = "H6"
                },
                new Period
                {
                    Id = 18,
                    PeriodValue = "H8"
                },
                new Period
                {
                    Id = 19,
                    PeriodValue = "H12"
                },
                new Period
                {
                    Id = 20,
                    PeriodValue = "D1"
                },
                new Period
                {
                    Id = 21,
                    PeriodValue = "W1"
                },
                new Period
                {
                    Id = 22,
                    PeriodValue = "MN1"
                }
            };
        }

        /// <summary>
        /// Eighty-four currency pair codes, alphabetical, with Ids following list order.
        /// </summary>
        private IEnumerable<Symbol> GetSymbols()
        {
            return new List<Symbol>()
            {
                new Symbol
                {
                    // Ids count up from 1 in list order, which puts EURUSD at 38. Inserting a new
                    // pair in alphabetical place and renumbering would shift EURUSD and change
                    // what DefaultSymbol 38 in GetExpertAdvisors points at, while appending at Id
                    // 85 leaves it untouched.
                    Id = 1,
                    SymbolValue = "AUDCAD"
                },
                new Symbol
                {
                    Id = 2,
                    SymbolValue = "AUDCHF"
                },
                new Symbol
                {
                    Id = 3,
                    SymbolValue = "AUDCNH"
                },
                new Symbol
                {
                    Id = 4,
                    SymbolValue = "AUDJPY"
                },
                new Symbol
                {
                    Id = 5,
                    SymbolValue = "AUDNOK"
                },
                new Symbol
                {
                    Id = 6,
                    SymbolValue = "AUDNZD"
                },
                new Symbol
                {
                    Id = 7,
                    SymbolValue = "AUDPLN"
                },
                new Symbol
                {
                    Id = 8,
                    SymbolValue = "AUDSGD"
                },
                new Symbol
                {
                    Id = 9,
                    SymbolValue = "AUDUSD"
                },
                new Symbol
                {
                    Id = 10,
                    SymbolValue = "CADCHF"
                },
                new Symbol
                {
                    Id = 11,
                    SymbolValue = "CADJPY"
                },
                new Symbol
                {
                    Id = 12,
                    SymbolValue = "CADNOK"
                },
                new Symbol
                {
                    Id = 13,
                    SymbolValue = "CADPLN"
                },
                new Symbol
                {
                    Id = 14,
                    SymbolValue = "CHFHUF"
                },
                new Symbol
                {
                    Id = 15,
                    SymbolValue = "CHFJPY"
                },
                new Symbol
                {
                    Id = 16,
                    SymbolValue = "CHFNOK"
                },
                new Symbol
                {
                    Id = 17,
                    SymbolValue = "CHFPLN"
                },
                new Symbol
                {
                    Id = 18,
                    SymbolValue = "CNHJPY"
                },
                new Symbol
                {
                    Id = 19,
                    SymbolValue = "EURAUD"
                },
                new Symbol
                {
                    Id = 20,
                    SymbolValue = "EURCAD"
                },
                new Symbol
                {
                    Id = 21,
                    SymbolValue = "EURCHF"
                },
                new Symbol
                {
                    Id = 22,
                    SymbolValue = "EURCNH"
                },
                new Symbol
                {
                    Id = 23,
                    SymbolValue = "EURCZK"
                },
                new Symbol
                {
                    Id = 24,
                    SymbolValue = "EURDKK"
                },
                new Symbol
                {
                    Id = 25,
                    SymbolValue = "EURGBP"
                },
                new Symbol
                {
                    Id = 26,
                    SymbolValue = "EURHKD"
                },
                new Symbol
                {
                    Id = 27,
                    SymbolValue = "EURHUF"
                },
                new Symbol
                {
                    Id = 28,
                    SymbolValue = "EURJPY"
                },
                new Symbol
                {
                    Id = 29,
                    SymbolValue = "EURMXN"
                },
                new Symbol
                {
                    Id = 30,
                    SymbolValue = "EURNOK"
                },
                new Symbol
                {
                    Id = 31,
                    SymbolValue = "EURNZD"
                },
                new Symbol
                {
                    Id = 32,
                    SymbolValue = "EURPLN"
                },
                new Symbol
                {
                    Id = 33,
                    SymbolValue = "EURRON"
                },
                new Symbol
                {
                    Id = 34,
                    SymbolValue = "EURRUB"
                },
                new Symbol
                {
                    Id = 35,
                    SymbolValue = "EURSEK"
                },
                new Symbol
                {
                    Id = 36,
                    SymbolValue = "EURSGD"
                },
                new Symbol
                {
                    Id = 37,
                    SymbolValue = "EURTRY"
                },
                new Symbol
                {
                    Id = 38,
                    SymbolValue = "EURUSD"
                },
                new Symbol
                {
                    Id = 39,
                    SymbolValue = "EURZAR"
                },
                new Symbol
                {
                    Id = 40,
                    SymbolValue = "GBPAUD"
                },
                new Symbol
                {
                    Id = 41,
                    SymbolValue = "GBPCAD"
                },
                new Symbol
                {
                    Id = 42,
                    SymbolValue = "GBPCHF"
                },
                new Symbol
                {
                    Id = 43,
                    SymbolValue = "GBPDKK"
                },
                new Symbol
                {
                    Id = 44,
                    SymbolValue = "GBPHKD"
                },
                new Symbol
                {
                    Id = 45,
                    SymbolValue = "GBPJPY"
                },
                new Symbol
                {
                    Id = 46,
                    SymbolValue = "GBPMXN"
                },
                new Symbol
                {
                    Id = 47,
                    SymbolValue = "GBPNOK"
                },
                new Symbol
                {
                    Id = 48,
                    SymbolValue = "GBPNZD"
                },
                new Symbol
                {
                    Id = 49,
                    SymbolValue = "GBPPLN"
                },
                new Symbol
                {
                    Id = 50,
                    SymbolValue = "GBPSEK"
                },
                new Symbol
                {
                    Id = 51,
                    SymbolValue = "GBPSGD"
                },
                new Symbol
                {
                    Id = 52,
                    SymbolValue = "GBPUSD"
                },
                new Symbol
                {
                    Id = 53,
                    SymbolValue = "GBPZAR"
                },
                new Symbol
                {
                    Id = 54,
                    SymbolValue = "HKDJPY"
                },
                new Symbol
                {
                    Id = 55,
                    SymbolValue = "NOKDKK"
                },
                new Symbol
                {
                    Id = 56,
                    SymbolValue = "NOKJPY"
                },
                new Symbol
                {
                    Id = 57,
                    SymbolValue = "NOKSEK"
                },
                new Symbol
                {
                    Id = 58,
                    SymbolValue = "NZDCAD"
                },
                new Symbol
                {
                    Id = 59,
                    SymbolValue = "NZDCHF"
                },
                new Symbol
                {
                    Id = 60,
                    SymbolValue = "NZDJPY"
                },
                new Symbol
                {
                    Id = 61,
                    SymbolValue = "NZDUSD"
                },
                new Symbol
                {
                    Id = 62,
                    SymbolValue = "SGDHKD"
                },
                new Symbol
                {
                    Id = 63,
                    SymbolValue = "SGDJPY"
                },
                new Symbol
                {
                    Id = 64,
                    SymbolValue = "TRYJPY"
                },
                new Symbol
                {
                    Id = 65,
                    SymbolValue = "USDCAD"
                },
                new Symbol
                {
                    Id = 66,
                    SymbolValue = "USDCHF"
                },
                new Symbol
                {
                    Id = 67,
                    SymbolValue = "USDCNH"
                },
                new Symbol
                {
                    Id = 68,
                    SymbolValue = "USDCZK"
                },
                new Symbol
                {
                    Id = 69,
                    SymbolValue = "USDDKK"
                },
                new Symbol
                {
                    Id = 70,
                    SymbolValue = "USDHKD"
                },
                new Symbol
                {
                    Id = 71,
                    SymbolValue = "USDHUF"
                },
                new Symbol
                {
                    Id = 72,
                    SymbolValue = "USDILS"
                },
                new Symbol
                {
                    Id = 73,
                    SymbolValue = "USDJPY"
                },
                new Symbol
                {
                    Id = 74,
                    SymbolValue = "USDMXN"
                },
                new Symbol
                {
                    Id = 75,
                    SymbolValue = "USDNOK"
                },
                new Symbol
                {
                    Id = 76,
                    SymbolValue = "USDPLN"
                },
                new Symbol
                {
                    Id = 77,
                    SymbolValue = "USDRON"
                },
                new Symbol
                {
                    Id = 78,
                    SymbolValue = "USDRUB"
                },
                new Symbol
                {
                    Id = 79,
                    SymbolValue = "USDSEK"
                },
                new Symbol
                {
                    Id = 80,
                    SymbolValue = "USDSGD"
                },
                new Symbol
                {
                    Id = 81,
                    SymbolValue = "USDTHB"
                },
                new Symbol
                {
                    Id = 82,
                    SymbolValue = "USDTRY"
                },
                new Symbol
                {
                    Id = 83,
                    SymbolValue = "USDZAR"
                },
                new Symbol
                {
                    Id = 84,
                    SymbolValue = "ZARJPY"
                }
            };
        }

        //Function that add state values

        private IEnumerable<State> GetStates()
        {
            // Fifty states, alphabetical, that carry no country reference of their own. The
            // profile seeds pair StateId 1 with CountryId 1 themselves.
            return new List<State>()
            {
                new State
                {
                    // Id 1 is the StateId of every seeded profile.
                    Id=1,
                    Description = "Alabama"
                },
                new State
                {
                    Id=2,
                    Description = "Alaska"
                },
                new State
                {
                    Id=3,
                    Description = "Arizona"
                },
                new State
                {
                    Id=4,
                    Description = "Arkansas"
                },
                new State
                {
                    Id=5,
                    Description = "California"
                },
                new State
                {
                    Id=6,
                    Description = "Colorado"
                },
                new State
                {
                    Id=7,
                    Description = "Connecticut"
                },
                new State
                {
                    Id=8,
                    Description = "Delaware"
                },
                new State
                {
                    Id=9,
                    Description = "Florida"
                },
                new State
                {
                    Id=10,
                    Description = "Georgia"
                },
                new State
                {
                    Id=11,
                    Description = "Hawaii"
                },
                new State
                {
                    Id=12,
                    Description = "Idaho"
                },
                new State
                {
                    Id=13,
                    Description = "Illinois"
                },
                new State
                {
                    Id=14,
                    Description = "Indiana"
                },
                new State
                {
                    Id=15,
                    Description = "Iowa"
                },
                new State
                {
                    Id=16,
                    Description = "Kansas"
                },
                new State
                {
                    Id=17,
                    Description = "Kentucky"
                },
                new State
                {
                    Id=18,
                    Description = "Louisiana"
                },
                new State
                {
                    Id=19,
                    Description = "Maine"
                },
                new State
                {
                    Id=20,
                    Description = "Maryland"
                },
                new State
                {
                    Id=21,
                    Description = "Massachusetts"
                },
                new State
                {
                    Id=22,
                    Description = "Michigan"
                },
                new State
                {
                    Id=23,
                    Description = "Minnesota"
                },
                new State
                {
                    Id=24,
                    Description = "Mississippi"
                },
                new State
                {
                    Id=25,
                    Description = "Missouri"
                },
                new State
                {
                    Id=26,
                    Description = "Montana"
                },
                new State
                {
                    Id=27,
                    Description = "Nebraska"
                },
                new State
                {
                    Id=28,
                    Description = "Nevada"
                },
                new State
                {
                    Id=29,
                    Description = "New Hampshire"
                },
                new State
                {
                    Id=30,
                    Description = "New Jersey"
                },
                new State
                {
                    Id=31,
                    Description = "New Mexico"
                },
                new State
                {
                    Id=32,
                    Description = "New York"
                },
                new State
                {
                    Id=33,
                    Description = "North Carolina"
                },
                new State
                {
                    Id=34,
                    Description = "North Dakota"
                },
                new State
                {
                    Id=35,
                    Description = "Ohio"
                },
                new State
                {
                    Id=36,
                    Description = "Oklahoma"
                },
                new State
                {
                    Id=37,
                    Description = "Oregon"
                },
                new State
                {
                    Id=38,
                    Description = "Pennsylvania"
                },
                new State
                {
                    Id=39,
                    Description = "Rhode Island"
                },
                new State
                {
                    Id=40,
                    Description = "South Carolina"
                },
                new State
                {
                    Id=41,
                    Description = "South Dakota"
                },
                new State
                {
                    Id=42,
                    Description = "Tennessee"
                },
                new State
                {
                    Id=43,
                    Description = "Texas"
                },
                new State
                {
                    Id=44,
                    Description = "Utah"
                },
                new State
                {
                    Id=45,
                    Description = "Vermont"
                },
                new State
                {
                    Id=46,
                    Description = "Virginia"
                },
                new State
                {
                    Id=47,
                    Description = "Washington"
                },
                new State
                {
                    Id=48,
                    Description = "West Virginia"
                },
                new State
                {
                    Id=49,
                    Description = "Wisconsin"
                },
                new State
                {
                    Id=50,
                    Description = "Wyoming"
                }
            };
        }

        /// <summary>
        /// Three advisors, all enabled, each with DefaultSymbol 38 and DefaultPeriod 1.
        /// </summary>
        private IEnumerable<ExpertAdvisor> GetExpertAdvisors()
        {
            return new List<ExpertAdvisor>()
            {
                new ExpertAdvisor
                {
                    // Id 1 is the advisor that GetAdminSettings selects through ExpertAdvisorId.
                    // Name and ExpertName are separate strings, so changing one does not change
                    // the other.
                    Id = 1,
                    Name = "Syncing Expert Advisor",
                    ExpertName = "SyncExpert",
                    DefaultSymbol = 38, // EURUSD
                    DefaultPeriod = 1, // Current
                    Enabled = true,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new ExpertAdvisor
                {
                    Id = 2,
                    Name = "Master Expert Advisor",
                    ExpertName = "MasterExpert",
                    DefaultSymbol = 38, // EURUSD
                    DefaultPeriod = 1, // Current
                    Enabled = true,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                },
                new ExpertAdvisor
                {
                    Id = 3,
                    Name = "Monkey Expert Advisor",
                    ExpertName = "MonkeyExpert ",
                    DefaultSymbol = 38, // EURUSD
                    DefaultPeriod = 1, // Current
                    Enabled = true,
                    CreatedAt = DateTime.UtcNow,
                    IsDeleted = false
                }
            };
        }

        /// <summary>
        /// Public and returns a fresh single settings row per call. RefreshRate is 10 with no unit
        /// stated here, ThumbnailFile and ReportFile start empty, and DefaultDesktopSessionNumber
        /// starts at 0.
        /// </summary>
        public AdminSettings GetAdminSettings()
        {
            // The Id fields here are plain numbers. Renumbering the advisors, logins or scripts
            // they name means updating these values too.
            return new AdminSettings
            {
                Id = 1,
                ExpertAdvisorId = 1, // SyncExpert
                PublisherId = 2, // administrator
                SubscriberId = 3, // guru
                ValidatorScriptId = 1, // ValidateAccountCredential script
                StarterScriptId = 2, // StartManageTerminalAndSyncExpert script
                RefreshRate = 10,
                ThumbnailFile = string.Empty,
                ReportFile = string.Empty,
                SharedBaseUrl = "http://shared.example/BeldeRex-Shared/",
                SharedFolderDirectory = @"C:\inetpub\ftproot\BeldeRex-FTP\",
                VPSUsername = "belderex-ftp",
                VPSPassword = "<VPS_PASSWORD>",
                DefaultDesktopSessionNumber = 0,
                CreatedAt = DateTime.UtcNow,
                IsDeleted = false
            };
        }

        /// <summary>
        /// Public and returns the two seeded scripts, each with a display ScriptName, a separate
        /// Name and empty Parameters.
        /// </summary>
        public IEnumerable<Script> GetScripts()
        {
            return new List<Script>()
            {
                new Script
                {
                    // Ids 1 and 2 are the ValidatorScriptId and StarterScriptId values in
                    // GetAdminSettings, so the two rows must keep these Ids.
                    Id = 1,
                    ScriptName = "Validate Account Credential",
                    Name = "ValidateAccountCredential",
                    Parameters = string.Empty
                },
                new Script
                {
                    Id = 2,
                    ScriptName = "Start Manage Terminal And Sync Expert",
                    Name = "StartManageTerminalAndSyncExpert",
                    Parameters = string.Empty
                }
            };
        }
    }
}
