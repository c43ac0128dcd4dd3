using System;
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.APPayment
{
    /// <summary>
    /// The accounts-payable service's answer to a refund payment.
    /// </summary>
    public class ApServiceResponseDto
    {
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Postal { get; set; }
    }
}
