/*
 * Carries the search fields of a mileage inquiry form: account and fleet numbers, fleet expiry
 * year and month, several numeric identifiers held as text, and name fields, plus a flag for the
 * result grid. Each labelled field takes its label from the AppResources key named in its Display
 * attribute, which looks up a property of that name on the resource type. Length, filter, range
 * and validator attributes from the project's util namespace are attached per field. The class
 * declares no logic of its own.
 */
using Microsoft.AspNetCore.Http;
using Utility.Core.Util;
using Utility.Standard.Resources;
namespace Utility.Core.Models.Mileage
{
    public class MileageInquiryVM : BaseViewModel
    {
        #region Properties
        /// <summary>
        /// Nullable, so an empty field stays null instead of becoming 0; nine digits always fit an
        /// int, whose maximum has ten.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }
        /// <summary>
        /// A three-digit fleet number fits a short; the {0:000} format pads with zeros, so 7 shows
        /// as 007 and 42 as 042.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(3)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [cDisplayFormat(DataFormatString = @"{0:000}")]
        public short? FleetNo { get; set; }
        /// <summary>
        /// Four digits fit a short, whose maximum is 32767.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextBoxMaxlength(4)]
        public short? FleetExpYear { get; set; }
        /// <summary>
        /// Limited to two characters; unlike the year, no range attribute is applied.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(2)]
        public short? FleetExpMonth { get; set; }
        /// <summary>
        /// Kept as a string, like BN, ParentRin and USDOTNo below, so leading zeros that are typed
        /// survive where a number type would drop them.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "lblBN", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string BN { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "lblParentRin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ParentRin { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string USDOTNo { get; set; }
        /// <summary>
        /// Allows 72 characters, more than the 55 allowed for DBA and the personal names.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(72)]
        [cIsAlphaNumericSpaceValidator]
        public string LegalName { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string DBA { get; set; }
        /// <summary>
        /// Has no Display attribute, so a label built from metadata falls back to the property
        /// name.
        /// </summary>
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericSpaceValidator]
        public string FirstName { get; set; }
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericSpaceValidator]
        public string LastName { get; set; }
        /// <summary>
        /// A bool defaults to false, so a new instance starts with the grid flag off.
        /// </summary>
        public bool isDisplayMileageInquiryGrid { get; set; }
        #endregion
    }
}
