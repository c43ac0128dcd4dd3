/*
 * Holds one record of values for a report as plain mutable properties, each of which reads and
 * writes its own private field with no validation or conversion. Nearly every amount, identifier
 * and date part is kept as a string, so the object itself never parses or formats a number.
 * Whoever fills it chooses the text, and whoever reads it must parse that text. The twelve month
 * fee fields start as "0.00" while the other strings start empty. PaymentDt is the only date and
 * ShowInBold the only flag, and both start at their type defaults.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
  public  class DailyDetailReportSearchDto
    {
        /// <summary>
        /// String fields start as empty text rather than null, so a reader can call string methods
        /// on any value that was never assigned. A setter can still store null, because no property
        /// checks its input.
        /// </summary>
        private string can = "";
        private string fltNbr = "";
        private string suppNbr = "";
        private string fltExpYear = "";
        private string fltExpMonth = "";
        private string suppType = "";
        private string retType = "";
        private string baseIrpFee = "";
        private string foreignIrpFee = "";
        private string invoiceAmount = "";
        private string totCounterAmt = "";
        private string totMailAmt = "";
        private string totWireAmt = "";
        private string accountCredit = "";
        private string transId = "";
        private string refundToEscrow = "";
        private string refundToCarrier = "";
        /// <summary>
        /// Not initialised, so an unset PaymentDt is DateTime.MinValue (0001-01-01 00:00:00). That
        /// value cannot be told apart from a real assignment of the same date.
        /// </summary>
        private DateTime paymentDt;
        private string penaltyFee = "";
        private string adminFee = "";
        private string prismFee = "";
        private string phoenixPaidAmt = "";
        /// <summary>
        /// The month fees default to "0.00" rather than empty text, so a month that never receives
        /// a fee still reads as a zero amount with two decimals. Assigning empty text to one of
        /// them replaces that zero.
        /// </summary>
        private string janFee = "0.00";
        private string febFee = "0.00";
        private string marFee = "0.00";
        private string aprFee = "0.00";
        private string mayFee = "0.00";
        private string junFee = "0.00";
        private string julFee = "0.00";
        private string augFee = "0.00";
        private string sepFee = "0.00";
        private string octFee = "0.00";
        private string novFee = "0.00";
        private string decFee = "0.00";
        private string clerkId = "";
        /// <summary>
        /// Defaults to false, and nothing in this class changes it; it only becomes true when a
        /// caller assigns ShowInBold.
        /// </summary>
        private bool showInBold;

        /// <summary>
        /// Every property is a straight pass-through to its field, with no trimming, null check or
        /// format check, so a value comes back exactly as it was assigned.
        /// </summary>
        public string Can
        {
            get
            {
                return this.can;
            }

            set
            {
                this.can = value;
            }
        }
        public string FltNbr
        {
            get
            {
                return this.fltNbr;
            }

            set
            {
                this.fltNbr = value;
            }
        }

        public string SuppNbr
        {
            get
            {
                return this.suppNbr;
            }

            set
            {
                this.suppNbr = value;
            }
        }

        /// <summary>
        /// Year and month are held as two separate strings, so comparing or sorting by expiry needs
        /// the caller to combine and parse them. As text, "9" and "09" are different values here.
        /// </summary>
        public string FltExpYear
        {
            get
            {
                return this.fltExpYear;
            }

            set
            {
                this.fltExpYear = value;
            }
        }

        public string FltExpMonth
        {
            get
            {
                return this.fltExpMonth;
            }

            set
            {
                this.fltExpMonth = value;
            }
        }

        public string SuppType
        {
            get
            {
                return this.suppType;
            }

            set
            {
                this.suppType = value;
            }
        }

        public string RetType
        {
            get
            {
                return this.retType;
            }

            set
            {
                this.retType = value;
            }
        }

        /// <summary>
        /// Fee and amount properties hold text, so any arithmetic over them, such as adding
        /// BaseIrpFee and ForeignIrpFee, needs a parse first. Joining "12.50" and "3.00" as strings
        /// gives "12.503.00", not 15.50.
        /// </summary>
        public string BaseIrpFee
        {
            get
            {
                return this.baseIrpFee;
            }

            set
            {
                this.baseIrpFee = value;
            }
        }

        public string ForeignIrpFee
        {
            get
            {
                return this.foreignIrpFee;
            }

            set
            {
                this.foreignIrpFee = value;
            }
        }

        /// <summary>
        /// The property name InvoiceAmt differs from its field name invoiceAmount, so code inside
        /// the class that reads the field directly must use the longer name.
        /// </summary>
        public string InvoiceAmt
        {
            get
            {
                return this.invoiceAmount;
            }

            set
            {
                this.invoiceAmount = value;
            }
        }

        /// <summary>
        /// TotCounterAmt, TotMailAmt and TotWireAmt are three independent strings, and no member
        /// keeps a total of them in step; a combined figure has to be computed by the reader.
        /// </summary>
        public string TotCounterAmt
        {
            get
            {
                return this.totCounterAmt;
            }

            set
            {
                this.totCounterAmt = value;
            }
        }

        public string TotMailAmt
        {
            get
            {
                return this.totMailAmt;
            }

            set
            {
                this.totMailAmt = value;
            }
        }

        public string TotWireAmt
        {
            get
            {
                return this.totWireAmt;
            }

            set
            {
                this.totWireAmt = value;
            }
        }

        public string AccountCredit
        {
            get
            {
                return this.accountCredit;
            }

            set
            {
                this.accountCredit = value;
            }
        }
        public string TransId
        {
            get
            {
                return this.transId;
            }

            set
            {
                this.transId = value;
            }
        }

        public string RefundToEscrow
        {
            get
            {
                return this.refundToEscrow;
            }

            set
            {
                this.refundToEscrow = value;
            }
        }

        public string RefundToCarrier
        {
            get
            {
                return this.refundToCarrier;
            }

            set
            {
                this.refundToCarrier = value;
            }
        }

        /// <summary>
        /// DateTime is a value type, so this property can never return null; a missing date shows
        /// up as DateTime.MinValue instead.
        /// </summary>
        public DateTime PaymentDt
        {
            get
            {
                return this.paymentDt;
            }

            set
            {
                this.paymentDt = value;
            }
        }

        public string PenaltyFee
        {
            get
            {
                return this.penaltyFee;
            }

            set
            {
                this.penaltyFee = value;
            }
        }

        public string AdminFee
        {
            get
            {
                return this.adminFee;
            }

            set
            {
                this.adminFee = value;
            }
        }
        public string PrismFee
        {
            get
            {
                return this.prismFee;
            }

            set
            {
                this.prismFee = value;
            }
        }
        public string PhoenixPaidAmt
        {
            get
            {
                return this.phoenixPaidAmt;
            }

            set
            {
                this.phoenixPaidAmt = value;
            }
        }

        /// <summary>
        /// One property per calendar month, January through December, and each returns "0.00" until
        /// it is assigned.
        /// </summary>
        public string JanFee
        {
            get
            {
                return this.janFee;
            }

            set
            {
                this.janFee = value;
            }
        }

        public string FebFee
        {
            get
            {
                return this.febFee;
            }

            set
            {
                this.febFee = value;
            }
        }

        public string MarFee
        {
            get
            {
                return this.marFee;
            }

            set
            {
                this.marFee = value;
            }
        }

        public string AprFee
        {
            get
            {
                return this.aprFee;
            }

            set
            {
                this.aprFee = value;
            }
        }

        public string MayFee
        {
            get
            {
                return this.mayFee;
            }

            set
            {
                this.mayFee = value;
            }
        }
        public string JunFee
        {
            get
            {
                return this.junFee;
            }

            set
            {
                this.junFee = value;
            }
        }
        public string JulFee
        {
            get
            {
                return this.julFee;
            }

            set
            {
                this.julFee = value;
            }
        }
        public string AugFee
        {
            get
            {
                return this.augFee;
            }

            set
            {
                this.augFee = value;
            }
        }
        public string SepFee
        {
            get
            {
                return this.sepFee;
            }

            set
            {
                this.sepFee = value;
            }
        }
        public string OctFee
        {
            get
            {
                return this.octFee;
            }

            set
            {
                this.octFee = value;
            }
        }

        public string NovFee
        {
            get
            {
                return this.novFee;
            }

            set
            {
                this.novFee = value;
            }
        }

        public string DecFee
        {
            get
            {
                return this.decFee;
            }

            set
            {
                this.decFee = value;
            }
        }

        /// <summary>
        /// Starts as empty text like the other identifiers, so an unset ClerkId is "" rather than
        /// null.
        /// </summary>
        public string ClerkId
        {
            get
            {
                return this.clerkId;
            }

            set
            {
                this.clerkId = value;
            }
        }

        /// <summary>
        /// The only bool in the record; it is stored and returned as given, and nothing here
        /// derives it from the amounts.
        /// </summary>
        public bool ShowInBold
        {
            get
            {
                return this.showInBold;
            }

            set
            {
                this.showInBold = value;
            }
        }

        /// <summary>
        /// Leaves every field at its initial value, so a new instance already carries empty
        /// strings, "0.00" month fees, a MinValue payment date and a false bold flag.
        /// </summary>
        public DailyDetailReportSearchDto()
        {
        }
    }
}
