// Stand-in for Unity.Interception (not served): injection members that ask for interception, and the
// build strategy that wraps the built object in a proxy.
using System;
using System.Collections.Generic;
using Unity.Builder;
using Unity.Injection;
using Unity.Interception.InterceptionBehaviors;
using Unity.Interception.Interceptors;
using Unity.Policy;
using Unity.Resolution;
using Unity.Strategies;

namespace Unity.Interception.ContainerIntegration
{
    /// <summary>
    /// Registration member that names the interceptor used to wrap the resolved object.
    /// </summary>
    public class Interceptor<TInterceptor> : InjectionMember
        where TInterceptor : IInterceptor, new()
    {
        public override void AddPolicies<TContext, TPolicySet>(Type registeredType, Type mappedToType, string name, ref TPolicySet policies)
        {
            policies.Set(typeof(InterceptorPolicy), new InterceptorPolicy(new TInterceptor()));
        }
    }

    /// <summary>
    /// Registration member that adds a behavior (resolved from the container) to the interception pipeline.
    /// Behaviors run in the order they were registered.
    /// </summary>
    public class InterceptionBehavior<TBehavior> : InjectionMember
        where TBehavior : IInterceptionBehavior
    {
        public override void AddPolicies<TContext, TPolicySet>(Type registeredType, Type mappedToType, string name, ref TPolicySet policies)
        {
            BehaviorsPolicy behaviors = policies.Get(typeof(BehaviorsPolicy)) as BehaviorsPolicy;
            if (behaviors == null)
            {
                behaviors = new BehaviorsPolicy();
                policies.Set(typeof(BehaviorsPolicy), behaviors);
            }
            behaviors.Types.Add(typeof(TBehavior));
        }
    }

    internal class InterceptorPolicy
    {
        public InterceptorPolicy(IInterceptor interceptor)
        {
            Interceptor = interceptor;
        }

        public IInterceptor Interceptor { get; }
    }

    internal class BehaviorsPolicy
    {
        public List<Type> Types { get; } = new List<Type>();
    }

    /// <summary>
    /// After the object is built, replaces it with the interceptor's proxy for the requested type.
    /// </summary>
    internal class InterceptionStrategy : BuilderStrategy
    {
        public override void PostBuildUp(ref BuilderContext context)
        {
            if (context.Existing == null || context.Registration == null)
                return;
            InterceptorPolicy interceptor = context.Registration.Get(typeof(InterceptorPolicy)) as InterceptorPolicy;
            if (interceptor == null || !interceptor.Interceptor.CanIntercept(context.RegistrationType))
                return;

            List<IInterceptionBehavior> behaviors = new List<IInterceptionBehavior>();
            BehaviorsPolicy behaviorTypes = context.Registration.Get(typeof(BehaviorsPolicy)) as BehaviorsPolicy;
            if (behaviorTypes != null)
            {
                foreach (Type type in behaviorTypes.Types)
                {
                    IInterceptionBehavior behavior = (IInterceptionBehavior)context.Resolve(type, null);
                    if (behavior.WillExecute)
                        behaviors.Add(behavior);
                }
            }
            if (behaviors.Count == 0)
                return;

            context.Existing = interceptor.Interceptor.CreateProxy(context.RegistrationType, context.Existing, behaviors);
        }
    }
}
