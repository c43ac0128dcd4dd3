using Utility.Standard.Interface;

namespace Utility.Standard.Dto.UIC
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The appUtil argument is never used or stored.
    /// </summary>
    public class CRSCreateCustomerResponseDto : ResponseDto
    {
        public CRSCreateCustomerResponseDto(IAppUtil appUtil)
        {
        }

        /// <summary>
        /// For the XML serializer the service logs and audits the response with (GratisUtil.getSerializedXml).
        /// </summary>
        public CRSCreateCustomerResponseDto()
        {
        }

        /// <summary>
        /// The CUSTOMER_ID returned here is the key later passed to inquiry and update requests.
        /// </summary>
        [DataMember]        
        public int CUSTOMER_ID { get; set; }
        [DataMember]        
        public int TIN { get; set; }
        [DataMember]        
        public int USDOT { get; set; }
        [DataMember]        
        public string APP_TYPE { get; set; }
    }
}
