/*
 * Carries the search criteria and a result-grid switch for a tax-return payment search: account,
 * TIN, fleet, fuel type, auditor name, and a start and end quarter and year. Every criterion is a
 * string checked by the same family of attributes used in AuditTaxEntryVM, and the constructor
 * presets FleetNo in the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Http;


namespace Utility.Core.Models.AuditTaxReturn
{
    public class AuditTaxReturnPaymentSearchVM : BaseViewModel
    {
        /// <summary>
        /// As in AuditTaxEntryVM, FleetNo becomes "1" only when Constants.ONE_IFTA_FLEET_ONLY
        /// equals "Y"; otherwise it starts null.
        /// </summary>
        public AuditTaxReturnPaymentSearchVM()
        {
            if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }
        /// <summary>
        /// Unlike AccountNo in AuditTaxEntryVM, this one adds a range attribute keyed to AccountNo.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public String AccountNo { get; set; }

        /// <summary>
        /// TIN here uses its own TIN length and range types.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public String TIN { get; set; }


        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public String FleetNo { get; set; }


        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public String FuelType { get; set; }
        /// <summary>
        /// FuelTypeList supplies the choices for FuelType and is null until assigned.
        /// </summary>
        public List<SelectListItem> FuelTypeList { get; set; }

        [Display(Name = "lblAuditorName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public String AuditorName { get; set; }

        /// <summary>
        /// A quarter must be a single digit within 1 to 4, so "5" passes the length limit but falls
        /// outside the range.
        /// </summary>
        [Display(Name = "lblStartQuarter", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(1)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(1, 4)]
        public String StartQtr { get; set; }

        /// <summary>
        /// The year fields take up to four digits within the fleet-expiration-year range.
        /// </summary>
        [Display(Name = "lblStartYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public String StartYear { get; set; }


        [Display(Name = "lblEndQuarter", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(1)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(1, 4)]
        public String EndQtr { get; set; }

        [Display(Name = "lblEndYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public String EndYear { get; set; }

        /// <summary>
        /// ShowResultGrid defaults to false.
        /// </summary>
        public Boolean ShowResultGrid { get; set; }
    }
}
