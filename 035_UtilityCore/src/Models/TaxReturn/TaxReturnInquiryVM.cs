/*
 * Collects the criteria and summary values for a tax-return inquiry. The identifying fields are
 * account number, legal name, TIN, DBA name, invoice number and amendment number. Dropdown
 * selections cover quarter, year, fuel type and status, and an outstanding-only checkbox completes
 * the criteria. The constructor may preset FleetNo from a program-wide constant before any binding
 * happens. The remaining flags and amounts are plain values set by whatever code fills the model.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.TaxReturn
{

    public class TaxReturnInquiryVM : BaseViewModel
    {
        /// <summary>
        /// Runs on every construction, including when the model binder creates the instance for a
        /// post. The default is therefore applied first, and any posted FleetNo then overwrites it.
        /// </summary>
        public TaxReturnInquiryVM()
        {
            // String == is ordinal and case-sensitive, so only exactly "Y" presets the fleet; "y",
            // null or any other value leaves FleetNo null.
            if(Utility.Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string CustomerName { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }

        [Display(Name = "lblAmendmentNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string Amend { get; set; }

        /// <summary>
        /// FleetNo uses the IfFleetNo range type, not the FleetNo type used in the Supplement
        /// models. As a string it keeps leading zeros as typed, so "01" stays "01".
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }

        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string Qtr { get; set; }
        /// <summary>
        /// Each selection string is paired with a SelectListItem list that supplies its dropdown
        /// options. The lists are null until a controller fills them, and their options are not
        /// posted back, so they have to be refilled before the view is shown again.
        /// </summary>
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> QtrList { get; set; }

        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        public string ReturnYear { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> ReturnYearList { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> FuelTypeList { get; set; }

        /// <summary>
        /// Outstanding is a non-nullable bool, so an unchecked or absent box binds as false.
        /// </summary>
        [Display(Name = "OutstandingChk", ResourceType = typeof(AppResources))]
        public bool Outstanding { get; set; }

        [Display(Name = "lblInvoiceNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.InvoiceNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string InvNo { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DbaName { get; set; }

        [Display(Name = "lblStatus", ResourceType = typeof(AppResources))]
        public string ReturnStatus { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> ReturnStatusList { get; set; }

        [Display(Name = "lblTotalOutstandingDue", ResourceType = typeof(AppResources))]
        public string TotalOutstandingDue { get; set; }
        public bool TotalOutstandingDue_Visible_F { get; set; }

        public bool isDisplayCustGrid { get; set; }

        /// <summary>
        /// AmountDue is nullable, so an empty amount stays null instead of becoming zero.
        /// </summary>
        [cIsAmount]
        public decimal? AmountDue { get; set; }
    }
}
