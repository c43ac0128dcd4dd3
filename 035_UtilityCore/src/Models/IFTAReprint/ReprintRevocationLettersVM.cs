/*
 * Holds the inputs of a form with AccountNo, TIN and FleetNo, then FuelType,
 * ElectronicDeliveryType, ReturnQtr, ReturnYear and LetterType choices. It also holds AmendmentNo,
 * EmailId, FaxNo, a Printer string, sender_button and a ShowResultGrid flag. Each choice is a
 * string stored beside a List<SelectListItem> of options. The constructor creates none of those
 * lists, so each is null until assigned. Labels come from AppResources through Display attributes;
 * Util attributes give the limits.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
namespace Utility.Core.Models.IFTAReprint
{
    public class ReprintRevocationLettersVM : BaseViewModel
    {
        /// <summary>
        /// If ONE_IFTA_FLEET_ONLY equals "Y" exactly, FleetNo is preset to "1" before binding; a
        /// posted FleetNo still overwrites it, and with any other constant value FleetNo starts
        /// null.
        /// </summary>
        public ReprintRevocationLettersVM()
        {
            if (Utility.Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }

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

        [Display(Name = "lblReturnQtr", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string ReturnQtr { get; set; }

        public List<SelectListItem> ReturnQtrList
        {
            get;
            set;
        }

        /// <summary>
        /// ReturnYear uses the FleetExpirationYear length and range types, the same values
        /// LicenseYear uses in the other models. A change to how those types are handled affects
        /// all of these fields.
        /// </summary>
        [Display(Name = "lblReturnYear", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cRange(Util.cRangeAttribute.RangeType.FleetExpirationYear)]
        public string ReturnYear { get; set; }

        /// <summary>
        /// ReturnYear has text-box attributes and also a ReturnYearList of options; nothing in this
        /// class ties the typed value to the list.
        /// </summary>
        public List<SelectListItem> ReturnYearList
        {
            get;
            set;
        }

        [Display(Name = "lblLetterType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string LetterType { get; set; }

        public List<SelectListItem> LetterTypeList
        {
            get;
            set;
        }

        /// <summary>
        /// AmendmentNo passes a literal 2 to cTextBoxMaxlength instead of a MaxLengthType value.
        /// </summary>
        [Display(Name = "lblAmendmentNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(2)]
        public string AmendmentNo { get; set; }

        /// <summary>
        /// EmailId passes a literal 120, whereas IftaOwnerVM's EmailAddress uses the Email length
        /// type, so the two limits are set in different places.
        /// </summary>
        [Util.cTextBoxMaxlength(120)]
        public string EmailId { get; set; }

        /// <summary>
        /// FaxNo pairs the Fax mask with cTextBoxMaskLengthValidator and takes its length from the
        /// Fax length type.
        /// </summary>
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Fax)]
        [Util.cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string FaxNo { get; set; }

        public string Printer { get; set; }

        /// <summary>
        /// sender_button and Printer are plain strings with no attributes; ShowResultGrid is false
        /// unless set.
        /// </summary>
        public string sender_button { get; set; }

        public bool ShowResultGrid { get; set; }
    }
}
