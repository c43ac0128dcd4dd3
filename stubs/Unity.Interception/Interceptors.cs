// Stand-in for Unity.Interception (not served): the interceptor contract and the interface interceptor,
// whose proxies are made with System.Reflection.DispatchProxy.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Unity.Interception.InterceptionBehaviors;
using Unity.Interception.PolicyInjection.Pipeline;

namespace Unity.Interception.Interceptors
{
    /// <summary>
    /// Makes the proxy that runs the behaviors around calls to a target.
    /// </summary>
    public interface IInterceptor
    {
        /// <summary>Whether calls through <paramref name="type"/> can be intercepted.</summary>
        bool CanIntercept(Type type);

        /// <summary>A proxy of <paramref name="type"/> that runs <paramref name="behaviors"/> around each call to <paramref name="target"/>.</summary>
        object CreateProxy(Type type, object target, IList<IInterceptionBehavior> behaviors);
    }
}

namespace Unity.Interception.Interceptors.InstanceInterceptors.InterfaceInterception
{
    /// <summary>
    /// Intercepts calls made through an interface the target implements; other types are left as they are.
    /// </summary>
    public class InterfaceInterceptor : IInterceptor
    {
        public bool CanIntercept(Type type)
        {
            return type != null && type.IsInterface && !type.IsGenericTypeDefinition;
        }

        public object CreateProxy(Type type, object target, IList<IInterceptionBehavior> behaviors)
        {
            if (!CanIntercept(type))
                throw new ArgumentException(string.Format("Type {0} is not an interface and cannot be intercepted.", type), "type");
            if (!type.IsInstanceOfType(target))
                throw new ArgumentException(string.Format("The target does not implement {0}.", type), "target");

            InterfaceProxy proxy = (InterfaceProxy)DispatchProxy.Create(type, typeof(InterfaceProxy));
            proxy.Target = target;
            proxy.Behaviors = behaviors;
            return proxy;
        }
    }

    /// <summary>
    /// The proxy: each interface call goes through the behaviors to the target.
    /// </summary>
    internal class InterfaceProxy : DispatchProxy
    {
        internal object Target { get; set; }

        internal IList<IInterceptionBehavior> Behaviors { get; set; }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            MethodInvocation invocation = new MethodInvocation(Target, targetMethod, args ?? Array.Empty<object>());
            IMethodReturn result = invocation.Run(Behaviors);
            if (result.Exception != null)
                ExceptionDispatchInfo.Capture(result.Exception).Throw();
            return result.ReturnValue;
        }
    }
}
