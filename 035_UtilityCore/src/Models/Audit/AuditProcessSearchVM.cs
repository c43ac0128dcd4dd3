/*
 * Holds search criteria for the audit process screen and has no conversion method, so callers read
 * its properties directly. Account, fleet and expiration values are nullable integers, so an empty
 * field yields null rather than 0. Dates stay masked strings checked by mask-length and format
 * validators. The reason, auditor and case number carry only length limits.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Audit
{
    public class AuditProcessSearchVM : BaseViewModel
    {
        #region Properties

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [Display(ResourceType = typeof(AppResources), Name = "lblAccountNo")]
        public Int32? AccountNo { get; set; }

        /// <summary>
        /// The {0:000} format pads to three digits, so fleet 7 displays as 007 while the stored
        /// value stays 7.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        [Display(ResourceType = typeof(AppResources), Name = "lblFleetNo")]
        public Int16? FleetNo { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblFleetExpirationYear")]
        public Int16? FleetExpCcYy { get; set; }

        /// <summary>
        /// The {0:00} format pads the month to two digits, so 3 displays as 03.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [cDisplayFormat(DataFormatString = "{0:00}")]
        [Display(ResourceType = typeof(AppResources), Name = "lblFleetExpirationMonth")]
        public Int16? FleetExpMm { get; set; }

        /// <summary>
        /// Reason text is capped at 512 characters and has no character filter.
        /// </summary>
        [cTextBoxMaxlength(512)]
        [Display(ResourceType = typeof(AppResources), Name = "lblReasonForAudit")]
        public string ReasonForAudit { get; set; }

        [cTextBoxMaxlength(55)]
        [Display(ResourceType = typeof(AppResources), Name = "lblAuditor")]
        public String Auditor { get; set; }

        /// <summary>
        /// Distance period bounds are separate strings; nothing here checks that the from date
        /// precedes the to date.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(ResourceType = typeof(AppResources), Name = "lblDistancePeriodFromDate")]
        public String DistanceFromDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(ResourceType = typeof(AppResources), Name = "lblDistancePeriodToDate")]
        public string DistanceToDate { get; set; }

        /// <summary>
        /// Assign and result dates use the same mask, validator and range set as the distance
        /// dates.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(ResourceType = typeof(AppResources), Name = "lblAuditAssignDate")]
        public string AuditAssignDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(ResourceType = typeof(AppResources), Name = "lblAuditResultDate")]
        public string AuditResultDate { get; set; }

        /// <summary>
        /// The case number is capped at 10 characters with no character filter, unlike the numeric
        /// identifiers above.
        /// </summary>
        [cTextBoxMaxlength(10)]
        [Display(ResourceType = typeof(AppResources), Name = "lblCaseNumber")]
        public String CaseNo { get; set; }

        #endregion
    }
}
