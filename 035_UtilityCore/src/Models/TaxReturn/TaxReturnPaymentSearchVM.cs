/*
 * Holds the criteria for searching tax-return payments: account number, TIN, fleet number,
 * quarter, year, fuel type and amendment number, with dropdown lists for the selections. Unlike in
 * the inquiry model, the account, fleet and amendment numbers are nullable numeric types. The
 * model binder therefore parses them, and empty input stays null. ShowResultGrid, IsAmend and
 * isDisplayGrid are plain flags that default to false.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.TaxReturn
{
    public class TaxReturnPaymentSearchVM : BaseViewModel
    {
        public TaxReturnPaymentSearchVM()
        { 
            if (Utility.Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                // The literal 1 converts implicitly to short?, so this matches the string default
                // "1" in TaxReturnInquiryVM whenever the constant is exactly "Y".
                FleetNo = 1;
            }
        }

        /// <summary>
        /// As an int?, AccountNo turns non-numeric text into a model state error at binding time,
        /// so such text never reaches the range rule as a string.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }

        /// <summary>
        /// A short? holds at most 32767, so input such as 40000 fails at binding rather than at the
        /// range attribute.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public short? FleetNo { get; set; }

        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string Qtr { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> QtrList { get; set; }

        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        public string ReturnYear { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> ReturnYearList { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> FuelTypeList { get; set; }

        public bool ShowResultGrid { get; set; }
        public bool IsAmend { get; set; }

        /// <summary>
        /// AmdNo keeps the literal length of 2 used by the inquiry's Amend, but as an int? a typed
        /// 05 binds as 5.
        /// </summary>
        [Display(Name = "lblAmendmentNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? AmdNo { get; set; }

        public bool isDisplayGrid { get; set; }
    }
}
