/*
 * Holds the fields of an e-payment verification reply: an identifier, int? codes for approval,
 * confirmation, payment method, card type, user, collection mode and amount, string dates and
 * times, notes, fee payer, status and Error entries.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.MCE
{
    public class VerifyEPaymentResponseVo
    {
        /// <summary>
        /// Spelled in lower case throughout, unlike transactionIdentifier in
        /// PostEPaymentResponseVo.
        /// </summary>
        public string transactionidentifier { get; set; }
        /// <summary>
        /// Code fields are nullable ints, so a value missing from the reply stays null rather than
        /// 0.
        /// </summary>
        public int? approvalStatus { get; set; }
        public int? paymentReceiptConfirmation { get; set; }
        public string effectiveDate { get; set; }
        public string dateNow { get; set; }
        public string timeNow { get; set; }
        public string notes { get; set; }
        public int? paymentMethod { get; set; }
        public int? cardType { get; set; }
        public int? csiUserId { get; set; }
        public int? collectionMode { get; set; }
        public int? amount { get; set; }
        public string feePayer { get; set; }
        public string status { get; set; }
        public List<Error> errors { get; set; }
    }
}
