/*
 * Configures the web host's services and request pipeline. ConfigureServices registers MVC and a
 * scoped SQLite-backed BelderexContext, then the factories, repositories, services and VPS
 * configuration. It finishes with JWT bearer authentication keyed by the AppSettings secret and a
 * Redis distributed cache. Configure creates the database and schema if they are absent and
 * encrypts the seeded VPS password once. It then adds authentication, HTTPS redirection, the
 * custom token-check middleware and MVC, in that order.
 */
using System.Text;
using DataAccess.Repositories;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using WebAPI.Configurations;
using WebAPI.Configurations.Interfaces;
using WebAPI.Factories;
using WebAPI.Factories.Interfaces;
using WebAPI.Middleware;
using WebAPI.Middleware.Interfaces;
using WebAPI.Models;
using JwtOptions = Entities.Legacy.JwtOptions;
using WebAPI.Services;
using WebAPI.Services.Interfaces;

namespace WebAPI
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            // Endpoint routing is turned off so that the classic UseMvc call in Configure can
            // route requests; the 2.2 compatibility version fixes MVC's behaviour defaults.
            services.AddMvc(o => o.EnableEndpointRouting = false).SetCompatibilityVersion(CompatibilityVersion.Version_2_2);
            // Scoped context, so each request gets its own change tracker; the repositories
            // registered below are scoped to share it.
            // SQLite stands in for SQL Server (see STACK.md); the file named by EForTDB is created at start.
            services.AddDbContext<BelderexContext>(opts => opts.UseSqlite(Configuration["ConnectionString:EForTDB"]), ServiceLifetime.Scoped);
            // These calls only record registrations and nothing is resolved yet, except that
            // SetupTokenAuthentication reads the JWT secret immediately, so a missing secret fails
            // startup here.
            RegisterFactories(services);
            RegisterRepositories(services);
            RegisterServices(services);
            RegisterConfigurations(services);
            SetupTokenAuthentication(services);
        }

        private void RegisterFactories(IServiceCollection services)
        {
            // Transient, so each consumer gets its own new factory instance.
            services.AddTransient<IRestClientFactory, RestClientFactory>();
            services.AddTransient<IRestRequestFactory, RestRequestFactory>();
            services.AddTransient<IVpsRestClientFactory, VpsRestClientFactory>();
        }
        private void RegisterRepositories(IServiceCollection services)
        {
            // Scoped, so within one request every service that takes a repository gets the same
            // instance, all sharing that request's BelderexContext.
            services.AddScoped<IAccountsRepository, AccountsRepository>();
            services.AddScoped<IAccountEquityRepository, AccountEquityRepository>();
            services.AddScoped<IEmailFormatRepository, EmailFormatRepository>();
            services.AddScoped<IGraphTemplateRepository, GraphTemplateRepository>();
            services.AddScoped<IRoleRepository, RoleRepository>();
            services.AddScoped<IReportFormatRepository, ReportFormatRepository>();
            services.AddScoped<IReportFormatRoleRepository, ReportFormatRoleRepository>();
            services.AddScoped<IPeriodRepository, PeriodRepository>();
            services.AddScoped<ISymbolRepository, SymbolRepository>();
            services.AddScoped<ITemplateRepository, TemplateRepository>();
            services.AddScoped<IVpsTokenRepository, VpsTokenRepository>();
            services.AddScoped<IAdminSettingsRepository, AdminSettingsRepository>();
            services.AddScoped<ITerminalErrorRepository, TerminalErrorRepository>();
            services.AddScoped<ICreditCardRepository, CreditCardRepository>();
            services.AddScoped<IBankAccountRepository, BankAccountRepository>();
            services.AddScoped<IMT4TerminalRepository, MT4TerminalRepository>();
            services.AddScoped<IMT4ServerRepository, MT4ServerRepository>();
            services.AddScoped<ISecurityQuestionRepository, SecurityQuestionRepository>();
            services.AddScoped<ITransactionRepository, TransactionRepository>();
            services.AddScoped<IStripeCustomerRepository, StripeCustomerRepository>();
            services.AddScoped<ISubscriptionRepository, SubscriptionRepository>();
            services.AddScoped<ISignalRepository, SignalRepository>();
            services.AddScoped<IScriptRepository, ScriptRepository>();
            services.AddScoped<IUserAnswerRepository, UserAnswerRepository>();
            services.AddScoped<IUserProfileRepository, UserProfileRepository>();
            services.AddScoped<IExpertAdvisorRepository, ExpertAdvisorRepository>();
            services.AddScoped<IContractRepository, UserContractRepository>();
            services.AddScoped<IForexPositionRepository, ForexPositionRepository>();
            services.AddScoped<IForexDealRepository, ForexDealRepository>();
            services.AddScoped<IForexBalanceRepository, ForexBalanceRepository>();
            services.AddScoped<IForexOrderRepository, ForexOrderRepository>();
            services.AddScoped<IForexLoginRepository, ForexLoginRepository>();
            services.AddScoped<IStartupSettingsRepository, StartupSettingsRepository>();
            services.AddScoped<ILoginRepository, LoginRepository>();
            services.AddScoped<IBelderexRepository, BelderexRepository>();
            services.AddScoped<ITemplateRepository, TemplateRepository>();
            services.AddScoped<IAutoScheduleService, AutoScheduleService>();
        }
        private void RegisterServices(IServiceCollection services)
        {
            // Services are scoped to match the repositories they depend on; a singleton holding a
            // scoped repository would keep one request's context alive past that request.
            services.AddScoped<IAccountsService, AccountsService>();
            services.AddScoped<IAccountEquityService, AccountEquityService>();
            services.AddScoped<IEmailFormatService, EmailFormatService>();
            services.AddScoped<IGraphTemplateService, GraphTemplateService>();
            services.AddScoped<IRoleService, RoleService>();
            services.AddScoped<IReportFormatService, ReportFormatService>();
            services.AddScoped<IReportFormatRoleService, ReportFormatRoleService>();
            services.AddScoped<IEncryptionService, EncryptionService>();
            services.AddScoped<IPeriodService, PeriodService>();
            services.AddScoped<ISymbolService, SymbolService>();
            services.AddScoped<ITemplateService, TemplateService>();
            services.AddScoped<IVpsTokenService, VpsTokenService>();
            services.AddScoped<IAdminSettingsService, AdminSettingsService>();
            // A singleton is enough here, since the service holds only IConfiguration, which is
            // itself a singleton.
            services.AddSingleton<IAppSettingsService, AppSettingsService>();
            services.AddScoped<ITokenService, TokenService>();
            services.AddScoped<ITransactionService, TransactionService>();
            services.AddScoped<IStripeCustomerService, StripeCustomerService>();
            services.AddScoped<ISubscriptionService, SubscriptionService>();
            services.AddScoped<ICreditCardService, CreditCardService>();
            services.AddScoped<IBankAccountService, BankAccountService>();
            services.AddScoped<IMT4TerminalService, MT4TerminalService>();
            services.AddScoped<IMT4ServerService, MT4ServerService>();
            services.AddScoped<IUserService, UserService>();
            services.AddScoped<IExpertAdvisorService, ExpertAdvisorService>();
            services.AddScoped<IContractService, ContractService>();
            services.AddScoped<IScriptService, ScriptService>();
            services.AddScoped<ISignalService, SignalService>();
            services.AddScoped<IValidateForexService, ValidateForexService>();
            services.AddScoped<IForexService, ForexService>();
            services.AddScoped<IStartupSettingsService, StartupSettingsService>();
            services.AddScoped<ILoginService, LoginService>();
        }
        private void RegisterConfigurations(IServiceCollection services)
        {
            // One VpsConfiguration instance is shared for the whole lifetime of the application.
            services.AddSingleton<IVpsConfiguration, VpsConfiguration>();
        }

        private void UseSqlServer(DbContextOptionsBuilder builder)
        {
            builder.UseSqlServer(Configuration["ConnectionString:EForTDB"]);
        }

        private void SetupTokenAuthentication(IServiceCollection services)
        {
            // Configure adds this middleware by its interface type, so it must be resolvable from
            // the container.
            services.AddTransient<ICheckTokenMiddleware, CheckTokenMiddleware>();
            services.AddTransient<Business.ICheckToken, Business.CheckToken>();
            // HttpContextAccessor reads the current request's context, which lets classes outside
            // controllers reach it.
            services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();
            // Registers IDistributedCache backed by Redis, using the connection string under
            // redis:connectionString.
            services.AddDistributedRedisCache(r => 
            { 
                r.Configuration = Configuration["redis:connectionString"]; 
            });

            var section = Configuration.GetSection("AppSettings");
            var jwt = new JwtOptions();
            section.Bind(jwt);
            // Makes the AppSettings section available to other classes as IOptions<JwtOptions>;
            // the Get call below reads the same values for use right here.
            services.Configure<JwtOptions>(section);
            JwtOptions appSettings = section.Get<JwtOptions>();
            // The secret's ASCII bytes become the symmetric signing key; if the AppSettings
            // section or its Secret is absent, this line throws and startup stops.
            var key = Encoding.ASCII.GetBytes(appSettings.Secret);
            services.AddAuthentication(x =>
                {
                    // Both defaults use the Bearer scheme, so authorization without a named scheme
                    // goes to the JWT handler, and that handler issues the 401 challenge.
                    x.DefaultAuthenticateScheme = "Bearer";
                    x.DefaultChallengeScheme = "Bearer";
                })
                .AddJwtBearer(x =>
                    {
                        // Metadata may be fetched over plain HTTP; SaveToken keeps the raw token
                        // in the authentication properties after validation.
                        x.RequireHttpsMetadata = false;
                        x.SaveToken = true;
                        // Tokens are checked for signature and lifetime only: issuer and audience
                        // are ignored, an exp claim is required, and three minutes of skew is
                        // allowed, so a token that expired two minutes ago still passes while one
                        // four minutes past fails.
                        x.TokenValidationParameters = new TokenValidationParameters
                        {
                            ClockSkew = System.TimeSpan.FromMinutes(3),
                            ValidateIssuerSigningKey = true,
                            IssuerSigningKey = new SymmetricSecurityKey(key),
                            ValidateIssuer = false,
                            ValidateAudience = false,
                            RequireExpirationTime = true,
                            ValidateLifetime = true
                        };
                });
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IHostingEnvironment env)
        {
            // Development shows detailed error pages; other environments send the HSTS header
            // instead.
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseHsts();
            }

            // The schema and its seed rows are created when the database is new.
            using (var scope = app.ApplicationServices.CreateScope())
            {
                var context = scope.ServiceProvider.GetRequiredService<BelderexContext>();
                // EnsureCreated returns true only when this call created the database, so the
                // encryption below runs once and a restart never encrypts the stored password a
                // second time.
                if (context.Database.EnsureCreated())
                {
                    // The seed row holds the VPS password in plain text; it is kept encrypted, as ResetSettings stores it.
                    var settings = context.Set<Entities.AdminSettings>().Find(1);
                    settings.VPSPassword = scope.ServiceProvider.GetRequiredService<IEncryptionService>().Encrypt(settings.VPSPassword);
                    // Saves through the scope's context before the scope, and the context with it,
                    // is disposed.
                    context.SaveChanges();
                }
            }

            // Authentication runs first, so HttpContext.User is set from the bearer token before
            // the token-check middleware and MVC see the request.
            app.UseAuthentication();
            app.UseHttpsRedirection();
            // Placed before MVC, so it sees each request before any controller action does.
            app.UseMiddleware<ICheckTokenMiddleware>();
            app.UseMvc();
        }
    }
}
