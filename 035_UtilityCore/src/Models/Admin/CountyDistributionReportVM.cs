/*
 * Holds the inputs of a county distribution report form: report type, delivery type, printer,
 * county choice, a payment date range or single date, user id, and report month and year. Each
 * choice pairs a list of SelectListItem options with a string that receives the selected value.
 * None of the lists is initialized, so each stays null until assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Admin
{
    public class CountyDistributionReportVM : BaseViewModel
    {
        public List<SelectListItem> ReportTypeList { get; set; }
        [Display(Name = "lblReportType", ResourceType = typeof(AppResources))]
        public string ReportType { get; set; }
        public List<SelectListItem> ElecDelTypeList { get; set; }
        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElecDelType { get; set; }

        public List<SelectListItem> PrinterList { get; set; }
        public string PrinterName { get; set; }

        public List<SelectListItem> CountyDistributionList { get; set; }

        [Display(Name = "lblCountyCredential", ResourceType = typeof(AppResources))]
        public string CountyDistribution { get; set; }

        /// <summary>
        /// FromDate and ToDate carry the same attribute set as the CCPaymentReportVM dates, in a
        /// different order. PaymentDate below lacks cIsCurrentOrPastDateValidator.
        /// </summary>
        [Display(Name = "lblPaymentFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsCurrentOrPastDateValidator()]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        public DateTime? FromDate { get; set; }

        [Display(Name = "lblPaymentToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsCurrentOrPastDateValidator()]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        public DateTime? ToDate { get; set; }

        [Display(Name = "lblDepoDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        public DateTime? PaymentDate { get; set; }
        /// <summary>
        /// No list or attribute goes with this string, unlike the other choice fields.
        /// </summary>
        public string ReportDateOption { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        [Display(Name = "lblUserId", ResourceType = typeof(AppResources))]
        public string UserId { get; set; }

        /// <summary>
        /// ReportMonth is a string chosen from ReportMonthList, while ReportYear is a typed number,
        /// so the two arrive in different forms.
        /// </summary>
        public List<SelectListItem> ReportMonthList { get; set; }
        [Display(Name = "lblReportMonth", ResourceType = typeof(AppResources))]
        public string ReportMonth { get; set; }

        /// <summary>
        /// Reuses the FleetExpirationYear range type, so changing that range also changes which
        /// report years pass; four digits fit a short.
        /// </summary>
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(Util.cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblReportYear", ResourceType = typeof(AppResources))]
        public short? ReportYear { get; set; }
    }
}
