using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Comments;
using Utility.Core.Models; 
using Utility.Core.Util;
using Newtonsoft.Json;
using Utility.Standard.Vo;

namespace Utility.Core.Models.Bond
{
    /// <summary>
    /// Form model shared by bond add, update, inquiry and report screens. The isNewBondSerachGrid,
    /// isUpdBondSerachGrid and isInquiryGrid flags select which grid is shown. All bond dates are
    /// strings held to 10 characters with a date mask, a format check and a date range. Binding
    /// therefore keeps the text as typed, and any parsing happens elsewhere.
    /// </summary>
    public class BondVM : BaseViewModel
    {
        #region Model Properties
        /// <summary>
        /// Gets and sets TIN.
        /// </summary>
        [Display(Name = "TIN"),cTextBoxMaxlength(9),cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),
          cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }
        /// <summary>
        /// Gets and sets USDOTNo.
        /// </summary>
        [Display(Name = "USDOT NO.")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo),cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string USDOTNo { get; set; }
        /// <summary>
        /// Gets and sets AccountNo.
        /// </summary>
        [cTextBoxMaxlength(9),cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }
        /// <summary>
        /// Gets and sets LegalName.
        /// </summary>
        [Display(Name = "Legal Name"),cTextBoxMaxlength(55)]
        public string LegalName { get; set; }
        /// <summary>
        /// Gets and sets DBA.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblDbaName), ResourceType = typeof(Standard.Resources.AppResources)),cTextBoxMaxlength(55)]
        public string DBA { get; set; }

     

        /// <summary>
        /// Gets and sets LicenseType.
        /// </summary>
        [Display(Name = "License Type")]
        public string LicenseType { get; set; }
        /// <summary>
        /// Dropdown sources for the matching selected value above. None is initialized, so each
        /// must be filled before rendering.
        /// </summary>
        public List<SelectListItem> LicenseTypeList { get; set; }
        /// <summary>
        /// Gets and sets BondType.
        /// </summary>
        [Display(Name = "Bond Type")]
        public string BondType { get; set; }
        /// <summary>
        /// Option list backing BondType. It has no initializer and is null until filled.
        /// </summary>
        public List<SelectListItem> BondTypeList { get; set; }

        /// <summary>
        /// Location number, held to 3 digits. It uses the FleetNo range rule, and its nullable
        /// short binds empty input as null.
        /// </summary>
        [cTextBoxMaxlength(3)]

