/*
 * Builds one shared Unity container on first use and fills it with this layer's service mappings.
 * The lazy initializer creates the container, adds the Diagnostic extension, then calls
 * RegisterComponents. That method first runs the Standard layer's registrations and then this
 * layer's own, so for any type registered in both, this layer's later mapping is the one resolved.
 * Container hands back the same instance on every call.
 */
using System;
using Unity;
using Utility.Core.Interface;
using Utility.Core.Util;
using Utility.Standard.Interface;

namespace Utility.Core
{
    /// <summary>
    /// Unity configuration.
    /// </summary>
    public static class UnityConfig
    {
        /// <summary>
        /// Apply the various required registries from all inherited layers.
        /// </summary>
        /// <param name="container">The Unity container to use.</param>
        public static void RegisterComponents(IUnityContainer container)
        {
            // Must stay first so the mappings below are applied on top of the base layer's.
            GenServiceLayer.Standard.UnityConfig.RegisterComponents(container);

            // RegisterSingleton gives one shared instance per container, created on first resolve,
            // so these classes must not hold per-request state.
            container.RegisterSingleton<IConfigManager, ConfigManager>();
            container.RegisterSingleton<ICoreUtil, CoreUtil>();
            container.RegisterSingleton<IIrpSettings, IrpSettings>();
            container.RegisterSingleton<ZenroDorPost, RemotePost>();
            container.RegisterSingleton<IAppSettings, AppSettings>();
            container.RegisterSingleton<IAppUtil, AppUtil>();
            container.RegisterSingleton<IHttpTraceIdentifier, HttpTraceIdentifier>();
            container.RegisterSingleton<IUtilSettings, UtilSettings>();
            container.RegisterSingleton<IUtilSettings_Dashboard, UtilSettings_Dashboard>();
            container.RegisterSingleton<IUtilSettings_FTAX, UtilSettings_FTAX>();
            container.RegisterSingleton<IUtilSettings_OO, UtilSettings_OO>();
        }

        /// <summary>
        /// Contains the unity container.
        /// </summary>
        private static Lazy<IUnityContainer> container = new Lazy<IUnityContainer>(() =>
        {
            UnityContainer unityContainer = new UnityContainer();
            // The extension is added before any registration so it sees the whole setup.
            unityContainer.AddExtension(new Diagnostic());
            RegisterComponents(unityContainer);

            return unityContainer;
        });

        /// <summary>
        /// Gets the unity container.
        /// </summary>
        public static IUnityContainer Container
        {
            // The first read runs the initializer; Lazy's default mode runs it once even under
            // concurrent first access.
            get { return container.Value; }
        }
    }
}
