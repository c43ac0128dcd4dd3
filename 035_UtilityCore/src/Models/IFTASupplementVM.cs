/*
 * Describes one IFTA supplement for display: account, fleet, license and supplement identifiers,
 * return period, fuel type, status and description. Most labels come from AppResources by resource
 * name, and the numeric identifiers are nullable so an absent value stays null instead of zero.
 * Unlike most view models in this folder it does not derive from BaseViewModel.
 */
#region USING

using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

#endregion

namespace Utility.Core.Models
{
    public class IFTASupplementVM
    {
        #region Constructor

        /// <summary>
        /// The constructor is empty, so every property keeps its default: nullable numbers and
        /// strings start null and IsVisible starts false.
        /// </summary>
        public IFTASupplementVM()
        {
        }

        #endregion




        #region Properties

        [Display(Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        public int? AccountNO { get; set; }

        /// <summary>
        /// The format string pads to three digits, so FleetNo 7 renders as 007 while 123 stays 123.
        /// </summary>
        [Display(Name = nameof(AppResources.lblFleetNo), ResourceType = typeof(AppResources))]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public short? FleetNo { get; set; }

        [Display(Name = nameof(AppResources.lblFleetExpirationYear), ResourceType = typeof(AppResources))]
        public short? FleetExpiryYear { get; set; }

        /// <summary>
        /// ReturnYear is a string while FleetExpiryYear is a short, so the two year values need
        /// conversion to be compared.
        /// </summary>
        [Display(Name = nameof(AppResources.lblReturnYear), ResourceType = typeof(AppResources))]
        public string ReturnYear { get; set; }

        [Display(Name = nameof(AppResources.lblFleetExpirationMonth), ResourceType = typeof(AppResources))]
        public short? FleetExpiryMonth { get; set; }

        [Display(Name = nameof(AppResources.lblUSDotNo), ResourceType = typeof(AppResources))]
        public int? USDOTNo { get; set; }

        /// <summary>
        /// Pads Tin to nine digits, so 12345 renders as 000012345 and leading zeros the int cannot
        /// keep come back on display.
        /// </summary>
        [Display(Name = nameof(AppResources.lblTin), ResourceType = typeof(AppResources))]
        [cDisplayFormat(DataFormatString = "{0:000000000}")]
        public int? Tin { get; set; }

        [Display(Name = nameof(AppResources.lblInvoiceNo), ResourceType = typeof(AppResources))]
        public int? invoiceNbr { get; set; }

        [Display(Name = nameof(AppResources.lblSupplementNo), ResourceType = typeof(AppResources))]
        public short? SupplementNo { get; set; }

        /// <summary>
        /// cmvFleetType, SupplementStatus and ModulesName carry no Display attribute, so label
        /// helpers fall back to the property name.
        /// </summary>
        public string cmvFleetType { get; set; }

        public string SupplementStatus { get; set; }

        public string ModulesName { get; set; }

        [Display(Name = nameof(AppResources.lblDbaName), ResourceType = typeof(AppResources))]
        public string DBA { get; set; }

        [Display(Name = nameof(AppResources.lblReturnQtr), ResourceType = typeof(AppResources))]
        public string ReturnQtr { get; set; }

        [Display(Name = nameof(AppResources.lblFuelType), ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }

        /// <summary>
        /// The effective date is a string, so no date parsing or format check is attached to it
        /// here.
        /// </summary>
        [Display(Name = nameof(AppResources.lblSuppEffDate), ResourceType = typeof(AppResources))]
        public string SupplementEffDate { get; set; }

        [Display(Name = nameof(AppResources.lblSupplementDesc), ResourceType = typeof(AppResources))]
        public string SupplementDesc { get; set; }

        [Display(Name = nameof(AppResources.lblAccountName), ResourceType = typeof(AppResources))]
        public string RegistrantName { get; set; }

        [Display(Name = nameof(AppResources.lblAmendmentNo), ResourceType = typeof(AppResources))]
        public short? AmendmentNo { get; set; }

        [Display(Name = nameof(AppResources.lblLicenseStatus), ResourceType = typeof(AppResources))]
        public string LicenseStatus { get; set; }

        public bool IsVisible { get; set; }

        #endregion
    }
}
