/*
 * Serializable request holding a fiscal year, an interface type, a batch ID and an array of refund
 * lines. Both types are plain property bags with no validation.
 */
using System;

namespace Utility.Standard.Dto.APPayment
{
    [Serializable]
    public class LoadAPTransRequestDto
    {
        public string fiscalYear { get; set; }

        public string intefaceType { get; set; }

        public int batchID { get; set; }

        /// <summary>
        /// Nothing initializes this array, so it is null until a caller assigns it.
        /// </summary>
        public refund[] refunds { get; set; }
    }

    [Serializable()]
    public class refund
    {
        public string address { get; set; }

        public int addressID { get; set; }

        public decimal amount { get; set; }

        /// <summary>
        /// These flags sit beside amount and invoiceDate. Nothing here sets them, so they stay
        /// false unless the caller sets them.
        /// </summary>
        public bool amountFieldSpecified { get; set; }

        public string cityStatePostal { get; set; }

        public System.DateTime invoiceDate { get; set; }

        public bool invoiceDateFieldSpecified { get; set; }

        public string invoiceNum { get; set; }

        public int lineNumber { get; set; }

        public string openItemKey { get; set; }

        public string orgUnitID { get; set; }

        public string evrevanAccountID { get; set; }

        public string status { get; set; }

        public string transType { get; set; }

        public int vendorID { get; set; }

        public string vendorName { get; set; }
    }
}
