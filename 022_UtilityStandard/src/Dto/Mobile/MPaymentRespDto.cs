using System.Net.NetworkInformation;
using System.Security;
using System.Security.Cryptography;
using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// Payment Resp Dto
    /// </summary>
    public class MPaymentRespDto
    {

        /// <summary>
        /// LNPSTargetLink
        /// </summary>
        public string LNPSTargetLink { get; set; }
        /// <summary>
        /// BusinessUnitCode
        /// </summary>
        public string BusinessUnitCode { get; set; }
        /// <summary>
        /// UniqueID
        /// </summary>
        public string UniqueID { get; set; }
        /// <summary>
        /// PayRefID
        /// </summary>
        public string PayRefID { get; set; }
        /// <summary>
        /// ProductName
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// CarrierName
        /// </summary>
        public string CarrierName { get; set; }
        /// <summary>
        /// TotalAmount
        /// </summary>
        public string TotalAmount { get; set; }
        /// <summary>
        /// PostBack
        /// </summary>
        public string PostBack { get; set; }
        /// <summary>
        /// TokenId
        /// </summary>
        public string TokenId { get; set; }

        /// <summary>
        /// CartId
        /// </summary>
        public string CartId { get; set; }
        /// <summary>
        /// Problem Dtos
        /// </summary>
        public MProblemDtos ProblemDtos { get; set; }
    }
}
