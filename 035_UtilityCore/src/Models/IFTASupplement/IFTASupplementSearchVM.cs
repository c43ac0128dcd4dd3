/*
 * Holds the criteria and display state for searching supplements: account, legal and DBA names,
 * fleet, license year, TIN, USDOT number and a customer ID. Account, fleet, year and USDOT are
 * nullable numbers, so an empty box binds to null rather than 0. Names, TIN and customer ID stay
 * strings with length limits. The constructor fills FleetNo with the single-fleet default, and the
 * flags with ValueForTree sit beside the criteria.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Resources = Utility.Standard.Resources;

namespace Utility.Core.Models.IFTASupplement
{
    public class IFTASupplementSearchVM : BaseViewModel
    {
        /// <summary>
        /// Sets FleetNo to 1 when the single-fleet constant is exactly "Y"; it is null otherwise.
        /// </summary>
        public IFTASupplementSearchVM()
        {
            if (Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
                FleetNo = 1;
        }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(Resources.AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNO { get; set; }

        /// <summary>
        /// CustomerName is labelled and length-limited as a legal name; String and string name the
        /// same type.
        /// </summary>
        [Display(Name = "lblLegalName", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public String CustomerName { get; set; }



        [Display(Name = "lblDbaName", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DBAName { get; set; }

        /// <summary>
        /// As a short?, the fleet number cannot exceed 32,767, whatever its range type allows.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)] // 15786: Alpha Numeric issue
        [Display(Name = "lblFleetNo", ResourceType = typeof(Resources.AppResources))]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public short? FleetNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblLicenseYear", ResourceType = typeof(Resources.AppResources))]
        public short? LicenseYear { get; set; }

        /// <summary>
        /// Tin is a string here, unlike the int? in the inquiry model, so leading zeros survive
        /// while the TIN length, Numbers filter and range rules still apply.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblTin", ResourceType = typeof(Resources.AppResources))]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string Tin { get; set; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public int? USDOTNo { get; set; }

        /// <summary>
        /// For displaying TV
        /// </summary>
        public bool isOneRecord { get; set; }

        /// <summary>
        /// For getting which row to Display in Tree View.
        /// </summary>
        public string ValueForTree { get; set; }

        /// <summary>
        /// For Toggling display the Result Grid
        /// </summary>
        public bool isDisplayGrid { get; set; }

        #region Changes for ADA-16123
        /// <summary>
        /// CustomerID has a nine-character limit, the Numbers filter and its own range type, yet it
        /// stays a string, so a value such as 000123456 keeps its leading zeros.
        /// </summary>
        [Display(Name = "lblCustomerID", ResourceType = typeof(Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.MCECustomerID)]
        [cTextBoxMaxlength(9)]
        public string CustomerID { get; set; }
        #endregion
    }
}
