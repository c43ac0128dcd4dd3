/*
 * Holds the data of a billing page: fleet and supplement identifiers, dates, fee and escrow
 * amounts, text-held adjustment and credit amounts, delivery contacts, four document form slots,
 * and two lists of nested FeeDetailRow items. The constructor makes both fee lists empty rather
 * than null and sets all four form statuses to OUTSTANDING. The remaining lists and nested models
 * are not created here. Fee rows move to and from FeeDetailsRowVo by field-for-field copies:
 * getFeeDetailRowVMFromVoList wraps each Vo through the FeeDetailRow constructor, and
 * toFeeDetailsRowVo goes the other way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;

using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Util;

namespace Utility.Core.Models.Billing
{
    /// <summary>
    /// Most members are auto-properties that keep the type defaults (null, false or 0) unless the
    /// constructor or a backing field below sets otherwise.
    /// </summary>
    public class BillingVM : BaseViewModel
    {
        #region "Constructor"

        public BillingVM() : base()
        {
            // Creating both fee lists here lets callers add rows or enumerate without a null
            // check; the foreign-currency list is a distinct instance, not an alias of the main
            // one.
            this.FeeDetailRows = new List<FeeDetailRow>();
            this.FeeDetailRowsForForeignCurrency = new List<FeeDetailRow>();
            // Each form slot starts as OUTSTANDING, so a form whose status is never assigned still
            // reports that value instead of null.
            this.Form1Status = Constants.DocumentStatus.OUTSTANDING;
            this.Form2Status = Constants.DocumentStatus.OUTSTANDING;
            this.Form3Status = Constants.DocumentStatus.OUTSTANDING;
            this.Form4Status = Constants.DocumentStatus.OUTSTANDING;
        }

        #endregion "Constructor"

        public BillingVo TobillingVo()
        {
            BillingVo toBillingVo = new BillingVo();
            return toBillingVo;
        }

        /// <summary>
        /// Four separate CommentsVM slots; the constructor creates none of them, so each is null
        /// until assigned.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }
        public CommentsVM commentsVM2 { get; set; }
        public CommentsVM commentsVM3 { get; set; }
        public CommentsVM commentsVM4 { get; set; }


        #region "Properties"

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? AccountNo { get; set; }

        public string CustomerName { get; set; }

        /// <summary>
        /// The fleet number is held as text, so digits are kept exactly as typed, leading zeros
        /// included, and no padding format is applied here.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string FleetNbr { get; set; }

        /// <summary>
        /// Month and year are non-nullable shorts that read 0 when unset; FltExpMonthYear is a
        /// separate string and nothing in this class derives it from them.
        /// </summary>
        public short FltExpMonth { get; set; }

        public short FltExpYear { get; set; }
        public string FltExpMonthYear { get; set; }

        /// <summary>
        /// Non-nullable, so an unset supplement number is 0; with the {0:000} format that shows as
        /// 000, and 12 shows as 012.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public short SupplementNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DBAName { get; set; }

        public string FleetType { get; set; }

        public string SupplementDesc { get; set; }

        [Display(Name = "lblNoOfVehInSupp", ResourceType = typeof(AppResources))]
        public int NoOfPowerVehicle { get; set; }

        public string SupplementStatus { get; set; }


        /// <summary>
        /// Kept as a string, so the raw entered text binds and callers must parse it.
        /// RenewalFeeEffectiveDate below carries the same attributes but binds as DateTime?, so
        /// unparsable input there becomes a model-state error and a null value instead of text.
        /// </summary>
        [Display(Name = "lblInvoiceDate", ResourceType = typeof(AppResources))]

        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        public string InvoiceDate { get; set; }

        [Display(Name = "lblRenewalFeeEffectiveDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        public DateTime? RenewalFeeEffectiveDate { get; set; }

        public bool IsShowRenewalFeeEffectiveDate { get; set; }

        public bool IsInvoiceDateEnable { get; set; }

        /// <summary>
        /// The receipt date gets the same string treatment as InvoiceDate.
        /// </summary>
        [Display(Name = "lblApplicationReceiptDate", ResourceType = typeof(AppResources))]

        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        public string ReceiptDate { get; set; }

        /// <summary>
        /// Only the mask attribute is applied here, without the length, range and format validators
        /// that the other date strings carry.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public string PaymentDate { get; set; }

        [cIsAmount(false)]
        [Display(Name = "lblAdjustMailingFee", ResourceType = typeof(AppResources))]
        public decimal? AdjustMailingFee { get; set; }

        [cIsAmount(false)]
        [Display(Name = "lblAdjustMailingFee", ResourceType = typeof(AppResources))]
        public decimal? prevAdjustMailingFee { get; set; }

        [cIsAmount(false)]
        [Display(Name = "lblMailingFee", ResourceType = typeof(AppResources))]
        public decimal? MailingFee { get; set; }

        /// <summary>
        /// Checkbox flags such as this bind as false when the box is unchecked or the field is
        /// absent from the post.
        /// </summary>
        [Display(Name = "lblWaive", ResourceType = typeof(AppResources))]
        public bool MailingFeeWaive { get; set; }

        [Display(Name = "lblMailIn", ResourceType = typeof(AppResources))]
        public bool MailIn { get; set; }

        /// <summary>
        /// {0:N6} prints six decimal places with group separators, so 1.3456 appears as 1.345600
        /// and, under comma grouping, 1234.5 appears as 1,234.500000.
        /// </summary>
        [cIsAmount(false)]
        [cDisplayFormat(DataFormatString = "{0:N6}")]
        [Display(Name = "lblExchRate", ResourceType = typeof(AppResources))]
        public decimal? ExchangeRate { get; set; }

        [Display(Name = "lblEnterpriseEscrow", ResourceType = typeof(AppResources))]
        [cIsAmount(false)]
        public decimal? EnterpriseEscrow { get; set; }

        [Display(Name = "lblIRPEscrow", ResourceType = typeof(AppResources))]
        [cIsAmount(false)]
        public decimal? IRPEscrow { get; set; }

        /// <summary>
        /// This and the following adjustment and credit amounts are strings capped at 11 characters
        /// with a signed-decimal filter, so -1234567.89 fills the cap exactly. They must be parsed
        /// before arithmetic, and a blank entry does not become 0.
        /// </summary>
        [cTextBoxMaxlength(11)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cIsAmount(false)]
        [Display(Name = "lblManualAdjBaseJur", ResourceType = typeof(AppResources))]
        public string ManualAdjBaseJur { get; set; }

        [cTextBoxMaxlength(11)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cIsAmount(false)]
        [Display(Name = "lblNSFFees", ResourceType = typeof(AppResources))]
        public string NSFUSFees { get; set; }

        public bool NsfUsFlag { get; set; }

        [cTextBoxMaxlength(11)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cIsAmount(false)]
        [Display(Name = "lblPrePaid", ResourceType = typeof(AppResources))]
        public string PrePaidCA { get; set; }

        /// <summary>
        /// Each CA and US pair shares one label key, so only the property name tells the two values
        /// apart.
        /// </summary>
        [cTextBoxMaxlength(11)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cIsAmount(false)]
        [Display(Name = "lblPrePaid", ResourceType = typeof(AppResources))]
        public string PrePaidUS { get; set; }

        [cTextBoxMaxlength(11)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cIsAmount(false)]
        [Display(Name = "lblStoredCredit", ResourceType = typeof(AppResources))]
        public string StoredCreditCA { get; set; }

        [cTextBoxMaxlength(11)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cIsAmount(false)]
        [Display(Name = "lblStoredCredit", ResourceType = typeof(AppResources))]
        public string StoredCreditUS { get; set; }

        /// <summary>
        /// These flags and their Is...Enable and Is...Visible companions are independent bools
        /// defaulting to false; unlike IsEDCddlEnable and IsDocumentPanelVisible, none of them
        /// starts true.
        /// </summary>
        public bool BatchBilling { get; set; }

        public bool IsBatchBillingEnable { get; set; }

        public bool AddSupptoRenewalYear { get; set; }

        public bool QuaterPayment { get; set; }

        public bool IsQuaterPaymentDisable { get; set; }

        public string SupplementEffectiveDate { get; set; }

        public short RegMonth { get; set; }

        /// <summary>
        /// At most two digits, so 0 to 99 days; nullable, so a blank field binds as null.
        /// </summary>
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblTearNoOfDays", ResourceType = typeof(AppResources))]
        public int? NoOfdaysTear { get; set; }

        public bool Chk30daysTear { get; set; }

        public bool IsChk30daysTearVisible { get; set; }

        public bool IsChk30daysTearEnable { get; set; }

        public bool IsSelectEDC30daysTearVisible { get; set; }

        public string selectEDC30daysTear { get; set; }

        /// <summary>
        /// The backing field is initialised to true, so this flag reads true until something sets
        /// it false, unlike the auto-property flags around it.
        /// </summary>
        private bool isEDCddlEnable = true;

        public bool IsEDCddlEnable
        {
            get { return isEDCddlEnable; }

            set { isEDCddlEnable = value; }
        }

        public string selectEDC { get; set; }
        /// <summary>
        /// Both fax fields share the Fax mask and length; the TA and invoice values are separate
        /// strings with no link in code.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator()]
        [Display(Name = "lblTAFax", ResourceType = typeof(AppResources))]
        public string TAfax { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator()]
        [Display(Name = "lblInvoiceFax", ResourceType = typeof(AppResources))]
        public string Fax { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(Name = "lblTEAREmail", ResourceType = typeof(AppResources))]
        public string TAEmail { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(Name = "lblInvoiceEmail", ResourceType = typeof(AppResources))]
        public string Email { get; set; }

        /// <summary>
        /// Non-nullable, so an invoice number that was never set reads 0.
        /// </summary>
        public int invoiceNbr { get; set; }

        public List<DocumentsVo> documents { get; set; }

        public McsDocumentDto mcsDocuments { get; set; }

        /// <summary>
        /// Same backing-field pattern as IsEDCddlEnable: the document panel flag defaults to true.
        /// </summary>
        private bool isDocumentPanelVisible = true;

        public bool IsDocumentPanelVisible
        {
            get { return isDocumentPanelVisible; }
            set { isDocumentPanelVisible = value; }
        }

        public List<SelectListItem> EDC { get; set; }
        public IEnumerable<SelectListItem> DocumentList { get; set; }
        public IEnumerable<SelectListItem> DocumentStatus { get; set; }
        public string selecteddoc { get; set; }
        public string selectedInvReport { get; set; }
        public List<SelectListItem> InvReportTypesList { get; set; }
        public string Prinnter { get; set; }
        public string TAPrinnter { get; set; }
        /// <summary>
        /// BillingDate has only the mask attribute and binds as DateTime?, while DeliVeryDate
        /// carries the full set of length, mask, format and range attributes.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public DateTime? BillingDate { get; set; }
        [Display(Name = "lblDeliveryDate", ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? DeliVeryDate { get; set; }
        public bool SimpleAudit { get; set; }
        public bool ChargeAssessment { get; set; }
        public string ChargeAssessmentPercentage { get; set; }

        public List<SelectListItem> ChargeAssessmentPercentageList { get; set; }

        public string RegistrantType { get; set; }

        /// <summary>
        /// The fleet e-mail uses a fixed cap of 120 characters, not the Email length type used on
        /// TAEmail and Email.
        /// </summary>
        [cTextBoxMaxlength(120)]
        public string fleetEmailId { get; set; }
        public string fleetFax { get; set; }

        public bool IsCancelBillVisible { get; set; }

        public bool IsSaveQuitVisible { get; set; }

        public decimal? AuditPenaltyFee { get; set; }

        public bool AuditPenaltyWaivChk { get; set; }

        public BillingVM setFleetModel(BillingVM FleetModel)
        {
            BillingVM toCustomerVm = new BillingVM();

            return toCustomerVm;
        }

        [Display(Name = "lblAuditApproved", ResourceType = typeof(AppResources))]
        public bool AuditApprovedF { get; set; }

        [Display(Name = "lblMultipleInvoice", ResourceType = typeof(AppResources))]
        public bool MultipleInvoiceF { get; set; }

        /// <summary>
        /// Each entry pairs a year with a CorUid and a selection flag; the list is not created
        /// here, so it is null until filled.
        /// </summary>
        [Display(Name = "lblSelectYear", ResourceType = typeof(AppResources))]
        public List<MultipleInvoiceVM> MultipleInvoiceYears { get; set; }

        /// <summary>
        /// Held as text with a nine-character cap and a digits-only filter, so leading zeros are
        /// kept and nothing longer than nine characters is accepted.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public string UsdotNbr { get; set; }

        [Display(Name = "lblCaseNumber", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        public string CaseNo { get; set; }

        [Display(Name = "lblAuditor", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string auditorName { get; set; }

        [cIsAmount(false)]
        public decimal? PrePaymentamt { get; set; }


        public bool isConfirmCancel { get; set; }

        [cIsAmount(false)]
        public decimal? prevAuditDue { get; set; }

        public bool IsUseOneTimeMailing { get; set; }


        public List<FeeDetailRow> FeeDetailRows { get; set; }

        public List<FeeDetailRow> FeeDetailRowsForForeignCurrency { get; set; }

        public SupplementVM supplementVM { get; set; }

        /// <summary>
        /// Nullable, so a missing or blank value binds as null rather than 0.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public int? Tin { get; set; }

        public List<SelectListItem> WaiverReasonsList { get; set; }

        /// <summary>
        /// Forms 1 to 4 each have a number, a reference number and a status; only the statuses get
        /// a starting value from the constructor, so the numbers stay null until assigned.
        /// </summary>
        public string Form1DocNbr { get; set; }

        public string Form1DocRefNbr { get; set; }

        public string Form1Status { get; set; }

        public string Form2DocNbr { get; set; }

        public string Form2DocRefNbr { get; set; }

        public string Form2Status { get; set; }

        public string Form3DocNbr { get; set; }

        public string Form3DocRefNbr { get; set; }

        public string Form3Status { get; set; }

        public string Form4DocNbr { get; set; }

        public string Form4DocRefNbr { get; set; }

        public string Form4Status { get; set; }

        public string scanDocumentNowOrLater { get; set; }

        #endregion "Properties"

        /// <summary>
        /// Builds a new list in input order with one FeeDetailRow per Vo, made by the copying
        /// constructor. An empty input gives an empty list, and a null input throws as the foreach
        /// starts. The method reads no instance state and does not assign FeeDetailRows, so the
        /// caller decides which list receives the result.
        /// </summary>
        public List<FeeDetailRow> getFeeDetailRowVMFromVoList(List<FeeDetailsRowVo> feeDetailsRowVos)
        {
            List<FeeDetailRow> feeDetailRows = new List<FeeDetailRow>();
            foreach (var feeDetailsRowVo in feeDetailsRowVos)
            {
                FeeDetailRow feeDetailRow = new FeeDetailRow(feeDetailsRowVo);
                feeDetailRows.Add(feeDetailRow);
            }
            return feeDetailRows;
        }

        public string? ButtonName { get; set; }

        #region "inner classes"

        public class MultipleInvoiceVM
        {
            public int Year { get; set; }

            public int CorUid { get; set; }

            public bool IsSelected { get; set; }
        }

        /// <summary>
        /// View-model copy of one fee line. Both conversions move the same fifteen fields, but
        /// WaiverReasonsSelect is in neither, so it does not survive a trip to FeeDetailsRowVo and
        /// back.
        /// </summary>
        public class FeeDetailRow
        {
            #region "constructor"
            /// <summary>
            /// Copies each field straight from the Vo; a null argument throws on the first read.
            /// Decimals and bools are copied by value, while strings end up referencing the same
            /// instances.
            /// </summary>
            public FeeDetailRow(FeeDetailsRowVo feeDetailsRowVo)
            {
                this.Jur = feeDetailsRowVo.Jur;
                this.FeeDescription = feeDetailsRowVo.FeeDescription;
                this.FeeCode = feeDetailsRowVo.FeeCode;
                this.TotalDue = feeDetailsRowVo.TotalDue;
                this.FeeAmount = feeDetailsRowVo.FeeAmount;
                this.OriginalFeeAmount = feeDetailsRowVo.OriginalFeeAmount;
                this.GlCode = feeDetailsRowVo.GlCode;
                this.SrvfeeAmt = feeDetailsRowVo.SrvfeeAmt;
                this.isWaivable = feeDetailsRowVo.isWaivable;
                this.WaiveF = feeDetailsRowVo.WaiveF;
                this.DisplayInFooter = feeDetailsRowVo.DisplayInFooter;
                this.VisibleF = feeDetailsRowVo.VisibleF;
                this.Vehiclecount = feeDetailsRowVo.Vehiclecount;
                this.ManualAdjAmt = feeDetailsRowVo.ManualAdjAmt;
                this.hdfManualAdjAmt = feeDetailsRowVo.hdfManualAdjAmt;
            }

            /// <summary>
            /// Leaves every field at its default; it lets model binding create rows from posted
            /// form data, which it cannot do through the Vo constructor.
            /// </summary>
            public FeeDetailRow()
            {
            }

            #endregion "constructor"

            #region "Functions"

            /// <summary>
            /// Builds a fresh Vo on each call from the same fields the constructor reads, so a row
            /// built from a Vo and converted back carries equal values for all fifteen of them.
            /// </summary>
            public FeeDetailsRowVo toFeeDetailsRowVo()
            {
                FeeDetailsRowVo feeDetailsRowVo = new FeeDetailsRowVo();

                feeDetailsRowVo.Jur = this.Jur;
                feeDetailsRowVo.FeeDescription = this.FeeDescription;
                feeDetailsRowVo.FeeCode = this.FeeCode;
                feeDetailsRowVo.TotalDue = this.TotalDue;
                feeDetailsRowVo.FeeAmount = this.FeeAmount;
                feeDetailsRowVo.OriginalFeeAmount = this.OriginalFeeAmount;
                feeDetailsRowVo.GlCode = this.GlCode;
                feeDetailsRowVo.SrvfeeAmt = this.SrvfeeAmt;
                feeDetailsRowVo.isWaivable = this.isWaivable;
                feeDetailsRowVo.WaiveF = this.WaiveF;
                feeDetailsRowVo.DisplayInFooter = this.DisplayInFooter;
                feeDetailsRowVo.VisibleF = this.VisibleF;
                feeDetailsRowVo.Vehiclecount = this.Vehiclecount;
                feeDetailsRowVo.ManualAdjAmt = this.ManualAdjAmt;
                feeDetailsRowVo.hdfManualAdjAmt = this.hdfManualAdjAmt;
                return feeDetailsRowVo;
            }

            #endregion "Functions"

            public string Jur { get; set; }

            public string FeeDescription { get; set; }

            public string FeeCode { get; set; }

            [cIsAmount(false)]
            public decimal TotalDue { get; set; }

            /// <summary>
            /// A decimal with an 8-character input cap, so 12345.67 or -1234.56 fit; being
            /// non-nullable, an unset amount reads 0.
            /// </summary>
            [cTextBoxMaxlength(8)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
            [cIsAmount(false)]
            public decimal FeeAmount { get; set; }

            [cIsAmount(false)]
            public decimal OriginalFeeAmount { get; set; }

            public string GlCode { get; set; }

            public string? SrvfeeAmt { get; set; }

            public bool isWaivable { get; set; }

            public bool WaiveF { get; set; }

            public bool VisibleF { get; set; }

            public bool DisplayInFooter { get; set; }

            /// <summary>
            /// The vehicle count is text capped at four digits, so values up to 9999 are kept
            /// exactly as typed.
            /// </summary>
            [cTextBoxMaxlength(4)]
            [Display(Name = "lblNoOfVehicles", ResourceType = typeof(AppResources))]
            [cRange(cRangeAttribute.RangeType.Vehiclecount)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            public string Vehiclecount { get; set; }

            /// <summary>
            /// The manual adjustment amount is text; hdfManualAdjAmt is a second string copied
            /// alongside it by both conversions, and this class has no logic linking the two.
            /// </summary>
            [Display(Name = "lblManualAdjAmt", ResourceType = typeof(AppResources))]
            [cTextBoxMaxlength(11)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
            [cIsAmount()]
            public string ManualAdjAmt { get; set; }

            public string hdfManualAdjAmt { get; set; }
            public string WaiverReasonsSelect { get; set; }
        }

        #endregion "inner classes"
    }
}
