/*
 * Extension methods that set up dependency injection and the middleware pipeline for two kinds of
 * host: a stateless API and a stateful MVC site. ConfigureServicesForApi goes with
 * ConfigurePipelineForApi, and ConfigureServicesForMvc goes with ConfigurePipelineForMvc; each
 * services method must run before its pipeline method builds the request path. The MVC services
 * method reads an XML environment file to decide whether cookie authentication alone is used or
 * whether the "Okta" and "AzureAd" OpenID Connect schemes are also registered. The two private
 * failure handlers send every failed sign-in back to the login page, building the URL from
 * StartUrl and _EntPath.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.OpenIdConnect;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.SqlServer;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json.Serialization;
using Serilog;
using Microsoft.OpenApi;
using Swashbuckle.AspNetCore.Swagger;
using Swashbuckle.AspNetCore.SwaggerGen;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Xml;
using Utility.Core.Middleware;
using Utility.Core.MVC;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    public static class StartupExtensions
	{
		/// <summary>
		/// Registers the services with the container required in an service context that doesn't contain any states(such as an API responder).
		/// </summary>
		/// <param name="services">Instance of service collection.</param>
		/// <param name="Configuration">Configuration container provided by .Net Core</param>
		public static void ConfigureServicesForApi(this IServiceCollection services, IConfiguration Configuration, string apiTitle, string apiVersion)
		{
            // Controllers are registered without the custom binders or JSON settings of the MVC
            // variant, so API models bind and serialize with framework defaults.
            services.AddMvc()
                    .SetCompatibilityVersion(CompatibilityVersion.Version_3_0);

            // The document name "v1" must match the "./v1/swagger.json" endpoint used in
            // ConfigurePipelineForApi.
            services.AddSwaggerGen(c =>
            {
                c.SwaggerDoc("v1", new OpenApiInfo
                {
                    Title = apiTitle,
                    Version = apiVersion
				});
			});

			services.AddHttpContextAccessor();

			// The distributed cache is Redis when this setting is non-empty; when it is empty or
			// missing, an in-process memory cache is used, which is not shared between servers.
			string redisConnectionString = Configuration["AppSettings:RedisConnectionString"];
			if (redisConnectionString.isNotEmpty())
			{
				services.AddStackExchangeRedisCache(options =>
				{
					options.Configuration = redisConnectionString;
				});
			}
			else
			{
				services.AddDistributedMemoryCache();
			}
		}

		/// <summary>
		/// Registers the services with the container required in an MVC response context.
		/// </summary>
		/// <param name="services">Instance of service collection.</param>
		/// <param name="Configuration">Configuration container provided by .Net Core</param>
		/// <param name="env">Instance of hosting environment provided by .Net Core</param>
		public static void ConfigureServicesForMvc(this IServiceCollection services, IConfiguration Configuration, IWebHostEnvironment env)
		{
			// CheckConsentNeeded always returns true, so non-essential cookies are withheld until
			// the user consents; the TempData and session cookies below are marked essential so
			// they are still written.
			services.Configure<CookiePolicyOptions>(options =>
			{
				options.CheckConsentNeeded = context => true;
				options.MinimumSameSitePolicy = SameSiteMode.None;
			});

			services.Configure<FormOptions>(options =>
			{
				// Requests with more than 5000 form values are rejected during form parsing, which
				// sets the upper limit for large posted grids.
				options.ValueCountLimit = 5000;
			}
			);

			services.Configure<CookieTempDataProviderOptions>(options =>
			{
				options.Cookie.IsEssential = true;
			});

			services.AddLocalization(options => options.ResourcesPath = "Resources");
			// Only UI cultures are restricted here; requests the provider cannot resolve fall back
			// to en-US.
			services.Configure<RequestLocalizationOptions>(opts =>
			{
				var supportedCultures = new List<CultureInfo>
				{
					new CultureInfo("en-GB"),
					new CultureInfo("en-US"),
					new CultureInfo("en"),
					new CultureInfo("fr-FR"),
					new CultureInfo("fr")
				};

				opts.DefaultRequestCulture = new RequestCulture("en-US");
				opts.SupportedUICultures = supportedCultures;
				// The built-in query, cookie and header providers are removed, so the custom
				// provider alone chooses the request culture.
				opts.RequestCultureProviders.Clear();

				// Add our custom request culture provider
				opts.RequestCultureProviders.Add(new RequestCultureProviderMiddleware());
			});

			bool isIdentityServerEnabled = false;
			// The path is app-relative, for example "~/Config/env.xml", which becomes
			// ContentRootPath + "/Config/env.xml" with '/' swapped for the platform separator.
			string configFilePath = Configuration["AppSettings:mcs:commonKeys:ConfigFileForEnv"];

			XmlDocument xml = new XmlDocument();
			xml.Load(env.ContentRootPath + configFilePath.Replace("~", string.Empty).Replace('/', System.IO.Path.DirectorySeparatorChar));
			// FirstChild is taken as the XML declaration and its sibling as the root element, so
			// the file must start with a declaration for the root's children to be scanned.
			XmlNodeList xmlNodeList = xml.FirstChild.NextSibling.ChildNodes;

			foreach (XmlNode node in xmlNodeList)
			{
				if (node.Name == "config")
				{
					foreach (XmlNode node2 in node.ChildNodes)
					{
						if (node2.Name == "add")
						{

							// The break leaves only the inner loop, so a later <config> element
							// holding the same key can still change the flag.
							if (node2.Attributes["key"]?.Value == "IdentityServerEnabled")
							{
								// Only the exact value "Y" enables the feature; "y", "Yes" or a
								// missing value leave it false.
								isIdentityServerEnabled = node2.Attributes["value"]?.Value == "Y" ? true : false;
								break;
							}
						}
					}
				}
			}

			if (isIdentityServerEnabled)
			{
				services.AddAuthentication(options =>
				{
					options.DefaultScheme = "Cookies";
					// Challenges go to the cookie handler, so the OpenID Connect schemes run only
					// when code challenges "Okta" or "AzureAd" by name.
					options.DefaultChallengeScheme = "Cookies";
				})
				.AddCookie("Cookies")
				.AddOpenIdConnect("Okta", options =>
				{
					if (Constants.IrpSettings.DeploymentEnvironmentVariable != "PROD")
					{
						// Outside PROD, identity model exceptions and logs include personal data
						// such as tokens and claims, to help with diagnosis.
						Microsoft.IdentityModel.Logging.IdentityModelEventSource.ShowPII = true;
					}

					Constants.AppUtil.ApplyTLS1Configuration();
					// Null settings become empty strings here so the options object never holds
					// null paths.
					options.Authority = Constants.UtilSettings.PSAuthorizationServerId ?? "";
					options.ClientId = Constants.UtilSettings.PSClientId;
					options.ClientSecret = Constants.UtilSettings.PSClientSecret;
					options.ResponseType = "code";
					options.Scope.Add("openid");
					options.Scope.Add("email");
					options.SaveTokens = true;
					options.CallbackPath = Constants.UtilSettings.PSCallbackPath ?? "";
					options.SignedOutCallbackPath = Constants.UtilSettings.PSSignedOutCallbackPath ?? "";
					options.RemoteSignOutPath = Constants.UtilSettings.PSRemoteSignOutPath ?? "";
					// With this set, requests to the shared sign-out paths that this handler
					// cannot recognise are passed on to other handlers instead of failing.
					options.SkipUnrecognizedRequests = true;
					options.Events.OnAuthenticationFailed = context =>
					{
						AuthenticationFailedOkta(context);
						return System.Threading.Tasks.Task.CompletedTask;
					};

					options.Events.OnRedirectToIdentityProvider = context =>
					{
						try
						{
							// A "lang" item placed in the authentication properties by the caller
							// is forwarded to the identity provider as a "lang" query parameter,
							// so its pages show in the user's language.
							if (context.Properties.Items.TryGetValue("lang", out string lang))
							{
								context.ProtocolMessage.SetParameter("lang", lang);
							}
						}
						catch
						{
							// Any failure while adding the parameter sends the user to the login
							// page with the protocol message as text instead of continuing to the
							// provider.
							context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login?message=" + context.ProtocolMessage?.ToString());
						}
						return System.Threading.Tasks.Task.CompletedTask;
					};
				}).AddOpenIdConnect("AzureAd", options =>
				 {
					 if (Constants.IrpSettings.DeploymentEnvironmentVariable != "PROD")
					 {
						 Microsoft.IdentityModel.Logging.IdentityModelEventSource.ShowPII = true;
					 }

					 Constants.AppUtil.ApplyTLS1Configuration();
					 // The authority is built by joining instance and tenant with "/", so
					 // AZInstance must not end with a slash.
					 options.Authority = Constants.UtilSettings.AZInstance + "/" + Constants.UtilSettings.AZTenantId;
					 options.ClientId = Constants.UtilSettings.AZClientId;
					 options.ClientSecret = Constants.UtilSettings.AZClientSecret;
					 options.ResponseType = "code";
					 options.Scope.Add("openid");
					 options.Scope.Add("profile");
					 options.CallbackPath = Constants.UtilSettings.AZCallbackPath;
					 options.Events.OnAuthenticationFailed = context =>
					 {
						 AuthenticationFailed(context);

						 return System.Threading.Tasks.Task.CompletedTask;
					 };

					 options.Events.OnRemoteFailure = context =>
					 {
						 // HandleResponse stops the handler's default exception so the redirect to
						 // the login page becomes the response.
						 context.HandleResponse();
						 context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login?message=" + context.Failure.Message);

						 return System.Threading.Tasks.Task.CompletedTask;
					 };
				 });


				services.AddAuthorization(options =>
				{
					// The "IdentityAuthorize" policy exists only when identity server is enabled;
					// controllers that name it need that flag set to "Y".
					options.AddPolicy("IdentityAuthorize", policy =>
						policy.RequireAuthenticatedUser());
				});
			}
			else
			{
				services.AddAuthentication("Cookies")
					.AddCookie();
			}

			services.AddMvc(options =>
			{
				// Both providers go in at index 0, so ExactCaseEnumModelBinderProvider ends up
				// first and is tried before DateTimeModelBinderProvider and the built-in binders.
				options.ModelBinderProviders.Insert(0, new DateTimeModelBinderProvider());
				options.ModelBinderProviders.Insert(0, new ExactCaseEnumModelBinderProvider());
				// Endpoint routing is switched off because ConfigurePipelineForMvc uses UseMvc
				// with route templates, which needs the older routing.
				options.EnableEndpointRouting = false;
			}).AddControllersAsServices()
			.SetCompatibilityVersion(CompatibilityVersion.Version_3_0)
			.AddViewLocalization().AddDataAnnotationsLocalization()
			.AddJsonOptions((options) => options.JsonSerializerOptions.PropertyNamingPolicy = null);

			services.AddControllers().AddNewtonsoftJson(options =>
			{
				// DefaultContractResolver likewise keeps declared names for the Newtonsoft
				// serializer, so both JSON paths emit the same casing.
				options.SerializerSettings.ContractResolver = new DefaultContractResolver();
			});

			string redisConnectionString = Configuration["AppSettings:RedisConnectionString"];
            if (redisConnectionString.isNotEmpty())
            {
                services.AddStackExchangeRedisCache(options =>
                {
                    options.Configuration = redisConnectionString;
                });
            }
            else
            {
                services.AddDistributedMemoryCache();
            }

            // This cache is registered after the Redis or memory cache; Microsoft DI resolves the
            // last registration of IDistributedCache, which the session store uses.
            services.AddDistributedSqlServerCache(options =>
            {
                var connectionString = Configuration["ConnectionStrings:MainDatabase"];
                var array = new SqlConnectionStringBuilder(connectionString);
                // The main database connection string is reused with only the catalog swapped to
                // the Session_State database, keeping server and credentials the same; table
                // dbo.SQLSessions must exist there.
                array.InitialCatalog = Constants.UtilSettings.Session_State;

                options.ConnectionString = array.ConnectionString;
                options.SchemaName = "dbo";
                options.TableName = "SQLSessions";
            });

            services.AddSession(options =>
            {
                options.Cookie.Name = Constants.CacheKey.CachePattern.SessionPattern;
                // A session left idle for 60 minutes expires, and its data in the cache is
                // dropped.
                options.IdleTimeout = TimeSpan.FromMinutes(60);
                options.Cookie.SecurePolicy = (Constants.UtilSettings.SecureCookies ? CookieSecurePolicy.Always : CookieSecurePolicy.None);
                options.Cookie.IsEssential = true;
            });

            services.AddHttpContextAccessor();
            services.AddSingleton<IServiceProviderIsService, UnityServiceProviderIsService>();

			services.AddDataProtection()
		   .SetApplicationName("CMCS")
		   .PersistKeysToFileSystem(
				new DirectoryInfo(Configuration["AppSettings:mcs:commonKeys:MachineKeyPathEntIRP"]));
		}

		/// <summary>
		/// Config the middleware pipeline for an API response context.
		/// </summary>
		/// <param name="app">Instance of application builder.</param>
		/// <param name="env">Instance of hosting environment provided by .Net Core.</param>
		/// <param name="Configuration">Instance of configuration container provided by .Net Core</param>
		public static void ConfigurePipelineForApi(this IApplicationBuilder app, IWebHostEnvironment env, IConfiguration Configuration, string apiTitle)
		{
			if (env.IsDevelopment())
			{
				app.UseDeveloperExceptionPage();
			}

			// Middleware order matters here: the trace identifier is set first so the enricher and
			// error logger that follow record the overridden value.
			app.UseMiddleware<OverrideTraceIdentifierMiddleware>();
			app.UseMiddleware<LogEnricherMiddleware>();
			app.UseMiddleware<ErrorLoggingMiddleware>();

			var pathBase = Configuration["AppSettings:PathBase"];
			// The path base is applied after the logging middleware, so they see the full incoming
			// path while MVC and Swagger see it with the base removed.
			if (!string.IsNullOrWhiteSpace(pathBase)) app.UsePathBase(new PathString(pathBase));

			app.UseMvc();
			app.UseSwagger();
			app.UseSwaggerUI(c =>
			{
			    // The relative endpoint resolves against the Swagger UI page, so it still works
			    // when a path base is set.
			    c.SwaggerEndpoint("./v1/swagger.json", apiTitle);
			});
		}

		/// <summary>
		/// Config the middleware pipeline for an MVC response context
		/// </summary>
		/// <param name="app">Instance of application builder.</param>
		/// <param name="env">Instance of hosting environment provided by .Net Core.</param>
		/// <param name="Configuration">Instance of configuration container provided by .Net Core</param>
		/// <param name="appType">"IRP" for IRP, "IFTA" for IFTA, "LIC" for LIC and "ENT" for ENT.</param>
		public static void ConfigurePipelineForMvc(this IApplicationBuilder app, IWebHostEnvironment env, IConfiguration Configuration, MvcApplicationInitUtil mvcApplicationInitUtil, string appType = null)
		{
			// Unhandled exceptions re-execute the request at this error action; because it is
			// first, it also covers errors thrown by later middleware.
			app.UseExceptionHandler("/GeneralPublic/ProcessRequest/Error");
			app.UseCookiePolicy(new CookiePolicyOptions
			{
				Secure = Constants.UtilSettings.SecureCookies ? CookieSecurePolicy.Always : CookieSecurePolicy.None
			});

			// Session is placed before authentication so the authentication and MVC code that
			// follows can read session values.
			app.UseSession();

			app.UseAuthentication();
			app.UseAuthorization();
			app.UseRequestLocalization();

			app.UseMiddleware<LogEnricherMiddleware>();
			app.UseMiddleware<ErrorLoggingMiddleware>();

			// This runs once while the pipeline is built at startup, not on each request.
			mvcApplicationInitUtil.InitBasicComponents();

			var pathBase = Configuration["AppSettings:PathBase"];
			if (!string.IsNullOrWhiteSpace(pathBase)) app.UsePathBase(new PathString(pathBase));
			// Requests for existing static files end here, so the Serilog request logging below
			// does not record them.
			app.UseStaticFiles();
			app.UseSerilogRequestLogging(options =>
			{
				// Every logged request is written at Debug level, whatever the elapsed time or
				// exception, so these entries appear only when Debug is enabled.
				options.GetLevel = (httpContext, elapsed, ex) => Serilog.Events.LogEventLevel.Debug;
			});

			var defaulControllerName = "Home";
			var defaultActionName = "Index";
			var displayPage = ControllerConstants.DisplayPage.Index;
			// A null or unknown appType keeps Home/Index/Index; for example "IRP" yields the
			// template
			// "{controller=Login}/{action=ProcessRequest}/{displayPage=ContactInformation}".
			switch (appType)
			{
				case "ENT":
					defaulControllerName = "Login";
					defaultActionName = "ProcessRequest";
					displayPage = default(ControllerConstants.DisplayPage);
					break;
				case "IRP":
					defaulControllerName = "Login";
					defaultActionName = "ProcessRequest";
					displayPage = ControllerConstants.DisplayPage.ContactInformation;
					break;
				case "IFTA":
					defaulControllerName = "Login";
					defaultActionName = "ProcessRequest";
					displayPage = ControllerConstants.DisplayPage.Login;
					break;
				case "LIC":
					defaulControllerName = "Login";
					defaultActionName = "ProcessRequest";
					displayPage = ControllerConstants.DisplayPage.Login;
					break;
			}

			app.UseMvc(routes =>
			{
				routes.MapRoute(
					name: "default",
					template: $"{{controller={defaulControllerName}}}/{{action={defaultActionName}}}/{{displayPage={displayPage}}}");

				routes.MapRoute(
					name: "nonapplication",
					template: "{controller}/{action}/{id}");
			});
		}

		/// <summary>
		/// Authentication Failed event for AzureAD Authentication
		/// </summary>
		/// <param name="context"></param>
		private static void AuthenticationFailed(AuthenticationFailedContext context)
		{
			// HandleResponse suppresses the default error response so the redirect chosen below is
			// what the browser receives.
			context.HandleResponse();
			// Azure AD error AADSTS7000112 returns the user to the login page with no message;
			// every other error passes the exception text as the message parameter.
			if (context.Exception != null && context.Exception.Message.Contains("AADSTS7000112"))
			{
				context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login");
			}
			else if (context.Exception != null && context.Exception.Message.Contains("access_denied"))
			{
				context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login?message=" + context.Exception.Message);
			}
			else
			{
				context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login?message=" + context.Exception.Message);
			}
		}


        /// <summary>
        /// Authentication Failed event for Okta
        /// </summary>
        /// <param name="context"></param>
        private static void AuthenticationFailedOkta(AuthenticationFailedContext context)
        {
            context.HandleResponse();
            AppErrors appErrors = new AppErrors();
            if (context.Exception != null)
            {
                // The exception's HResult is compared with 401, 403, 429 and 503 to choose message
                // keys ENTLGN16 to ENTLGN19; any other value uses ENTLGN15, each filled with the
                // secure-authentication label.
                switch (context.Exception.HResult)
                {
                    case 401:
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN16", new[] { AppResources.lblPublicSecureAuthentication }));
                        break;
                    case 403:
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN17", new[] { AppResources.lblPublicSecureAuthentication }));
                        break;
                    case 429:
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN18", new[] { AppResources.lblPublicSecureAuthentication }));
                        break;
                    case 503:
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN19", new[] { AppResources.lblPublicSecureAuthentication }));
                        break;
                    default:
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN15", new[] { AppResources.lblPublicSecureAuthentication }));
                        break;
                }

                // The collected application errors are turned into text for the message parameter,
                // and the return keeps the final redirect from also running.
                context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login?message=" + Constants.AppUtil.extractMessages(appErrors)?.ToString());
                return;
            }
            context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login?message=" + context.Exception.Message);
        }
    }
}
