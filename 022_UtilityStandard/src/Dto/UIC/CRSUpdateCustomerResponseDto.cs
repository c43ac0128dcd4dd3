using Utility.Standard.Interface;

namespace Utility.Standard.Dto.UIC
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The appUtil argument is never used.
    /// </summary>
    public class CRSUpdateCustomerResponseDto : ResponseDto
    {
        public CRSUpdateCustomerResponseDto(IAppUtil appUtil)
        {
        }

        /// <summary>
        /// For the XML serializer the service logs and audits the response with (GratisUtil.getSerializedXml).
        /// </summary>
        public CRSUpdateCustomerResponseDto()
        {
        }
        /// <summary>
        /// Only the id and APP_TYPE come back, not the updated status.
        /// </summary>
        [DataMember]        
        public int CUSTOMER_ID { get; set; }
        [DataMember]        
        public string APP_TYPE { get; set; }
    }
}
