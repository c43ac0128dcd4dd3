/*
 * Holds one invoice record for an account and converts it into one string and back. It carries the
 * account and invoice numbers, a status and a batch flag, the amounts due, invoiced and adjusted,
 * a penalty and interest amount, a program area and transaction, the invoice date, update stamps
 * and a workstation. getString passes 13 values, in a fixed order, through
 * DtoEncryptDecrypt.stringEncryption, each followed by '##'. setObject hands the string and the
 * count 13 to stringDecryption and reads the values back by fixed positions 0 to 12, so adding or
 * moving a field means changing both methods together. PenaltyNinterest is not in the string and
 * does not survive a round trip.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO
{
	public class PermitEntInvoiceDto : IftaBaseDto
    {
        private int accountNo;
        private int invoiceNo;
        private string invoiceStatus;
        private string batchFlg;
        private double invoiceAmtDue;
        private double invoiceAmt;
        private string programArea;
        private string programTxn;
        private DateTime invoiceDt;
        private double invoiceAdjAmt;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private double penaltyNinterest;
        private string workStationId;

        /// <summary>
        /// Starts five string fields as empty text rather than null, while workStationId stays
        /// null. After setObject, those same fields become null again whenever their stored entry
        /// is empty.
        /// </summary>
        public PermitEntInvoiceDto()
        {
            invoiceStatus = string.Empty;
            batchFlg = string.Empty;
            programArea = string.Empty;
            programTxn = string.Empty;
            lastUpdUserId = string.Empty;
        }

        public int AccountNo
        {
            get
            {
                return this.accountNo;
            }
            set
            {
                this.accountNo = value;
            }
        }

        public int getAccountNo()
        {
            return this.accountNo;
        }

        public void setAccountNo(int value)
        {
            this.accountNo = value;
        }

        public int InvoiceNo
        {
            get
            {
                return this.invoiceNo;
            }
            set
            {
                this.invoiceNo = value;
            }
        }

        public int getInvoiceNo()
        {
            return this.invoiceNo;
        }

        public void setInvoiceNo(int value)
        {
            this.invoiceNo = value;
        }

        public string InvoiceStatus
        {
            get
            {
                return this.invoiceStatus;
            }
            set
            {
                this.invoiceStatus = value;
            }
        }

        public string getInvoiceStatus()
        {
            return this.invoiceStatus;
        }

        public void setInvoiceStatus(string value)
        {
            this.invoiceStatus = value;
        }

        public string BatchFlg
        {
            get
            {
                return this.batchFlg;
            }
            set
            {
                this.batchFlg = value;
            }
        }

        public string getBatchFlg()
        {
            return this.batchFlg;
        }

        public void setBatchFlg(string value)
        {
            this.batchFlg = value;
        }

        public double InvoiceAmtDue
        {
            get
            {
                return this.invoiceAmtDue;
            }
            set
            {
                this.invoiceAmtDue = value;
            }
        }

        public double getInvoiceAmtDue()
        {
            return this.invoiceAmtDue;
        }

        public void setInvoiceAmtDue(double value)
        {
            this.invoiceAmtDue = value;
        }

        public double InvoiceAmt
        {
            get
            {
                return this.invoiceAmt;
            }
            set
            {
                this.invoiceAmt = value;
            }
        }

        public double getInvoiceAmt()
        {
            return this.invoiceAmt;
        }

        public void setInvoiceAmt(double value)
        {
            this.invoiceAmt = value;
        }

        /// <summary>
        /// AppType is another name for programArea, which getProgramArea/setProgramArea also use.
        /// </summary>
        public string AppType
        {
            get
            {
                return this.programArea;
            }
            set
            {
                this.programArea = value;
            }
        }

        public string getProgramArea()
        {
            return this.programArea;
        }

        public void setProgramArea(string value)
        {
            this.programArea = value;
        }

		/// <summary>
		/// A public static field rather than a constant, so all instances share it and it can be
		/// reassigned at run time.
		/// </summary>
		public static string APP_IRP = "I";

		/// <summary>
		/// Description is another name for programTxn, which getProgramTxn/setProgramTxn also use.
		/// </summary>
		public string Description
        {
            get
            {
                return this.programTxn;
            }
            set
            {
                this.programTxn = value;
            }
        }

        public string getProgramTxn()
        {
            return this.programTxn;
        }

        public void setProgramTxn(string value)
        {
            this.programTxn = value;
        }

        public DateTime InvoiceDt
        {
            get
            {
                return this.invoiceDt;
            }
            set
            {
                this.invoiceDt = value;
            }
        }

        public DateTime getInvoiceDt()
        {
            return this.invoiceDt;
        }

        public void setInvoiceDt(DateTime value)
        {
            this.invoiceDt = value;
        }

        public double InvoiceAdjAmt
        {
            get
            {
                return this.invoiceAdjAmt;
            }
            set
            {
                this.invoiceAdjAmt = value;
            }
        }

        public double getInvoiceAdjAmt()
        {
            return this.invoiceAdjAmt;
        }

        public void setInvoiceAdjAmt(double value)
        {
            this.invoiceAdjAmt = value;
        }

        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public string LastUpdUserId
        {
            get
            {
                return this.lastUpdUserId;
            }
            set
            {
                this.lastUpdUserId = value;
            }
        }

        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        /// <summary>
        /// Only a property, with no get/set method pair, and getString does not write it.
        /// </summary>
        public double PenaltyNinterest
        {
            get
            {
                return this.penaltyNinterest;
            }
            set
            {
                this.penaltyNinterest = value;
            }
        }

        public string WorkStationId
        {
            get
            {
                return this.workStationId;
            }
            set
            {
                this.workStationId = value;
            }
        }

        public string getWorkStationId()
        {
            return this.workStationId;
        }

        public void setWorkStationId(string value)
        {
            this.workStationId = value;
        }

        /// <summary>
        /// Strings are trimmed and null becomes empty, except lastUpdUserId, which is written
        /// without trimming, and WorkStationId, which goes through Convert.ToString. The ints and
        /// doubles use Convert.ToString in the current culture, so invoiceAmt 125.5 gives '125.5'
        /// where the decimal separator is a period. A date equal to DateTime.MinValue is written as
        /// empty. Otherwise invoiceDt is formatted by StringUtil.DateToString and lastUpdTs by
        /// Convert.ToString.
        /// </summary>
        public string getString()
        {
            int size = 20;
            string value = "";
            string[] record = new string[size];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                //accountNo (int)
                value = encryptDecrypt.stringEncryption(Convert.ToString(this.getAccountNo())) + "##";
                //invoiceNo (int)
                value += encryptDecrypt.stringEncryption(Convert.ToString(this.getInvoiceNo())) + "##";
                //invoiceStatus (String)
                value += encryptDecrypt.stringEncryption(this.getInvoiceStatus() == null ? "" : this.getInvoiceStatus().Trim()) + "##";
                //batchFlg (String)
                value += encryptDecrypt.stringEncryption(this.getBatchFlg() == null ? "" : this.getBatchFlg().Trim()) + "##";
                //invoiceAmtDue (double)
                value += encryptDecrypt.stringEncryption(Convert.ToString(this.getInvoiceAmtDue())) + "##";
                //invoiceAmt (double)
                value += encryptDecrypt.stringEncryption(Convert.ToString(this.getInvoiceAmt())) + "##";
                //programArea (String)
                value += encryptDecrypt.stringEncryption(this.getProgramArea() == null ? "" : this.getProgramArea().Trim()) + "##";
                //programTxn (String)
                value += encryptDecrypt.stringEncryption(this.getProgramTxn() == null ? "" : this.getProgramTxn().Trim()) + "##";
                //invoiceDt (String)
                value += encryptDecrypt.stringEncryption(this.getInvoiceDt() == DateTime.MinValue ? "" : StringUtil.DateToString(this.getInvoiceDt())) + "##";
                //invoiceAdjAmt (double)
                value += encryptDecrypt.stringEncryption(Convert.ToString(this.getInvoiceAdjAmt())) + "##";
                //lastUpdTs (DateTime)
                value += encryptDecrypt.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(this.getLastUpdTs()))
                    + "##";
                //lastUpdUserId (String)
                value += encryptDecrypt.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId()) + "##";
                //WorkStationId (String)
                value += encryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception fx)
            {
                throw fx;
            }
            return value;
        }

        /// <summary>
        /// Reads each value by its fixed index in the array stringDecryption returns, which needs
        /// at least 13 entries. An empty string entry becomes null, except for WorkStationId, which
        /// keeps its text. int.Parse and double.Parse throw on an empty or malformed entry, and the
        /// exception propagates with the earlier fields already set. double.Parse uses the current
        /// culture, so it matches the text from getString only when both run under the same
        /// culture.
        /// </summary>
        public void setObject(string accString)
        {

            int size = 13;

            string[] record = new string[size];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Empty date entries map back to DateTime.MinValue, the value getString writes as
                // empty. invoiceDt at index 8 is parsed with Convert.ToDateTime, so it reads back
                // only when the text StringUtil.DateToString produced is one Convert.ToDateTime
                // accepts.
                record = encryptDecrypt.stringDecryption(accString, size);
                //accountNo (int)
                this.setAccountNo(int.Parse(record[0]));
                //invoiceNo (int)
                this.setInvoiceNo(int.Parse(record[1]));
                //invoiceStatus (String)
                this.setInvoiceStatus(record[2].Equals("") ? null : record[2]);
                //batchFlg (String)
                this.setBatchFlg(record[3].Equals("") ? null : record[3]);
                //invoiceAmtDue (double)
                this.setInvoiceAmtDue(double.Parse(record[4]));
                //invoiceAmt (double)
                this.setInvoiceAmt(double.Parse(record[5]));
                //programArea (String)
                this.setProgramArea(record[6].Equals("") ? null : record[6]);
                //programTxn (String)
                this.setProgramTxn(record[7].Equals("") ? null : record[7]);
                //invoiceDt (Datetime)
                this.setInvoiceDt(record[8].Equals("") ? DateTime.MinValue : Convert.ToDateTime(record[8]));
                //invoiceAdjAmt (double)
                this.setInvoiceAdjAmt(double.Parse(record[9]));
                //lastUpdTs (Datetime)
                this.setLastUpdTs(record[10].Equals("") ? DateTime.MinValue : Convert.ToDateTime(record[10]));
                //lastUpdUserId (String)
                this.setLastUpdUserId(record[11].Equals("") ? null : record[11]);
                //WorkStationId (String)
                this.WorkStationId = record[12];
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }


    }
}
