/*
 * Request and response shapes for a credit. The request names a client key, a receipt confirmation
 * number, an amount and notes. The response returns the credited amounts, a void flag and a
 * status.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.MCE
{
    public class CreditRequestVo
    {
        public string clientKey { get; set; }
        public int? paymentReceiptConfirmation { get; set; }
        public double? amount { get; set; }
        public string notes { get; set; }
    }

    public class CreditResponseVo
    {
        public int? PaymentReceiptConfirmation { get; set; }
        public double? amountCredited { get; set; }
        public double? feeAmountCredited { get; set; }
        public double? totalAmountCredited { get; set; }
        public bool? isVoid { get; set; }
        public string status { get; set; }

        /// <summary>
        /// Errors can arrive as a list of Error or as a single Error2; nothing here links the two,
        /// so either, both or neither may be null.
        /// </summary>
        public List<Error> errors { get; set; }
        
        public Error2 Error { get; set; }
    }

    public class Error2
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}
