/*
 * Logs exceptions thrown by intercepted calls in a Unity interception pipeline without changing
 * their outcome. Invoke runs the rest of the pipeline first. Only when the returned result carries
 * an exception does it XML-serialize each non-null argument into a name=value list for a Serilog
 * error entry. If building that list fails, it writes a shorter entry without the parameters
 * instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Http;
using Unity;
using Unity.Interception.InterceptionBehaviors;
using Unity.Interception.PolicyInjection.Pipeline;
using Utility.Standard.Interface;
using Serilog;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Method interceptor for unity DI
    /// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
    public class MethodInterceptor : IInterceptionBehavior
    {
        [Dependency]
        public IHttpTraceIdentifier HttpTraceIdentifier { get; set; }

        /// <summary>
        /// Always true, so Unity applies this behaviour to every intercepted call.
        /// </summary>
        public bool WillExecute
        {
            get { return true; }
        }

        /// <summary>
        /// No extra interfaces are added to the proxy.
        /// </summary>
        public IEnumerable<Type> GetRequiredInterfaces()
        {
            return Type.EmptyTypes;
        }

        /// <summary>
        /// The same result object is returned on every path, so an exception is logged here but
        /// still reaches the caller through the result.
        /// </summary>
        public IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext)
        {
            var result = getNext()(input, getNext);
            if (result.Exception != null)
            {
                try
                {
                    StringBuilder parameters = new StringBuilder();
                    // Null arguments are skipped, so they do not appear in the logged parameter
                    // list.
                    for (int i = 0; i < input.Arguments.Count; i++)
                    {
                        if (input.Arguments[i] != null)
                        {
                            StringBuilder sb = new StringBuilder(string.Empty);
                            using (System.IO.StringWriter writer = new System.IO.StringWriter(sb))
                            {
                                // XmlSerializer throws for types it cannot serialize, such as
                                // interfaces or types with no parameterless constructor; the
                                // catch below then logs the exception without the parameters.
                                XmlSerializer serializer = new XmlSerializer(input.Arguments[i].GetType());
                                serializer.Serialize(writer, input.Arguments[i]);
                            }
                            // Each entry has the form "name=<xml>,", so the finished list ends
                            // with a trailing comma.
                            parameters.Append(string.Format("{0}={1},", input.Arguments.GetParameterInfo(i).Name, sb));
                        }
                    }
                    string methodSign = string.Format("{0}.{1}", input.Target.ToString(), input.MethodBase.Name);
                    Log.Error(result.Exception, string.Format("Captured by MethodInterceptor in {0}. Parameters:({1})", methodSign, parameters));
                }
                catch
                {
                    Log.Error(result.Exception, string.Format("Captured by MethodInterceptor in {0}.{1}.", input.Target, input.MethodBase.Name));
                }
                return result;
            }
            return result;
        }
    }
}
