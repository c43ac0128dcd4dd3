/*
 * Holds the values shown on a supplement inquiry detail view: account and fleet identity,
 * supplement and invoice dates, fee amounts with their waive and override flags, payment and audit
 * stamps, comment panels, documents and installment rows. The class declares no constructors or
 * methods, so nothing in it formats, computes or checks a value; each property holds only what the
 * filling code assigns. Most values, amounts and dates included, are strings, while the nested
 * InstallmentGrid keeps its amounts as decimal. Display attributes give some properties a label
 * from AppResources, and the rest fall back to the property name.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Audit;
using Utility.Core.Models.Billing;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Extensions;

namespace Utility.Core.Models.Supplement
{
    public class SupplementInquiryViewVM : BaseViewModel
    {
        public string AccountNO { get; set; }
        public string FleetNo { get; set; }
        /// <summary>
        /// FleetExpiryMonthYear, FleetExpiryMonth and FleetExpiryYear are three independent
        /// strings; nothing keeps the combined value in step with its two parts.
        /// </summary>
        public string FleetExpiryMonthYear { get; set; }
        public string FleetExpiryMonth { get; set; }
        public string FleetExpiryYear { get; set; }

        [Display(Name = "lblRenewalFeeEffectiveDate", ResourceType = typeof(AppResources))]
        public string RenewalFeeEffectiveDate { get; set; }

        /// <summary>
        /// A plain flag next to RenewalFeeEffectiveDate. It defaults to false and is not derived
        /// from whether that date is filled.
        /// </summary>
        public bool IsShowRenewalFeeEffectiveDate { get; set; }
        public string LegalName { get; set; }
        public string DbaName { get; set; }
        public string SupplementNo { get; set; }
        public string EffectiveDate { get; set; }
        public string SuppStatus { get; set; }
        public string SuppDesc { get; set; }
        public string CMVFleetType { get; set; }
        public string PrefOfficeLocation { get; set; }
        /// <summary>
        /// QuaterlyPayment is typed as a string, not a bool, so any test on it is a string
        /// comparison.
        /// </summary>
        public string QuaterlyPayment { get; set; }
        public string BillDate { get; set; }
        public string InvoiceDate { get; set; }
        public string InvoiceNo { get; set; }
        public string RemittedDate { get; set; }
        public string OrigInvoiceDate { get; set; }
        public string OrigInvoiceNo { get; set; }
        public string PaymentRecieptDate { get; set; }
        public string PaymentDate { get; set; }
        public string FinTransId { get; set; }
        public string PaymentOfficeID { get; set; }
        /// <summary>
        /// The fee and total amounts from here down are strings. Adding or comparing them needs a
        /// parse first, and the result depends on the number format the strings were written in.
        /// TotalDue and TotalNetDue are not computed from the fees in this class.
        /// </summary>
        public string RegistrationFee { get; set; }
        public string CreditApplied { get; set; }
        public string SalesTaxFee { get; set; }
        public string CabCardFee { get; set; }
        public string PowerUnitPlateFee { get; set; }
        public string TrailerUnitPlateFee { get; set; }
        public string AdminFee { get; set; }
        public string ComVehicleFee { get; set; }
        public string EscrowAvailable { get; set; }
        public string TotalDue { get; set; }
        public string TotalNetDue { get; set; }
        public string ManualAdjBaseJur { get; set; }

        public string CreatedUserID { get; set; }
        public string CreatedTimeStmp { get; set; }
        public string LastUpdUserID { get; set; }

        /// <summary>
        /// There are separate last-update stamps without a suffix and with the Sup and Pay
        /// suffixes. Each is its own property, and none is derived from another.
        /// </summary>
        public string LastUpdTimeStmpSup { get; set; }

        public string LastUpdUserIDSup { get; set; }
        public string LastUpdUserIDPay { get; set; }
        public string LastUpdTimeStmp { get; set; }
        public string SupplementOfficeID { get; set; }
        public string RegistrantType { get; set; }
        public string NoOfVehicles { get; set; }
        public string PaymentUserId { get; set; }
        public string ForeignJurFees { get; set; }
        public string ForeignJurCreditApplied { get; set; }
        /// <summary>
        /// The CAD-suffixed amounts here and below (TotalDueCAD, NetAmountDueCAD, ManualAdjCAD) sit
        /// beside their unsuffixed counterparts as separate strings. Nothing converts between them,
        /// and ExchangeRate further down is also just a string.
        /// </summary>
        public string ForeignJurFeesCAD { get; set; }
        public string ForeignJurCreditFeesCAD { get; set; }

        /// <summary>
        /// AdminFees carries the lblAdministrativeFee label, while AdminFee above has no Display
        /// attribute. They are separate values with separate labels.
        /// </summary>
        [Display(Name = "lblAdministrativeFee", ResourceType = typeof(AppResources))]
        public string AdminFees { get; set; }
        public string CountyCredit { get; set; }
        public string PermitCredit { get; set; }
        public string TransferPlateFee { get; set; }
        public string NetAmountDue { get; set; }
        public string CartId { get; set; }
        public string PaidAccountNo { get; set; }
        public string TotalAmountpaidForAllInvoices { get; set; }
        public string InvoicespaidTogether { get; set; }
        public string MailingMethod { get; set; }

        /// <summary>
        /// The waive flags are non-nullable bools, so a flag that is never set reads as false.
        /// </summary>
        public bool CabCardWaive { get; set; }
        public bool ReplacePlateWaive { get; set; }
        public bool TransferPlateWaive { get; set; }
        public bool ProjectChoiceWaive { get; set; }
        public bool AdminFeeWaive { get; set; }
        public string TotalDueCAD { get; set; }
        public string NetAmountDueCAD { get; set; }
        public string ManualAdjCAD { get; set; }


        [Display(Name = "lblAdjustMailingFee", ResourceType = typeof(AppResources))]
        public string AdjustMailingFee { get; set; }
        [Display(Name = "lblMailingFee", ResourceType = typeof(AppResources))]
        public string MailingFee { get; set; }
        /// <summary>
        /// MailingFeeWaive reuses the lblMailingFee key, and the later waive flags all share
        /// lblWaive, so these labels render the same text for different properties. Changing one of
        /// those entries in AppResources changes every label that uses it.
        /// </summary>
        [Display(Name = "lblMailingFee", ResourceType = typeof(AppResources))]
        public bool MailingFeeWaive { get; set; }
        [Display(Name = "lblPlateFees", ResourceType = typeof(AppResources))]
        public string PlateFees { get; set; }
        [Display(Name = "lblWaive", ResourceType = typeof(AppResources))]
        public bool PlateWaive { get; set; }
        [Display(Name = "lblStickerFee", ResourceType = typeof(AppResources))]
        public string StickerFee { get; set; }
        [Display(Name = "lblWaive", ResourceType = typeof(AppResources))]
        public bool StickerWaive { get; set; }
        [Display(Name = "lblTemporaryAuthorityFee", ResourceType = typeof(AppResources))]
        public string TemporaryAuthorityFee { get; set; }
        [Display(Name = "lblWaive", ResourceType = typeof(AppResources))]
        public bool TemporaryAuthorityWaive { get; set; }
        [Display(Name = "lblSpecialPermitFee", ResourceType = typeof(AppResources))]
        public string SpecialPermitFee { get; set; }
        [Display(Name = "lblWaive", ResourceType = typeof(AppResources))]
        public bool SpecialPermitWaive { get; set; }

        /// <summary>
        /// Among the outer fee strings, cIsAmount(false) is applied only to InsuranceFee and
        /// LitterFee; it is also on the decimal amounts of InstallmentGrid.
        /// </summary>
        [Display(Name = "lblInsuranceFee", ResourceType = typeof(AppResources))]
        [cIsAmount(false)]
        public string InsuranceFee { get; set; }
        [Display(Name = "lblWaive", ResourceType = typeof(AppResources))]
        public bool InsuranceFeeWaive { get; set; }

        [Display(Name = "lblLitterFee", ResourceType = typeof(AppResources))]
        [cIsAmount(false)]
        public string LitterFee { get; set; }
        [Display(Name = "lblWaive", ResourceType = typeof(AppResources))]
        public bool LitterFeeWaive { get; set; }


        /// <summary>
        /// The inspection fees have no Display attribute, so their labels fall back to the property
        /// names.
        /// </summary>
        public string InspectionFee { get; set; }
        [Display(Name = "lblWaive", ResourceType = typeof(AppResources))]
        public bool InspectionFeeWaive { get; set; }
        public string ReInspectionFee { get; set; }
        [Display(Name = "lblWaive", ResourceType = typeof(AppResources))]
        public bool ReInspectionFeeWaive { get; set; }
        public string LateInspectionFee { get; set; }
        [Display(Name = "lblWaive", ResourceType = typeof(AppResources))]
        public bool LateInspectionFeeWaive { get; set; }


        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public string Tin { get; set; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public string USDOTNo { get; set; }
        //Gen Comments

        public CommentsVM commentsVM1 { get; set; }

        //Tax Comments

        public CommentsVM commentsVM2 { get; set; }

        //Supplement/FastPay Comments 
        public CommentsVM commentsVM3 { get; set; }

        //Issuance Comments
        public CommentsVM commentsVM4 { get; set; }

        /// <summary>
        /// commentsVM1 to commentsVM4 are CommentsVM, while commentsVM5 to commentsVM11 are
        /// CommentInquiryVM. The two groups hold different model types despite the shared naming.
        /// </summary>
        public CommentInquiryVM commentsVM5 { get; set; }
        public CommentInquiryVM commentsVM6 { get; set; }
        public CommentInquiryVM commentsVM7 { get; set; }
        public CommentInquiryVM commentsVM8 { get; set; }

        public CommentInquiryVM commentsVM9 { get; set; }

        public CommentInquiryVM commentsVM10 { get; set; }
        public CommentInquiryVM commentsVM11 { get; set; }

        //Documents and doc status
        public List<DocumentsVo> documents { get; set; }
        /// <summary>
        /// The documents list holds DocumentsVo items directly, while DocumentStatus holds dropdown
        /// options; no code here relates an item to an option.
        /// </summary>
        public List<SelectListItem> DocumentStatus { get; set; }

        //Supplement Status
        public List<SelectListItem> SupplementStatusList { get; set; }

        //AuditAssignment
        public List<PaymentDetails> paymentDetails { get; set; }

        //Audit Assessment
        public ClientAuditPercentVM AuditAssessment { get; set; }

        //Appeal and Approved
        public string AppealF { get; set; }
        /// <summary>
        /// AppealDt, like AppealF before it and the approval fields after it, is a string. A test
        /// on a flag is a string comparison, and a date needs parsing before use.
        /// </summary>
        public string AppealDt { get; set; }

        public string ApprovedF { get; set; }
        public string ApprovedDt { get; set; }

        public string AdminApprovedDt { get; set; }
        public string ExchangeRate { get; set; }

        //IRC-7306
        [Display(Name = "lblProjectChoiceFee", ResourceType = typeof(AppResources))]
        public string ProjectChoiceFee { get; set; }

        //IRC-7307
        [Display(Name = "lblTVCFee", ResourceType = typeof(AppResources))]
        public string TVCFee { get; set; }
        [Display(Name = "lblDecalFee", ResourceType = typeof(AppResources))]
        public string DecalFee { get; set; }
        [Display(Name = "lblTransferFee", ResourceType = typeof(AppResources))]
        public string TransferFee { get; set; }

        //New Billing Page Design
        public List<BillingVM.FeeDetailRow> FeeDetailRows { get; set; }
        /// <summary>
        /// Both fee row lists use the same BillingVM.FeeDetailRow type.
        /// FeeDetailRowsForForeignCurrency is a separate list and is not derived from
        /// FeeDetailRows.
        /// </summary>
        public List<BillingVM.FeeDetailRow> FeeDetailRowsForForeignCurrency { get; set; }

        public bool IsUseOneTimeMailing { get; set; }

        //Installment
        public List<InstallmentGrid> InstallmentGridRows { get; set; }

        /// <summary>
        /// One row of the installment grid. Unlike in the outer view model, its amounts are
        /// non-nullable decimals, so an unset amount reads as 0 rather than empty. Its dates,
        /// invoice number and cart id stay strings.
        /// </summary>
        public class InstallmentGrid
        {
            public string Quarter { get; set; }
            public string PaymentRecieptDate { get; set; }
            public string PaymentDate { get; set; }
            public string InvoiceDate { get; set; }
            public string InvoiceNo { get; set; }
            public string CartId { get; set; }

            [cIsAmount(false)]
            public decimal QuaterRegestrationFee { get; set; }

            [cIsAmount(false)]
            public decimal Amountpaid { get; set; }

            [cIsAmount(false)]
            public decimal ReinstatementFees { get; set; }

            [cIsAmount(false)]
            public decimal InstallmentPenalty_1 { get; set; }

            [cIsAmount(false)]
            public decimal InstallmentPenalty_2 { get; set; }

            //waive for Pay Installment Grid
            public string WaiveF_ReinstatementFees { get; set; }
            /// <summary>
            /// The waive markers for reinstatement fees and the two installment penalties are
            /// strings, not bools like the outer waive flags.
            /// </summary>
            public string WaiveF_InstallmentPenalty_1 { get; set; }
            public string WaiveF_InstallmentPenalty_2 { get; set; }


        }
        /// <summary>
        /// Defaults to false and is not derived from whether InstallmentGridRows has rows.
        /// </summary>
        public bool showInstallmentPanel { get; set; }
        public List<SelectListItem> WaiverReasonsList { get; set; }

        /// <summary>
        /// EVREVANCodeDistibution and glCodeDistibution below share the GLCodeDistibution item type
        /// but are separate lists.
        /// </summary>
        public List<GLCodeDistibution> EVREVANCodeDistibution { get; set; }

        public string CashDrawerId { get; set; }

        public string CashDrawerUserId { get; set; }
        public string ServiseLoc { get; set; }
        /// <summary>
        /// CustomerNo is a non-nullable int, so an unset value reads as 0, not null or empty like
        /// the surrounding strings.
        /// </summary>
        public int CustomerNo { get; set; }
        public List<GLCodeDistibution> glCodeDistibution { get; set; }
        public List<CartDetails> cartDetails { get; set; }

        public string PaymentCurrencyType { get; set; }

        //IRPU
        //IRPU-2191
        public bool ReplacePermitFeeOverride { get; set; }
        /// <summary>
        /// Each of these override flags pairs with a fee string (ReplacePermitFee,
        /// ReplaceValidationStickerFee, and DenialFee further down). The flag defaults to false,
        /// and nothing in this class changes the fee when it is set.
        /// </summary>
        public bool ReplaceValidationStickerFeeOverride { get; set; }
        public string ReplacePermitFee { get; set; }
        public string ReplaceValidationStickerFee { get; set; }

        //IRPU-2912
        public bool ReplacePlateFeeOverride { get; set; }

        //IRPU-2912
        public string TagFee { get; set; }

        //IRPU-3257
        public bool DenialFeeOverride { get; set; }
        /// <summary>
        /// DenialFee here and DenialFees further down are two separate string properties.
        /// </summary>
        public string DenialFee { get; set; }

        //IRPU-7213 
        public string HST { get; set; }
        public string RST { get; set; }

        //EVREVAN Distribution Upgrade
        public string DenialFees { get; set; }
        public string NSFFees { get; set; }


        //Document required Flags
        [Display(Name = "lblForm1Doc", ResourceType = typeof(AppResources))]
        public String form1DocName { get; set; }

        [Display(Name = "lblForm2Doc", ResourceType = typeof(AppResources))]
        public String form2DocName { get; set; }

        [Display(Name = "lblForm3Doc", ResourceType = typeof(AppResources))]
        public String form3DocName { get; set; }

        [Display(Name = "lblForm4Doc", ResourceType = typeof(AppResources))]
        public String form4DocName { get; set; }

        /// <summary>
        /// The visibility flags default to false, and none is derived from whether the matching
        /// document name or number is filled.
        /// </summary>
        public Boolean form1DocsVisible { get; set; }

        public Boolean form2DocsVisible { get; set; }

        public Boolean form3DocsVisible { get; set; }

        public Boolean form4DocsVisible { get; set; }

        public String form1DocsNo { get; set; }

        public String form2DocsNo { get; set; }

        public String form3DocsNo { get; set; }

        public String form4DocsNo { get; set; }

        /// <summary>
        /// The reference numbers are non-nullable long, so an unset reference reads as 0.
        /// </summary>
        public long form1DocRefNbr { get; set; }

        public long form2DocRefNbr { get; set; }

        public long form3DocRefNbr { get; set; }

        public long form4DocRefNbr { get; set; }
    }
}
