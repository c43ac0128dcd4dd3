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
    }
}
