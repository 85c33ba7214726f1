using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Business;
using Business.Factories.Interfaces;
using Business.Factories;
using Business.Interfaces;
using Business.Services;
using Business.Services.Interfaces;
using BeldeRex.Services.Legacy;

namespace BeldeRex.Legacy
{
    /// <summary>
    /// Startup class
    /// </summary>
    public class Startup
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="configuration"></param>
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        /// <summary>
        /// This method gets called by the runtime. Use this method to add services to the container.
        /// </summary>
        /// <param name="services"></param>
        public void ConfigureServices(IServiceCollection services)
        {
            // Consent is required on every request, so non-essential cookies are not sent until
            // the user agrees. Only cookies marked essential bypass this check.
            services.Configure<CookiePolicyOptions>(options =>
            {
                // This lambda determines whether user consent for non-essential cookies is needed for a given request.
                options.CheckConsentNeeded = context => true;
                // Setting SameSite None as the minimum lets cookies keep their own SameSite
                // setting instead of having it raised.
                options.MinimumSameSitePolicy = SameSiteMode.None;
            });

            // The scheme name "BelderexScheme" must match the name used at sign-in and sign-out.
            // Unauthenticated users go to /Login/Index and forbidden users go to /Home/Access.
            services.AddAuthentication("BelderexScheme").AddCookie("BelderexScheme", options =>
            {
                options.AccessDeniedPath = new PathString("/Home/Access");
                options.LoginPath = new PathString("/Login/Index");
            });

            // Session state lives in the distributed memory cache registered below, so it is lost
            // on restart and not shared between instances. An idle gap of more than 24 hours ends
            // the session.
            services.AddSession(options =>
            {
                options.Cookie.Name = ".BELDEREX.Session";
                options.IdleTimeout = TimeSpan.FromHours(24);
                options.Cookie.HttpOnly = true;
                options.Cookie.IsEssential = true;
            });

            //Added for accessing session from other projects
            services.AddDistributedMemoryCache();
            // Registered as a singleton so that services outside controllers can reach the current
            // request and its session.
            services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();

            services.AddMvc().SetCompatibilityVersion(CompatibilityVersion.Version_2_2);

            services.AddProgressiveWebApp("manifest.json");

            // Created once from configuration and shared for the lifetime of the app.
            services.AddSingleton<IAppSettingsService>(new AppSettingsService(Configuration));

            /*NEW DEPENDENCY INJECTION ADDED*/
            services.AddTransient<ITokenManager, TokenManager>();
            // This is a singleton while the managers are transient, so any state it keeps is
            // shared by all requests.
            services.AddSingleton<ITokenService, TokenService>();
            services.AddTransient<IRestRequestFactory, RestRequestFactory>();
            services.AddTransient<IRestClientFactory, RestClientFactory>();
            services.AddTransient<ILoginManager, LoginManager>();
            services.AddTransient<IUserManager, UserManager>();
            services.AddTransient<IRoleManager, RoleManager>();
            services.AddTransient<ISecurityQuestionManager, SecurityQuestionManager>();
            services.AddTransient<IUserAnswerManager, UserAnswerManager>();
            services.AddTransient<ISignalManager, SignalManager>();
            services.AddTransient<IScriptManager, ScriptManager>();
            services.AddTransient<IForexManager, ForexManager>();
            services.AddTransient<IExpertAdvisorManager, ExpertAdvisorManager>();

            // Built by hand so that keys and mode are set before registration. Every value comes
            // from the "Stripe" configuration section, and a missing key is passed as null.
            StripeService stripeService = new StripeService();
            stripeService.SetConfiguration(Configuration.GetSection("Stripe")["SecretKey"], Configuration.GetSection("Stripe")["ClientId"], Configuration.GetSection("Stripe")["StripeOAuthPublishableToken"],
            Configuration.GetSection("Stripe")["PlaidEndpoint"], Configuration.GetSection("Stripe")["PlaidClientId"], Configuration.GetSection("Stripe")["PlaidPublicKey"], Configuration.GetSection("Stripe")["PlaidSecret"]);
            // Mode is passed as the raw configuration string; the service decides how to read it.
            stripeService.SetProductionMode(Configuration.GetSection("Stripe")["ProductionMode"]);
            // One shared instance serves every request.
            services.AddSingleton<IStripeService>(stripeService);
        }

        /// <summary>
        /// This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        /// </summary>
        /// <param name="app"></param>
        /// <param name="env"></param>
        public void Configure(IApplicationBuilder app, IHostingEnvironment env)
        {
            // Developer pages show exception details, so they run only in Development. Elsewhere
            // errors go to /Home/Error and HSTS is sent.
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseExceptionHandler("/Home/Error");
                app.UseHsts();
            }

            // Authentication runs before MVC so that [Authorize] sees the cookie user. Session
            // must also come before MVC so controllers can read it.
            app.UseAuthentication();
            app.UseHttpsRedirection();
            app.UseCookiePolicy();
            app.UseSession();
            app.UseStaticFiles();

            // With no segments given, a request goes to Home/Index; id is optional.
            app.UseMvc(routes =>
            {
                routes.MapRoute(
                    name: "default",
                    template: "{controller=Home}/{action=Index}/{id?}");
            });

        }
    }
}
