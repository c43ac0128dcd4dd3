/*
 * Holds the inputs of a fuel license reprint form: account, TIN and location numbers, a delivery
 * type with its options, email, fax and printer. Its identifying fields carry the same attributes
 * as in the other reprint models, and it has no return period fields.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.FTAXReprint
{
   public class FuelLicenseVM : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }


        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }


        [Display(Name = "lblLocationNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LocationNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.LocationNo)]
        public string LocationNo { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElectronicDeliveryType { get; set; }
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }

        [cTextBoxMaxlength(120)]
        public string EmailId { get; set; }


        /// <summary>
        /// FaxNo uses the named Fax length and mask types, whereas the location search model gives
        /// its fax a phone mask and a literal 12.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        public string FaxNo { get; set; }

        /// <summary>
        /// FuelType has no Display attribute and no option list here, unlike the other reprint
        /// models.
        /// </summary>
        public string FuelType { get; set; }
        public string Printer { get; set; }
        public string sender_button { get; set; }
        public bool ShowResultGrid { get; set; }
    }
}
