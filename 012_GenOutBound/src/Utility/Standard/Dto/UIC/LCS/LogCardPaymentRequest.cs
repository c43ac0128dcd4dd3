using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Logs a card payment with VELLENO (LCS message VRSX80).
    /// </summary>
    public class LogCardPaymentRequest
    {
        public LcsCreditCardDto creditCardInfo { get; set; }
        public AppErrors appErrors { get; set; }
        public string BackoutType { get; set; }
        public bool backOut { get; set; }
    }
}
