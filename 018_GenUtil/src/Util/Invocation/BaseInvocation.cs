/// <summary>
/// This Class is the parent for all backed services call.
///
/// </summary>
using GenUtil.Util.Invocation;
using System;
using System.Web;

namespace GenUtil.Util.Invocation
{
    /// <summary>
    /// Subclasses build the full API URL from a method name and use the factory to get a
    /// RestManager for the call.
    /// </summary>
    public abstract class BaseInvocation
    {

         //Abstract method that child class in charge of it.
        protected abstract String pepareApiUrl(String apiMethod);
        public RestManagerFactory RestManagerFactory = new RestManagerFactory();
    }
}
