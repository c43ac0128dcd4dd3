/*
 * Holds one payment inquiry record as a mutable set of fields: identifiers, payment amounts by
 * method (cash, wire transfer, check, credit card, escrow, prepayment), a refund amount, indicator
 * strings, timestamps, user ids, status, comment and return quarter. Each field can be reached
 * through a C# property, through get/set methods, or both, and every route reads or writes the
 * same private backing field, so a value written one way is seen the other way. No member
 * validates, converts or derives anything; values are stored and returned exactly as given.
 * Because this is a class, callers holding the same instance share its state.
 */
using System;


namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Has no constructor, so a new instance starts with every field at its language default until
    /// a caller assigns it.
    /// </summary>
    public class IfPaymentInquiryDto
    {
        /// <summary>
        /// Ints such as financialTrans and payRefNbr start at 0 and accept any value, zero and
        /// negatives included.
        /// </summary>
        private int financialTrans;
        private int payRefNbr;
        private string userid;
        /// <summary>
        /// An unset DateTime field holds DateTime.MinValue, and nothing here tells that apart from
        /// a value that was really assigned.
        /// </summary>
        private DateTime openTs;
        /// <summary>
        /// Amount fields start at 0m and take negative or fractional values unchanged; the class
        /// computes no totals across them.
        /// </summary>
        private decimal payCashM;
        private decimal payWireTfrM;
        private decimal payCheckM;
        private string comment;
        private decimal payCreditCardM;
        /// <summary>
        /// The string indicator fields are null until set, and any text, null or empty included, is
        /// kept as is.
        /// </summary>
        private string payReceiptNbrInd;
        private string payWireTfrNbrInd;
        private string payCreditCardNbrInd;
        private string payCheckNbrInd;
        private DateTime payReceiptDt;
        private DateTime lastUpdTs;
        private string lastUpdUserId;

        /// <summary>
        /// String is the same type as string; the Status property and the getStatus/setStatus pair
        /// share this field.
        /// </summary>
        private String status;
        private decimal refundM;
        private int trNo;
        private decimal payEscrowM;
        private string payEscrowAppInd;
        /// <summary>
        /// Unlike the other NbrInd fields, this one is an int, so it defaults to 0 rather than
        /// null.
        /// </summary>
        private int payEscrowNbrInd;
        private int prePayId;
        private decimal prePayM;
        private string returnQuarter;

        /// <summary>
        /// Shares payEscrowNbrInd with getPayEscrowNbrInd and setPayEscrowNbrInd further down, so
        /// either route sees the other's writes.
        /// </summary>
        public int PayEscrowNbrInd
        {
            get => payEscrowNbrInd;
            set => payEscrowNbrInd = value;
        }

        public string getPayEscrowAppInd()
        {
            return payEscrowAppInd;
        }

        public void setPayEscrowAppInd(string payEscrowAppInd)
        {
            this.payEscrowAppInd = payEscrowAppInd;
        }

        /// <summary>
        /// Reads and writes the same field as getPayEscrowAppInd and setPayEscrowAppInd just above.
        /// </summary>
        public string PayEscrowAppInd
        {
            get => payEscrowAppInd;
            set => payEscrowAppInd = value;
        }

        /// <summary>
        /// Writes the field behind the PayEscrowM property; reading this value goes through that
        /// property.
        /// </summary>
        public void setPayEscrowM(decimal payEscrowM)
        {
            this.payEscrowM = payEscrowM;
        }

        public decimal PayEscrowM
        {
            get => payEscrowM;
            set => payEscrowM = value;
        }

        public int getPayEscrowNbrInd()
        {
            return payEscrowNbrInd;
        }

        public void setPayEscrowNbrInd(int payEscrowNbrInd)
        {
            this.payEscrowNbrInd = payEscrowNbrInd;
        }

        /// <summary>
        /// PrePayId and its get/set pair share one field; the value is stored without any lookup or
        /// check.
        /// </summary>
        public int PrePayId
        {
            get => prePayId;
            set => prePayId = value;
        }

        public int getPrePayId()
        {
            return prePayId;
        }

        public void setPrePayId(int prePayId)
        {
            this.prePayId = prePayId;
        }

        public decimal PrePayM
        {
            get => prePayM;
            set => prePayM = value;
        }

        public decimal getPrePayM()
        {
            return prePayM;
        }

        public void setPrePayM(decimal prePayM)
        {
            this.prePayM = prePayM;
        }

        public int TrNo
        {
            get => trNo;
            set => trNo = value;
        }

        public int getTrNo()
        {
            return trNo;
        }

        public void setTrNo(int trNo)
        {
            this.trNo = trNo;
        }

        public decimal RefundM
        {
            get => refundM;
            set => refundM = value;
        }

        public decimal getRefundM()
        {
            return refundM;
        }

        public void setRefundM(decimal refundM)
        {
            this.refundM = refundM;
        }

        public void setStatus(String status)
        {
            this.status = status;
        }

        public String getStatus()
        {
            return status;
        }

        public String Status
        {
            get => status;
            set => status = value;
        }

        public int getFinancialTrans()
        {
            return financialTrans;
        }

        /// <summary>
        /// Any int is stored; the parameter is named i but maps to financialTrans, the same field
        /// as the FinancialTrans property.
        /// </summary>
        public void setFinancialTrans(int i)
        {
            financialTrans = i;
        }

        public int FinancialTrans
        {
            get => financialTrans;
            set => financialTrans = value;
        }

        /// <summary>
        /// Writes to this property and to setLastUpdTs further down land in the same field.
        /// </summary>
        public DateTime LastUpdTs
        {
            get => lastUpdTs;
            set => lastUpdTs = value;
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public string LastUpdUserId
        {
            get => lastUpdUserId;
            set => lastUpdUserId = value;
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        /// <summary>
        /// OpenTs is assigned either here or through setOpenTs; neither reads the clock, so the
        /// caller supplies the time.
        /// </summary>
        public DateTime OpenTs
        {
            get => openTs;
            set => openTs = value;
        }

        public DateTime getOpenTs()
        {
            return openTs;
        }

        public string PayCreditCardNbrInd
        {
            get => payCreditCardNbrInd;
            set => payCreditCardNbrInd = value;
        }


        public string getPayCreditCardNbrInd()
        {
            return payCreditCardNbrInd;
        }

        public DateTime PayReceiptDt
        {
            get => payReceiptDt;
            set => payReceiptDt = value;
        }

        public DateTime getPayReceiptDt()
        {
            return payReceiptDt;
        }

        public string Userid
        {
            get => userid;
            set => userid = value;
        }

        public string getUserid()
        {
            return userid;
        }

        /// <summary>
        /// Stores the given timestamp unchanged, with no conversion of its DateTimeKind and no
        /// check against openTs.
        /// </summary>
        public void setLastUpdTs(DateTime timestamp)
        {
            lastUpdTs = timestamp;
        }

        public void setLastUpdUserId(string lastUpdUid)
        {
            lastUpdUserId = lastUpdUid;
        }

        public void setOpenTs(DateTime timestamp)
        {
            openTs = timestamp;
        }

        /// <summary>
        /// Stores the amount without rounding or sign checks; cash, check, credit card and wire
        /// amounts are all kept separately.
        /// </summary>
        public void setPayCashM(decimal f)
        {
            payCashM = f;
        }

        public decimal getPayCashM()
        {
            return payCashM;
        }

        public decimal PayCashM
        {
            get => payCashM;
            set => payCashM = value;
        }

        public void setPayCheckM(decimal f)
        {
            payCheckM = f;
        }

        public decimal getPayCheckM()
        {
            return payCheckM;
        }

        public decimal PayCheckM
        {
            get => payCheckM;
            set => payCheckM = value;
        }

        public void setPayCreditCardM(decimal f)
        {
            payCreditCardM = f;
        }

        public decimal getPayCreditCardM()
        {
            return payCreditCardM;
        }

        public decimal PayCreditCardM
        {
            get => payCreditCardM;
            set => payCreditCardM = value;
        }

        /// <summary>
        /// The abbreviated parameter name still maps to payCreditCardNbrInd, the field behind the
        /// PayCreditCardNbrInd property.
        /// </summary>
        public void setPayCreditCardNbrInd(string payCrdtCardNbrInd)
        {
            payCreditCardNbrInd = payCrdtCardNbrInd;
        }

        /// <summary>
        /// The date is kept as given, including any time-of-day part.
        /// </summary>
        public void setPayReceiptDt(DateTime date)
        {
            payReceiptDt = date;
        }

        public void setPayReceiptNbrInd(string payRecNbrInd)
        {
            payReceiptNbrInd = payRecNbrInd;
        }

        public string getPayReceiptNbrInd()
        {
            return payReceiptNbrInd;
        }

        public string PayReceiptNbrInd
        {
            get => payReceiptNbrInd;
            set => payReceiptNbrInd = value;
        }

        public void setPayWireTfrM(decimal f)
        {
            payWireTfrM = f;
        }

        public decimal getPayWireTfrM()
        {
            return payWireTfrM;
        }

        public decimal PayWireTfrM
        {
            get => payWireTfrM;
            set => payWireTfrM = value;
        }

        public void setPayWireTfrNbrInd(string payWreTfrNbrInd)
        {
            payWireTfrNbrInd = payWreTfrNbrInd;
        }

        public string getPayWireTfrNbrInd()
        {
            return payWireTfrNbrInd;
        }

        public string PayWireTfrNbrInd
        {
            get => payWireTfrNbrInd;
            set => payWireTfrNbrInd = value;
        }

        /// <summary>
        /// Sets the same field as the Userid property; lastUpdUserId is a separate field and is not
        /// touched here.
        /// </summary>
        public void setUserid(string uId)
        {
            userid = uId;
        }

        public string PayCheckNbrInd
        {
            get => payCheckNbrInd;
            set => payCheckNbrInd = value;
        }


        public string getPayCheckNbrInd()
        {
            return payCheckNbrInd;
        }

        public void setPayCheckNbrInd(string payChckNbrInd)
        {
            payCheckNbrInd = payChckNbrInd;
        }

        /// <summary>
        /// PayRefNbr and its get/set pair read and write one int field, defaulting to 0.
        /// </summary>
        public int PayRefNbr
        {
            get => payRefNbr;
            set => payRefNbr = value;
        }

        public int getPayRefNbr()
        {
            return payRefNbr;
        }

        public void setPayRefNbr(int i)
        {
            payRefNbr = i;
        }

        /// <summary>
        /// Comment has no length limit and may be null.
        /// </summary>
        public string Comment { get => comment; set => comment = value; }

        public void setComment(string comment)
        {
            this.comment = comment;
        }

        public string getComment()
        {
            return comment;
        }

        /// <summary>
        /// ReturnQuarter is free text; no format is checked when it is set.
        /// </summary>
        public string ReturnQuarter { get => returnQuarter; set => returnQuarter = value; }

        public string getReturnQuarter()
        {
            return returnQuarter;
        }

        /// <summary>
        /// Stores the value as given, null included, into the field behind ReturnQuarter.
        /// </summary>
        public void setReturnQuarter(string value)
        {
            returnQuarter = value;
        }
    }


}
