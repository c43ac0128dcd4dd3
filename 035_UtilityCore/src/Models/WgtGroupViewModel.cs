/*
 * Uses standard DataAnnotations instead of the custom attributes. Display names are literal
 * English text, and Range gives fixed bounds that validation checks when a value is present.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models
{
    public class WgtGroupViewModel : BaseViewModel
    {
        /// <summary>
        /// RangeAttribute treats null as valid, so a blank account number passes, and 0 fails
        /// because the lower bound is 1.
        /// </summary>
        [Display(Name = "Account No.")]
        [Range(1, 999999999)]
        public int? AccountNo { get; set; }

        [Range(1, 999)]
        [Display(Name = "Fleet No.")]
        public short? FleetNbr { get; set; }

        [Range(1, 999)]
        [Display(Name = "Supplement No.")]
        public short? SupNbr { get; set; }

        [Display(Name = "Legal Name")]
        public string LegalName { get; set; }

        /// <summary>
        /// Without a ResourceType, the name lblDBA is shown as literal text and not looked up as a
        /// key.
        /// </summary>
        [Display(Name = "lblDBA")]
        public string DBA { get; set; }

        [Range(1, 12)]
        [Display(Name = "Fleet Exp Month")]
        public short? FltExpMonth { get; set; }

        [Range(1, 9999)]
        [Display(Name = "Fleet Expiry Year")]
        public short? FltExpYear { get; set; }

        [Display(Name = "Fleet Type")]
        public string fleetType { get; set; }

        /// <summary>
        /// The / in MM/dd/yyyy is the culture's date separator, and ApplyFormatInEditMode uses the
        /// same format in edit fields. Because DateTime is not nullable, an unset value is
        /// DateTime.MinValue, which shows as 01/01/0001 under an invariant culture.
        /// </summary>
        [Display(Name = "Supplement Effective Date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        public DateTime suppEffectiveDate { get; set; }

        [Display(Name = "Supplement Desc.")]
        public string SuppDesc { get; set; }
        public bool isDisplayCustGrid { get; set; }

    }
}
