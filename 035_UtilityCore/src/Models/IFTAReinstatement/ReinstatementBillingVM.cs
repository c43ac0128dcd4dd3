/*
 * Holds the fields of a reinstatement billing form: AccountNo, RegistrantName, DBAName, USDOTNo,
 * TIN, FleetNo, SuppNo, LicenseYear, EffectiveDate, SuppDesc, ReinstatementFee and a Comment, plus
 * a nested CommentsVM. It derives from BaseViewModel, whose constructor runs before this one.
 * Labels are read from AppResources through Display attributes. Util attributes mostly take
 * MaxLengthType and RangeType values rather than literal numbers; Comment's 512 is the exception.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
namespace Utility.Core.Models.IFTAReinstatement
{
    public class ReinstatementBillingVM : BaseViewModel
    {
        /// <summary>
        /// When ONE_IFTA_FLEET_ONLY is exactly "Y" (ordinal and case-sensitive, so "y" does not
        /// match), FleetNo starts as "1"; otherwise it starts null. Model binding builds the object
        /// with this constructor before applying posted values, so a posted FleetNo replaces the
        /// preset while an absent one keeps it.
        /// </summary>
        public ReinstatementBillingVM()
        {
            if (Utility.Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cRange(Util.cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string RegistrantName { get; set; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cRange(Util.cRangeAttribute.RangeType.UsdotNo)]
        public string USDOTNo { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string DBAName { get; set; }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [Util.cRange(Util.cRangeAttribute.RangeType.TIN)]
        [Display(Name = "lblTin", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string TIN { get; set; }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [Util.cRange(Util.cRangeAttribute.RangeType.IfFleetNo)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string FleetNo { get; set; }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        public string SuppNo { get; set; }

        [Display(Name = "lblLicenseYear", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [Util.cRange(Util.cRangeAttribute.RangeType.FleetExpirationYear)]
        public Int16? LicenseYear { get; set; }

        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [Util.cRange(Util.cRangeAttribute.RangeType.Date)]
        [Util.cTextBoxMaskLengthValidator]
        [Util.cIsDateInFormatValidator]
        [Util.cDisplayFormat(Util.cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        [Display(Name = "lblSuppEffDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public DateTime? EffectiveDate { get; set; }

        public string SuppDesc { get; set; }

        /// <summary>
        /// ReinstatementFee is held as text, so any arithmetic on it needs parsing first.
        /// </summary>
        public string ReinstatementFee { get; set; }

        /// <summary>
        /// IsDisplaygGrid defaults to false.
        /// </summary>
        public bool IsDisplaygGrid { get; set; }

        [Util.cTextBoxMaxlength(512)]
        public string Comment { get; set; }

        /// <summary>
        /// commentsVM1 is not created by the constructor, so it is null until assigned.
        /// </summary>
        public Comments.CommentsVM commentsVM1 { get; set; }
    }
}
