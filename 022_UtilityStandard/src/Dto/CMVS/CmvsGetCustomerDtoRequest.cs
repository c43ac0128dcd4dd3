/*
 * Wraps a single integer, Can, which both Json.NET (as "can") and DataContract serialization
 * include; the copy constructor copies it.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.CMVS
{
    [DataContract]
    public class CmvsGetCustomerDtoRequest
    {
        public CmvsGetCustomerDtoRequest()
        {
        }
        public CmvsGetCustomerDtoRequest(CmvsGetCustomerDtoRequest mvCustomer)
        {
            Can = mvCustomer.Can;
        }

        #region Properties
        [JsonProperty(PropertyName = "can")]
        [DataMember]
        public int Can { get; set; }
        #endregion

    }
}
