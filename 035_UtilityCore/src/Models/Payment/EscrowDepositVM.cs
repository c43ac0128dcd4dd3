/*
 * View model for an escrow deposit screen that carries account and fleet identifiers, several
 * deposit amounts and the option lists for the escrow type and application type dropdowns. Each
 * input field pairs a Display label, looked up by key in AppResources, with the project's length,
 * digit-filter, range and amount attributes. Nullable numeric types let an empty form field bind
 * as null instead of 0. EscrowInquiryVM keeps a list of these as rows.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Payment
{
    public class EscrowDepositVM : BaseViewModel
    {

	
		/// <summary>
		/// The maximum length here is the literal 9, while the fleet fields below pass named length
		/// types.
		/// </summary>
		[cTextBoxMaxlengthAttribute(9)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRangeAttribute(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// This is held as a string, so digits entered with leading zeros keep them: "0042" stays
        /// "0042", where an int property would bind 42.
        /// </summary>
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRangeAttribute(cRangeAttribute.RangeType.FleetNo)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNo { get; set; }

        /// <summary>
        /// A short holds values up to 32767, so a four-digit year fits.
        /// </summary>
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRangeAttribute(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public short? FleetExpiryYear { get; set; }

        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        public string SupplementNo { get; set; }

        /// <summary>
        /// Unlike the expiry year, the month has no range attribute, so only the length and
        /// digit-filter attributes apply to it.
        /// </summary>
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public short? fleetExpMonth { get; set; }

        [Display(Name = "lblprepeaymentamt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlengthAttribute(10)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public Decimal? DepositAmt { get; set; }
        /// <summary>
        /// This holds the selected escrow type value, and EscrowTypeList supplies the choices.
        /// </summary>
        public string EscrowType { get; set; }
        /// <summary>
        /// The backing list starts empty, so a view that reads EscrowTypeList before any assignment
        /// gets no items rather than null. The setter can still store null.
        /// </summary>
        List<SelectListItem> escrowTypeList = new List<SelectListItem>();
        public List<SelectListItem> EscrowTypeList { get { return escrowTypeList; } set { escrowTypeList = value; } }
        
        /// <summary>
        /// This is a plain flag and stays false until code sets it.
        /// </summary>
        public bool isDisplayGrid { get; set; }
        public string ApplicationType { get; set; }
        List<SelectListItem> applicationList = new List<SelectListItem>();
        public List<SelectListItem> ApplicationList { get { return applicationList; } set { applicationList = value; } }

        public string LegalName { get; set; }
        public string DbaName { get; set; }
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        [Display(Name = "lblBondAmt", ResourceType = typeof(AppResources))]
        public decimal? BondAmt { get; set; }

        [Display(Name = "lblDepositAmount", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public decimal? EscrowDepAmt { get; set; }

        public bool isBondDepsGrid { get; set; }
        /// <summary>
        /// This is a non-nullable int, so it reads 0 when never set.
        /// </summary>
        public int bondUid { get; set; }
        public string licenseType { get; set; }


        /// <summary>
        /// The CAD and USD amounts are separate nullable fields, so either currency can be left
        /// empty on its own.
        /// </summary>
        [Display(Name = "lblCADDepositAmount", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public decimal? CADDepositAmt { get; set; }

        [Display(Name = "lblUSDDepositAmount", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public decimal? USDDepositAmt { get; set; }

    }
}
