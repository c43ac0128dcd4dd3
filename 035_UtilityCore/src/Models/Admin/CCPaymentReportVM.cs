/*
 * Collects filter values for a credit card payment report: account, date range, payer, status and
 * application type choices, amounts, invoice and cart numbers, and the delivery type. Dates and
 * numbers are nullable, so blank filters bind to null. The three option lists start as empty
 * lists, so they are never null before being filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Admin
{
    public class CCPaymentReportVM : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(Util.cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNO { get; set; }

        /// <summary>
        /// StartDate and EndDate carry an identical attribute set, and no attribute here relates
        /// one date to the other.
        /// </summary>
        [Display(Name = "lblPaymentStartDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        [cIsCurrentOrPastDateValidator()]
        public DateTime? StartDate { get; set; }

        [Display(Name = "lblPaymentEndDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        [cIsCurrentOrPastDateValidator()]
        public DateTime? EndDate { get; set; }

        [Display(Name = "lblPayerUserId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string PayerUserId { get; set; }
        public string CreditCardMaskNBR { get; set; }
        /// <summary>
        /// This is an array so that a multi-select list can post several status values; the chosen
        /// values arrive here while PaymentStatusList supplies the options.
        /// </summary>
        public string[] PaymentStatus { get; set; }
        public List<SelectListItem> PaymentStatusList { get; set; } = new List<SelectListItem>();
        public string AuthorizationNo { get; set; }
        public string[] ApplicationType { get; set; }
        public List<SelectListItem> ApplicationTypeList { get; set; } = new List<SelectListItem>();
        /// <summary>
        /// Uses the decimal-number filter rather than the whole-number filter applied to AccountNO,
        /// InvoiceNo and CartID.
        /// </summary>
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal? CCAmount { get; set; }
        [Display(Name = "lblInvoiceNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? InvoiceNo { get; set; }

        public List<SelectListItem> ElecDevTypeList { get; set; } = new List<SelectListItem>();
        public string ElecDevType { get; set; }
        /// <summary>
        /// Excel and PDF are plain strings with no attributes, so whatever a form posts under these
        /// names binds without any attribute rule.
        /// </summary>
        public string Excel { get; set; }
        public string PDF { get; set; }

        /// <summary>
        /// The maxlength is a literal 9 here rather than a MaxLengthType, and nine digits stay
        /// within int.
        /// </summary>
        [Display(Name = "lblCartId", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public int? CartID { get; set; }
    }
}
