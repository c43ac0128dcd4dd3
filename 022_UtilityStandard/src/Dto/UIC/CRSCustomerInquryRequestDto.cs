/*
 * Carries the application type plus customer id, USDOT and TIN keys for a customer inquiry; unset
 * keys read 0.
 */
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
    public class CRSCustomerInquryRequestDto
    {
        [DataMember]
        public string APP_TYPE { get; set; }
        [DataMember]
        public int CUSTOMER_ID { get; set; }
        [DataMember]
        public int USDOT { get; set; }
        [DataMember]
        public int TIN { get; set; }
    }
}
