// Stand-in for Unity.Interception (not served): the behavior contract of the interception pipeline.
using System;
using System.Collections.Generic;
using Unity.Interception.PolicyInjection.Pipeline;

namespace Unity.Interception.InterceptionBehaviors
{
    /// <summary>
    /// Returns the next step of the pipeline: the next behavior, or the call to the target at the end.
    /// </summary>
    public delegate InvokeInterceptionBehaviorDelegate GetNextInterceptionBehaviorDelegate();

    /// <summary>
    /// One step of the pipeline.
    /// </summary>
    public delegate IMethodReturn InvokeInterceptionBehaviorDelegate(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);

    /// <summary>
    /// A behavior run around each call made through an interception proxy.
    /// </summary>
    public interface IInterceptionBehavior
    {
        /// <summary>Runs this behavior; <c>getNext()(input, getNext)</c> continues the call.</summary>
        IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);

        /// <summary>Extra interfaces the proxy has to implement for this behavior.</summary>
        IEnumerable<Type> GetRequiredInterfaces();

        /// <summary>False leaves the behavior out of the pipeline.</summary>
        bool WillExecute { get; }
    }
}
