/*
 * Holds one row of ledger report data: payment totals by channel, fee parts, refunds, identifiers,
 * fleet and return period values, and payment and receipt dates. It has no logic beyond storage; a
 * caller fills it through the property setters or clones an existing instance with the copy
 * constructor. Each public property reads and writes exactly one private field, so the properties
 * and the copy constructor must stay in step with the field list.
 */
namespace Utility.Standard.Dto.FTAX
{
    /// <summary>
    /// Plain mutable class with no validation or derived values, so any number, including negative
    /// amounts, is stored exactly as given.
    /// </summary>
    public class FtLedgerReportSearchDto
    {
        /// <summary>
        /// Copies all 43 fields from the source one by one. A null source throws
        /// NullReferenceException on the first read. Every field is a value type or an immutable
        /// string, so the copy shares no mutable state: setting a property on either object later
        /// never changes the other. A field added to the class but not listed here will silently
        /// keep its default in the copy.
        /// </summary>
        public FtLedgerReportSearchDto(FtLedgerReportSearchDto ftLedgerReportSearchDto)
        {
            // Field initializers have already run before this body, so each assignment overwrites
            // a zero or null with the source value.
            totCounterAmt = ftLedgerReportSearchDto.totCounterAmt;
            totPhxAmt = ftLedgerReportSearchDto.totPhxAmt;
            totWireAmt = ftLedgerReportSearchDto.totWireAmt;
            totMailAmt = ftLedgerReportSearchDto.totMailAmt;
            totCashAmt = ftLedgerReportSearchDto.totCashAmt;
            totPrepayAmt = ftLedgerReportSearchDto.totPrepayAmt;
            clerkId = ftLedgerReportSearchDto.clerkId;
            officeId = ftLedgerReportSearchDto.officeId;
            status = ftLedgerReportSearchDto.status;
            appId = ftLedgerReportSearchDto.appId;
            transId = ftLedgerReportSearchDto.transId;
            refundToEscrow = ftLedgerReportSearchDto.refundToEscrow;
            refundToCarrier = ftLedgerReportSearchDto.refundToCarrier;
            baseIrpFee = ftLedgerReportSearchDto.baseIrpFee;
            foreignIrpFee = ftLedgerReportSearchDto.foreignIrpFee;
            penaltyIntFee = ftLedgerReportSearchDto.penaltyIntFee;
            penaltyFee = ftLedgerReportSearchDto.penaltyFee;
            interestFee = ftLedgerReportSearchDto.interestFee;
            manualAdjFee = ftLedgerReportSearchDto.manualAdjFee;
            baseAdminFee = ftLedgerReportSearchDto.baseAdminFee;
            prismFee = ftLedgerReportSearchDto.prismFee;
            invoiceAmount = ftLedgerReportSearchDto.invoiceAmount;
            accountCredit = ftLedgerReportSearchDto.accountCredit;
            totalCash = ftLedgerReportSearchDto.totalCash;
            totalPrepay = ftLedgerReportSearchDto.totalPrepay;
            totalMail = ftLedgerReportSearchDto.totalMail;
            totalAcCredit = ftLedgerReportSearchDto.totalAcCredit;
            totalWire = ftLedgerReportSearchDto.totalWire;
            totalPayment = ftLedgerReportSearchDto.totalPayment;
            // DateTime is a struct, so the copy holds its own value rather than a reference.
            paymentDate = ftLedgerReportSearchDto.paymentDate;
            can = ftLedgerReportSearchDto.can;
            fltNbr = ftLedgerReportSearchDto.fltNbr;
            suppNbr = ftLedgerReportSearchDto.suppNbr;
            invoiceNbr = ftLedgerReportSearchDto.invoiceNbr;
            amndNbr = ftLedgerReportSearchDto.amndNbr;
            fltYr = ftLedgerReportSearchDto.fltYr;
            returnQtr = ftLedgerReportSearchDto.returnQtr;
            returnYear = ftLedgerReportSearchDto.returnYear;
            receiptDt = ftLedgerReportSearchDto.receiptDt;
            totCreditCard = ftLedgerReportSearchDto.totCreditCard;
            phoenixPaidAmt = ftLedgerReportSearchDto.phoenixPaidAmt;
            transType = ftLedgerReportSearchDto.transType;
            fltExpMonth = ftLedgerReportSearchDto.fltExpMonth;
        }
        /// <summary>
        /// Leaves every field at its initializer: amounts and numbers 0, strings null, and both
        /// dates at DateTime.MinValue, since DateTime fields have no initializer.
        /// </summary>
        public FtLedgerReportSearchDto()
        {
        }
        /// <summary>
        /// Each property is a direct pass-through to the matching private field below, with no
        /// range check, rounding or change notification.
        /// </summary>
        public double TotCounterAmt { get => totCounterAmt; set => totCounterAmt = value; }
        public double TotPhxAmt { get => totPhxAmt; set => totPhxAmt = value; }
        public double TotWireAmt { get => totWireAmt; set => totWireAmt = value; }
        public double TotMailAmt { get => totMailAmt; set => totMailAmt = value; }
        public double TotCashAmt { get => totCashAmt; set => totCashAmt = value; }
        public double TotPrepayAmt { get => totPrepayAmt; set => totPrepayAmt = value; }
        public string ClerkId { get => clerkId; set => clerkId = value; }
        public string OfficeId { get => officeId; set => officeId = value; }
        public string Status { get => status; set => status = value; }
        public string AppId { get => appId; set => appId = value; }
        public string TransId { get => transId; set => transId = value; }
        public double RefundToEscrow { get => refundToEscrow; set => refundToEscrow = value; }
        public double RefundToCarrier { get => refundToCarrier; set => refundToCarrier = value; }
        public double BaseIrpFee { get => baseIrpFee; set => baseIrpFee = value; }
        public double ForeignIrpFee { get => foreignIrpFee; set => foreignIrpFee = value; }
        public double PenaltyIntFee { get => penaltyIntFee; set => penaltyIntFee = value; }
        public double PenaltyFee { get => penaltyFee; set => penaltyFee = value; }
        public double InterestFee { get => interestFee; set => interestFee = value; }
        public double ManualAdjFee { get => manualAdjFee; set => manualAdjFee = value; }
        public double BaseAdminFee { get => baseAdminFee; set => baseAdminFee = value; }
        public double PrismFee { get => prismFee; set => prismFee = value; }
        public double InvoiceAmount { get => invoiceAmount; set => invoiceAmount = value; }
        public double AccountCredit { get => accountCredit; set => accountCredit = value; }
        public double TotalCash { get => totalCash; set => totalCash = value; }
        public double TotalPrepay { get => totalPrepay; set => totalPrepay = value; }
        public double TotalMail { get => totalMail; set => totalMail = value; }
        public double TotalAcCredit { get => totalAcCredit; set => totalAcCredit = value; }
        public double TotalWire { get => totalWire; set => totalWire = value; }
        /// <summary>
        /// TotalPayment is stored, not computed. Setting TotalCash to 100 and TotalWire to 50 on a
        /// new instance leaves TotalPayment at 0 until a caller sets it.
        /// </summary>
        public double TotalPayment { get => totalPayment; set => totalPayment = value; }
        public System.DateTime PaymentDate { get => paymentDate; set => paymentDate = value; }
        public string Can { get => can; set => can = value; }
        /// <summary>
        /// FltNbr, SuppNbr, FltYr and FltExpMonth are short, so they hold only -32768 to 32767; a
        /// caller casting a larger int into them wraps silently in an unchecked context.
        /// </summary>
        public short FltNbr { get => fltNbr; set => fltNbr = value; }
        public short SuppNbr { get => suppNbr; set => suppNbr = value; }
        public int InvoiceNbr { get => invoiceNbr; set => invoiceNbr = value; }
        public int AmndNbr { get => amndNbr; set => amndNbr = value; }
        public short FltYr { get => fltYr; set => fltYr = value; }
        /// <summary>
        /// ReturnQtr is a plain int with no check, so values outside any quarter range are kept as
        /// given.
        /// </summary>
        public int ReturnQtr { get => returnQtr; set => returnQtr = value; }
        public int ReturnYear { get => returnYear; set => returnYear = value; }
        public System.DateTime ReceiptDt { get => receiptDt; set => receiptDt = value; }
        public double TotCreditCard { get => totCreditCard; set => totCreditCard = value; }
        public double PhoenixPaidAmt { get => phoenixPaidAmt; set => phoenixPaidAmt = value; }
        public string TransType { get => transType; set => transType = value; }
        public short FltExpMonth { get => fltExpMonth; set => fltExpMonth = value; }

