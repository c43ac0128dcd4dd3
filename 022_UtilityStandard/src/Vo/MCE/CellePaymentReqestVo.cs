/*
 * Property-only shapes for a payment post request. The top-level request holds ids, an amount,
 * notes, two callback URL strings and an allowed-payment-method code. It also holds a nested
 * Billing contact and a list of LineItem entries, each with its own amount, payment type and
 * string identifiers. There are no methods; callers fill the objects field by field.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.MCE
{ 

    public class PostEPaymentRequestVo
    {
        public string clientKey { get; set; }
        public string transactionIdentifier { get; set; }
        /// <summary>
        /// collectionMode, amount, csiUserID and allowedPaymentMethod are nullable, so leaving one
        /// unset yields null rather than zero.
        /// </summary>
        public int? collectionMode { get; set; }
        public double? amount { get; set; }
        public Billing billing { get; set; }
        public int? csiUserID { get; set; }
        public string notes { get; set; }
        public List<LineItem> lineItems { get; set; }
        public string urlSilenPost { get; set; }
        public string urlReturnPost { get; set; }
        public int? allowedPaymentMethod { get; set; }
        public string userId { get; set; }
    }
    
    public class LineItem
    {
        public double? amount { get; set; }
        public string paymentType { get; set; }
        public List<string> identifiers { get; set; }
    }
    public class Billing
    {
        public string phone { get; set; }
        public string name { get; set; }
        public string address { get; set; }
        public string addressLine2 { get; set; }
        public string city { get; set; }
        public string county { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
        public string email { get; set; }
    }
}
