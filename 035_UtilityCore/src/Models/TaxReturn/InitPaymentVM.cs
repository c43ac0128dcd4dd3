/*
 * Carries the data for a tax return payment screen between controller and view: account and return
 * identifiers, computed amounts held as strings, waiver and adjustment inputs, delivery options,
 * cancellation and approval details. The constructor sets the receipt date label text and turns
 * both action button flags on. It also presets the fleet number when the single-fleet setting is
 * "Y". Input properties declare their labels from AppResources, plus length, character filter,
 * mask and range rules, through attributes; display-only amounts carry just a label. Select lists,
 * code-table dictionaries and nested models are not set here and stay null until assigned.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.TaxReturn
{
    public class InitPaymentVM : BaseViewModel
    {
        /// <summary>
        /// Defaults set here apply before model binding, so values posted by the form overwrite
        /// them.
        /// </summary>
        public InitPaymentVM()
        {
            RecptDtLbl = AppResources.lblPaymentReceiptDate;
            CancelInvoiceBtn_Visible_F = true;
            RecalculateFeesBtn_Visible_F = true;
            // The comparison is an exact, case-sensitive string match, so any value other than "Y"
            // leaves FleetNo null.
            if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }

        /// <summary>
        /// Nullable, so an empty account box binds to null rather than 0.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public int? AccountNo { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string CustomerName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DBAName { get; set; }

        /// <summary>
        /// Kept as a string even though only digits are allowed, so leading zeros survive binding.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }



        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string UsdotNbr { get; set; }


        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        public string FleetNo { get; set; }


        /// <summary>
        /// A length of 1 limits the quarter to a single digit.
        /// </summary>
        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(1)]
        public string ReturnQuarter { get; set; }

        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        public string ReturnYear { get; set; }

        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string LicenseYear { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }

        [Display(Name = "lblAuditPeriod", ResourceType = typeof(AppResources))]
        public string AuditRange { get; set; }

        [Display(Name = "lblAmendmentNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? AmdNo { get; set; }

        [Display(Name = "lblTaxReturnStatus", ResourceType = typeof(AppResources))]
        public string TaxRetrnStat { get; set; }

        [Display(Name = "lblInvoiceNo", ResourceType = typeof(AppResources))]
        public string InvNo { get; set; }

        /// <summary>
        /// The date stays a string; the mask, mask-length, format and range attributes check its
        /// text, and any conversion to a date happens elsewhere.
        /// </summary>
        [Display(Name = "lblPaymentReceiptDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string RecptDt { get; set; }

        /// <summary>
        /// Has no attributes. The constructor fills it from the same resource key that labels
        /// RecptDt, and a caller can overwrite it.
        /// </summary>
        public string RecptDtLbl { get; set; }

        [Display(Name = "lblBaseJurTax", ResourceType = typeof(AppResources))]
        public string BaseJurTax { get; set; }

        [Display(Name = "lblPenaltyAmt", ResourceType = typeof(AppResources))]
        public string PenaltyAmt { get; set; }

        /// <summary>
        /// The maximum length of 9 equals the length of "999999.99", the top of the declared range.
        /// </summary>
        [Display(Name = "lblPenalty", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cRange(0, 999999.99)]
        [cTextBoxMaxlength(9)]
        [cIsAmount(false)]
        public string WvPenaltyAmt { get; set; }

        /// <summary>
        /// Same rules as WvPenaltyAmt but with no Display attribute.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cRange(0, 999999.99)]
        [cTextBoxMaxlength(9)]
        [cIsAmount(false)]
        public string WvBaseJurIntAmt { get; set; }

        /// <summary>
        /// The flag is a separate property from the WvPenaltyAmt amount; the two are bound
        /// independently.
        /// </summary>
        [Display(Name = "lblWaive", ResourceType = typeof(AppResources))]
        public bool WvPenAmt { get; set; }

        [Display(Name = "lblBaseJurInt", ResourceType = typeof(AppResources))]
        public string BaseJurInt { get; set; }

        /// <summary>
        /// WvBaseJurInt and WvAddInt both use the lblAdjust label.
        /// </summary>
        [Display(Name = "lblAdjust", ResourceType = typeof(AppResources))]
        public bool WvBaseJurInt { get; set; }

        /// <summary>
        /// RetAmt2 and RetAmt1 use different labels (lblReturnAmt and lblReturnAmount).
        /// </summary>
        [Display(Name = "lblReturnAmt", ResourceType = typeof(AppResources))]
        public string RetAmt2 { get; set; }

        [Display(Name = "lblOtherJurTax", ResourceType = typeof(AppResources))]
        public string ForJurTax { get; set; }

        [Display(Name = "lblPrevIntPnlt", ResourceType = typeof(AppResources))]
        public string PrevIntPen { get; set; }

        [Display(Name = "lblOtherJurInt", ResourceType = typeof(AppResources))]
        public string ForJurInt { get; set; }

        [Display(Name = "lblAddInt", ResourceType = typeof(AppResources))]
        public string AddInt { get; set; }

        [Display(Name = "lblAdjust", ResourceType = typeof(AppResources))]
        public bool WvAddInt { get; set; }

        [Display(Name = "lblReturnAmount", ResourceType = typeof(AppResources))]
        public string RetAmt1 { get; set; }

        [Display(Name = "lblPaymentMadeRefund", ResourceType = typeof(AppResources))]
        public string OutPrevBal { get; set; }

        [Display(Name = "lblPreviousPaymentsMadeCredit", ResourceType = typeof(AppResources))]
        public string PreviouslyPaidAmt { get; set; }

        [Display(Name = "lblTotalAmountDueCredit", ResourceType = typeof(AppResources))]
        public string OriginalInvAmt { get; set; }

        [Display(Name = "lblPrePayAmt", ResourceType = typeof(AppResources))]
        public string ClCredit { get; set; }

        [Display(Name = "lblSetAppealFlag", ResourceType = typeof(AppResources))]
        public bool AppFl { get; set; }

        /// <summary>
        /// The only flag in this group without a Display label.
        /// </summary>
        public bool RepSerEsc { get; set; }

        [Display(Name = "lblNetDue1", ResourceType = typeof(AppResources))]
        public string NetDue { get; set; }

        /// <summary>
        /// Signed amount with bounds -999999.99 to 999999.99. The maximum length of 11 leaves room
        /// for "-999999.99", which is 10 characters.
        /// </summary>
        [Display(Name = "lblAdjAmt", ResourceType = typeof(AppResources))]
        [cRange(-999999.99, 999999.99)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cTextBoxMaxlength(11)]
        [cIsAmount(false)]
        public string AdjAmt { get; set; }

        /// <summary>
        /// Both button flags start true in the constructor and must be set false explicitly to hide
        /// a button.
        /// </summary>
        public bool CancelInvoiceBtn_Visible_F { get; set; }

        public bool RecalculateFeesBtn_Visible_F { get; set; }


        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElectronicDeliveryType { get; set; }
        /// <summary>
        /// Options for ElectronicDeliveryType; the selected value binds to the string property
        /// above.
        /// </summary>
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }


        [Display(Name = "lblPrinter", ResourceType = typeof(AppResources))]
        public string Printer { get; set; }
        /// <summary>
        /// Options for Printer; the chosen value binds to Printer.
        /// </summary>
        public List<SelectListItem> PrinterList { get; set; }


        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(120)]
        public string EmailId { get; set; }

        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string FaxNo { get; set; }

        /// <summary>
        /// Code-table lookups kept as string-to-string dictionaries; none of the three is populated
        /// in this class.
        /// </summary>
        public Dictionary<string, string> CdTblDeliveryTypes { get; set; }
        public Dictionary<string, string> CdTblPaymentTypes { get; set; }
        public Dictionary<string, string> CdTblPaymentMailMethod { get; set; }

        public List<SelectListItem> SelectListPickupLocation { get; set; }

        /// <summary>
        /// Allows up to ten integer digits in either sign, from -9999999999.99 to 9999999999.99.
        /// </summary>
        [Display(Name = "lblPayAmt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cTextBoxMaxlength(13)]
        [cIsAmount(false)]
        [cRange(-9999999999.99, 9999999999.99)]
        public string PayAmt { get; set; }

        [Display(Name = "lblInvoiceOrReportType", ResourceType = typeof(AppResources))]
        public string InvoiceType { get; set; }

        public List<SelectListItem> InvoiceTypeList { get; set; }

        /// <summary>
        /// Held apart from AdjAmt and has no validation attributes.
        /// </summary>
        public string AdjAmountOnLoad { get; set; }
        public CommentsVM commentsVM1 { get; set; }

        /// <summary>
        /// The explicit false matches the default value of a bool.
        /// </summary>
        [Display(Name = "lblCancellationIFTALicense", ResourceType = typeof(AppResources))]
        public bool IsCancellationIFTALicense { get; set; } = false;


        [Display(Name = "lblCancellationDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string CancellationDate { get; set; }


        /// <summary>
        /// Non-nullable decimal, so it defaults to 0 when nothing is assigned.
        /// </summary>
        [Display(Name = "lblIftaEscrow", ResourceType = typeof(AppResources))]
        public decimal IFTAEscrow { get; set; }


        [Display(Name = "lblEnterpriseEscrow", ResourceType = typeof(AppResources))]
        public decimal EnterpriseEscrow { get; set; }


        [Display(Name = "lblRequestRefund", ResourceType = typeof(AppResources))]
        public bool IsRequestRefund { get; set; }


        /// <summary>
        /// Decimal with no label, unlike the string penalty amounts above.
        /// </summary>
        public decimal HfValuePen { get; set; }

        [Display(Name = "lblAuditApproved2", ResourceType = typeof(AppResources))]
        public bool IsAuditApproval { get; set; }


        [Display(Name = "lblAuditApprovalDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string AuditApprovalDate { get; set; }


        [Display(Name = "lbladminapprovaldt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string AdminApprovalDate { get; set; }


        [Display(Name = "lblPaymentPlan", ResourceType = typeof(AppResources))]
        public bool IsPaymentPlan { get; set; }


        /// <summary>
        /// Uses the same lblPaymentReceiptDate label and the same date rules as RecptDt.
        /// </summary>
        [Display(Name = "lblPaymentReceiptDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string PaymentDate { get; set; }

        [Display(Name = "lblAuditorName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string AuditorName { get; set; }


        [Display(Name = "lblCaseNumber", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        public string CaseNbr { get; set; }

        [Display(Name = "lblLicenseStatus", ResourceType = typeof(AppResources))]
        public string LicenseStatus { get; set; }


        /// <summary>
        /// Allows up to 100 characters, while EmailId allows 120.
        /// </summary>
        [cTextBoxMaxlength(100)]
        public string fleetEmailId { get; set; }
        /// <summary>
        /// No length or mask attributes, unlike FaxNo.
        /// </summary>
        public string fleetFax { get; set; }


        public IFTASupplementVM iftasupplementVM { get; set; }

        /// <summary>
        /// The waiver reason appears three times: a selected value, its option list, and a separate
        /// value string.
        /// </summary>
        public string WaiverReasonsSelect { get; set; }
        public List<SelectListItem> WaiverReasonsList { get; set; }
        public string WaiverReasonValue { get; set; }

    }
}
