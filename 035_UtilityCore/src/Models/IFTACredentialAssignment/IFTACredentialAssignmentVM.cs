/*
 * Carries the fields a credential-assignment screen binds. These are the account, fleet and
 * supplement identifiers, the supplement effective and credential issue dates, and the delivery,
 * printer, email and fax choices. It also holds code-table dictionaries and pickup-location
 * options for drop-downs. The constructor presets FleetNo to "1" when the Constants flag equals
 * "Y", and that is the only behaviour in the class. Every other member is a plain property whose
 * label comes from the AppResources key in its Display attribute. Both dates here are strings, so
 * binding accepts any text and turning it into a date is left to whatever reads them.
 */
using Utility.Core.Util;
using Utility.Standard.Resources;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Utility.Standard.Util;
namespace Utility.Core.Models.IFTACredentialAssignment
{
    public class IFTACredentialAssignmentVM : BaseViewModel
    {
        /// <summary>
        /// Exact, case-sensitive match: any other flag value leaves FleetNo null until binding or
        /// the caller sets it.
        /// </summary>
        public IFTACredentialAssignmentVM()
        {
            if(Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public int? AccountNo { get; set; }


        /// <summary>
        /// Labeled with the lblLegalName key though the property is named CustomerName.
        /// </summary>
        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string CustomerName { get; set; }
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }
        /// <summary>
        /// Uses the lblLicenseYear label key; null when the box is left blank.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        public short? RegistrationYear { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string SupplementNo { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SupplementDesc { get; set; }



        /// <summary>
        /// Held as text, so a blank or malformed entry binds as-is rather than failing conversion
        /// to a date.
        /// </summary>
        [Display(Name = "lblSuppEffDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string SuppEffDate { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }


        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string USDOTNo { get; set; }
        /// <summary>
        /// A plain bool: an unchecked or absent form value leaves it false.
        /// </summary>
        [Display(Name = "lblThirtyDaysTemp", ResourceType = typeof(AppResources))]
        public bool ThirtyDaysTemp { get; set; }


        [Display(Name = "lblCredentialIssueDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string CredentialIssueDate { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElectronicDeliveryType { get; set; }
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }

        [Display(Name = "lblPrinter", ResourceType = typeof(AppResources))]
        public string Printer { get; set; }
        public List<SelectListItem> PrinterList { get; set; }
        /// <summary>
        /// Has no Display attribute, so its label falls back to the name EmailId; its length cap is
        /// the literal 120.
        /// </summary>
        [cTextBoxMaxlength(120)]
        public string EmailId { get; set; }


        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        public string FaxNo { get; set; }
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBAName { get; set; }

        /// <summary>
        /// Code-table lookups keyed and valued by strings. All three are null until assigned, and
        /// indexing a missing key throws KeyNotFoundException, so lookups should use TryGetValue or
        /// ContainsKey.
        /// </summary>
        public Dictionary<string,string> CdTblDeliveryTypes { get; set; }
        public Dictionary<string, string> CdTblPaymentTypes { get; set; }
        public Dictionary<string, string> CdTblPaymentMailMethod { get; set; }

        /// <summary>
        /// Options for a pickup-location drop-down; the ? annotation marks null as an expected
        /// value here.
        /// </summary>
        public List<SelectListItem>? SelectListPickupLocation { get; set; }
    }
}
