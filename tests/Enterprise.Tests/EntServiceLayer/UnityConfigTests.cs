/*
 * Builds a Unity container the way a host would: an empty configuration, default settings
 * instances, REST, HTTP-context and cache services, then the registrations of the lower
 * assemblies. It maps the service layer's interfaces to classes by naming convention and then lets
 * the service layer's UnityConfig register its own types. The registrations present before that
 * last step are recorded, so only the ones it adds are resolved. Each failure is collected rather
 * than stopping the loop, and the test fails once with all of them listed. The fixture saves four
 * static Constants settings when it is created and restores them in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Unity;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Util.Invocation;
using Xunit;
using DefaultSettings = Enterprise.Tests.Registrations.UnityConfigTests.DefaultSettings;

namespace Enterprise.Tests.EntServiceLayer
{
    /// <summary>
    /// Every class 005's UnityConfig maps (DAOs, versioned mobile services, mobile connectors) can be
    /// built once the host has registered the parts below it and the service layer's own
    /// interface-to-class pairs, as 004's Dependencies does.
    /// </summary>
    public class UnityConfigTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this tuple is captured before every test
        /// body runs.
        /// </summary>
        private readonly (IUtilSettings, IIrpSettings, IAppUtil, IAppSettings) published =
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings);

        /// <summary>
        /// xUnit calls Dispose after each test; the tuple assignment puts all four statics back at
        /// once.
        /// </summary>
        public void Dispose() =>
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings) = published;

        // The mobile services need PaymentQueryService and PaymentCommandService, which wait for 022's
        // dictionaries and PayButton members (see the csproj); with them all 57 resolve.
        [Fact]
        public void EveryMappedClassResolves()
        {
            IUnityContainer container = new UnityContainer();
            // Unity's Diagnostic extension gives fuller resolution error messages, which end up in
            // the failure list.
            container.AddExtension(new Diagnostic());
            container.RegisterInstance<IConfiguration>(new ConfigurationBuilder().Build());
            container.RegisterInstance(DefaultSettings.Of<IUtilSettings>());
            container.RegisterInstance(DefaultSettings.Of<IIrpSettings>());
            container.RegisterInstance(DefaultSettings.Of<IAppUtil>());
            container.RegisterInstance(DefaultSettings.Of<IAppSettings>());
            container.RegisterInstance(DefaultSettings.Of<IConfigManager>());
            container.RegisterInstance(DefaultSettings.Of<IUtilSettings_OO>());
            container.RegisterType<IRestManagerFactory, RestManagerFactory>();
            container.RegisterType<IHttpContextAccessor, HttpContextAccessor>();
            container.RegisterInstance<IMemoryCache>(new MemoryCache(new MemoryCacheOptions()));
            global::Utility.Standard.UnityConfig.RegisterComponents(container);
            // Constants is resolved here, after the utility registrations and before the other
            // layers register; the instance itself is discarded.
            container.Resolve<Constants>();
            global::GenServiceLayer.Standard.UnityConfig.RegisterComponents(container);
            global::GenOutbound.Standard.UnityConfig.RegisterComponents(container);
            global::EntUICOutbound.Standard.UnityConfig.RegisterType(container);
            // 004 maps each service interface of 005 to its class of the same name.
            Type[] types = typeof(global::EntServiceLayer.Standard.UnityConfig).Assembly.GetTypes();
            // Only interfaces whose namespace begins with EntServiceLayer.Standard.Service.I are
            // mapped, such as those in ...Service.ICommand and ...Service.IQuery.
            foreach (Type service in types.Where(t => t.IsInterface && t.Namespace != null && t.Namespace.StartsWith("EntServiceLayer.Standard.Service.I")))
            {
                // The class name is the interface name minus its first character; for example,
                // IMobileQueryService pairs with MobileQueryService. The class must be concrete
                // and implement the interface, and interfaces with no such class stay
                // unregistered.
                Type impl = types.FirstOrDefault(t => t.IsClass && !t.IsAbstract && t.Name == service.Name.Substring(1) && service.IsAssignableFrom(t));
                if (impl != null)
                {
                    container.RegisterType(service, impl);
                }
            }
            // Keys are (type, name, mapped type), so an identical registration repeated by the
            // next call counts as old and is skipped, while a remapping or a new name is tested.
            HashSet<(Type, string, Type)> before = container.Registrations.Select(r => (r.RegisteredType, r.Name, r.MappedToType)).ToHashSet();
            global::EntServiceLayer.Standard.UnityConfig.RegisterType(container);

            List<string> failures = new List<string>();
            int resolved = 0;
            // ToList takes a copy, so the loop walks a fixed list while Resolve runs.
            foreach (IContainerRegistration registration in container.Registrations.ToList())
            {
                Type mapped = registration.MappedToType;
                // Interfaces, abstract classes, open generics and registrations with no mapped
                // class are also skipped, since none of them can be built directly.
                if (before.Contains((registration.RegisteredType, registration.Name, mapped))
                    || mapped == null || !mapped.IsClass || mapped.IsAbstract || mapped.ContainsGenericParameters)
                {
                    continue;
                }
                try
                {
                    // Resolving by both type and name exercises each named registration under its
                    // own name.
                    container.Resolve(registration.RegisteredType, registration.Name);
                    resolved++;
                }
                catch (Exception e)
                {
                    failures.Add(registration.RegisteredType.Name + " -> " + mapped.FullName + ": " + e.Message);
                }
            }

            // Fails if nothing was attempted, so a run that skipped every registration cannot
            // pass.
            Assert.True(resolved > 0);
            // The message counts failures against attempts, for example "2 of 57 failed:",
            // followed by one line per failing registration.
            Assert.True(failures.Count == 0, failures.Count + " of " + (resolved + failures.Count) + " failed:\n" + string.Join("\n", failures));
        }
    }
}
