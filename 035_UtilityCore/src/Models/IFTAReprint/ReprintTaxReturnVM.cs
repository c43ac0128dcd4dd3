/*
 * Holds the inputs of a form with AccountNo, TIN and FleetNo, then FuelType,
 * ElectronicDeliveryType, ReturnQtr and ReturnYear choices, each with its own option list. It also
 * holds AmendmentNo, EmailId and FaxNo, plus Printer, sender_button and a ShowResultGrid flag. Its
 * properties and attributes match ReprintRevocationLettersVM except that LetterType and
 * LetterTypeList are absent, so a limit changed in one model is not carried to the other. None of
 * the option lists is created here, so all are null until assigned.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
namespace Utility.Core.Models.IFTAReprint
{
    public class ReprintTaxReturnVM : BaseViewModel
    {
        /// <summary>
        /// The "1" preset for FleetNo applies only when ONE_IFTA_FLEET_ONLY is exactly "Y"; model
        /// binding runs afterwards and replaces it whenever FleetNo is posted.
        /// </summary>
        public ReprintTaxReturnVM()
        {
            if (Utility.Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }

        /// <summary>
        /// AccountNo stays a string, so blank or zero-padded input is kept as typed, and the
        /// Numbers filter and AccountNo range attributes carry the numeric rules.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [Util.cRange(Util.cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [Util.cRange(Util.cRangeAttribute.RangeType.TIN)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }

        [Display(Name = "lblFleetNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cRange(Util.cRangeAttribute.RangeType.IfFleetNo)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        public string FleetNo { get; set; }

        /// <summary>
        /// FuelType holds the chosen value and FuelTypeList the options; the class itself does not
        /// check that the one appears in the other.
        /// </summary>
        [Display(Name = "lblFuelType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string FuelType { get; set; }

        public List<SelectListItem> FuelTypeList
        {
            get;
            set;
        }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string ElectronicDeliveryType { get; set; }

        public List<SelectListItem> ElectronicDeliveryTypeList
        {
            get;
            set;
        }

        /// <summary>
        /// ReturnQtr, like FuelType, has only a Display attribute and relies on its option list for
        /// its allowed values.
        /// </summary>
        [Display(Name = "lblReturnQtr", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string ReturnQtr { get; set; }

        public List<SelectListItem> ReturnQtrList
        {
            get;
            set;
        }

        /// <summary>
        /// ReturnYear is a string bound by the FleetExpirationYear length and range types, the same
        /// types used for license years elsewhere.
        /// </summary>
        [Display(Name = "lblReturnYear", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cRange(Util.cRangeAttribute.RangeType.FleetExpirationYear)]
        public string ReturnYear { get; set; }

        public List<SelectListItem> ReturnYearList
        {
            get;
            set;
        }

        /// <summary>
        /// AmendmentNo takes a literal cTextBoxMaxlength of 2 with a Numbers filter.
        /// </summary>
        [Display(Name = "lblAmendmentNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(2)]
        public string AmendmentNo { get; set; }

        /// <summary>
        /// EmailId passes a literal 120 rather than the Email length type used by IftaOwnerVM.
        /// </summary>
        [Util.cTextBoxMaxlength(120)]
        public string EmailId { get; set; }

        /// <summary>
        /// FaxNo combines the Fax mask, the Fax length type and cTextBoxMaskLengthValidator.
        /// </summary>
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Fax)]
        [Util.cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string FaxNo { get; set; }

        public string Printer { get; set; }

        public string sender_button { get; set; }

        /// <summary>
        /// ShowResultGrid is false by default.
        /// </summary>
        public bool ShowResultGrid { get; set; }
    }
}
