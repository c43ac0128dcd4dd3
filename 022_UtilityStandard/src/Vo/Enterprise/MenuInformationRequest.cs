/*
 * Request for menu data, carrying application type, user role and language preference as strings
 * under camelCase JSON keys, each also marked as a data member.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
    [DataContract]
    public class MenuInformationRequest
    {
        [JsonProperty("applicationType")]
        [DataMember]
        public string ApplicationType
        {
            get;
            set;
        }

        [JsonProperty("userRole")]
        [DataMember]
        public string UserRole
        {
            get;
            set;
        }

        [JsonProperty("userLanguagePref")]
        [DataMember]
        public string UserLanguagePref
        {
            get;
            set;
        }
    }
}
