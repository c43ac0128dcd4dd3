/*
 * Carries the fields of the cancel payment page with no logic of its own: search values, the cart
 * and payment rows, GL code distributions and pay type drop-downs paired with their chosen values.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models
{
    /// <summary>
    /// View model of the CancelPaymentModel page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class CancelPaymentModel : BaseViewModel
    {
        /// <summary>
        /// Nullable numbers here (AccountNo, cartId, invoiceNbr) bind an empty field to null, while
        /// hfCartId, a plain int, stays 0 when no value is posted.
        /// </summary>
        public int? AccountNo { get; set; }
        public string BusDt { get; set; }
        public List<CartDetails> cartDetails { get; set; }
        public int? cartId { get; set; }
        public List<Utility.Core.Models.CashDrawer.CashDrawerDetails> cashDrawerDetails { get; set; }
        public string CashDrawerId { get; set; }
        public List<SelectListItem> CashDrawerTransReportVMList { get; set; }
        public string CashDrawerUserId { get; set; }
        public string CustomerNo { get; set; }
        public string dbaName { get; set; }
        public List<GLCodeDistibution> EVREVANCodeDistibution { get; set; }
        public string FirstName { get; set; }
        public List<GLCodeDistibution> glCodeDistibution { get; set; }
        public int hfCartId { get; set; }
        /// <summary>
        /// Both ends are nullable, so an empty date field binds to null rather than a default date.
        /// </summary>
        public DateTime? invDateFrom { get; set; }
        public DateTime? invDateTo { get; set; }
        public int? invoiceNbr { get; set; }
        public bool isCancelPayment { get; set; }
        public bool IsDisplayDialogue { get; set; }
        public bool isGridDisplay { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// LegalName and legalName differ only in case; form values are matched to names without
        /// regard to case, so one posted field reaches both.
        /// </summary>
        public string LegalName { get; set; }
        public string legalName { get; set; }
        public string PaymentCurrencyType { get; set; }
        public List<PaymentDetails> paymentDetails { get; set; }
        public string PaymentNo { get; set; }
        public string PayType { get; set; }
        public List<SelectListItem> payTypesCADddl { get; set; }
        public string payTypesCADSelected { get; set; }
        public List<SelectListItem> payTypesddl { get; set; }
        public string payTypesSelected { get; set; }
        public string ServiseLoc { get; set; }
    }
}
