/*
 * Holds an IFTA jurisdiction screen: account and fleet header fields, supplement details, and rows
 * of per-jurisdiction flags held in JurisdictionDataVM. The constructor presets FleetNo to "1"
 * when the single-fleet setting is "Y". JurisdictionDataVMList and JurisdictionDataVMOriList are
 * two lists of the same row type, and MileageDataVMObj holds one row. Nothing here keeps these
 * three in step. Dates are kept as strings checked by mask and format attributes, not as DateTime
 * values.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.IFTAJurisdiction
{
    public class IFTAJurisdictionVM : BaseViewModel
    {
        /// <summary>
        /// This is the only constructor, so every instance gets the single-fleet default. The check
        /// is an ordinal, case-sensitive match on "Y".
        /// </summary>
        public IFTAJurisdictionVM()
        {
            if(Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string CustomerName { get; set; }


        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string USDOTNo { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }


        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }


        /// <summary>
        /// Held as a string, so the mask, length and format checks act on the raw text. FltExpDay,
        /// FltExpMonth and FltExpYear are separate fields, and nothing here derives either form
        /// from the other.
        /// </summary>
        [Display(Name = "lblIFTAFleetExpDt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string FleetExpDate { get; set; }
        /// <summary>
        /// Non-nullable with no attributes, so it holds 0 until set.
        /// </summary>
        public short FltExpDay { get; set; }
        /// <summary>
        /// Capped at two digits but non-nullable, so it holds 0 until set.
        /// </summary>
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public short FltExpMonth { get; set; }

        /// <summary>
        /// Nullable and checked with the FleetExpirationYear presets, labeled with the license-year
        /// resource.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        public short? FltExpYear { get; set; }


        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string SupplementNo { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SupplementDesc { get; set; }
        

        /// <summary>
        /// Carries the same string date checks as FleetExpDate.
        /// </summary>
        [Display(Name = "lblSupplementEffDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string SupplementEffDate { get; set; }

        [Display(Name = "lblBulkStorage", ResourceType = typeof(AppResources))]
        public bool BulkStorage_F { get; set; }

        [Display(Name = "lblJurisdiction", ResourceType = typeof(AppResources))]
        public string Jurisdiction { get; set; }

        [Display(Name = "lblJurisdictionList", ResourceType = typeof(AppResources))]
        public List<SelectListItem> JurisdictionList { get; set; }

        /// <summary>
        /// Shares the lblJurisdictionList display name with JurisdictionList, so both show the same
        /// label text.
        /// </summary>
        [Display(Name = "lblJurisdictionList", ResourceType = typeof(AppResources))]
        public string JurisdictionId { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBAName { get; set; }

        public string JurisName { get; set; }

        public bool BaseJurF { get; set; }

        /// <summary>
        /// Holds one JurisdictionDataVM per displayed jurisdiction row.
        /// </summary>
        public List<JurisdictionDataVM> JurisdictionDataVMList { get; set; }

        public List<JurisdictionDataVM> JurisdictionDataVMOriList { get; set; }

        public JurisdictionDataVM MileageDataVMObj { get; set; }

        public bool MapVisible { get; set; }

        public bool ShowDataTable { get; set; }

        public string ShowMapLink { get; set; }

        public string ErrorMessage { get; set; }
        public string sender_button { get; set; }

        public string LastUpdUserId { get; set; }

        /// <summary>
        /// Masked as date-time input but stored as text; nothing here parses it.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime)]
        public string LastUpdTs { get; set; }
        public bool IsInquiry { get; set; }


        [Display(Name = "lblOfficeId", ResourceType = typeof(AppResources))]
        public string OfficeID { get; set; }

        public IFTASupplementVM iftasupplementVM { get; set; }
    }

    /// <summary>
    /// One editable jurisdiction row. Select_F, OP_F and Bulk_F each have a matching Disable flag,
    /// and JurCode has DisableJurCode. No code here ties a Disable flag to its value, so any link
    /// between them must be set by whatever fills the row.
    /// </summary>
    public class JurisdictionDataVM
    {
        public string ID { get; set; }
        public bool Select_F { get; set; }

        /// <summary>
        /// At most two characters, letters only. The filter type comes from
        /// cBaseTextboxFilterAttribute rather than cTextboxFilterAttribute.
        /// </summary>
        [Display(Name = "lblJur", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphabeticCharacter)]
        public string JurCode { get; set; }
        public bool OP_F { get; set; }
        public bool Bulk_F { get; set; }
        public bool DisableBulk_F { get; set; }
        public bool DisableSelect_F { get; set; }
        public bool DisableOP_F { get; set; }
        public bool DisableJurCode { get; set; }

    }
}
