/*
 * Holds the inputs and display state for changing a supplement's effective date: account, fleet
 * and supplement identifiers, supplement status and type, flags for a customer grid and three
 * panels, and the old and new effective dates. Validation and formatting are declared through
 * attributes on each property.
 */
using System;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Utility.Core.Util;

namespace Utility.Core.Models.Supplement
{
    public class UpdateSuppEffctDateVM : BaseViewModel
    {
        /// <summary>
        /// Nullable numeric types here and on FleetExpiryYear let an empty input bind to null
        /// instead of failing conversion, while FleetNo and FleetExpiryMonth stay strings despite
        /// the same Numbers filter and range attributes.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        public int? AccountNO { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public short? FleetExpiryYear { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public string FleetExpiryMonth { get; set; }

        /// <summary>
        /// SupplementNo has a length cap and a Numbers filter but no range attribute.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public string SupplementNo { get; set; }


        public string SupplementStatus { get; set; }
        public string SupplementType { get; set; }

        /// <summary>
        /// The display flags are plain bools, so each defaults to false until set.
        /// </summary>
        public bool isDisplayCustGrid { get; set; }
        public bool isPanel1 { get; set; }
        public bool isPanel2 { get; set; }
        public bool isPanel3 { get; set; }


        /// <summary>
        /// Both effective dates are DateTime? yet carry the text-box mask and format attributes
        /// used on string dates; an empty input binds to null.
        /// </summary>
        [Display(Name = "lblOldSupplementEffectiveDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public Nullable<DateTime> oldSupEffDate { get; set; }

        [Display(Name = "lblNewSupplementEffectiveDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public Nullable<DateTime> newSupEffDate { get; set; }

        public string regMonth { get; set; }
    }
}
