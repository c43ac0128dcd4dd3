using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Security;
using System.Security.Cryptography;
using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// Payment History List Dto
    /// </summary>
    public class MPaymentHistListDto
    {
        /// <summary>
        /// Payment History dtos
        /// </summary>
        public List<MPaymentHistDto> PaymentHistoryDtos { get; set; }
        /// <summary>
        /// Problem Dtos
        /// </summary>
        public MProblemDtos ProblemDtos { get; set; }
    }
}
