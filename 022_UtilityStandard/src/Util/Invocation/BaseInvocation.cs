/*
 * Abstract base whose RestManagerFactory Unity fills by property injection; subclasses implement
 * pepareApiUrl to build an API address.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using Newtonsoft.Json;

using Unity;
namespace Utility.Standard.Util.Invocation
{
    public abstract class BaseInvocation
    {
        [Dependency]
        public IRestManagerFactory RestManagerFactory { get; set; }
        protected BaseInvocation()
        {
        }

        protected abstract String pepareApiUrl(string apiMethod);
    }
}
