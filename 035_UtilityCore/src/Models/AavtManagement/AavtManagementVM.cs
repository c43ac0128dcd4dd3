/*
 * Carries one AAVT transmittal record between a form and its controller: jurisdiction, transmittal
 * period, batch and check details, amounts and a percentage, plus a jurisdiction dropdown,
 * screen-mode flags and audit fields. Each input property carries label, validation, mask, filter
 * and length attributes that the view and model binding read, and the class holds no logic of its
 * own. Dates stay as strings and numbers as nullable types, so blank or mistyped input still binds
 * and is left to the attached validators.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.AavtManagement
{
    public class AavtManagementVM : BaseViewModel
    {
        /// <summary>
        /// Jur carries no attributes, unlike the other inputs, so no label, filter or length rule
        /// for it comes from this class.
        /// </summary>
        public string Jur { get; set; }
        /// <summary>
        /// The transmittal period dates are strings, so any typed text binds without a parse
        /// failure, and format and range checks come only from the attached validators.
        /// </summary>
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [Display(Name = "lblTransmittalPeriodFrom", ResourceType = typeof(AppResources))]
        public string TransPerFormDate { get; set; }


        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaxlength(10)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [Display(Name = "lblTransmittalPeriodTo", ResourceType = typeof(AppResources))]
        public string TransPerToDate { get; set; }


        /// <summary>
        /// Nullable short, so an empty box binds to null rather than failing; the range 0 to 99
        /// sits well inside a short's limits.
        /// </summary>
        [cRange(0, 99)]
        [Display(Name = "lblBatchNumber", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public Nullable<short> BatchNo { get; set; }

        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string CheckNo { get; set; }

        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaxlength(10)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [Display(Name = "lblDateCheckReceived", ResourceType = typeof(AppResources))]
        public string DateCheckRec { get; set; }


        /// <summary>
        /// The upper bound 99999999999.99 has eleven integer digits, a point and two decimals,
        /// which is exactly the 14 characters the length limit allows.
        /// </summary>
        [cIsAmount]
        [cTextBoxMaxlength(14)]
        [cRange(0d, 99999999999.99)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [Display(Name = "lblCheckAmt", ResourceType = typeof(AppResources))]
        public Nullable<decimal> CheckAmt { get; set; }

        /// <summary>
        /// A value such as 100.0 or 12.50 is five characters, which matches the length limit for
        /// this 0 to 100 range.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cRange(0, 100)]
        [cTextBoxMaxlength(5)]
        [Display(Name = "lblRegistrationPerc", ResourceType = typeof(AppResources))]
        public Nullable<decimal> RegPerc { get; set; }

        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaxlength(10)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [Display(Name = "lblForeignJurisdictionPostdate", ResourceType = typeof(AppResources))]
        public string ForJurPostDate { get; set; }

        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaxlength(10)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [Display(Name = "lblDateTransmittalReceived", ResourceType = typeof(AppResources))]
        public string DateTransRec { get; set; }

        [cIsAmount]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cRange(0d, 99999999999.99)]
        [cTextBoxMaxlength(14)]
        [Display(Name = "lblTransmittalAmount", ResourceType = typeof(AppResources))]
        public Nullable<decimal> TransAmt { get; set; }
        /// <summary>
        /// Same range as TransAmt but with a 17-character limit, three more than the 14 characters
        /// the largest value in range takes.
        /// </summary>
        [cIsAmount]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cRange(0d, 99999999999.99)]
        [cTextBoxMaxlength(17)]
        [Display(Name = "lblRegistrationAmount", ResourceType = typeof(AppResources))]
        public Nullable<decimal> RegAmt { get; set; }

        [cIsAmount]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cRange(0d, 99999999999.99)]
        [cTextBoxMaxlength(17)]
        [Display(Name = "lblAAVTAmount", ResourceType = typeof(AppResources))]
        public Nullable<decimal> AavtAmt { get; set; }

        /// <summary>
        /// Options for the jurisdiction dropdown; nullable, so views must cope with a list that was
        /// never filled.
        /// </summary>
        public List<SelectListItem>? Jurlist { get; set; }
        /// <summary>
        /// Screen-state flags read by the view; nothing in this class sets them or ties them to
        /// each other.
        /// </summary>
        public bool IsDisplayGrid { get; set; }
        public bool IsInquiry { get; set; }
        public bool IsUpdate { get; set; }
        /// <summary>
        /// Audit values are kept as strings, so any formatting they carry is set by the code that
        /// fills them.
        /// </summary>
        public string? CreateTs { get; set; }
        public string? CreateUserId { get; set; }
        public string? LastUpdUserId { get; set; }
        public string? OfficeId { get; set; }
        public string? LastUpdTs { get; set; }
    }
}