        /// <summary>
        /// Declared apart from the rest but copied and exposed the same way; transType starts null
        /// and fltExpMonth starts 0.
        /// </summary>
        private string transType;
        private short fltExpMonth;


        /// <summary>
        /// The explicit 0 and null initializers match the language defaults, so a new instance
        /// reads the same either way.
        /// </summary>
        private double totCounterAmt = 0;
        private double totPhxAmt = 0;
        private double totWireAmt = 0;
        private double totMailAmt = 0;
        private double totCashAmt = 0;
        private double totPrepayAmt = 0;
        private string clerkId = null;
        private string officeId = null;
        private string status = null;
        private string appId = null;
        private string transId = null;
        private double refundToEscrow = 0;
        private double refundToCarrier = 0;
        private double baseIrpFee = 0;
        private double foreignIrpFee = 0;
        private double penaltyIntFee = 0;
        private double penaltyFee = 0;
        private double interestFee = 0;
        private double manualAdjFee = 0;
        private double baseAdminFee = 0;
        private double prismFee = 0;
        private double invoiceAmount = 0;
        private double accountCredit = 0;
        private double totalCash = 0;
        private double totalPrepay = 0;
        private double totalMail = 0;
        private double totalAcCredit = 0;
        private double totalWire = 0;
        private double totalPayment = 0;
        /// <summary>
        /// No initializer, so an unset payment date reads as DateTime.MinValue; callers can test
        /// for that to tell "never set" from a real date.
        /// </summary>
        private System.DateTime paymentDate;
        private string can = null;
        private short fltNbr = 0;
        private short suppNbr = 0;
        private int invoiceNbr = 0;
        private int amndNbr = 0;
        private short fltYr = 0;
        private int returnQtr = 0;
        private int returnYear = 0;
        /// <summary>
        /// Same as paymentDate: an unset receipt date stays DateTime.MinValue.
        /// </summary>
        private System.DateTime receiptDt;
        private double totCreditCard = 0;
        private double phoenixPaidAmt = 0;
    }
}
