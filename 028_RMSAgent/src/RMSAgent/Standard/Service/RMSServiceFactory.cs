/*
 * Declares an empty class whose only member is a public parameterless constructor.
 */
using System.ServiceModel;

namespace RMSAgent.Standard.Service
{
    public class RMSServiceFactory
    {
        public RMSServiceFactory()
        {
        }
    }
}
