/*
 * A settable state holder for one fleet-supplement billing screen, carrying amounts, dates,
 * contact targets, option lists and visibility and enable flags. Its construction leaves both fee
 * lists empty, and getFeeDetailRowVMFromVoList turns FeeDetailsRowVo items into nested
 * FeeDetailRow objects that a caller can store in FeeDetailRows or
 * FeeDetailRowsForForeignCurrency. MultipleInvoiceVM rows describe selectable invoice years. Apart
 * from those two defaults and the two true-initialized flags, every member starts at its language
 * default.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Vo.IRP
{
    public class BillingVo
    {
        /// <summary>
        /// Backing field initialized to true, so IsEDCddlEnable reads true on a fresh instance
        /// while the auto-property bools read false.
        /// </summary>
        bool isEDCddlEnable = true;
        /// <summary>
        /// Same pattern: IsDocumentPanelVisible starts true until a caller sets it.
        /// </summary>
        bool isDocumentPanelVisible = true;

        /// <summary>
        /// Both fee lists start empty so callers can Add rows at once; every other list or
        /// enumerable property stays null until assigned.
        /// </summary>
        public BillingVo() {
            FeeDetailRows = new List<FeeDetailRow>();
            FeeDetailRowsForForeignCurrency = new List<FeeDetailRow>();
        }
        public Enterprise.CommentsVo commentsVM1 { get; set; }
        public Enterprise.CommentsVo commentsVM2 { get; set; }
        public Enterprise.CommentsVo commentsVM3 { get; set; }
        public Enterprise.CommentsVo commentsVM4 { get; set; }

        /// <summary>
        /// Nullable to mark an unknown account, unlike the short and int members, which default to
        /// 0.
        /// </summary>
        public int? AccountNo { get; set; }
        public string CustomerName { get; set; }
        public string FleetNbr { get; set; }
        /// <summary>
        /// FltExpMonth, FltExpYear and FltExpMonthYear are set independently; assigning one does
        /// not update the others.
        /// </summary>
        public short FltExpMonth { get; set; }	
        public short FltExpYear { get; set; }
        public string FltExpMonthYear { get; set; }
        public short SupplementNo { get; set; }
        public string DBAName { get; set; }
        public string FleetType { get; set; }
        public string SupplementDesc { get; set; }
        public int NoOfPowerVehicle { get; set; }
        public string SupplementStatus { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public DateTime? RenewalFeeEffectiveDate { get; set; }
        public bool IsShowRenewalFeeEffectiveDate { get; set; }
        public bool IsInvoiceDateEnable { get; set; }
        public DateTime? ReceiptDate { get; set; }
        public string PaymentDate { get; set; }
        /// <summary>
        /// Fee and escrow amounts are nullable decimals, so "not entered" (null) stays distinct
        /// from an amount of 0.
        /// </summary>
        public decimal? AdjustMailingFee { get; set; }
        public decimal? prevAdjustMailingFee { get; set; }
        public decimal? MailingFee { get; set; }
        public bool MailingFeeWaive { get; set; }
        public bool MailIn { get; set; }	
        public decimal? ExchangeRate { get; set; }	
        public decimal? EnterpriseEscrow { get; set; }	
        public decimal? IRPEscrow { get; set; }	
        public string ManualAdjBaseJur { get; set; }	
        public bool BatchBilling { get; set; }
        public bool IsBatchBillingEnable { get; set; }
        public bool QuaterPayment { get; set; }
        /// <summary>
        /// Not nullable, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime SupplementEffectiveDate { get; set; }
        public short RegMonth { get; set; }
        public int? NoOfdaysTear { get; set; }
        public bool Chk30daysTear { get; set; }
        public bool IsChk30daysTearVisible { get; set; }
        public bool IsChk30daysTearEnable { get; set; }
        public bool IsSelectEDC30daysTearVisible { get; set; }
        public string selectEDC30daysTear { get; set; }
        public bool IsEDCddlEnable
        {
            get => isEDCddlEnable;
            set { isEDCddlEnable = value; }
        }
        public string selectEDC { get; set; }
        public string TAfax { get; set; }
        public string Fax { get; set; }
        public string TAEmail { get; set; }
        public string Email { get; set; }
        public int invoiceNbr { get; set; }
        public List<Enterprise.DocumentsVo> documents { get; set; }
        public bool IsDocumentPanelVisible
        {
            get => isDocumentPanelVisible;
            set { isDocumentPanelVisible = value; }
        }
        public List<SelectListItemVo> EDC { get; set; }
        public List<MultipleInvoiceVM> MultipleInvoiceYears { get; set; }
        public  IEnumerable<SelectListItemVo> DocumentList { get; set; }
        public  IEnumerable<SelectListItemVo> DocumentStatus { get; set; }
        public string selecteddoc { get; set; }
        public string selectedInvReport { get; set; }
        public List<SelectListItemVo> InvReportTypesList { get; set; }
        public string Prinnter { get; set; }
        public string TAPrinnter { get; set; }

        public DateTime? BillingDate { get; set; }

        public DateTime? DeliVeryDate { get; set; }

        public bool SimpleAudit { get; set; }

        public bool ChargeAssessment { get; set; }
        public string ChargeAssessmentPercentage { get; set; }
        public List<SelectListItemVo> ChargeAssessmentPercentageList { get; set; }
        public string RegistrantType { get; set; }
        public string UsdotNbr { get; set; }
        public string CaseNo { get; set; }

        public string auditorName { get; set; }
        public string fleetEmailId { get; set; }
        public string fleetFax { get; set; }
        public bool IsCancelBillVisible { get; set; }
        public bool IsSaveQuitVisible { get; set; }
        public decimal? AuditPenaltyFee { get; set; }
        public bool AuditPenaltyWaivChk { get; set; }
        public decimal? PrePaymentamt { get; set; }

        public BillingVo setFleetModel(BillingVo FleetModel)
        {
            var pvm = new BillingVo();
            return pvm;
        }

        public bool AuditApprovedF { get; set; }
        public bool MultipleInvoiceF { get; set; }
        public bool isConfirmCancel { get; set; }
        public decimal? prevAuditDue { get; set; }
        public bool IsUseOneTimeMailing { get; set; }
        public List<FeeDetailRow> FeeDetailRows { get; set; }
        public List<FeeDetailRow> FeeDetailRowsForForeignCurrency { get; set; }
        public string scanDocumentNowOrLater { get; set; }
        /// <summary>
        /// Builds a new list holding one FeeDetailRow per input item, in input order, through the
        /// copy constructor. An empty input gives an empty list, and a null input throws when the
        /// foreach starts. It reads no instance state and does not assign FeeDetailRows, so the
        /// caller must store the result.
        /// </summary>
        public List<FeeDetailRow> getFeeDetailRowVMFromVoList(List<FeeDetailsRowVo> feeDetailsRowVos)
        {
            List<FeeDetailRow> feeDetailRows = new List<FeeDetailRow>();
            foreach (FeeDetailsRowVo feeDetailsRowVo in feeDetailsRowVos)
            {
                FeeDetailRow feeDetailRow = new FeeDetailRow(feeDetailsRowVo);
                feeDetailRows.Add(feeDetailRow);
            }
            return feeDetailRows;
        }

        /// <summary>
        /// One selectable invoice year: Year, the CorUid value paired with it, and an IsSelected
        /// flag.
        /// </summary>
        public class MultipleInvoiceVM
        {
            public int Year { get; set; }
            public int CorUid { get; set; }
            public bool IsSelected { get; set; }
        }

        /// <summary>
        /// The billing view's copy of a fee line, with the same values as FeeDetailsRowVo plus a
        /// WaiverReasonsSelect string.
        /// </summary>
        public class FeeDetailRow
        {
            /// <summary>
            /// Copies 15 values one by one from the source. The source's WaiverReasonsList is not
            /// carried over, and WaiverReasonsSelect stays null. A null argument throws a
            /// NullReferenceException on the first read.
            /// </summary>
            public FeeDetailRow(FeeDetailsRowVo feeDetailsRowVo)
            {
                Jur = feeDetailsRowVo.Jur;
                FeeDescription = feeDetailsRowVo.FeeDescription;
                FeeCode = feeDetailsRowVo.FeeCode;
                TotalDue = feeDetailsRowVo.TotalDue;
                FeeAmount = feeDetailsRowVo.FeeAmount;
                OriginalFeeAmount = feeDetailsRowVo.OriginalFeeAmount;
                GlCode = feeDetailsRowVo.GlCode;
                SrvfeeAmt = feeDetailsRowVo.SrvfeeAmt;
                isWaivable = feeDetailsRowVo.isWaivable;
                WaiveF = feeDetailsRowVo.WaiveF;
                DisplayInFooter = feeDetailsRowVo.DisplayInFooter;
                VisibleF = feeDetailsRowVo.VisibleF;
                Vehiclecount = feeDetailsRowVo.Vehiclecount;
                ManualAdjAmt = feeDetailsRowVo.ManualAdjAmt;
                hdfManualAdjAmt = feeDetailsRowVo.hdfManualAdjAmt;
            }

            /// <summary>
            /// Creates a row with default values, for filling through property setters.
            /// </summary>
            public FeeDetailRow() { }
            public string Jur { get; set; }
            public string FeeDescription { get; set; }
            public string FeeCode { get; set; }
            /// <summary>
            /// TotalDue, FeeAmount and OriginalFeeAmount are non-nullable decimals, while
            /// SrvfeeAmt, Vehiclecount and the manual-adjustment values are strings.
            /// </summary>
            public decimal TotalDue { get; set; }
            public decimal FeeAmount { get; set; }
            public decimal OriginalFeeAmount { get; set; }
            public string GlCode { get; set; }
            public string SrvfeeAmt { get; set; }
            public bool isWaivable { get; set; }
            public bool WaiveF { get; set; }
            public bool VisibleF { get; set; }
            public bool DisplayInFooter { get; set; }
            public string Vehiclecount { get; set; }
            public string ManualAdjAmt { get; set; }
            public string hdfManualAdjAmt { get; set; }
            public string WaiverReasonsSelect { get; set; }
        }
    }

}
