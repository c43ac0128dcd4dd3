/*
 * Builds a Unity container the way a host does, with settings answered by a dispatch proxy, an
 * empty configuration and a few platform services. It then registers one part's components and
 * resolves every concrete class that part newly maps. host() runs before register(). For 006, the
 * 014 registrations go in before the snapshot, so only 006's own additions are checked. Failures
 * are gathered into one assertion message rather than stopping at the first, and Dispose puts back
 * the process-wide settings the run displaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Unity;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Util.Invocation;
using Xunit;

namespace Enterprise.Tests.Registrations
{
    /// <summary>
    /// Every class a part's UnityConfig maps can be built from the container, as a host builds it:
    /// 022's registrations first, then the part's own (006 after 014, as 004 calls them). The
    /// configuration is empty, so a constructor that opened a database connection would fail here.
    /// </summary>
    public class UnityConfigTests : IDisposable
    {
        // Resolving Constants publishes the test settings process-wide: the other tests get theirs back.
        private readonly (IUtilSettings, IIrpSettings, IAppUtil, IAppSettings) published =
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings);

        /// <summary>
        /// xUnit builds a new instance for each theory case and disposes it afterwards. The tuple
        /// captured by the field initializer, before host() resolves Constants, is therefore put
        /// back after every case.
        /// </summary>
        public void Dispose() =>
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings) = published;

        /// <summary>Blank settings (a settings group answers with its own); web payments go through the MI client.</summary>
        public class DefaultSettings : DispatchProxy
        {
            /// <summary>
            /// Open generic Create&lt;T, TProxy&gt;. Invoke closes it at call time because the
            /// settings-group interface is only known then.
            /// </summary>
            private static readonly MethodInfo create = typeof(DispatchProxy).GetMethod(nameof(DispatchProxy.Create));

            public static T Of<T>() => DispatchProxy.Create<T, DefaultSettings>();

            /// <summary>
            /// Answers every member of the proxied interface: a string getter gives "", an int
            /// getter 0 and a bool getter false. A getter returning another interface from the
            /// IUtilSettings namespace gives a fresh DefaultSettings proxy of that interface, so
            /// nested groups can be walked without null checks. Other reference types give null.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                Type type = targetMethod.ReturnType;
                if (targetMethod.Name == "get_WebPayClientTypeForInternalUsers") return "MI";
                if (type == typeof(string)) return "";
                if (type.IsInterface && type.Namespace == typeof(IUtilSettings).Namespace)
                {
                    // Create is static and takes no arguments, hence both nulls.
                    return create.MakeGenericMethod(type, typeof(DefaultSettings)).Invoke(null, null);
                }
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }

        /// <summary>
        /// Each value runs the theory once with its own container.
        /// </summary>
        public static TheoryData<string> Parts => new TheoryData<string> { "012", "014", "006" };

        private static IUnityContainer host()
        {
            IUnityContainer container = new UnityContainer();
            // Added first so every later registration and resolution runs with Unity's diagnostic
            // extension in place.
            container.AddExtension(new Diagnostic());
            container.RegisterInstance<IConfiguration>(new ConfigurationBuilder().Build());
            container.RegisterInstance(DefaultSettings.Of<IUtilSettings>());
            container.RegisterInstance(DefaultSettings.Of<IIrpSettings>());
            container.RegisterInstance(DefaultSettings.Of<IAppUtil>());
            container.RegisterInstance(DefaultSettings.Of<IAppSettings>());
            container.RegisterInstance(DefaultSettings.Of<IConfigManager>());
            // What the hosts' own registrations and ASP.NET services supply (004's Dependencies, 035's StartupExtensions).
            container.RegisterType<IRestManagerFactory, RestManagerFactory>();
            container.RegisterType<IHttpContextAccessor, HttpContextAccessor>();
            container.RegisterInstance<IMemoryCache>(new MemoryCache(new MemoryCacheOptions()));
            // The shared utility registrations sit on top of the instances above; each part's own
            // registrations are added later by register().
            global::Utility.Standard.UnityConfig.RegisterComponents(container);
            // Done last, once everything registered above is in the container.
            container.Resolve<Constants>();
            return container;
        }

        private static void register(IUnityContainer container, string part)
        {
            // An unknown part adds nothing, and the theory then fails on resolved > 0.
            switch (part)
            {
                case "012": global::GenOutbound.Standard.UnityConfig.RegisterComponents(container); break;
                case "014": global::GenServiceLayer.Standard.UnityConfig.RegisterComponents(container); break;
                case "006": global::EntUICOutbound.Standard.UnityConfig.RegisterType(container); break;
            }
        }

        [Theory]
        [MemberData(nameof(Parts))]
        public void EveryMappedClassResolves(string part)
        {
            IUnityContainer container = host();
            // 006 is registered on top of 014, the order 004 uses, so 014 goes in before the
            // snapshot and is not itself checked.
            if (part == "006")
            {
                register(container, "014");
            }
            // Keyed on registered type, name and mapped class. A registration is checked only if
            // this exact triple is new, so re-mapping an existing type and name to a different
            // class counts as new.
            HashSet<(Type, string, Type)> before = container.Registrations.Select(r => (r.RegisteredType, r.Name, r.MappedToType)).ToHashSet();
            register(container, part);

            List<string> failures = new List<string>();
            int resolved = 0;
            // Copied to a list so the loop walks a fixed set of registrations.
            foreach (IContainerRegistration registration in container.Registrations.ToList())
            {
                Type mapped = registration.MappedToType;
                // Skipped: anything present before the part registered, registrations without a
                // mapped class, interfaces and value types, abstract classes, and open generics,
                // none of which can be built directly.
                if (before.Contains((registration.RegisteredType, registration.Name, mapped))
                    || mapped == null || !mapped.IsClass || mapped.IsAbstract || mapped.ContainsGenericParameters)
                {
                    continue;
                }
                try
                {
                    // Resolved by registered type and name, so the container uses the same mapping
                    // being checked.
                    container.Resolve(registration.RegisteredType, registration.Name);
                    resolved++;
                }
                catch (Exception e)
                {
                    // Collected rather than rethrown, so one run lists every class that cannot be
                    // built, each as "IFoo -> Ns.Foo: message".
                    failures.Add(registration.RegisteredType.Name + " -> " + mapped.FullName + ": " + e.Message);
                }
            }

            // Guards against a vacuous pass when the part adds no resolvable mapping.
            Assert.True(resolved > 0);
            // With 2 failures and 8 successes the message reads "2 of 10 failed:", followed by one
            // line per failure.
            Assert.True(failures.Count == 0, failures.Count + " of " + (resolved + failures.Count) + " failed:\n" + string.Join("\n", failures));
        }
    }
}
