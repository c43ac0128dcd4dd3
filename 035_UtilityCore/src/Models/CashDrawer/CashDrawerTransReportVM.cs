/*
 * Models a cash-drawer transaction report. The header gives drawer, user, location, customer and
 * cart, and the pay-type names are held for each currency side. The body holds lists of payment
 * detail rows, cart lines, GL code splits and payment records. The report can also hold a list of
 * further report instances and a set of refund fields kept as strings. CashDrawerDetails is one
 * payment line, with one list of amounts per currency side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.CashDrawer
{
    public class CashDrawerTransReportVM : BaseViewModel
    {
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public DateTime BusDt { get; set; }
        public String CashDrawerId { get; set; }
        public String CashDrawerUserId { get; set; }
        public String ServiseLoc { get; set; }
        public int CustomerNo { get; set; }
        public String LegalName { get; set; }
        public String cartNo { get; set; }
        public Boolean ispopup { get; set; }
        public List<String> PayType { get; set; }
        public List<String> PayTypeForCa { get; set; }
        public List < CashDrawerDetails > cashDrawerDetails { get; set; }
        public List<CartDetails> cartDetails { get; set; }
        public List<GLCodeDistibution> glCodeDistibution { get; set; }
        public List<GLCodeDistibution> EVREVANCodeDistibution { get; set; }
        public List<PaymentDetails> paymentDetails { get; set; }
        public List<PaymentDetails> paymentDetailsCAD { get; set; }
        public string PaymentCurrencyType { get; set; }
        public int Can { get; set; }
        /// <summary>
        /// A field of the class's own type, initialized per instance to an empty list. Constructing
        /// a report creates only that empty list, not nested reports, so creation does not recurse.
        /// As a field, it is not filled by model binding.
        /// </summary>
        public List<CashDrawerTransReportVM> CashDrawerTransReportVMList = new List<CashDrawerTransReportVM>();
        public string TransactionType { get; set; }
        public string RefundType { get; set; }
        /// <summary>
        /// The refund amount, status date and timestamps are strings, so they hold text as given,
        /// and no arithmetic or date comparison is done on them here.
        /// </summary>
        public string RefundAmt { get; set; }
        public string RefundSata { get; set; }
        public string RefundStatDate { get; set; }
        public string RefundTransId { get; set; }
        public string ReasonCode { get; set; }
        public string ApproveUserId { get; set; }
        public string cretaeUserId { get; set; }
        public string CreateTimestampe { get; set; }
        public string lastUpdUserid { get; set; }
        public string lastUpdTimeStamp { get; set; }
        public string OfficeId { get; set; }
        public string DeniedReason { get; set; }
    }

    public class CashDrawerDetails
    {
        public DateTime? PaymentDate { get; set; }
        public int cartId { get; set; }
        public int AccountNo { get; set; }
        public string PayerNmae { get; set; }
        public string TransactionDesc { get; set; }
        public string TransactionKey { get; set; }
        /// <summary>
        /// Two lists of decimals with no key, so an amount's meaning comes only from its position.
        /// Nothing in these types ties them to PayType or PayTypeForCa, or checks that their
        /// lengths match.
        /// </summary>
        public List<decimal> PayTypeAmt { get; set; }
        public List<decimal> PayTypeAmtCad { get; set; }
        /// <summary>
        /// A string, unlike the decimal amounts above, so nothing here derives it from them or
        /// keeps it in step with them.
        /// </summary>
        public string TotalTransaction { get; set; }
    }
}
