/*
 * Adds ACCOUNT_NBR and IRP_STATUS as data members to everything CRSCustomerInquiryResponseDto
 * already carries.
 */
using System.Runtime.Serialization;


namespace Utility.Standard.Dto.UIC
{
    [DataContract]
    public class CRSAccountStatusResponseDto : CRSCustomerInquiryResponseDto
    {
        [DataMember]
        public int ACCOUNT_NBR { get; set; }


        [DataMember]
        public string IRP_STATUS { get; set; }
    }
}
