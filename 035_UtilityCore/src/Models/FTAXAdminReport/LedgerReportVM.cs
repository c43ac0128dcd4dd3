/*
 * Carries the filter choices for a ledger report: report type, electronic delivery type,
 * processing location, printer, a payment date range, a single payment date, a date option and an
 * email address. Each dropdown pairs a List<SelectListItem> of options with a string that holds
 * the chosen value. The lists are not initialized, so each is null until filled. The dates are
 * nullable, so blank inputs bind to null.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.FTAXAdminReport
{
    public class LedgerReportVM : BaseViewModel
    {
        public List<SelectListItem> ReportTypeList { get; set; }
        [Display(Name = "lblReportType", ResourceType = typeof(AppResources))]
        public string ReportType { get; set; }

        public List<SelectListItem> ElecDelTypeList { get; set; }
        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElecDelType { get; set; }
        public List<SelectListItem> ServiceLovationList { get; set; }
        [Display(Name = "lblProcessingLocation", ResourceType = typeof(AppResources))]
        public string ServiceLocation { get; set; }
        public List<SelectListItem> PrinterList { get; set; }
        public string PrinterName { get; set; }

        [Display(Name = "lblPaymentFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsCurrentOrPastDateValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? FromDate { get; set; }

        [Display(Name = "lblPaymentToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsCurrentOrPastDateValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? ToDate { get; set; }

        /// <summary>
        /// Unlike FromDate and ToDate, PaymentDate has no cIsCurrentOrPastDateValidator, so
        /// whatever that attribute enforces does not apply to this field.
        /// </summary>
        [Display(Name = "lblDepoDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? PaymentDate { get; set; }
        /// <summary>
        /// PaymentDateOption is a plain string with no validation attributes, so any posted text
        /// binds unchanged.
        /// </summary>
        public string PaymentDateOption { get; set; }
        /// <summary>
        /// The maximum length is given as the literal 120 rather than as the Email length type that
        /// AdminReportSearchVM uses for its EmailId.
        /// </summary>
        [cTextBoxMaxlength(120)]
        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string EmailId { get; set; }
    }
}
