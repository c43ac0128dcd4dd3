/*
 * Holds fleet header values, payment details, pop-up scripts, audit amounts and mailing fee values
 * for a payment view, grouped by regions and with no behaviour of its own. Amounts are nullable
 * decimals, so an unset amount reads null rather than zero. Fee breakdowns arrive as two separate
 * lists of FeeDetailsRowVo, one of them for foreign currency.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Standard.Vo.IRP
{
    /// <summary>
    /// Purpose : Defining a model view class for Payment module.
    /// </summary>
    public class InitPaymentVo 
    {
        #region AddFleetProperties
        /// <summary>
        /// AccountNo is nullable, but FleetNbr, FltExpMonth, FltExpYear and SupplementNo are short
        /// and read 0 when unset, so for those a 0 cannot be told apart from a missing value.
        /// </summary>
        public int? AccountNo {get;set;}

        public string AccountName {get;set;}

        public short FleetNbr {get;set;}

        public short FltExpMonth {get;set;}

        public short FltExpYear {get;set;}

        public short SupplementNo {get;set;}

        public string FltType {get;set;}

        public string LegalName {get;set;}

        public string DBAName {get;set;}

        public string CMVFleetType {get;set;}

        public string SupplementDesc {get;set;}

        public int NoOfPowerVehicle {get;set;}

        public string selectedOverrideReason {get;set;}
        
        public List<SelectListItemVo> OverrideReasonList { get; set; }

        public string RegistrantType {get;set;}

        public string SupplementStatus { get; set; }
        #endregion AddFleetProperties

        #region PaymentDetailsProperties

        /// <summary>
        /// The nullable dates read null when not supplied, while SupplementEffectiveDate further
        /// down is not nullable and reads DateTime.MinValue instead.
        /// </summary>
        public DateTime? InvoiceDate {get; set;}

        public DateTime? InstInvoiceDate { get; set; }

        public DateTime? ReceiptDate {get; set;} 

        public DateTime? hfReceiptDate { get; set; } 

        public DateTime? PaymentDate {get; set;}

        /// <summary>
        /// Nullable decimal amounts need a null check or GetValueOrDefault before arithmetic; for
        /// example, a SalesTaxFee of 12.50 plus a null Escrow gives null, not 12.50, under C#
        /// lifted operators.
        /// </summary>
        public decimal? SalesTaxFee {get; set;}

        public decimal? Escrow { get; set; }

        public decimal? TotalDue { get; set; }

        public decimal? ManualAdjBaseJur { get; set; }

        public decimal? EnterpriseEscrow { get; set; }

        public decimal? IRPEscrow { get; set; }

        public bool TADays {get; set;}

        public bool TADaysEDC {get; set;}

        public bool BatchBilling {get; set; }

        public bool ChkCreditCardAuthForm {get; set;}

        public bool QuaterPayment { get; set; }

        public DateTime SupplementEffectiveDate {get;set;}      

        public short RegMonth { get; set; }

        public bool VoucherFlag {get;set;}

        public bool Chk60daysTear { get; set; }

        public int invoiceNbr { get; set; }

        public int InstinvoiceNbr { get; set; }


        public string PaymentType { get; set; }

        public string PickupLocation { get; set; }

        public string MailingMethod { get; set; }

        public bool BatchCredential { get; set; }

        public string ElectronicDeliveryType { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string Prinnter { get; set; }

        /// <summary>
        /// These code tables are dictionaries keyed by string and start null until assigned. An
        /// indexer lookup of a missing key throws KeyNotFoundException, while TryGetValue returns
        /// false.
        /// </summary>
        public Dictionary<string, string> CdTblDeliveryTypes { get; set; }

        public Dictionary<string, string> CdTblPaymentTypes { get; set; }

        public Dictionary<string, string> CdTblPaymentMailMethod { get; set; }


        public List<SelectListItemVo> SelectListPickupLocation { get; set; }

        public List<SelectListItemVo> SelectListMailingMethod { get; set; }

        public string FltMonthYear { get; set; }

        public string hfDepinvId { get; set; }
  

        #endregion PaymentDetailsProperties

        #region PopUpAndControls 

        /// <summary>
        /// These properties carry script text as plain strings for the view, and nothing in this
        /// class builds or checks that text.
        /// </summary>
        public string HandCalPoppupScript { get; set; }

        public string InvoiceReportPopupScript { get; set; }

        public string InvoiceReportPopupScript1 { get; set; }

        public bool IsShowTAlbtn { get; set; }   
        
        public string TAReportPopupScript { get; set; }

        public bool isCancelPayment { get; set; }

        public bool isAuditApproved { get; set; }

        public string fleetEmailId { get; set; }

        public string fleetFax { get; set; }

        #endregion PopUpAndControls


        #region AuditProperties 

        /// <summary>
        /// Penalty and prior-due amounts are nullable, so an unset amount stays distinct from 0.00;
        /// AppealDate is kept as a string, unlike the DateTime? dates above.
        /// </summary>
        public decimal? LateFilingPnlty { get; set; }

        public decimal? AAVTLatePnlty { get; set; }

        public decimal? LatePaymentPnlty { get; set; }

        public string AppealDate { get; set; }

        public string UsdotNbr { get; set; }

        public string CaseNo { get; set; }

        public bool AppealFlag { get; set; }

        public bool PaymentPlan { get; set; }

        public bool IsNegativeEscrow { get; set; }

        public decimal? PrePaymentamt { get; set; }

        public string InstallmentPlanNumber { get; set; }

        public DateTime? AdminApprovalDate { get; set; }

        public decimal? prevAuditDue { get; set; }
        #endregion

        #region CountyParkMailingFee

        /// <summary>
        /// Gets or sets AdjustMailingFee | Desp : Contains Adjusted mailing fee as decimal type |
        /// </summary>
        public decimal? AdjustMailingFee { get; set; }

        /// <summary>
        /// Gets or sets MailingFee | Desp : Contains Standard mailing fee |
        /// </summary>
        public decimal? MailingFee { get; set; }

        /// <summary>
        /// Gets or sets MailingFeeWaive | Desp : TRUE if Mailing fee is waived off else FALSE |
        /// </summary>
        public bool MailingFeeWaive { get; set; }

        /// <summary>
        /// Gets or sets MailIn | Desp : True if mailing method is ‘Mail In’ |
        /// </summary>
        public bool MailIn { get; set; }

        /// <summary>
        /// WireTransferFee is a bool flag, not an amount, unlike the decimal fee fields around it.
        /// </summary>
        public bool WireTransferFee { get; set; }

        /// <summary>
        /// Gets or sets PrevMailIn | Desp : True if previous mailing method is ‘Mail In’ |
        /// </summary>
        public bool PrevMailIn { get; set; }

        /// <summary>
        /// To decide weather it has foreign currency or not
        /// </summary>
        public decimal? ExchangeRate { get; set; }

        /// <summary>
        /// Decide weather The selected mailmethod is one time mailing  
        /// </summary>
        public bool IsUseOneTimeMailing { get; set; }

        /// <summary>
        /// Both fee row lists start null, and FeeDetailRowsForForeignCurrency is a separate list,
        /// so rows added to one do not appear in the other.
        /// </summary>
        public List<FeeDetailsRowVo> FeeDetailRows { get; set; }

        public List<FeeDetailsRowVo> FeeDetailRowsForForeignCurrency { get; set; }


        #endregion

		/// <summary>
		/// commentsVM3 holds its own CommentsVo reference and is null until assigned.
		/// </summary>
		public CommentsVo commentsVM3 { get; set; }

        public string CourierAcctNbr { get; set; }

        public string CourierN { get; set; }
    }
}
