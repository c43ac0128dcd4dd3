/*
 * Holds the form state for reprinting a renewal notice: account, TIN and fleet identifiers, and a
 * renewal year with a nullable twin that has identical rules. It also carries delivery details
 * (electronic delivery type, email, fax, printer) and two flags. Its shape matches the quarterly
 * tax return model without fuel type and quarter. The constructor applies the same single-fleet
 * default to FleetNo.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Resources = Utility.Standard.Resources;

namespace Utility.Core.Models.IFTAReprint
{
    /// <summary>
    /// ADA-15360/15853/15929/15871.
    /// Reprint > Renewal Notice
    /// </summary>
    public class ReprintRenewalNoticeVM : BaseViewModel
    {
        /// <summary>
        /// Sets FleetNo to "1" when the single-fleet constant is exactly "Y". Any other value,
        /// including "y", leaves it null.
        /// </summary>
        public ReprintRenewalNoticeVM()
        {
            if (Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
                FleetNo = "1";
        }

        [Display(Name = "lblAccountNo", ResourceType = typeof(Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }
        [Display(Name = "lblTin", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }
        [Display(Name = "lblFleetNo", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)] // 15786: Alpha Numeric issue
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }

        /// <summary>
        /// The renewal year uses the fleet expiration year length and range types, so it shares the
        /// limits of other expiration-year fields, and it must also pass the Numbers filter.
        /// </summary>
        [Display(Name = "lblRenewalYear", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string RenewalYear { get; set; }
        /// <summary>
        /// RenewalYearForBlank carries the same label and rules as RenewalYear but is a separate
        /// property, so posting one does not change the other.
        /// </summary>
        [Display(Name = "lblRenewalYear", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string? RenewalYearForBlank { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(Resources.AppResources))]
        public string ElectronicDeliveryType { get; set; }
        /// <summary>
        /// ElectronicDeliveryTypeList starts null, and nothing in this class fills it.
        /// </summary>
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }
        [cTextBoxMaxlength(120)]
        public string EmailId { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(Resources.AppResources))]
        public string FaxNo { get; set; }
        /// <summary>
        /// isSelectCustomer uses the lblSelectCarrier label, and both flags start false.
        /// </summary>
        [Display(Name = "lblSelectCarrier", ResourceType = typeof(Resources.AppResources))]
        public bool isSelectCustomer { get; set; }
        [Display(Name = "lblBlankRenewalNotice", ResourceType = typeof(Resources.AppResources))]
        public bool isBlankRenewalNotice { get; set; }

        /// <summary>
        /// Printer and sender_button have no length or content rules.
        /// </summary>
        public string Printer { get; set; }
        public string sender_button { get; set; }
        public bool ShowResultGrid { get; set; }
    }
}
