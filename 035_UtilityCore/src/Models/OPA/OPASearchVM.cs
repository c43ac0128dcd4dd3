/*
 * Carries the criteria of a search form, covering account, fleet, vehicle, tax and carrier
 * identifiers and names, together with the tree nodes and grid flag the page shows. Labels come
 * from AppResources keys through Display, and each field states its input rules with the filter,
 * length, mask and range attributes.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo;

namespace Utility.Core.Models.OPA
{
    #region Public Class(es)

    public class OPASearchVM : BaseViewModel
    {
        #region Properties

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string FleetNo { get; set; }

        /// <summary>
        /// A four-digit year fits easily in short. The nullable type binds an empty box to null
        /// instead of raising a conversion error.
        /// </summary>
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? FleetExpCcYy { get; set; }

        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        public string Vin { get; set; }

        [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        public string UnitNbr { get; set; }

        [Display(Name = "lblPlateNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        public string PlateNbr { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }

        /// <summary>
        /// The Display label sits on the option list itself. Since a dropdown posts only its
        /// selected value, the list is null after a post unless it is refilled before redisplay.
        /// </summary>
        [Display(Name = "lblTripPermits", ResourceType = typeof(AppResources))]
        public List<SelectListItem> TripPermits { get; set; }

        public string trpPermit { get; set; }

        /// <summary>
        /// Held as a string, so leading zeros typed into the box are kept as entered rather than
        /// lost to numeric conversion.
        /// </summary>
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string USDOTNo { get; set; }

        /// <summary>
        /// LegalName and DBA each declare a literal cap of 55 instead of the LegalName and DbaName
        /// length types the other models use. A change to those types therefore does not reach
        /// these two fields.
        /// </summary>
        [Display(Name = "lblCustomerName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string LegalName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string DBA { get; set; }

        /// <summary>
        /// Has no initializer, so it is null until assigned, and a view that iterates it needs a
        /// null check first.
        /// </summary>
        public IEnumerable<TreeViewNode> TreeView { get; set; }
        public bool isDisplayGrid { get; set; }

        #endregion Properties
    }

    #endregion Public Class(es)
}
