/*
 * Holds search criteria for installments: account, fleet number, fleet expiration month and year,
 * fleet type, supplement number and effective date, payment receipt date and a quarter picked from
 * QuarterList. The nullable typed properties let an empty field bind as null. It also keeps
 * hf-prefixed string properties and flags for grid display, all-installment selection and
 * overlength permit carry-forward.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models
{
    public class InstallmentSearchViewModel : BaseViewModel
    {
        /// <summary>
        /// AccountNo and FleetNbr are numeric types yet carry the same numeric filter, length and
        /// range attributes that the string account fields in CustomerMergeVm use.
        /// </summary>
        [Display( Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [Display(Name = nameof(AppResources.lblFleetNo), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public short? FleetNbr { get; set; }

        /// <summary>
        /// This label and the Fleet Type, Supplement No. and Supplement Effective Date labels are
        /// literal strings, not AppResources lookups; FltExpMonth also lacks the filter and length
        /// attributes its year counterpart has.
        /// </summary>
        [Display(Name = "Fleet Exp Month")]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        public short? FltExpMonth { get; set; }

        [Display(Name = nameof(AppResources.lblFleetExpirationYear), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? FltExpYear { get; set; }

        [Display(Name = "Fleet Type")]
        public string fleetType { get; set; }

        /// <summary>
        /// SupplementNo is a string here while IFTASupplementVM keeps it as a short.
        /// </summary>
        [Display(Name = "Supplement No.")]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public string SupplementNo { get; set; }

        [Display(Name = "Supplement Effective Date")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? suppEffectiveDate { get; set; }


        /// <summary>
        /// Same date attribute stack as suppEffectiveDate plus a display format, so only this date
        /// gets the DateFormat display type.
        /// </summary>
        [Display(Name = nameof(AppResources.lblPaymentReceiptDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? PaymentReceiptDate { get; set; }

        public bool AllInstallment { get; set; }

        public bool isDisplayCustGrid { get; set; }

        /// <summary>
        /// These hf string properties carry no validation or display attributes and bind as plain
        /// text.
        /// </summary>
        public string hfAccountNo { get; set; }
        public string hfFleetNo { get; set; }
        public string hfFleetExpYr { get; set; }
        public string hfFleetExpMn { get; set; }
        public string hfsupplementNo { get; set; }

        public bool CarryForwardOverlenPermit { get; set; }

        public List<SelectListItem> QuarterList { get; set; }


        [Display(Name = nameof(AppResources.lblInstallment), ResourceType = typeof(AppResources))]
        public string selectedQuarter { get; set; }

    }
}
