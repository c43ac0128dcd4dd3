/*
 * Carries the state of a fuel tax return entry screen between controller and view: account and
 * period identifiers, dropdown option lists beside their selected values, text dates, current
 * amounts with Prv-prefixed counterparts, waiver and adjustment inputs, audit fields, and nested
 * row types for status, refund, cart-payment and payment grids. Input rules come from attributes
 * alone, and the class declares no methods. FuelSalesList, FuelSales, CartPaymentDetailsList,
 * PaymentList and Payment start as new objects through backing fields, while every other list and
 * object property declared here starts null.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Core.Models.Comments;
using Microsoft.AspNetCore.Html;
using Utility.Standard.Resources;
using Serilog;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.FTAXTaxReturn
{
    public class TaxReturnEntryVM : BaseViewModel
    {
        /// <summary>
        /// Each Display attribute names a static property of AppResources that supplies the
        /// localized label; a key that does not exist there makes the label lookup fail at runtime.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// TIN is a string, so leading zeros typed by the user are kept as entered.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [cDisplayFormat(DataFormatString = "{0:000000000}")]
        public string TIN { get; set; }


        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string CustomerName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DBA { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        public string UsdotNbr { get; set; }

        [Display(Name = "lblLocationNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LocationNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.LocationNo)]
        public string LocationNo { get; set; }

        /// <summary>
        /// ReturnQtr holds the chosen value and ReturnQtrList the options; ReturnYear, FuelType,
        /// ElectronicDeliveryType and Printer follow the same pairing, and each list starts null
        /// until something fills it.
        /// </summary>
        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string ReturnQtr { get; set; }
        public List<SelectListItem> ReturnQtrList { get; set; }

        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        public string ReturnYear { get; set; }
        public List<SelectListItem> ReturnYearList { get; set; }

        [Display(Name = "lblTaxType", ResourceType = typeof(AppResources))]
        public string TaxType { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }
        public List<SelectListItem> FuelTypeList { get; set; }


        /// <summary>
        /// Two independent CommentsVM slots, both null on a new instance.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }
        public CommentsVM commentsVM2 { get; set; }

        [Display(Name = "lblAmend", ResourceType = typeof(AppResources))]
        public string Amend { get; set; }

        /// <summary>
        /// Unlike the other numeric text fields, AmendNo has a filter but no length cap.
        /// </summary>
        [Display(Name = "lblAmendmentNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string AmendNo { get; set; }

        /// <summary>
        /// DueDate, FilingDate, OriginalFileDate, InvoiceDt and CancellationDate share the same
        /// five date attributes as FuelSales.SoldDate; they stay strings, so those validators, not
        /// the type, decide what is accepted.
        /// </summary>
        [Display(Name = "lblDueDt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string DueDate { get; set; }

        /// <summary>
        /// The label key is the postmark-date resource, so the screen labels this property
        /// differently from its name.
        /// </summary>
        [Display(Name = "lblPostmarkDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string FilingDate { get; set; }


        [Display(Name = "lblOriginalFileDt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string OriginalFileDate { get; set; }
        /// <summary>
        /// False on a new instance; it has no attributes and no code here ties it to
        /// OriginalFileDate.
        /// </summary>
        public bool OriginalFileDate_Visible_F { get; set; }

        [Display(Name = "lblInvoiceNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.InvoiceNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string InvNo { get; set; }

        [Display(Name = "lblInvoiceDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string InvoiceDt { get; set; }

        /// <summary>
        /// ReturnStatus, ReturnType and InputType carry no labels or rules, so display-name lookups
        /// on them fall back to the property names.
        /// </summary>
        public string ReturnStatus { get; set; }
        public string ReturnType { get; set; }
        public string InputType { get; set; }

        /// <summary>
        /// Backing fields start as empty objects so the fuel sales properties are non-null on a new
        /// instance; the setters store whatever reference is given, null included.
        /// </summary>
        private List<FuelSales> fuelSalesList = new List<FuelSales>();
        private FuelSales fuelSales = new FuelSales();

        public List<FuelSales> FuelSalesList { get => fuelSalesList; set => fuelSalesList = value; }
        /// <summary>
        /// The single FuelSales object is separate from FuelSalesList; nothing here adds it to the
        /// list.
        /// </summary>
        public FuelSales FuelSales { get => fuelSales; set => fuelSales = value; }

        [Display(Name = "lblCancellationLicense", ResourceType = typeof(AppResources))]
        public bool IsCancellationLicense { get; set; }

        [Display(Name = "lblCancellationDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string CancellationDate { get; set; }

        [Display(Name = "lblRequestRefund", ResourceType = typeof(AppResources))]
        public bool IsRequestRefund { get; set; }
        /// <summary>
        /// Errors and Success start null, so create them before adding messages.
        /// </summary>
        public List<string> Errors { get; set; }

        public List<string> Success { get; set; }

        /// <summary>
        /// TaxableUnits accepts numbers up to nine characters; the totals and amounts below carry
        /// only labels and no input rules.
        /// </summary>
        [Display(Name = "lblTaxableUnits", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public string TaxableUnits { get; set; }

        [Display(Name = "lblTotalTaxableUnits", ResourceType = typeof(AppResources))]
        public string TotalTaxableUnits { get; set; }

        [Display(Name = "lblTaxDue", ResourceType = typeof(AppResources))]
        public string TaxDue { get; set; }

        [Display(Name = "lblLateFilingPenalty", ResourceType = typeof(AppResources))]
        public string LateFilingPenalty { get; set; }

        [Display(Name = "lblInterestOnLateReturn", ResourceType = typeof(AppResources))]
        public string InterestOnLateReturn { get; set; }

        [Display(Name = "lblNetAmountDue", ResourceType = typeof(AppResources))]
        public string NetAmountDue { get; set; }

        /// <summary>
        /// Each Prv-prefixed property matches a current property by name (TaxableUnits,
        /// TotalTaxableUnits, TaxDue, TaxType, LateFilingPenalty, InterestOnLateReturn,
        /// NetAmountDue) and has no label; String and string are the same type.
        /// </summary>
        public String PrvTaxableUnits { get; set; }
        public String PrvTotalTaxableUnits { get; set; }
        public string PrvTaxDue { get; set; }
        public string PrvTaxType { get; set; }
        public string PrvLateFilingPenalty { get; set; }
        public string PrvInterestOnLateReturn { get; set; }
        public string PrvNetAmountDue { get; set; }

        public string DiffNetAmountDue { get; set; }
        public string PrevAdjAmt { get; set; }

        /// <summary>
        /// The upper bound 999999.99 is exactly nine characters, matching the length cap; an entry
        /// such as 1000000 fits the cap at seven characters but falls outside the range. The label
        /// reuses the late filing penalty key.
        /// </summary>
        [Display(Name = "lblLateFilingPenalty", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cRange(0, 999999.99)]
        [cTextBoxMaxlength(9)]
        public string WvLateFilingPenaltyAmt { get; set; }

        /// <summary>
        /// Paired with WvLateFilingPenaltyAmt and labelled with the waive key; false by default.
        /// </summary>
        [Display(Name = "lblWaive", ResourceType = typeof(AppResources))]
        public bool WvLateFilingPenaltyF { get; set; }

        /// <summary>
        /// The label comes from a header resource key rather than a label key.
        /// </summary>
        [Display(Name = "hdrAudit2", ResourceType = typeof(AppResources))]
        public bool AuditF { get; set; }

        /// <summary>
        /// Same limits as the penalty waiver amount: at most nine characters and a range of 0 to
        /// 999999.99.
        /// </summary>
        [Display(Name = "lblInterestOnLateReturn", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cRange(0, 999999.99)]
        [cTextBoxMaxlength(9)]
        public string WvInterestOnLateReturnAmt { get; set; }

        /// <summary>
        /// Labelled with the adjust key, not the waive key used by the penalty flag above.
        /// </summary>
        [Display(Name = "lblAdjust", ResourceType = typeof(AppResources))]
        public bool WvInterestOnLateReturnF { get; set; }

        [Display(Name = "lblPayAmt", ResourceType = typeof(AppResources))]
        public string PayAmt { get; set; }

        public string TaxDueLine { get; set; }

        [Display(Name = "lblCreatedUserId", ResourceType = typeof(AppResources))]
        public string CreatedUserId { get; set; }

        [Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(AppResources))]
        public string LastUpdateUserId { get; set; }

        [Display(Name = "lblLastUpdateTimestamp", ResourceType = typeof(AppResources))]
        public string LastUpdatedTS { get; set; }

        [Display(Name = "lblOfficeId", ResourceType = typeof(AppResources))]
        public string OfficeID { get; set; }

        [Display(Name = "lblMonthsLate", ResourceType = typeof(AppResources))]
        public string MonthsLate { get; set; }

        [Display(Name = "lblPaymentDate", ResourceType = typeof(AppResources))]
        public string PaymentDate { get; set; }

        [Display(Name = "lblLocationStatus", ResourceType = typeof(AppResources))]
        public string LocationStatus { get; set; }

        public string InquiryType { get; set; }

        /// <summary>
        /// The property names and resource keys share these spellings; renaming a property changes
        /// its form field name, and renaming a key breaks the label lookup.
        /// </summary>
        [Display(Name = "lblReverseIntrest", ResourceType = typeof(AppResources))]
        public bool ReverseIntrest { get; set; }

        [Display(Name = "lblReversePanelty", ResourceType = typeof(AppResources))]
        public bool ReversePanelty { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElectronicDeliveryType { get; set; }
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }

        [Display(Name = "lblPrinter", ResourceType = typeof(AppResources))]
        public string Printer { get; set; }
        public List<SelectListItem> PrinterList { get; set; }

        /// <summary>
        /// Same attributes as AccountNo but held as a string, so binding never has to convert it to
        /// an integer.
        /// </summary>
        [Display(Name = "lblOldAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string OldAccountNo { get; set; }

        /// <summary>
        /// Only a 120-character cap applies here.
        /// </summary>
        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(120)]
        public string EmailId { get; set; }

        /// <summary>
        /// Uses the fax mask and its mask length check, without the date validators.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        public string FaxNo { get; set; }

        /// <summary>
        /// The lower bound -999999.99 is ten characters, one under the cap of 11; this field uses
        /// the signed decimal filter where the waiver amounts use the unsigned one.
        /// </summary>
        [Display(Name = "lblAdjAmt", ResourceType = typeof(AppResources))]
        [cRange(-999999.99, 999999.99)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cTextBoxMaxlength(11)]
        [cIsAmount(false)]
        public string AdjAmt { get; set; }


        /// <summary>
        /// Both grid lists start null, unlike the payment lists below.
        /// </summary>
        public List<StatusGrid> StatusGridList { get; set; }
        public List<RefundDetailGrid> RefundDetailGridList { get; set; }

        private List<CartPaymentDetails> cartPaymentDetailsList = new List<CartPaymentDetails>();
        /// <summary>
        /// Backed by an empty list, so it is non-null on a new instance.
        /// </summary>
        public List<CartPaymentDetails> CartPaymentDetailsList { get => cartPaymentDetailsList; set => cartPaymentDetailsList = value; }

        private List<PaymentVM> paymentList = new List<PaymentVM>();
        public List<PaymentVM> PaymentList { get => paymentList; set => paymentList = value; }

        private PaymentVM payment = new PaymentVM();
        /// <summary>
        /// Payment and PaymentList are separate; nothing here adds the single Payment to
        /// PaymentList.
        /// </summary>
        public PaymentVM Payment { get => payment; set => payment = value; }

        /// <summary>
        /// Nested, so outside code refers to it as TaxReturnEntryVM.PaymentVM; every value it holds
        /// is a string.
        /// </summary>
        public class PaymentVM
        {
            public string CartId { get; set; }

            public string PaidAccountNo { get; set; }

            public string TotalAmountpaidForAllInvoices { get; set; }

            public string InvoicespaidTogether { get; set; }

            public string PaymentUserId { get; set; }

            public string FinTransId { get; set; }

            /// <summary>
            /// The public field and the PaymentDetails property share this list; ASP.NET Core model
            /// binding fills properties, not fields, so posted details arrive through
            /// PaymentDetails.
            /// </summary>
            public List<PaymentDetailsVM> paymentDetailsList = new List<PaymentDetailsVM>();

            public List<PaymentDetailsVM> PaymentDetails { get => paymentDetailsList; set => paymentDetailsList = value; }
        }

        public class PaymentDetailsVM
        {
            public string PaymentType { get; set; }

            public string PaymentNo { get; set; }

            public string PaymentAmount { get; set; }
        }
        /// <summary>
        /// Row type for StatusGridList; with no Display attributes, display-name lookups fall back
        /// to these upper-case property names.
        /// </summary>
        public class StatusGrid
        {
            public string RETURN_YEAR { get; set; }
            public string RETURN_QTR { get; set; }
            public string FUEL_TYPE { get; set; }
            public string QTR_STATUS { get; set; }
            public string STATUS_EFF_DT_STRING { get; set; }

        }

        /// <summary>
        /// Row type for RefundDetailGridList; all values are strings and carry no attributes.
        /// </summary>
        public class RefundDetailGrid
        {
            public string FINANCIALTRAMS { get; set; }
            public string REFUNDM { get; set; }
            public string REFUNDSTATUSIND { get; set; }
            public string REFUNDSTATUSDT { get; set; }
            public string CREATEUSERID { get; set; }
        }

        public class CartPaymentDetails
        {
            public string CartId { get; set; }

            public string FinTransId { get; set; }

            public string PaymentDate { get; set; }

            public string PayAmt { get; set; }

            /// <summary>
            /// Standard.Vo.Enterprise resolves to Utility.Standard.Vo.Enterprise through the
            /// enclosing Utility namespace; this list has no initializer and starts null, unlike
            /// the one in PaymentVM.
            /// </summary>
            public List<Standard.Vo.Enterprise.PaymentDetails> paymentDetails { get; set; }
        }
    }
}
