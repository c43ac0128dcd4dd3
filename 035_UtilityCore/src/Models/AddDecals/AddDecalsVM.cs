/*
 * Collects the input for adding decal sets: account, carrier and tax identifiers, fleet and
 * supplement numbers, license year, effective date, decal count and a comment, plus nested comment
 * and supplement view models. Most inputs are numeric text with preset length, filter and range
 * attributes. The constructor presets the fleet number from a shared constant, and the nested
 * models stay null until code assigns them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AddDecals
{
    public class AddDecalsVM : BaseViewModel
    {
        public AddDecalsVM()
        {
            // When the shared constant is "Y" the fleet number starts as "1"; model binding sets
            // properties after construction, so a posted FleetNo still replaces this default,
            // while a form that omits the field keeps "1".
            if (Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                this.FleetNo = "1";
            }
        }

        /// <summary>
        /// AccountNo is a nullable int, so an empty box binds to null rather than failing, unlike
        /// the string-typed identifiers below.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string RegistrantName { get; set; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string USDOTNo { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBAName { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public string TIN { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNo { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        public string SuppNo { get; set; }

        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public Int16? LicenseYear { get; set; }

        /// <summary>
        /// Unlike the string dates elsewhere in these models this one is a DateTime?, so text that
        /// cannot be parsed gives a binding error and leaves the value null.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        [Display(Name = "lblSuppEffDate", ResourceType = typeof(AppResources))]
        public DateTime? EffectiveDate { get; set; }

        public string SuppDesc { get; set; }

        /// <summary>
        /// The decal count reuses the WgtGroupNo presets for filter, range and length rather than
        /// presets of its own.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.WgtGroupNo)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.WgtGroupNo)]
        [Display(Name = "lblNoofSetsofDecals", ResourceType = typeof(AppResources))]
        public int? NoOfDecals { get; set; }
        public bool IsDisplaygGrid { get; set; }

        [cTextBoxMaxlength(512)]
        public string Comment { get; set; }
        /// <summary>
        /// The nested view models are not created by the constructor, so they are null until a
        /// controller or binding fills them.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }
        public IFTASupplementVM iftasupplementVM { get; set; }
        public bool IsWebSubmitRequest { get; set; }
    }
}
