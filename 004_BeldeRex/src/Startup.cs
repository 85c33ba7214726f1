/*
 * Sets up cookie consent, cookie authentication and session, registers business managers and
 * services, and builds the MVC request pipeline. During ConfigureServices it also fetches startup
 * settings over HTTP and applies them to the Stripe service instance before registering it. That
 * fetch is synchronous, so the settings endpoint must answer before startup can finish.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using BeldeRex.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Business;
using Microsoft.AspNetCore.Authentication.Cookies;
using Business.Interfaces;
using Business.Services.Interfaces;
using Business.Services;
using Business.Factories.Interfaces;
using Business.Factories;

using System;
using System.Collections.Generic;
using RestSharp;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace BeldeRex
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
            services.Configure<CookiePolicyOptions>(options =>
            {
                // This lambda determines whether user consent for non-essential cookies is needed for a given request.
                options.CheckConsentNeeded = context => true;
                // A SameSite minimum of None lets cookies travel on cross-site requests. Because
                // consent is always required, only cookies marked essential are written before the
                // user agrees.
                options.MinimumSameSitePolicy = SameSiteMode.None;
            });

            // The scheme name must match the one given to AddCookie, because it becomes the
            // default scheme. Unauthenticated requests to protected actions go to LoginPath, and
            // forbidden ones go to AccessDeniedPath.
            services.AddAuthentication("BelderexScheme")
                .AddCookie("BelderexScheme", options =>
                {
                    options.AccessDeniedPath = new PathString("/Login/UnauthorizedUser");
                    options.LoginPath = new PathString("/Login/AccountLogin");
                });

            services.AddSession(options =>
            {
                options.Cookie.Name = ".BELDEREX.Session";
                // Sessions expire after 24 idle hours. Without IsEssential, the consent check
                // above would block the session cookie until the user consents.
                options.IdleTimeout = TimeSpan.FromHours(24);
                options.Cookie.HttpOnly = true;
                options.Cookie.IsEssential = true;
            });

            // BL
            services.AddTransient<IEmailFormatManager, EmailFormatManager>();
            services.AddTransient<IGraphTemplateManager, GraphTemplateManager>();
            services.AddTransient<IReportFormatRoleManager, ReportFormatRoleManager>();
            services.AddTransient<IReportFormatManager, ReportFormatManager>();
            services.AddTransient<IAccountEquityManager, AccountEquityManager>();
            services.AddTransient<IStartupSettingsManager, StartupSettingsManager>();
            services.AddTransient<IPeriodManager, PeriodManager>();
            services.AddTransient<ISymbolManager, SymbolManager>();
            services.AddTransient<ITemplateManager, TemplateManager>();
            services.AddTransient<IAdminSettingsManager, AdminSettingsManager>();
            services.AddTransient<IMT4TerminalManager, MT4TerminalManager>();
            services.AddTransient<IMT4ServerManager, MT4ServerManager>();
            services.AddTransient<IUserContractManager, UserContractManager>();
            services.AddTransient<IRoleManager, RoleManager>();
            services.AddTransient<IExpertAdvisorManager, ExpertAdvisorManager>();
            services.AddTransient<ISecurityQuestionManager, SecurityQuestionManager>();
            services.AddTransient<ITransactionManager, TransactionManager>();
            services.AddTransient<ISubscriptionManager, SubscriptionManager>();

            //Service
            services.AddTransient<IStripeService, StripeService>();
            services.AddTransient<IStripeCustomerManager, StripeCustomerManager>();
            services.AddTransient<ICreditCardManager, CreditCardManager>();
            services.AddTransient<IBankAccountManager, BankAccountManager>();
            services.AddTransient<IAccountsManager, AccountsManager>();
            services.AddTransient<IUserAnswerManager, UserAnswerManager>();
            services.AddTransient<IUserManager, UserManager>();
            services.AddTransient<IForexManager, ForexManager>();
            services.AddTransient<ILoginManager, LoginManager>();
            services.AddTransient<IScriptManager, ScriptManager>();
            services.AddTransient<ISignalManager, SignalManager>();
            services.AddTransient<ITokenManager, TokenManager>();
            services.AddSingleton<ITokenService, TokenService>();
            services.AddTransient<IRestRequestFactory, RestRequestFactory>();
            services.AddTransient<IRestClientFactory, RestClientFactory>();

            services.AddTransient<IEncryptionService, EncryptionService>();
            services.AddSingleton<IAppSettingsService>(
                new AppSettingsService(Configuration));
            // Takes StripeService.Instance rather than a container-built object, so it can be
            // configured before it is registered below.
            StripeService _serviceInfo = BeldeRex.Services.StripeService.Instance;

            Dictionary<string, string> settings = RetrieveSettings();
            // The flat string map is turned into a JObject and mapped onto StartupSettings by
            // property name. Keys without a matching property are ignored, and unmatched
            // properties keep their defaults.
            _serviceInfo.UpdateConfiguration(JObject.FromObject(settings).ToObject<Entities.StartupSettings>());

            // This is registered after the transient IStripeService, so a plain IStripeService
            // request resolves to this configured instance, since the last registration wins. An
            // IEnumerable<IStripeService> still contains both.
            services.AddSingleton<IStripeService>(_serviceInfo);

            // Sessions live in this in-process memory store, so they are lost on restart and are
            // not shared between servers.
            services.AddDistributedMemoryCache();
            services.AddSingleton<Microsoft.AspNetCore.Http.IHttpContextAccessor, Microsoft.AspNetCore.Http.HttpContextAccessor>();

            // Endpoint routing is turned off so that UseMvc below routes through the classic route
            // table.
            services.AddMvc(o => o.EnableEndpointRouting = false).SetCompatibilityVersion(CompatibilityVersion.Version_2_2);
            services.AddProgressiveWebApp("manifest.json");
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IHostingEnvironment env)
        {

            CurrentDirectoryHelpers.SetCurrentDirectory();
            // Development shows full exception pages. Other environments send errors to Home/Error
            // and add HSTS headers.
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseExceptionHandler("/Home/Error");
                app.UseHsts();
            }

            // Order matters: authentication and session run before MVC so actions see the
            // signed-in user and session data. Static files get no authorization check.
            app.UseAuthentication();
            app.UseHttpsRedirection();
            app.UseCookiePolicy();
            app.UseSession();
            app.UseStaticFiles();

            app.UseMvc(routes =>
            {
                // With these defaults, / maps to Home.Index, and /Login/AccountLogin/5 maps to the
                // Login controller's AccountLogin action with id 5.
                routes.MapRoute(
                    name: "default",
                    template: "{controller=Home}/{action=Index}/{id?}");
            });
        }

        /// <summary>
        /// Makes one blocking GET to ServiceURL plus startupsettings, resource get, and flattens
        /// each top-level property of the returned object into a name-to-string map.
        /// </summary>
        private Dictionary<string, string> RetrieveSettings()
        {
            // ServiceURL is concatenated directly, so it needs a trailing slash for
            // startupsettings to form its own path segment.
            var client = new RestClient(Configuration["ServiceURL"] + "startupsettings");
            var request = new RestRequest("get", Method.GET);
            IRestResponse response = client.Execute(request);

            // Temp fix for organizing nicely
            var content = "[" + response.Content + "]";

            JArray arr = JArray.Parse(content);

            Dictionary<string, string> objsettings = new Dictionary<string, string>();

            foreach (JObject root in arr.Children<JObject>())
            {
                foreach (JProperty prop in root.Properties())
                {
                    // Add throws on a repeated name, and the explicit string cast works only for
                    // scalar JSON values, so a nested object or array as a value throws.
                    objsettings.Add(prop.Name, (string)prop.Value);
                }
            }

            return objsettings;
        }
    }
}
