/*
 * Holds the state of an audit screen as a flat view model: identifying, amount and date fields are
 * strings, flags are bools, and nested types carry per-quarter rows, per-jurisdiction grid rows
 * under each quarter, and cart and payment records. The constructor reads the shared
 * ONE_IFTA_FLEET_ONLY constant to preset FleetNo. Each Display attribute names a key that is
 * resolved against AppResources for the field's label. The c-prefixed attributes attach settings
 * taken from their MaxLengthType, FilterType, PatternType and RangeType enums or from literal
 * numbers. The three members backed by private fields start non-null, while the auto-properties
 * holding lists or comments stay null until a caller assigns them.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Core.Models.Comments;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.AuditTaxReturn
{
    public class AuditTaxViewVM : BaseViewModel
    {
        #region Constructor
        /// <summary>
        /// Only the fleet number is preset; every other property keeps its type default. A caller
        /// that builds the object here and then copies in only the posted fields keeps FleetNo as
        /// "1" unless the input supplies a value.
        /// </summary>
        public AuditTaxViewVM()
        {
            // String == compares by value and is case-sensitive, so only an exact "Y" matches;
            // "y", null or any other value leaves FleetNo null.
            if (Utility.Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }
        #endregion

        /// <summary>
        /// DisplayAttribute with ResourceType looks up Name as a public static string property on
        /// AppResources. Renaming a key here without adding that property makes the label lookup
        /// throw when the label is read, not at compile time.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string AccountNo { set; get; }

        [Display(Name = "lblLegalName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string CustomerName { set; get; }

        /// <summary>
        /// TIN reuses the AccountNo length type, so changing that length setting changes both
        /// fields at once.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { set; get; }

        /// <summary>
        /// Kept as a string even though it is numeric. The filter, length and range attributes are
        /// the only constraints declared on it here, and the constructor may already have set it to
        /// "1".
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers )]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { set; get; }

        /// <summary>
        /// StartYearQutr and EndYearQutr carry only labels. No attribute in this class relates the
        /// two values to each other.
        /// </summary>
        [Display(Name = "lblStartYearQutr", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string StartYearQutr { set; get; }

        [Display(Name = "lblEndYearQutr", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string EndYearQutr { set; get; }

        [Display(Name = "lblFuelType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string FuelType { set; get; }

        [Display(Name = "lblAuditorName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string AuditorName { set; get; }

        /// <summary>
        /// Uses the integer form of cTextBoxMaxlength with a literal 10 rather than a MaxLengthType
        /// entry. This limit therefore does not move when the MaxLengthType settings change.
        /// </summary>
        [Display(Name = "lblCaseNumber", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(10)]
        public string CaseNbr { set; get; }

        [Display(Name = "lblAuditStatus", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string AuditStatus { set; get; }

        /// <summary>
        /// Dates are held as strings under a stack of five attributes. DeliveryDate,
        /// AuditApprovalDate and AdminApprovalDate repeat the same stack, so any change to date
        /// handling has to be made on all four fields.
        /// </summary>
        [Display(Name = "lblInterestAccrualDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string InterestAccrualDate { set; get; }

        [Display(Name = "lblDeliveryDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string DeliveryDate { set; get; }

        /// <summary>
        /// Borrows the FleetExpirationYear length and range types, so the license year is bounded
        /// by whatever those settings allow.
        /// </summary>
        [Display(Name = "lblLicenseYear", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string LicenseYear { set; get; }

        /// <summary>
        /// A literal 9 sets the length here. The attributes are listed in a different order from
        /// the other fields, but that does not change which ones apply.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string UsdotNbr { set; get; }

        [Display(Name = "lblDbaName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(55)]
        public string DBA { set; get; }

        /// <summary>
        /// The S-prefixed totals below are stored as display strings. Any arithmetic over them, for
        /// instance adding SPenalty to SInterestDue, must parse them outside this class.
        /// </summary>
        [Display(Name = "lblPlusPenalty", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string SPenalty { set; get; }

        [Display(Name = "lblReturnAmt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string SReturnAmt { set; get; }

        /// <summary>
        /// SPenWaive holds the checkbox state and SPenWaiveAmt the amount beside it. The amount has
        /// no Display attribute, so label helpers fall back to its property name.
        /// </summary>
        [Display(Name = "lblWaive", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public bool SPenWaive { set; get; }
        public string SPenWaiveAmt { set; get; }

        [Display(Name = "lblPlusPrevIntPnlt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string SPrvIntPen { set; get; }

        [Display(Name = "lblPlusAdditionalIntDue", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string SInterestDue { set; get; }

        [Display(Name = "lblPlusAdjustedAmount", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string SAdjAmount { set; get; }

        [Display(Name = "lblMinusPrevPayMadeRefund", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string SPrevPaidMade { set; get; }

        [Display(Name = "lblMinusPaymentMadeRefund", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string SPayMade { set; get; }

        [Display(Name = "lblTotalAmountDueCredit", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string STotalDue { set; get; }

        [Display(Name = "lblCartId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string CartId { set; get; }

        /// <summary>
        /// Unlike CartPaymentDetailsList, this list has no initializer and is null until assigned.
        /// Its element type is PaymentDetails, not the nested PaymentDetailsVM.
        /// </summary>
        public List<PaymentDetails> paymentDetails { get; set; }
        
        [Display(Name = "lblFinancialTransId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string FinTransId { set; get; }

        [Display(Name = "lblPaymentDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string PaymentDate { set; get; }

        /// <summary>
        /// Null until assigned. Each QuarterDetail in it carries its own jurisdiction grid and its
        /// own comments.
        /// </summary>
        public List<QuarterDetail> QuarterDetailList { set; get; }

        /// <summary>
        /// Bool flags default to false, so on a new instance audit approval, payment plan, appeal
        /// and refund request all read as unset.
        /// </summary>
        [Display(Name = "lblAuditApproved2", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public bool IsAuditApproval { set; get; }

        [Display(Name = "lblAuditApprovalDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string AuditApprovalDate { set; get; }

        [Display(Name = "lbladminapprovaldt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string AdminApprovalDate { set; get; }

        [Display(Name = "lblPaymentPlan", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public bool IsPaymentPlan { set; get; }

        [Display(Name = "lblInvoiceNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.InvoiceNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string InvNo { set; get; }

        [Display(Name = "lblInvoiceDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string InvDt { set; get; }

        [Display(Name = "lblSetAppealFlag", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public bool AppFl { set; get; }

        [Display(Name = "lblRequestRefund", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public bool IsRequestRefund { set; get; }

        [Display(Name = "lblRemittedDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string RemmitedDate { set; get; }

        /// <summary>
        /// Initialized at declaration, so the getter returns an empty list on a new instance. The
        /// setter accepts null, after which the getter returns null.
        /// </summary>
        private List<CartPaymentDetails> cartPaymentDetailsList = new List<CartPaymentDetails>();
        public List<CartPaymentDetails> CartPaymentDetailsList
        {
            get { return this.cartPaymentDetailsList; }
            set { this.cartPaymentDetailsList = value; }
        }

        /// <summary>
        /// Same pattern as the cart list: it starts empty and is only null if a caller assigns
        /// null.
        /// </summary>
        private List<PaymentVM> paymentList = new List<PaymentVM>();
        public List<PaymentVM> PaymentList
        {
            get { return this.paymentList; }
            set { this.paymentList = value; }
        }

        /// <summary>
        /// Starts as a fresh PaymentVM whose own detail list is also empty, so
        /// Payment.PaymentDetails can be read on a new instance without first checking for null.
        /// </summary>
        private PaymentVM payment = new PaymentVM();
        public PaymentVM Payment
        {
            get { return this.payment; }
            set { this.payment = value; }
        }

        /// <summary>
        /// Null by default. QuarterDetail declares its own commentsVM1, so comments can be held for
        /// the whole view and for each quarter independently.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }

        #region TmpClasses

        /// <summary>
        /// One row of quarter figures, every amount held as a string. HeaderText has no Display
        /// attribute, so it gets no resource label.
        /// </summary>
        public class QuarterDetail
        {
            [Display(Name = "lblAuditQtr", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string AuditQtr { set; get; }
            public string HeaderText { get; set; }

            [Display(Name = "lblAmend", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string Amend { set; get; }

            [Display(Name = "lblDueDt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string DueDt { set; get; }

            [Display(Name = "lblPostmarkDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string FiledDt { set; get; }

            [Display(Name = "lblMonthsLate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string MonthsLate { set; get; }

            [Display(Name = "lblPlusPenalty", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string Penalty { set; get; }

            /// <summary>
            /// WaivedPen and WaivedChk share the lblWaive label: one holds text, the other the
            /// checkbox state.
            /// </summary>
            [Display(Name = "lblWaive", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string WaivedPen { set; get; }

            [Display(Name = "lblWaive", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public bool WaivedChk { set; get; }

            [Display(Name = "lblTotalMiles", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string TotalMiles { set; get; }

            [Display(Name = "lblReturnAmt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string ReturnAmt { set; get; }

            [Display(Name = "lblTotalGallons", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string TotalGallons { set; get; }

            [Display(Name = "lblPlusPrevIntPnlt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string PrevRetnIntPnlty { set; get; }

            [Display(Name = "lblCalculatedMPG", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string MPG { set; get; }

            /// <summary>
            /// Range -100 to 100 with a signed decimal filter, so a value such as "-12.5" fits.
            /// FuelPercentageApplied below uses the same bounds.
            /// </summary>
            [Display(Name = "lblMilesPercentage", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            [cRange(-100, 100)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
            public string MilePercentageApplied { set; get; }

            [Display(Name = "lblFuelPercentage", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            [cRange(-100, 100)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
            public string FuelPercentageApplied { set; get; }

            /// <summary>
            /// Range 0 to 100 with a five-character cap. "12.34" fits, but "12.345" is six
            /// characters and exceeds the length limit even though its value is in range.
            /// </summary>
            [Display(Name = "lblOverriddenMPG", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            [cRange(0, 100)]
            [cTextBoxMaxlength(5)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            public string OverriddenMPG { set; get; }

            [Display(Name = "lblPlusAdditionalIntDue", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string AddIntDue { set; get; }

            [Display(Name = "lblMinusPrevPayMadeRefund", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string PrevPayMade { set; get; }

            [Display(Name = "lblTotalAmountDueCredit", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string TotalDue { set; get; }

            [Display(Name = "lblMilesInNonIftaJur", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string NonIftaMiles { set; get; }

            [Display(Name = "lblOtherFuel", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string NonIftaGallons { set; get; }

            /// <summary>
            /// Null until assigned; its rows are of the nested JurisGrid type.
            /// </summary>
            public List<JurisGrid> JurisGridList { set; get; }

            [Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string LastUpdateUserId { set; get; }

            [Display(Name = "lblLastUpdateTimestamp", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string LastUpdatedTS { set; get; }

            [Display(Name = "lblOfficeId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
            public string OfficeID { set; get; }

            public CommentsVM commentsVM1 { get; set; }

            /// <summary>
            /// Nested inside QuarterDetail, so code outside refers to it as
            /// AuditTaxViewVM.QuarterDetail.JurisGrid. Its values are strings without Display
            /// attributes, and its two flags default to false.
            /// </summary>
            public class JurisGrid
            {
                public string GJur { set; get; }
                public string GRateEffDt { set; get; }
                public string GRate { set; get; }
                public string GTotalMiles { set; get; }
                public string GTaxableMiles { set; get; }
                public string GTaxableGallons { set; get; }
                public string GTaxPaidGallons { set; get; }
                public string GNetTaxableGallons { set; get; }
                public string GTexDue { set; get; }
                public string GIntDue { set; get; }
                public string GJurAmtDue { set; get; }
                public bool MilePercentage { set; get; }
                public bool FuelPercentage { set; get; }
            }
        }

        public class AdditionalIntrest
        {
            public string FEE_M { set; get; }
            public string WAIVED_F { set; get; }
            public string FEE_CALC_DT { set; get; }
        }

        /// <summary>
        /// Groups one cart's transaction id, date and amount with that cart's detail list. The
        /// detail list has no initializer and is null until assigned.
        /// </summary>
        public class CartPaymentDetails
        {
            public string CartId { set; get; }
            public string FinTransId { set; get; }
            public string PaymentDate { set; get; }
            public string PayAmt { set; get; }
            public List<PaymentDetails> paymentDetails { get; set; }
        }

        /// <summary>
        /// Describes one payment together with its detail rows. The detail list can be reached both
        /// through the public field paymentDetailsList and through the PaymentDetails property.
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
            /// Public field backing PaymentDetails: reading either one returns the same list, and
            /// assigning either one replaces what the other returns. It starts empty.
            /// </summary>
            public List<PaymentDetailsVM> paymentDetailsList = new List<PaymentDetailsVM>();
            public List<PaymentDetailsVM> PaymentDetails
            {
                get { return this.paymentDetailsList; }
                set { this.paymentDetailsList = value; }
            }
        }

        /// <summary>
        /// One line of a payment. The amount is a string, so totalling a PaymentVM's rows requires
        /// the caller to parse each PaymentAmount.
        /// </summary>
        public class PaymentDetailsVM
        {
            public string PaymentType { get; set; }
            public string PaymentNo { get; set; }
            public string PaymentAmount { get; set; }
        }

        #endregion
    }
}
