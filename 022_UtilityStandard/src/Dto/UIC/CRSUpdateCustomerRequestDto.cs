/*
 * Carries the application type, the customer id, USDOT and TIN keys, and a new status string for a
 * customer update; unset int keys read 0 and no status value is checked.
 */
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
    public class CRSUpdateCustomerRequestDto
    {
        [DataMember]
        public string APP_TYPE { get; set; }
        [DataMember]
        public int CUSTOMER_ID { get; set; }
        [DataMember]
        public int USDOT { get; set; }
        [DataMember]
        public int TIN { get; set; }
        [DataMember]
        public string CUSTOMER_STATUS { get; set; }
    }
}