        [Display(Name = "Location No."),cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers),cRange(cRangeAttribute.RangeType.FleetNo)]
        public short? LocNo { get; set; }

        /// <summary>
        /// Gets and sets BondStatus.
        /// </summary>
        public string BondStatus { get; set; }
        /// <summary>
        /// Option list backing BondStatus. It has no initializer and is null until filled.
        /// </summary>
        public List<SelectListItem> BondStatusList { get; set; }

        /// <summary>
        /// Kept as a string like the other bond dates, so an incomplete mask is caught by the
        /// length validator, not by model binding.
        /// </summary>
        [Display(Name = "Bond Status Date"), cIsDateInFormatValidator, cRange(cRangeAttribute.RangeType.Date), cTextBoxMaxlength(10), cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date), cTextBoxMaskLengthValidator]
        public string BondStatusDate { get; set; }
        /// <summary>
        /// Gets and sets BondAmount.
        /// </summary>
        [Display(Name = "Amount"), cTextBoxMaxlength(10), cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public decimal? BondAmount { get; set; }
        /// <summary>
        /// Gets and sets BondEffDate.
        /// </summary>
        [Display(Name = "Bond Effective Date"), cIsDateInFormatValidator, cRange(cRangeAttribute.RangeType.Date), cTextBoxMaxlength(10), cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date), cTextBoxMaskLengthValidator]
        public string BondEffDate { get; set; }
        /// <summary>
        /// Gets and sets BondExpDate.
        /// </summary>
        [Display(Name = "Bond Expiration Date"), cIsDateInFormatValidator, cRange(cRangeAttribute.RangeType.Date), cTextBoxMaxlength(10), cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date), cTextBoxMaskLengthValidator]
        public string BondExpDate { get; set; }
        /// <summary>
        /// Gets and sets BondNbr.
        /// </summary>
        [cTextBoxMaxlength(10)]
        public string BondNbr { get; set; }
        /// <summary>
        /// Gets and sets BankName.
        /// </summary>
        [cTextBoxMaxlength(500)]
        public string BankName { get; set; }
        /// <summary>
        /// Gets and sets BondReason.
        /// </summary>
        public string BondReason { get; set; }
        /// <summary>
        /// Option list backing BondReason. It has no initializer and is null until filled.
        /// </summary>
        public List<SelectListItem> BondReasonList { get; set; }
        /// <summary>
        /// Gets and sets BondPrdFrmDate.
        /// </summary>
        [Display(Name = "Bond Period From Date"), cIsDateInFormatValidator, cRange(cRangeAttribute.RangeType.Date), cTextBoxMaxlength(10), cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date), cTextBoxMaskLengthValidator]
        public string BondPrdFrmDate { get; set; }

        /// <summary>
        /// Gets and sets BondPrdToDate.
        /// </summary>
        [Display(Name = "Bond Period To Date"), cIsDateInFormatValidator, cRange(cRangeAttribute.RangeType.Date), cTextBoxMaxlength(10), cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date), cTextBoxMaskLengthValidator]
        public string BondPrdToDate { get; set; }

        /// <summary>
        /// Gets and sets commentsVM1.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }

        /// <summary>
        /// Gets and sets isNewBondSerachGrid.
        /// </summary>
        public bool isNewBondSerachGrid { get; set; }
        /// <summary>
        /// Gets and sets isUpdBondSerachGrid.
        /// </summary>
        public bool isUpdBondSerachGrid { get; set; }

        /// <summary>
        /// Gets and sets isInquiryGrid.
        /// </summary>
        public bool isInquiryGrid { get; set; }

        /// <summary>
        /// Gets and sets officeId.
        /// </summary>
        public string officeId { get; set; }

        /// <summary>
        /// Gets and sets creteTS.
        /// </summary>
        public string creteTS { get; set; }
        /// <summary>
        /// Gets and sets creteUserId.
        /// </summary>
        public string creteUserId { get; set; }

        /// <summary>
        /// Gets and sets LastUpdTS.
        /// </summary>
        public string LastUpdTS { get; set; }
        /// <summary>
        /// Gets and sets LastUpdUserId.
        /// </summary>
        public string LastUpdUserId { get; set; }


        /// <summary>
        /// Gets and sets Date.
        /// </summary>
        [Display(Name = "Date"), cIsDateInFormatValidator, cRange(cRangeAttribute.RangeType.Date), cTextBoxMaxlength(10), cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date), cTextBoxMaskLengthValidator]
        public string Date { get; set; }

        /// <summary>
        /// Gets and sets SelectReport.
        /// </summary>
        public string selectReport { get; set; }
        /// <summary>
        /// Option lists for choosing the report, device type and printer on the report screen. None
        /// is initialized, so each is null until filled.
        /// </summary>
        public List<SelectListItem> selectReportList { get; set; }
        /// <summary>
        /// Gets and sets ElecDevType.
        /// </summary>
        public string ElecDevType { get; set; }
        /// <summary>
        /// Option list backing ElecDevType. It has no initializer and is null until filled.
        /// </summary>
        public List<SelectListItem> ElecDevTypeList { get; set; }
        /// <summary>
        /// Gets and sets Printer.
        /// </summary>
        public string Printer { get; set; }
        /// <summary>
        /// Option list backing Printer. It has no initializer and is null until filled.
        /// </summary>
        public List<SelectListItem> PrinterList { get; set; }

        /// <summary>
        /// Gets and sets bondUniqueId.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo), cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers), cRange(cRangeAttribute.RangeType.UsdotNo)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblBondUnqId), ResourceType = typeof(Standard.Resources.AppResources))]
        public int? bondUniqueId { get; set; }


        /// <summary>
        /// Holds the bond status as it was before editing, so a change can be detected on
        /// post-back. It carries no attributes and binds as posted.
        /// </summary>
        public string oldBondStatus { get; set; }
        #endregion
    }
}
