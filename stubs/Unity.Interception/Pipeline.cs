// Stand-in for Unity.Interception (not served): the call and its result as the pipeline sees them.
using System;
using System.Collections.Generic;
using System.Reflection;
using Unity.Interception.InterceptionBehaviors;

namespace Unity.Interception.PolicyInjection.Pipeline
{
    /// <summary>
    /// A call going through the pipeline.
    /// </summary>
    public interface IMethodInvocation
    {
        /// <summary>The arguments of the call.</summary>
        IParameterCollection Arguments { get; }

        /// <summary>The object the call is made on.</summary>
        object Target { get; }

        /// <summary>The method called.</summary>
        MethodBase MethodBase { get; }
    }

    /// <summary>
    /// The outcome of a call: its return value or the exception it threw.
    /// </summary>
    public interface IMethodReturn
    {
        object ReturnValue { get; }

        Exception Exception { get; }
    }

    /// <summary>
    /// The arguments of a call, by position.
    /// </summary>
    public interface IParameterCollection
    {
        int Count { get; }

        object this[int index] { get; }

        ParameterInfo GetParameterInfo(int index);
    }

    internal class ParameterCollection : IParameterCollection
    {
        private readonly object[] arguments;
        private readonly ParameterInfo[] parameters;

        public ParameterCollection(object[] arguments, ParameterInfo[] parameters)
        {
            this.arguments = arguments;
            this.parameters = parameters;
        }

        public int Count => arguments.Length;

        public object this[int index] => arguments[index];

        public ParameterInfo GetParameterInfo(int index) => parameters[index];
    }

    internal class MethodReturn : IMethodReturn
    {
        public object ReturnValue { get; set; }

        public Exception Exception { get; set; }
    }

    internal class MethodInvocation : IMethodInvocation
    {
        public MethodInvocation(object target, MethodInfo method, object[] arguments)
        {
            Target = target;
            MethodBase = method;
            Arguments = new ParameterCollection(arguments, method.GetParameters());
            ArgumentValues = arguments;
        }

        public IParameterCollection Arguments { get; }

        public object Target { get; }

        public MethodBase MethodBase { get; }

        internal object[] ArgumentValues { get; }

        /// <summary>
        /// Runs the behaviors in order, then the target method; an exception the target throws
        /// is returned in the result, not thrown.
        /// </summary>
        internal IMethodReturn Run(IList<IInterceptionBehavior> behaviors)
        {
            int next = 0;
            GetNextInterceptionBehaviorDelegate getNext = null;
            getNext = () =>
            {
                if (next < behaviors.Count)
                    return behaviors[next++].Invoke;
                return (input, ignored) => InvokeTarget();
            };
            return getNext()(this, getNext);
        }

        private IMethodReturn InvokeTarget()
        {
            try
            {
                return new MethodReturn { ReturnValue = ((MethodInfo)MethodBase).Invoke(Target, ArgumentValues) };
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                return new MethodReturn { Exception = ex.InnerException };
            }
        }
    }
}
