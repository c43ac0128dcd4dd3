/*
 * Holds the search criteria and dropdown data for looking up tax return entries: account, TIN,
 * fleet, quarter, year, fuel type and customer ID, plus flags for the result view. The constructor
 * presets the fleet number to "1" when the single-fleet setting equals "Y". Text inputs declare
 * labels, numeric filters, lengths and ranges through attributes. Qtr, ReturnYear and FuelType
 * each pair with a select list that is not set here.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.TaxReturn
{
    public class TaxEntrySearchVM : BaseViewModel
    {
        public TaxEntrySearchVM()
        {
            // Exact string match, so any other setting leaves FleetNo null.
            if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }

        /// <summary>
        /// Uses the IfFleetNo range type, whereas the payment model's FleetNo declares no range.
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }

        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string Qtr { get; set; }

        public List<SelectListItem> QtrList { get; set; }


        /// <summary>
        /// Checked against the FleetExpirationYear range, the range the payment model applies to
        /// LicenseYear.
        /// </summary>
        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string ReturnYear { get; set; }
        public List<SelectListItem> ReturnYearList { get; set; }


        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }

        public List<SelectListItem> FuelTypeList { get; set; }

        /// <summary>
        /// Plain bool, so it is false until set.
        /// </summary>
        public bool ShowResultGrid { get; set; }

        public bool IsAmend { get; set; }

        /// <summary>
        /// Nullable, so a missing amendment number stays null rather than 0.
        /// </summary>
        public int? AmdNo { get; set; }
        public bool OnlyAudit { get; set; }

        [Display(Name = "lblMCECustomerID", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.MCECustomerID)]
        [cTextBoxMaxlength(9)]
        public string CustomerID { get; set; }
    }
}
