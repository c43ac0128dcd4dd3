/*
 * Holds the search criteria and grid flag of a form: account, tax and carrier identifiers, names,
 * license and supplement fields. Labels come from AppResources keys, and input rules come from the
 * attributes on each field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo;

namespace Utility.Core.Models.OPA
{
    public class UpdateOPASearchVM : BaseViewModel
    {
        /// <summary>
        /// Nullable here, unlike the int AccountNo of the transfer model, so an empty box binds to
        /// null and the account can be treated as not given.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public string TIN { get; set; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public String USDOTNo { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public String LegalName { get; set; }

        /// <summary>
        /// The cap comes from the DbaName length type rather than a literal number, so it follows
        /// any change to that type.
        /// </summary>
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public String DbaName { get; set; }

        /// <summary>
        /// Only the Numbers filter applies, and no length or range attribute caps this value.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblLicenseNo", ResourceType = typeof(AppResources))]
        public String LicenseNo { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        public String SupplementNo { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public String SuppDesc { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        public String SupplementStatus { get; set; }

        /// <summary>
        /// Held as a string, so unlike a short? year it binds any typed text and leaves checking to
        /// its attributes.
        /// </summary>
        [Display(Name = "lblRegistrationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public String ExpirationYear { get; set; }

        /// <summary>
        /// This name is Pascal-cased, unlike isDisplayGrid in the other search models. Model
        /// binding matches names case-insensitively, but C# code and views that reference it must
        /// use this exact casing.
        /// </summary>
        public bool IsDisplayGrid { get; set; }
    }

}
