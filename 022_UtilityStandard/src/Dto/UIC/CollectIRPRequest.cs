/*
 * Holds a request as a RequestKey/RequestValue string pair plus its RequestDateTime and
 * OrganizationORIID, each a settable DataMember property; if RequestDateTime is never set, it
 * stays DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
    public class CollectIRPRequest
    {
        [DataMember]
        public string RequestKey { get; set; }

        [DataMember]
        public string RequestValue { get; set; }

        [DataMember]
        public DateTime RequestDateTime { get; set; }

        [DataMember]
        public string OrganizationORIID { get; set; }
    }
}
