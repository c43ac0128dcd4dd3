/*
 * Holds one row of values for a report or search result, all as strings except a single bold flag.
 * Every property only reads or writes its own backing field, with no parsing, trimming, rounding
 * or checks, so any formatting or arithmetic happens in the code that fills or reads the object.
 * Properties can be set in any order, and no property affects another.
 */
namespace Utility.Standard.Dto.IFTA
{
    public class IfDailyDetailReportTaxSearchDto

    {
        /// <summary>
        /// Not initialized, so it starts as false; it is the only non-string value and is kept
        /// apart from the string declarations below.
        /// </summary>
        private bool showInBold;
        /// <summary>
        /// Defaults: the twelve monthly fee fields start at "0.00", and every other string starts
        /// empty, so a new instance returns no null until a caller assigns one. The setters accept
        /// null or any text, including text that is not a number.
        /// </summary>
        private string can = "", retQtr = "", amndNo = "", flNbr = "", retYr = "", fuelType = "", retType = "", baseIrpFee = "", foreignIrpFee = "", invoiceAmount = "", totCounterAmt = "", totMailAmt = "", totWireAmt = "", accountCredit = "", transId = "", refundToEscrow = "", refundToCarrier = "", penaltyFee = "", interestFee = "", manualAdjFee = "", janFee = "0.00", febFee = "0.00", marFee = "0.00", aprFee = "0.00", mayFee = "0.00", junFee = "0.00", julFee = "0.00", augFee = "0.00", sepFee = "0.00", octFee = "0.00", novFee = "0.00", decFee = "0.00", receiptDt = "", status = "", applID = "";


        /// <summary>
        /// Values are kept exactly as given, so "12.5" and "12.50" stay distinct strings; any
        /// totals or comparisons need parsing first.
        /// </summary>
        public string Can
        {
            get { return this.can; }
            set { this.can = value; }
        }

        public string RetQtr
        {
            get { return this.retQtr; }
            set { this.retQtr = value; }
        }

        public string AmndNo
        {
            get { return this.amndNo; }
            set { this.amndNo = value; }
        }

        public string FlNbr
        {
            get { return this.flNbr; }
            set { this.flNbr = value; }
        }

        public string RetYr
        {
            get { return this.retYr; }
            set { this.retYr = value; }
        }

        public string FuelType
        {
            get { return this.fuelType; }
            set { this.fuelType = value; }
        }

        public string RetType
        {
            get { return this.retType; }
            set { this.retType = value; }
        }

        /// <summary>
        /// Fee and amount properties from here on hold text, not decimals; an empty string is the
        /// default and means no value was set.
        /// </summary>
        public string BaseIrpFee
        {
            get { return this.baseIrpFee; }
            set { this.baseIrpFee = value; }
        }

        public string ForeignIrpFee
        {
            get { return this.foreignIrpFee; }
            set { this.foreignIrpFee = value; }
        }

        /// <summary>
        /// The property name differs from its field name (invoiceAmount), so a search for one name
        /// will not find the other.
        /// </summary>
        public string InvoiceAmt
        {
            get { return this.invoiceAmount; }
            set { this.invoiceAmount = value; }
        }

        public string TotCounterAmt
        {
            get { return this.totCounterAmt; }
            set { this.totCounterAmt = value; }
        }

        public string TotMailAmt
        {
            get { return this.totMailAmt; }
            set { this.totMailAmt = value; }
        }

        public string TotWireAmt
        {
            get { return this.totWireAmt; }
            set { this.totWireAmt = value; }
        }

        public string AccountCredit
        {
            get { return this.accountCredit; }
            set { this.accountCredit = value; }
        }

        public string TransId
        {
            get { return this.transId; }
            set { this.transId = value; }
        }

        public string RefundToEscrow
        {
            get { return this.refundToEscrow; }
            set { this.refundToEscrow = value; }
        }

        public string RefundToCarrier
        {
            get { return this.refundToCarrier; }
            set { this.refundToCarrier = value; }
        }

        public string PenaltyFee
        {
            get { return this.penaltyFee; }
            set { this.penaltyFee = value; }
        }
        public string InterestFee
        {
            get { return this.interestFee; }
            set { this.interestFee = value; }
        }
        public string ManualAdjFee
        {
            get { return this.manualAdjFee; }
            set { this.manualAdjFee = value; }
        }
        /// <summary>
        /// The month fees default to "0.00" rather than empty; setting "" replaces that default,
        /// and a reader then gets an empty string back instead of zero.
        /// </summary>
        public string JanFee
        {
            get { return this.janFee; }
            set { this.janFee = value; }
        }
        public string FebFee
        {
            get { return this.febFee; }
            set { this.febFee = value; }
        }
        public string MarFee
        {
            get { return this.marFee; }
            set { this.marFee = value; }
        }
        public string AprFee
        {
            get { return this.aprFee; }
            set { this.aprFee = value; }
        }
        public string MayFee
        {
            get { return this.mayFee; }
            set { this.mayFee = value; }
        }
        public string JunFee
        {
            get { return this.junFee; }
            set { this.junFee = value; }
        }
        public string JulFee
        {
            get { return this.julFee; }
            set { this.julFee = value; }
        }
        public string AugFee
        {
            get { return this.augFee; }
            set { this.augFee = value; }
        }
        public string SepFee
        {
            get { return this.sepFee; }
            set { this.sepFee = value; }
        }
        public string OctFee
        {
            get { return this.octFee; }
            set { this.octFee = value; }
        }
        public string NovFee
        {
            get { return this.novFee; }
            set { this.novFee = value; }
        }
        public string DecFee
        {
            get { return this.decFee; }
            set { this.decFee = value; }
        }
        /// <summary>
        /// Backed by the field receiptDt and stored as a string with no date parsing, so its format
        /// is whatever the caller supplied.
        /// </summary>
        public string ReceiptDate
        {
            get { return this.receiptDt; }
            set { this.receiptDt = value; }
        }

        public string Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        public string ApplID
        {
            get { return this.applID; }
            set { this.applID = value; }
        }

        /// <summary>
        /// Separate from the data fields: the class only stores this flag, and it defaults to false
        /// unless a caller sets it.
        /// </summary>
        public bool ShowInBold
        {
            get { return showInBold; }
            set { showInBold = value; }
        }
    }


}
