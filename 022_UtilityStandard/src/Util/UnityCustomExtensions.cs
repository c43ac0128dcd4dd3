using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Interception;
using Unity.Interception.ContainerIntegration;
using Unity.Lifetime;
using Unity.Injection ;
using Unity ;
using Unity.Interception.Interceptors.InstanceInterceptors.InterfaceInterception;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Every overload adds interface interception with MethodInterceptor as the behavior.
    /// InterfaceInterceptor only wraps interfaces, so TFrom has to be an interface that TTo
    /// implements for calls to go through MethodInterceptor.
    /// </summary>
    public static class UnityCustomExtensions
    {
        /// <summary>
        /// Registers the type with interception with the specified type mapping and a
        /// PerResolveLifetimeManager lifetime manager.
        /// </summary>
        /// <typeparam name="TFrom">Type that will be requested.</typeparam>
        /// <typeparam name="TTo">Type that will actually be returned.</typeparam>
        public static IUnityContainer RegisterTypeWithInterception<TFrom, TTo>(this IUnityContainer container)
        {

            // An extension method can be called on a null receiver, so this check gives an
            // ArgumentNullException naming the container instead of a failure deeper inside Unity.
            if (container == null)
                throw new ArgumentNullException("container");

            // Don't use TransientLifetimeManager
            return container.RegisterType(typeof(TFrom), typeof(TTo),
                new PerResolveLifetimeManager(), new InjectionMember[]
                {
                    new Interceptor<InterfaceInterceptor>(),
                    new InterceptionBehavior<MethodInterceptor>()
                });
        }

        /// <summary>
        /// This works like the first overload, but the caller's members are also registered.
        /// Passing an explicit null array makes AddRange throw ArgumentNullException.
        /// </summary>
        public static IUnityContainer RegisterTypeWithInterception<TFrom, TTo>(this IUnityContainer container, params InjectionMember[] injectionMembers)
        {

            if (container == null)
                throw new ArgumentNullException("container");

            List<InjectionMember> members = new List<InjectionMember>();
            members.Add(new Interceptor<InterfaceInterceptor>());
            members.Add(new InterceptionBehavior<MethodInterceptor>());
            // The two interception members come first, and the caller's members follow in the
            // order they were given.
            members.AddRange(injectionMembers);
            // Don't use TransientLifetimeManager
            return container.RegisterType(typeof(TFrom), typeof(TTo),
                new PerResolveLifetimeManager(), members.ToArray());

        }

        /// <summary>
        /// Registers the type with interception and a
        /// PerResolveLifetimeManager lifetime manager.
        /// </summary>
        /// <typeparam name="TFrom">Type that will be requested.</typeparam>
        /// <typeparam name="TTo">Type that will actually be returned.</typeparam>
        /// <param name="name">Name to use for registration, null if a default registration.</param>
        public static IUnityContainer RegisterTypeWithInterception<TFrom, TTo>(this IUnityContainer container, string name)
        {

            // A null name gives the default registration. Registering again with the same TFrom
            // and name replaces the earlier mapping.
            if (container == null)
                throw new ArgumentNullException("container");

            // Don't use TransientLifetimeManager
            return container.RegisterType(typeof(TFrom), typeof(TTo), name,
                new PerResolveLifetimeManager(), new InjectionMember[]
                {
                    new Interceptor<InterfaceInterceptor>(),
                    new InterceptionBehavior<MethodInterceptor>()
                });
        }

        /// <summary>
        /// Registers the type with interception and a specified lifetime manager.
        /// </summary>
        /// <typeparam name="TFrom">The type of object to register.</typeparam>
        /// <typeparam name="TTo">The type of object that's actually resolved.</typeparam>
        /// <param name="container"></param>
        /// <param name="lifetimeManager">Lifetime manager to control lifetime of resolved instances.</param>
        public static IUnityContainer RegisterTypeWithInterception<TFrom, TTo>(this IUnityContainer container, ITypeLifetimeManager lifetimeManager)
        {

            if (container == null)
                throw new ArgumentNullException("container");

            // The lifetime comes from the caller here, unlike the overloads above that always use
            // PerResolveLifetimeManager.
            return container.RegisterType(typeof(TFrom), typeof(TTo),
                lifetimeManager, new InjectionMember[]
                {
                    new Interceptor<InterfaceInterceptor>(),
                    new InterceptionBehavior<MethodInterceptor>()
                });
        }

        /// <summary>
        /// Registers the type with interception, a name and a specified lifetime manager.
        /// </summary>
        /// <typeparam name="TFrom">Type that will be requested.</typeparam>
        /// <typeparam name="TTo">Type that will actually be returned.</typeparam>
        /// <param name="name">Name to use for registration, null if a default registration.</param>
        /// <param name="lifetimeManager">Lifetime manager to control lifetime of resolved instances.</param>

        public static IUnityContainer RegisterTypeWithInterception<TFrom, TTo>(this IUnityContainer container, string name, ITypeLifetimeManager lifetimeManager)
        {

            if (container == null)
                throw new ArgumentNullException("container");

            // This combines a named registration with the caller's lifetime, and still adds the
            // same two interception members.
            return container.RegisterType(typeof(TFrom), typeof(TTo), name,
                lifetimeManager, new InjectionMember[]
                {
                    new Interceptor<InterfaceInterceptor>(),
                    new InterceptionBehavior<MethodInterceptor>()
                });
        }
    }

}
