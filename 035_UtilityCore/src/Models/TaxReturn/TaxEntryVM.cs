/*
 * Carries one fuel-tax return between views and controllers: account and header fields, mileage
 * and gallon totals, computed amounts, and row lists for jurisdiction, comparison, interest,
 * status, refund and payment grids. Most properties hold text, and their attributes supply a
 * localized label from AppResources plus input rules such as digit filters, maximum lengths,
 * ranges and date masks. The constructor can preset the fleet number from a global constant, and
 * the nested row classes fill the grid lists. JurisGrid.TotalDue is the one value computed here;
 * the other amounts arrive already formatted as strings.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Core.Models.Comments;
using Utility.Standard.Util;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.IFTADocument;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.TaxReturn
{
    /// <summary>
    /// Derives from BaseViewModel, so any members declared there also travel with each return.
    /// Every list property here is either created empty by its backing field or left null until a
    /// caller assigns it.
    /// </summary>
    public class TaxEntryVM : BaseViewModel
    {
        /// <summary>
        /// When Constants.ONE_IFTA_FLEET_ONLY is exactly "Y", FleetNo starts as "1"; any other
        /// value, including "y", leaves it null. Model binding in ASP.NET Core builds the object
        /// with this constructor and then sets the posted properties, so a posted FleetNo replaces
        /// the default and a missing one keeps it.
        /// </summary>
        public TaxEntryVM()
        {
            if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                this.FleetNo = "1";
            }
        }

        /// <summary>
        /// Nullable so that an empty account field binds to null rather than failing conversion;
        /// the Numbers filter and AccountNo range apply on top of the integer type.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public String CustomerName { get; set; }

        /// <summary>
        /// Kept as a string with a Numbers filter rather than an integer, so leading zeros in the
        /// entered digits survive binding and redisplay.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public String TIN { get; set; }

        [Display(Name = "lblFleetNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public String FleetNo { get; set; }

        /// <summary>
        /// A maximum length of 1 allows a single quarter digit; no range attribute limits which
        /// digit is accepted.
        /// </summary>
        [Display(Name = "lblReturnQtr", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(1)]
        public String Qtr { get; set; }
        
        /// <summary>
        /// ReturnYear and LicenseYear reuse the FleetExpirationYear length and range types, so any
        /// change to that type changes all three year fields at once.
        /// </summary>
        [Display(Name = "lblReturnYear", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public String ReturnYear { get; set; }

        [Display(Name = "lblLicenseYear", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public String LicenseYear { get; set; }
        
        /// <summary>
        /// InvDt and RemmitedDate take up to four digits and have no date mask, unlike DueDate and
        /// the other masked date fields below.
        /// </summary>
        [Display(Name = "lblInvoiceDate", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        public String InvDt { get; set; }

        [Display(Name = "lblRemittedDate", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        public String RemmitedDate { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(Standard.Resources.AppResources))]
        public String FuelType { get; set; }

        [Display(Name = "lblCreatedUserId", ResourceType = typeof(Standard.Resources.AppResources))]
        public String CreatedUserId { get; set; }

        [Display(Name = "lblPrevIntPnlt", ResourceType = typeof(Standard.Resources.AppResources))]
        public String PrvIntPen { get; set; }

        [Display(Name = "lblAdjAmount", ResourceType = typeof(Standard.Resources.AppResources))]
        public String AdjustedAmt { get; set; }

        [Display(Name = "lblComment", ResourceType = typeof(Standard.Resources.AppResources))]
        public String Comment { get; set; }

        [Display(Name = "lblAmendmentNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? AmdNo { get; set; }

        [Display(Name = "lblAmend", ResourceType = typeof(Standard.Resources.AppResources))]
        public string Amend { get; set; }

        [Display(Name = "lblPrevPayMadeRefund", ResourceType = typeof(Standard.Resources.AppResources))]
        public String PrevPayMdRfnd { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public String DBA { get; set; }

        /// <summary>
        /// Same filter, length and range rules as AccountNo, but stored as a string, so an empty
        /// value arrives as an empty or null string rather than a null integer.
        /// </summary>
        [Display(Name = "lblOldAccountNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public String OldAccountNo { get; set; }

        [cTextBoxMaxlength(9)] // The valid max length is 9
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(Standard.Resources.AppResources))]
        public string UsdotNbr { get; set; }

        /// <summary>
        /// The five input attributes work together: the mask shapes the entry, the mask-length and
        /// format validators check it, and the Date range bounds it. The value stays as entered
        /// text, and this class never converts it to a date.
        /// </summary>
        [Display(Name = "lblDueDt", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public String DueDate { get; set; }

        [Display(Name = "lblPostmarkDate", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public String ProcessDate { get; set; }

        [Display(Name = "lblOriginalFileDt", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public String OriginalFileDate { get; set; }

        /// <summary>
        /// Has no Display or input attributes, so views can read it as a plain switch beside
        /// OriginalFileDate.
        /// </summary>
        public bool OriginalFileDate_Visible_F { get; set; }

        [Display(Name = "lblInvoiceNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.InvoiceNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public String InvNo { get; set; }

        /// <summary>
        /// Non-nullable bool, so an unchecked box that posts nothing leaves it at false.
        /// </summary>
        [Display(Name = "lblNoOperation", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool NoOperation { get; set; }

        [Display(Name = "lblJurisdictioName", ResourceType = typeof(Standard.Resources.AppResources))]
        public string JurisName { get; set; }

        /// <summary>
        /// JurisdictionId receives the selected option value, while JurisdictionList holds the
        /// options themselves and stays null until a caller fills it.
        /// </summary>
        [Display(Name = "lblJurisdictionList", ResourceType = typeof(Standard.Resources.AppResources))]
        public String JurisdictionId { get; set; }
        public List<SelectListItem> JurisdictionList { get; set; }


        /// <summary>
        /// Decimal text is capped at nine characters, and the decimal point counts toward that
        /// limit: "123456.78" uses all nine.
        /// </summary>
        [Display(Name = "lblTotalMiles", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string TotalMiles { get; set; }

        [Display(Name = "lblTotalTaxableMiles", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(9)]
        public string TaxableMiles { get; set; }

        [Display(Name = "lblTotalPaidGallons", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(9)]
        public string TotalGallons { get; set; }

        [Display(Name = "lblMilesInNonIftaJur", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(9)]
        public string NonIftaMiles { get; set; }

        [Display(Name = "lblOtherFuel", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(9)]
        public string NonIftaGallons { get; set; }

        [Display(Name = "lblReturnSigned", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool ReturnSignF { get; set; }


        [Display(Name = "lblTotalMilesI", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(9)]
        public string CTotalMiles { get; set; }

        /// <summary>
        /// TillMiles and TillGallons accept decimal text but, unlike their neighbours, have no
        /// maximum length.
        /// </summary>
        [Display(Name = "lblTotalColumnD", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string TillMiles { get; set; }

        [Display(Name = "lblTotalGallons", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(9)]
        public string CTotalGallons { get; set; }

        [Display(Name = "lblTotalColumnG", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string TillGallons { get; set; }

        [Display(Name = "lblMPG", ResourceType = typeof(Standard.Resources.AppResources))]
        public string CMpg { get; set; }

        [Display(Name = "lblReverseInt", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool ReverseInt { get; set; }

        public bool ReverseInt_Visible_F { get; set; }

        [Display(Name = "lblReversePnlt", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool ReversePnlt { get; set; }

        public bool ReversePnlt_Visible_F { get; set; }

        [Display(Name = "lblAmountDueUs", ResourceType = typeof(Standard.Resources.AppResources))]
        public string RAmountDue { get; set; }

        /// <summary>
        /// PTotalMiles and PTotalGallons have a nine-character limit but no input filter, so the
        /// filter attributes do not restrict what is typed here.
        /// </summary>
        [Display(Name = "lblTotalMilesI", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(9)]
        public string PTotalMiles { get; set; }

        [Display(Name = "lblTotalGallons", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(9)]
        public string PTotalGallons { get; set; }

        [Display(Name = "lblMPG", ResourceType = typeof(Standard.Resources.AppResources))]
        public string PMpg { get; set; }

        [Display(Name = "lblMonthsLate", ResourceType = typeof(Standard.Resources.AppResources))]
        public String MonthsLate { get; set; }

        [Display(Name = "lblPreviousPaymentsMadeCredit", ResourceType = typeof(Standard.Resources.AppResources))]
        public string PayMade { get; set; }

        [Display(Name = "lblReturnAmt", ResourceType = typeof(Standard.Resources.AppResources))]
        public string STaxDue { get; set; }

        [Display(Name = "lblPenaltyAmt", ResourceType = typeof(Standard.Resources.AppResources))]
        public string SPenalty { get; set; }

        [Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(Standard.Resources.AppResources))]
        public string LastUpdateUserId { get; set; }

        [Display(Name = "lblLastUpdateTimestamp", ResourceType = typeof(Standard.Resources.AppResources))]
        public string LastUpdatedTS { get; set; }

        [Display(Name = "lblOfficeId", ResourceType = typeof(Standard.Resources.AppResources))]
        public string OfficeID { get; set; }

        [Display(Name = "lblAddInt", ResourceType = typeof(Standard.Resources.AppResources))]
        public string SInterestDue { get; set; }
        /// <summary>
        /// Has no Display attribute, so label helpers fall back to the property name itself.
        /// </summary>
        public string SPrvBal { get; set; }

        [Display(Name = "lblTotalAmountDueCredit", ResourceType = typeof(Standard.Resources.AppResources))]
        public string SAmountOwed { get; set; }
        public bool ShowMapLink { get; set; }

        [Display(Name = "lblPaymentDate", ResourceType = typeof(Standard.Resources.AppResources))]
        public string PaymentDate { get; set; }

        [Display(Name = "lblCartId", ResourceType = typeof(Standard.Resources.AppResources))]
        public string CartId { get; set; }

        [Display(Name = "lblFinancialTransId", ResourceType = typeof(Standard.Resources.AppResources))]
        public string FinTransId { get; set; }

        public string sender_button { get; set; }

        public string ErrorMessage { get; set; }

        public string ReturnStatus { get; set; }

        public string ReturnType { get; set; }

        public string InquiryType { get; set; }

        [Display(Name = "lblLicenseStatus", ResourceType = typeof(Standard.Resources.AppResources))]    
        public string LicenseStatus { get; set; }

        /// <summary>
        /// Pairs with CancellationDate below, which uses the same masked-date rules as DueDate.
        /// </summary>
        [Display(Name = "lblCancellationIFTALicense", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool IsCancellationIFTALicense { get; set; }

        [Display(Name = "lblCancellationDate", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public String CancellationDate { get; set; }

        /// <summary>
        /// The range top 999999.99 is exactly nine characters, so the length limit and range agree:
        /// any value that fits the range also fits the box, and a tenth character is refused before
        /// the range check applies.
        /// </summary>
        [Display(Name = "lblPenalty", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cRange(0, 999999.99)]
        [cTextBoxMaxlength(9)]
        [cIsAmount(false)]
        public string WvPenaltyAmt { get; set; }

        [Display(Name = "lblWaive", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool WvPenAmt { get; set; }

        /// <summary>
        /// Two independent CommentsVM holders; both are null until assigned.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }
        public CommentsVM commentsVM2 { get; set; }

        /// <summary>
        /// Like the other grid lists up to RefundDetailGridList, this is an auto-property with no
        /// initializer, so a foreach over it before assignment throws NullReferenceException.
        /// </summary>
        public List<JurisGrid> JurisGridList { get; set; }

        public List<JurisCompareGrid> JurisCompareGridList { get; set; }

        public List<AdditionalIntrest> AdditionalIntrestList { get; set; }

        public List<StatusGrid> StatusGridList { get; set; }

        public List<RefundDetailGrid> RefundDetailGridList { get; set; }

        /// <summary>
        /// The initializer makes CartPaymentDetailsList an empty list from construction, but the
        /// setter accepts null, so an explicit null assignment is kept.
        /// </summary>
        private List<CartPaymentDetails> cartPaymentDetailsList = new List<CartPaymentDetails>();
        public List<CartPaymentDetails> CartPaymentDetailsList
        {
            get { return cartPaymentDetailsList; }
            set { cartPaymentDetailsList = value; }
        }

        [Display(Name = "lblSetAppealFlag", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool AppFl { get; set; }

        [Display(Name = "lblRequestRefund", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool IsRequestRefund { get; set; }
        public bool IsOffRoadMiles { get; set; }

        /// <summary>
        /// Same pattern as CartPaymentDetailsList: empty on creation, replaceable by any list or
        /// null.
        /// </summary>
        private List<PaymentVM> paymentList = new List<PaymentVM>();
        public List<PaymentVM> PaymentList
        {
            get { return paymentList; }
            set { paymentList = value; }
        }

        /// <summary>
        /// A fresh PaymentVM is created per TaxEntryVM, and it brings its own empty PaymentDetails
        /// list, so Payment.PaymentDetails can be enumerated without a null check unless someone
        /// replaces it.
        /// </summary>
        private PaymentVM payment = new PaymentVM();
        public PaymentVM Payment
        {
            get { return payment; }
            set { payment = value; }
        }

        /// <summary>
        /// iftasupplementVM and DocumentCollectionVM have no initializers and are null until set.
        /// </summary>
        public IFTASupplementVM iftasupplementVM { get; set; }

        public DocumentCollectionVM DocumentCollectionVM { set; get; }


        /// <summary>
        /// Describes one payment; every amount and count is text, so summing or comparing values
        /// needs an explicit conversion.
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
            /// The public field and the PaymentDetails property refer to the same list, so
            /// assigning through either name replaces what the other returns.
            /// </summary>
            public List<PaymentDetailsVM> paymentDetailsList = new List<PaymentDetailsVM>();
            public List<PaymentDetailsVM> PaymentDetails 
            { 
                get { return paymentDetailsList; }
                set { paymentDetailsList = value; }
            }
        }

        /// <summary>
        /// One line of a payment: type, number and amount, all as strings.
        /// </summary>
        public class PaymentDetailsVM
        {
            public string PaymentType { get; set; }
            public string PaymentNo { get; set; }
            public string PaymentAmount { get; set; }
        }

        /// <summary>
        /// One jurisdiction row of the return grid; the constructor turns EnableDelChecked on for
        /// every new row, while DelChecked starts false.
        /// </summary>
        public class JurisGrid
        {
            public JurisGrid()
            {
                EnableDelChecked = true;
            }
            
            
            public bool DelChecked { get; set; }

            public bool EnableDelChecked { get; set; }

            public string Juris { get; set; }

            public bool WaiveInt { get; set; }

            public string EffDateString { get; set; }

            public string Rate { get; set; }

            /// <summary>
            /// TotalMiles, TotalTaxableMiles and TotalPaidGallons are the only row fields with
            /// input rules, each taking up to nine characters of decimal text.
            /// </summary>
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cTextBoxMaxlength(9)]
            public string TotalMiles { get; set; }

            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cTextBoxMaxlength(9)]
            public string TotalTaxableMiles { get; set; }

            /// <summary>
            /// TaxableGallons, NetGallons, CaltaxAmtDue and RtnIntAmtDue carry no input attributes
            /// and hold values as text.
            /// </summary>
            public string TaxableGallons { get; set; }

            public string NetGallons { get; set; }

            public string CaltaxAmtDue { get; set; }

            public string RtnIntAmtDue { get; set; }
            /// <summary>
            /// Computed on every read from two strings with Convert.ToDecimal under the current
            /// culture: a null string counts as zero, and text that does not parse throws
            /// FormatException. Negative interest is treated as zero before it is added to the tax.
            /// For example, CaltaxAmtDue "125.40" with RtnIntAmtDue "-3.10" gives 125.40, and with
            /// "3.10" gives 128.50. Anything that reads all properties, such as a serializer, runs
            /// this conversion too.
            /// </summary>
            public decimal TotalDue
            {
                get
                {
                    decimal dInt = Convert.ToDecimal(this.RtnIntAmtDue);
                    // The outer Convert.ToDecimal calls here and below wrap values that are
                    // already decimal and leave them unchanged; the conditional alone performs the
                    // clamp.
                    decimal dDueInterest = Convert.ToDecimal((dInt < 0) ? Convert.ToDecimal(0.00) : dInt);

                    return Convert.ToDecimal(this.CaltaxAmtDue) + Convert.ToDecimal(dDueInterest);

                }
            }

            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cTextBoxMaxlength(9)]
            public string TotalPaidGallons { get; set; }

            /// <summary>
            /// PTotalMiles, PTotalTaxableMiles, PTaxPaidGallons and CAL_Total are plain text with
            /// no input rules and do not feed TotalDue.
            /// </summary>
            public string PTotalMiles { get; set; }

            public string PTotalTaxableMiles { get; set; }

            public string PTaxPaidGallons { get; set; }
            public string CAL_Total { get; set; }
        }

        /// <summary>
        /// A comparison row where every value, including PRVCALC_TOTAL, is stored text; unlike
        /// JurisGrid, nothing here is calculated from the other fields.
        /// </summary>
        public class JurisCompareGrid
        {
            public string Juris { get; set; }
            public string RATE_EFF_DT_STRING { get; set; }
            public string Rate { get; set; }
            public string NET_GALLONS { get; set; }
            public string PRV_RETURN_TAX { get; set; }
            public string PRV_RETURN_INT { get; set; }
            public string CUR_TAX_AMT_DUE { get; set; }
            public string CUR_INT_DUE { get; set; }
            public string PRVCALC_TOTAL { get; set; }
        }
        /// <summary>
        /// One interest charge; WAIVED_F is a string rather than a bool, so its value is kept
        /// exactly as supplied.
        /// </summary>
        public class AdditionalIntrest
        {
            public string FEE_M { get; set; }
            public string WAIVED_F { get; set; }
            public string FEE_CALC_DT { get; set; }
        }

        /// <summary>
        /// One quarter-status row; the year, quarter, fuel type and flag columns are all strings
        /// with no validation attributes.
        /// </summary>
        public class StatusGrid
        {
            public string RETURN_YEAR { get; set; }

            public string RETURN_QTR { get; set; }

            public string FUEL_TYPE { get; set; }

            public string APPEAL_F { get; set; }

            public string BANKRUPTCY_F { get; set; }

            public string QTR_STATUS { get; set; }

            public string STATUS_EFF_DT_STRING { get; set; }
        }

        /// <summary>
        /// One refund entry with amount, status, status date and creating user, all kept as text.
        /// </summary>
        public class RefundDetailGrid
        {
            public string FINANCIALTRAMS { get; set; }
            public string REFUNDM { get; set; }
            public string REFUNDSTATUSIND { get; set; }
            public string REFUNDSTATUSDT { get; set; }
            public string CREATEUSERID { get; set; }
           
        }

        /// <summary>
        /// One cart payment; paymentDetails uses the PaymentDetails type from
        /// Standard.Vo.Enterprise rather than the nested PaymentDetailsVM, and is null until
        /// assigned.
        /// </summary>
        public class CartPaymentDetails
        {
            public string CartId { get; set; }
            public string FinTransId { get; set; }
            public string PaymentDate { get; set; }
            public string PayAmt { get; set; }
            public List<Standard.Vo.Enterprise.PaymentDetails> paymentDetails { get; set; }
          
        }

        /// <summary>
        /// Still a member of TaxEntryVM despite following the nested classes; it has no label or
        /// input attributes.
        /// </summary>
        public string WaiverReasonValue { get; set; }
    }
}
