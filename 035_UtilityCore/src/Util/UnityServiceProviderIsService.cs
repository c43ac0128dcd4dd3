using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Unity;

namespace Utility.Core.Util
{
    /// <summary>
    /// Tells ActivatorUtilities which types the Unity container (the apps' service provider, UseUnityServiceProvider)
    /// can give. Without it a middleware with two constructors (CookiePolicyMiddleware of UseCookiePolicy) is refused
    /// as ambiguous and the pipeline of ConfigurePipelineForMvc is never built.
    /// </summary>
    public class UnityServiceProviderIsService : IServiceProviderIsService
    {
        private readonly IUnityContainer container;

        public UnityServiceProviderIsService(IUnityContainer container)
        {
            this.container = container;
        }

        public bool IsService(Type serviceType)
        {
            if (serviceType.IsGenericTypeDefinition)
            {
                return false;
            }
            if (container.IsRegistered(serviceType))
            {
                return true;
            }
            return serviceType.IsGenericType
                && (container.IsRegistered(serviceType.GetGenericTypeDefinition()) || serviceType.GetGenericTypeDefinition() == typeof(IEnumerable<>));
        }
    }
}
