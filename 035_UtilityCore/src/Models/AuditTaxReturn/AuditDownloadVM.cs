/*
 * Declares the search-form view models for two audit tax return screens: a download search with
 * quarter drop-downs, and a tax entry search with auditor, case and date fields plus a result-grid
 * flag. Every input is a string, so year, quarter and date text reaches the controller as typed,
 * and any conversion has to happen after binding. Each label is a resource key resolved through
 * AppResources by the Display attribute. Each field's length, filter, mask and range settings are
 * attached through the c-prefixed attributes. Both constructors preset FleetNo in the same way,
 * driven by Constants.ONE_IFTA_FLEET_ONLY.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Extensions;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTaxReturn
{ 
    /// <summary>
    /// Search criteria for the audit download screen. Start and end are split into a quarter and a
    /// year string, and the quarter and fuel type values have matching SelectListItem lists.
    /// </summary>
    public class AuditDownloadSearchVM : BaseViewModel
    {
        /// <summary>
        /// Runs before model binding assigns posted values, so "1" is only a starting value that a
        /// posted FleetNo replaces. The comparison is ordinal and case-sensitive, so "y" or any
        /// other value leaves FleetNo null.
        /// </summary>
        public AuditDownloadSearchVM ()
        {
            if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                this.FleetNo = "1";
            }
        }
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        /// <summary>
        /// Unlike AccountNo, this field uses the TIN length and range types.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }

        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }
        /// <summary>
        /// The list has no initializer, so it stays null until a caller fills it before the view
        /// renders.
        /// </summary>
        public List<SelectListItem> FuelTypeList { get; set; }

        [Display(Name = "lblStartQuarter", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(1)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string StartQtr { get; set; }
        /// <summary>
        /// Options for StartQtr. Like EndQtrList, it is null until assigned.
        /// </summary>
        public List<SelectListItem> StartQtrList { get; set; }

        [Display(Name = "lblStartYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string StartYear { get; set; }

        [Display(Name = "lblEndQuarter", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(1)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string EndQtr { get; set; }
        public List<SelectListItem> EndQtrList { get; set; }

        [Display(Name = "lblEndYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string EndYear { get; set; }
    }

    /// <summary>
    /// Search criteria for the audit tax entry page. Unlike AuditDownloadSearchVM, its quarters
    /// carry explicit bounds, its years use the FleetExpirationYear range type, and it has no
    /// quarter lists.
    /// </summary>
    public class AuditTaxEntrySearchPageVM : BaseViewModel
    {

        /// <summary>
        /// Same rule as the AuditDownloadSearchVM constructor: "1" is preset only when the flag
        /// equals "Y" exactly, and posted data can still overwrite it.
        /// </summary>
        public AuditTaxEntrySearchPageVM()
        {
            if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                this.FleetNo = "1";
            }
        }

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }

        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }


        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }
        public List<SelectListItem> FuelTypeList { get; set; }

        [Display(Name = "lblAuditorName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string AuditorName { get; set; }

        [Display(Name = "lblCaseNumber", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        public string CaseNbr { get; set; }

        /// <summary>
        /// Kept as masked text rather than a DateTime, so an empty or partial entry binds without a
        /// type-conversion error. The value must be parsed before it is used as a date.
        /// </summary>
        [Display(Name = "lblDeliveryDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string DeliveryDate { get; set; }

        [Display(Name = "lblInterestAccrualDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string InterestAccrualDate { get; set; }

        /// <summary>
        /// This range takes the literal bounds 1 and 4 instead of a RangeType. With a one-character
        /// maximum length, the field holds a single digit.
        /// </summary>
        [Display(Name = "lblStartQuarter", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(1)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(1, 4)]
        public string StartQtr { get; set; }

        [Display(Name = "lblStartYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string StartYear { get; set; }


        [Display(Name = "lblEndQuarter", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(1)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(1,4)]
        public string EndQtr { get; set; }

        [Display(Name = "lblEndYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string EndYear { get; set; }
        /// <summary>
        /// Defaults to false, so a newly constructed model starts with the result grid flag off
        /// until the search code sets it.
        /// </summary>
        public bool ShowResultGrid { get; set; }

    }
}
