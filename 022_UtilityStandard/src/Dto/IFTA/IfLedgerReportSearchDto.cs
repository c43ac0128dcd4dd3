/*
 * Carries one row of ledger report data between layers as a mutable bag of 43 private fields, each
 * exposed through a get/set property that stores and returns the value with no checks or
 * conversion. Nothing here computes or cross-checks amounts, so totals, fees and identifiers hold
 * exactly what the caller assigned. An instance is built either empty, with every number at zero,
 * every string null and both dates at DateTime.MinValue, or as a field-by-field copy of another
 * instance. Every field is a value type or an immutable string, so changing the copy never changes
 * its source.
 */
using System;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// As a class with no Equals or GetHashCode override, two instances holding identical values
    /// still compare unequal and hash differently, so use the copy constructor, not equality, to
    /// duplicate a row.
    /// </summary>
    public class IfLedgerReportSearchDto
    {
        /// <summary>
        /// Unlike the fields below, transType and fltExpMonth have no initializer, but C# defaults
        /// them to null and 0, so a fresh instance treats them the same as the rest.
        /// </summary>
        private string transType;

        private short fltExpMonth;

        /// <summary>
        /// The six Tot...Amt fields start at zero and the class never adds to them itself; whatever
        /// builds the report must assign each total.
        /// </summary>
        private double totCounterAmt = 0;

        private double totPhxAmt = 0;

        private double totWireAmt = 0;

        private double totMailAmt = 0;

        private double totCashAmt = 0;

        private double totPrepayAmt = 0;

        /// <summary>
        /// The identifier strings start null, so their getters return null until set, and code that
        /// formats or compares them must handle null rather than expect an empty string.
        /// </summary>
        private string clerkId = null;

        private string officeId = null;

        private string status = null;

        private string appId = null;

        private string transId = null;

        /// <summary>
        /// Refund and fee amounts accept any double, including negatives, because the setters do no
        /// sign or range check.
        /// </summary>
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

        /// <summary>
        /// The Total... fields are separate from the Tot...Amt fields above and nothing links them:
        /// TotalPayment is never summed from TotalCash, TotalPrepay, TotalMail, TotalAcCredit or
        /// TotalWire, so a caller that changes one part must also update the total itself.
        /// </summary>
        private double totalCash = 0;

        private double totalPrepay = 0;

        private double totalMail = 0;

        private double totalAcCredit = 0;

        private double totalWire = 0;

        private double totalPayment = 0;

        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so an instance whose PaymentDate was never set
        /// reports that value, and it compares equal to default(DateTime).
        /// </summary>
        private DateTime paymentDate = new DateTime();

        private string can = null;

        /// <summary>
        /// These short fields hold only -32768 to 32767; an int above that needs an explicit cast
        /// and, in an unchecked context, wraps, e.g. (short)40000 stores -25536.
        /// </summary>
        private short fltNbr = 0;

        private short suppNbr = 0;

        /// <summary>
        /// invoiceNbr and amndNbr are int, unlike the short fleet numbers, so assigning them from a
        /// short needs no cast.
        /// </summary>
        private int invoiceNbr = 0;

        private int amndNbr = 0;

        private short fltYr = 0;

        /// <summary>
        /// returnQtr and returnYear keep any int; zero is simply the starting value, and nothing
        /// here checks that a quarter or year was supplied.
        /// </summary>
        private int returnQtr = 0;

        private int returnYear = 0;

        /// <summary>
        /// receiptDt starts at DateTime.MinValue like paymentDate, and the two dates are
        /// independent; nothing orders one before the other.
        /// </summary>
        private DateTime receiptDt = new DateTime();

        /// <summary>
        /// totCreditCard and phoenixPaidAmt are not folded into TotalPayment or any other total by
        /// this class.
        /// </summary>
        private double totCreditCard = 0;

        private double phoenixPaidAmt = 0;

        /// <summary>
        /// Reads the private fields of the other instance directly, which C# allows within the same
        /// class. A null argument throws NullReferenceException on the first assignment, before any
        /// field is set. The assignments do not depend on each other, so their order does not
        /// matter.
        /// </summary>
        public IfLedgerReportSearchDto(IfLedgerReportSearchDto ifLedgerReportSearchDto)
        {
            totCounterAmt = ifLedgerReportSearchDto.totCounterAmt;
            totPhxAmt = ifLedgerReportSearchDto.totPhxAmt;
            totWireAmt = ifLedgerReportSearchDto.totWireAmt;
            totMailAmt = ifLedgerReportSearchDto.totMailAmt;
            totCashAmt = ifLedgerReportSearchDto.totCashAmt;
            totPrepayAmt = ifLedgerReportSearchDto.totPrepayAmt;
            clerkId = ifLedgerReportSearchDto.clerkId;
            officeId = ifLedgerReportSearchDto.officeId;
            status = ifLedgerReportSearchDto.status;
            appId = ifLedgerReportSearchDto.appId;
            transId = ifLedgerReportSearchDto.transId;
            refundToEscrow = ifLedgerReportSearchDto.refundToEscrow;
            refundToCarrier = ifLedgerReportSearchDto.refundToCarrier;
            baseIrpFee = ifLedgerReportSearchDto.baseIrpFee;
            foreignIrpFee = ifLedgerReportSearchDto.foreignIrpFee;
            penaltyIntFee = ifLedgerReportSearchDto.penaltyIntFee;
            penaltyFee = ifLedgerReportSearchDto.penaltyFee;
            interestFee = ifLedgerReportSearchDto.interestFee;
            manualAdjFee = ifLedgerReportSearchDto.manualAdjFee;
            baseAdminFee = ifLedgerReportSearchDto.baseAdminFee;
            prismFee = ifLedgerReportSearchDto.prismFee;
            invoiceAmount = ifLedgerReportSearchDto.invoiceAmount;
            accountCredit = ifLedgerReportSearchDto.accountCredit;
            totalCash = ifLedgerReportSearchDto.totalCash;
            totalPrepay = ifLedgerReportSearchDto.totalPrepay;
            totalMail = ifLedgerReportSearchDto.totalMail;
            totalAcCredit = ifLedgerReportSearchDto.totalAcCredit;
            totalWire = ifLedgerReportSearchDto.totalWire;
            totalPayment = ifLedgerReportSearchDto.totalPayment;
            paymentDate = ifLedgerReportSearchDto.paymentDate;
            can = ifLedgerReportSearchDto.can;
            fltNbr = ifLedgerReportSearchDto.fltNbr;
            suppNbr = ifLedgerReportSearchDto.suppNbr;
            invoiceNbr = ifLedgerReportSearchDto.invoiceNbr;
            amndNbr = ifLedgerReportSearchDto.amndNbr;
            fltYr = ifLedgerReportSearchDto.fltYr;
            returnQtr = ifLedgerReportSearchDto.returnQtr;
            returnYear = ifLedgerReportSearchDto.returnYear;
            receiptDt = ifLedgerReportSearchDto.receiptDt;
            totCreditCard = ifLedgerReportSearchDto.totCreditCard;
            phoenixPaidAmt = ifLedgerReportSearchDto.phoenixPaidAmt;
            // transType and fltExpMonth are copied last but are still copied; any new field added
            // to the class needs its own line here, or copies silently keep the default.
            transType = ifLedgerReportSearchDto.transType;
            fltExpMonth = ifLedgerReportSearchDto.fltExpMonth;
        }

        /// <summary>
        /// Creates an instance in the all-default state described for the fields, for callers that
        /// fill it through the setters, for example with an object initializer.
        /// </summary>
        public IfLedgerReportSearchDto()
        {
        }

        /// <summary>
        /// Every property in the class follows this shape: the getter returns the backing field and
        /// the setter stores the value unchanged, with no validation, rounding or change
        /// notification.
        /// </summary>
        public double TotCounterAmt
        {
            get
            {
                return totCounterAmt;
            }

            set
            {
                totCounterAmt = value;
            }
        }

        public double TotPhxAmt
        {
            get
            {
                return totPhxAmt;
            }

            set
            {
                totPhxAmt = value;
            }
        }

        public double TotWireAmt
        {
            get
            {
                return totWireAmt;
            }

            set
            {
                totWireAmt = value;
            }
        }

        public double TotMailAmt
        {
            get
            {
                return totMailAmt;
            }

            set
            {
                totMailAmt = value;
            }
        }

        public double TotCashAmt
        {
            get
            {
                return totCashAmt;
            }

            set
            {
                totCashAmt = value;
            }
        }

        public double TotPrepayAmt
        {
            get
            {
                return totPrepayAmt;
            }

            set
            {
                totPrepayAmt = value;
            }
        }

        public string ClerkId
        {
            get
            {
                return clerkId;
            }

            set
            {
                clerkId = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return officeId;
            }

            set
            {
                officeId = value;
            }
        }

        public string Status
        {
            get
            {
                return status;
            }

            set
            {
                status = value;
            }
        }

        public string AppId
        {
            get
            {
                return appId;
            }

            set
            {
                appId = value;
            }
        }

        public string TransId
        {
            get
            {
                return transId;
            }

            set
            {
                transId = value;
            }
        }

        /// <summary>
        /// Any refund amount is stored as given; the class does not subtract refunds from
        /// InvoiceAmount or any total.
        /// </summary>
        public double RefundToEscrow
        {
            get
            {
                return refundToEscrow;
            }

            set
            {
                refundToEscrow = value;
            }
        }

        public double RefundToCarrier
        {
            get
            {
                return refundToCarrier;
            }

            set
            {
                refundToCarrier = value;
            }
        }

        public double BaseIrpFee
        {
            get
            {
                return baseIrpFee;
            }

            set
            {
                baseIrpFee = value;
            }
        }

        public double ForeignIrpFee
        {
            get
            {
                return foreignIrpFee;
            }

            set
            {
                foreignIrpFee = value;
            }
        }

        public double PenaltyIntFee
        {
            get
            {
                return penaltyIntFee;
            }

            set
            {
                penaltyIntFee = value;
            }
        }

        public double PenaltyFee
        {
            get
            {
                return penaltyFee;
            }

            set
            {
                penaltyFee = value;
            }
        }

        public double InterestFee
        {
            get
            {
                return interestFee;
            }

            set
            {
                interestFee = value;
            }
        }

        public double ManualAdjFee
        {
            get
            {
                return manualAdjFee;
            }

            set
            {
                manualAdjFee = value;
            }
        }

        public double BaseAdminFee
        {
            get
            {
                return baseAdminFee;
            }

            set
            {
                baseAdminFee = value;
            }
        }

        public double PrismFee
        {
            get
            {
                return prismFee;
            }

            set
            {
                prismFee = value;
            }
        }

        /// <summary>
        /// InvoiceAmount is not computed from the fee properties above; a caller that changes a fee
        /// must update InvoiceAmount separately if the two are meant to agree.
        /// </summary>
        public double InvoiceAmount
        {
            get
            {
                return invoiceAmount;
            }

            set
            {
                invoiceAmount = value;
            }
        }

        public double AccountCredit
        {
            get
            {
                return accountCredit;
            }

            set
            {
                accountCredit = value;
            }
        }

        public double TotalCash
        {
            get
            {
                return totalCash;
            }

            set
            {
                totalCash = value;
            }
        }

        public double TotalPrepay
        {
            get
            {
                return totalPrepay;
            }

            set
            {
                totalPrepay = value;
            }
        }

        public double TotalMail
        {
            get
            {
                return totalMail;
            }

            set
            {
                totalMail = value;
            }
        }

        public double TotalAcCredit
        {
            get
            {
                return totalAcCredit;
            }

            set
            {
                totalAcCredit = value;
            }
        }

        public double TotalWire
        {
            get
            {
                return totalWire;
            }

            set
            {
                totalWire = value;
            }
        }

        /// <summary>
        /// Returns only what was last assigned; it is not the sum of the other Total... values
        /// unless the caller made it so.
        /// </summary>
        public double TotalPayment
        {
            get
            {
                return totalPayment;
            }

            set
            {
                totalPayment = value;
            }
        }

        /// <summary>
        /// Stores the full DateTime including its time and Kind; no truncation to a date happens
        /// here.
        /// </summary>
        public DateTime PaymentDate
        {
            get
            {
                return paymentDate;
            }

            set
            {
                paymentDate = value;
            }
        }

        public string Can
        {
            get
            {
                return can;
            }

            set
            {
                can = value;
            }
        }

        /// <summary>
        /// Because the setter takes a short, passing an int variable fails to compile without a
        /// cast, which keeps out-of-range values from slipping in unnoticed.
        /// </summary>
        public short FltNbr
        {
            get
            {
                return fltNbr;
            }

            set
            {
                fltNbr = value;
            }
        }

        public short SuppNbr
        {
            get
            {
                return suppNbr;
            }

            set
            {
                suppNbr = value;
            }
        }

        public int InvoiceNbr
        {
            get
            {
                return invoiceNbr;
            }

            set
            {
                invoiceNbr = value;
            }
        }

        public int AmndNbr
        {
            get
            {
                return amndNbr;
            }

            set
            {
                amndNbr = value;
            }
        }

        public short FltYr
        {
            get
            {
                return fltYr;
            }

            set
            {
                fltYr = value;
            }
        }

        /// <summary>
        /// Setting ReturnQtr to 0 or to any negative value is accepted and later read back
        /// unchanged.
        /// </summary>
        public int ReturnQtr
        {
            get
            {
                return returnQtr;
            }

            set
            {
                returnQtr = value;
            }
        }

        public int ReturnYear
        {
            get
            {
                return returnYear;
            }

            set
            {
                returnYear = value;
            }
        }

        /// <summary>
        /// ReceiptDt keeps whatever DateTime is set, and reads back DateTime.MinValue if never
        /// assigned.
        /// </summary>
        public DateTime ReceiptDt
        {
            get
            {
                return receiptDt;
            }

            set
            {
                receiptDt = value;
            }
        }

        public double TotCreditCard
        {
            get
            {
                return totCreditCard;
            }

            set
            {
                totCreditCard = value;
            }
        }

        /// <summary>
        /// Stores the amount as given; nothing compares it to TotPhxAmt or any other total.
        /// </summary>
        public double PhoenixPaidAmt
        {
            get
            {
                return phoenixPaidAmt;
            }

            set
            {
                phoenixPaidAmt = value;
            }
        }

        /// <summary>
        /// TransType accepts any string, including null or an empty string, and nothing maps it to
        /// a fixed set of values.
        /// </summary>
        public string TransType
        {
            get
            {
                return transType;
            }

            set
            {
                transType = value;
            }
        }

        /// <summary>
        /// FltExpMonth keeps any short, so 0 or 13 are stored as given; any month range check
        /// belongs to the caller.
        /// </summary>
        public short FltExpMonth
        {
            get
            {
                return fltExpMonth;
            }

            set
            {
                fltExpMonth = value;
            }
        }
    }
}
