/*
 * Holds the search and delivery inputs of a form: AccountNo, TIN, FleetNo, LicenseYear, UnitNo and
 * SupplementNo, an ElectronicDeliveryType choice with its option list, EmailId and FaxNo. It also
 * holds permit values, a Printer string, sender_button, and flags for blank shipping and the
 * result grid. Labels come from AppResources via Display attributes. Numeric identifiers are
 * stored as strings limited by Util attributes, while PermitNo is a true int.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
namespace Utility.Core.Models.IFTAReprint
{
    public class ReprintSearchPageVM : BaseViewModel
    {
        /// <summary>
        /// FleetNo becomes "1" only when ONE_IFTA_FLEET_ONLY is the exact string "Y". Binding runs
        /// after this constructor, so a posted value still wins.
        /// </summary>
        public ReprintSearchPageVM()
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
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cRange(Util.cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }

        [Display(Name = "lblFleetNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cRange(Util.cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }

        /// <summary>
        /// LicenseYear is a string here, unlike the Int16? in ReinstatementBillingVM. Any text
        /// binds, and only the Util attributes restrict it to digits and the FleetExpirationYear
        /// range.
        /// </summary>
        [Display(Name = "lblLicenseYear", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cRange(Util.cRangeAttribute.RangeType.FleetExpirationYear)]
        public string LicenseYear { get; set; }

        /// <summary>
        /// UnitNo has a literal length of 10 and no cTextboxFilter, unlike the numeric fields
        /// around it.
        /// </summary>
        [Util.cTextBoxMaxlength(10)]
        [Display(Name = "lblUnitNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string UnitNo { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string SupplementNo { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string ElectronicDeliveryType { get; set; }

        /// <summary>
        /// ElectronicDeliveryTypeList is the only option list in this model and is not created by
        /// the constructor, so it is null until assigned.
        /// </summary>
        public List<SelectListItem> ElectronicDeliveryTypeList
        {
            get;
            set;
        }
        [Util.cTextBoxMaxlength(120)]
        public string EmailId { get; set; }

        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Fax)]
        [Util.cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string FaxNo { get; set; }

        /// <summary>
        /// isBlankShipping defaults to false.
        /// </summary>
        public bool isBlankShipping { get; set; }

        /// <summary>
        /// PermitNo is a non-nullable int, so it reads 0 when no value is supplied. permitType and
        /// permitCcYy are unvalidated strings, and the Printer, sender_button and ShowResultGrid
        /// values below them carry no attributes.
        /// </summary>
        public int PermitNo { get; set; }
        public string permitType { get; set; }
        public string permitCcYy { get; set; }
        public string Printer { get; set; }
        public string sender_button  { get; set; }
        public bool ShowResultGrid { get; set; }
    }
}
