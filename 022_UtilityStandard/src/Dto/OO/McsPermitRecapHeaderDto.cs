/*
 * Holds one permit recap header record and turns it into, and back from, a single string in which
 * each field is passed through DtoEncryptDecrypt and followed by "##". getString writes the 21
 * fields in a fixed order, and setObject reads them back by position in that same order, so both
 * methods must change together. That order is not the order of the field declarations. Null
 * strings and DateTime.MinValue dates are written as empty text, and strings are trimmed, so a
 * round trip does not restore null values or surrounding spaces.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsPermitRecapHeaderDto
    {
        private int accountNbr;
        private DateTime issueDate;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string location;
        private string officeId;
        private short permitCcyy;
        private string permitCd;
        private short permitMm;
        private string permitNbr;
        private int seqNbr;
        private short supNbr;
        private string userId;
        private string status;
        private int invoiceNbr;
        private short noOfMonth;
        /// <summary>
        /// Payment, remitted and report dates are kept as raw strings, unlike IssueDate and
        /// LastUpdTs, so they are never parsed or validated.
        /// </summary>
        private string paymentDt;
        private string remittedDt;
        private string rptFromDt;
        private string rptToDt;
        private string workstationId;

        public McsPermitRecapHeaderDto()
        {
        }

        /// <summary>
        /// Copies each field from the given header through its property. Passing null throws
        /// NullReferenceException at the first property read.
        /// </summary>
        public McsPermitRecapHeaderDto(McsPermitRecapHeaderDto mcsPermitRecapHeader)
        {
            this.accountNbr = mcsPermitRecapHeader.AccountNbr;
            this.invoiceNbr = mcsPermitRecapHeader.InvoiceNbr;
            this.issueDate = mcsPermitRecapHeader.IssueDate;
            this.lastUpdTs = mcsPermitRecapHeader.LastUpdTs;
            this.lastUpdUserid = mcsPermitRecapHeader.LastUpdUserid;
            this.location = mcsPermitRecapHeader.Location;
            this.noOfMonth = mcsPermitRecapHeader.NoOfMonth;
            this.officeId = mcsPermitRecapHeader.OfficeId;
            this.paymentDt = mcsPermitRecapHeader.PaymentDt;
            this.permitCcyy = mcsPermitRecapHeader.PermitCcyy;
            this.permitCd = mcsPermitRecapHeader.PermitCd;
            this.permitMm = mcsPermitRecapHeader.PermitMm;
            this.permitNbr = mcsPermitRecapHeader.PermitNbr;
            this.remittedDt = mcsPermitRecapHeader.RemittedDt;
            this.rptFromDt = mcsPermitRecapHeader.RptFromDt;
            this.rptToDt = mcsPermitRecapHeader.RptToDt;
            this.seqNbr = mcsPermitRecapHeader.SeqNbr;
            this.status = mcsPermitRecapHeader.Status;
            this.supNbr = mcsPermitRecapHeader.SupNbr;
            this.userId = mcsPermitRecapHeader.UserId;
            this.workstationId = mcsPermitRecapHeader.WorkstationId;
        }

        public int AccountNbr
        {
            get => accountNbr;
            set => accountNbr = value;
        }

        public DateTime IssueDate
        {
            get => issueDate;
            set => issueDate = value;
        }

        public DateTime LastUpdTs
        {
            get => lastUpdTs;
            set => lastUpdTs = value;
        }

        public string LastUpdUserid
        {
            get => lastUpdUserid;
            set => lastUpdUserid = value;
        }

        public string Location
        {
            get => location;
            set => location = value;
        }

        public string OfficeId
        {
            get => officeId;
            set => officeId = value;
        }

        public short PermitCcyy
        {
            get => permitCcyy;
            set => permitCcyy = value;
        }

        public string PermitCd
        {
            get => permitCd;
            set => permitCd = value;
        }

        public short PermitMm
        {
            get => permitMm;
            set => permitMm = value;
        }

        public string PermitNbr
        {
            get => permitNbr;
            set => permitNbr = value;
        }

        public int SeqNbr
        {
            get => seqNbr;
            set => seqNbr = value;
        }

        public short SupNbr
        {
            get => supNbr;
            set => supNbr = value;
        }

        public string UserId
        {
            get => userId;
            set => userId = value;
        }

        public string Status
        {
            get => status;
            set => status = value;
        }

        public int InvoiceNbr
        {
            get => invoiceNbr;
            set => invoiceNbr = value;
        }

        public short NoOfMonth
        {
            get => noOfMonth;
            set => noOfMonth = value;
        }

        public string PaymentDt
        {
            get => paymentDt;
            set => paymentDt = value;
        }

        public string RemittedDt
        {
            get => remittedDt;
            set => remittedDt = value;
        }

        public string RptFromDt
        {
            get => rptFromDt;
            set => rptFromDt = value;
        }

        public string RptToDt
        {
            get => rptToDt;
            set => rptToDt = value;
        }

        public string WorkstationId
        {
            get => workstationId;
            set => workstationId = value;
        }

        public string getString()
        {
            // Built by appending one encrypted value plus "##" per field, so the string also ends
            // with "##".
            string tempString ="";
            DtoEncryptDecrypt util = new DtoEncryptDecrypt();
            try {
                // Numeric fields are always written as digits, even when zero. For example,
                // AccountNbr 0 becomes the encryption of "0", then "##".
                tempString = tempString + (util.stringEncryption(Convert.ToString(AccountNbr))) + "##";
                // DateTime.MinValue means no date and is written as empty text. Any other value
                // uses DateTime.ToString(), which follows the current culture's format, so
                // setObject must read it back under a matching format.
                tempString = tempString + (util.stringEncryption(IssueDate == DateTime.MinValue ? "" : IssueDate.ToString())) + "##";
                tempString = tempString + (util.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString())) + "##";
                // Null becomes empty text and other values are trimmed. For example, " AB " is
                // stored as "AB".
                tempString = tempString + (util.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim())) + "##";
                tempString = tempString + (util.stringEncryption(Location == null ? "" : Location.Trim())) + "##";
                tempString = tempString + (util.stringEncryption(OfficeId == null ? "" : OfficeId.Trim())) + "##";
                tempString = tempString + (util.stringEncryption(Convert.ToString(PermitCcyy))) + "##";
                tempString = tempString + (util.stringEncryption(PermitCd == null ? "" : PermitCd.Trim())) + "##";
                tempString = tempString + (util.stringEncryption(Convert.ToString(PermitMm))) + "##";
                tempString = tempString + (util.stringEncryption(PermitNbr == null ? "" : PermitNbr.Trim())) + "##";
                tempString = tempString + (util.stringEncryption(Convert.ToString(SeqNbr))) + "##";
                tempString = tempString + (util.stringEncryption(Convert.ToString(SupNbr))) + "##";
                tempString = tempString + (util.stringEncryption(UserId == null ? "" : UserId.Trim())) + "##";
                // InvoiceNbr comes before Status here, and setObject depends on that position:
                // InvoiceNbr is index 13 and Status is index 14.
                tempString = tempString + (util.stringEncryption(Convert.ToString(InvoiceNbr))) + "##";
                tempString = tempString + (util.stringEncryption(Status == null ? "" : Status.Trim())) + "##";
                tempString = tempString + (util.stringEncryption(Convert.ToString(NoOfMonth))) + "##";
                tempString = tempString + (util.stringEncryption(PaymentDt == null ? "" : PaymentDt.Trim())) + "##";
                tempString = tempString + (util.stringEncryption(RemittedDt == null ? "" : RemittedDt.Trim())) + "##";
                tempString = tempString + (util.stringEncryption(RptFromDt == null ? "" : RptFromDt.Trim())) + "##";
                tempString = tempString + (util.stringEncryption(RptToDt == null ? "" : RptToDt.Trim())) + "##";
                tempString = tempString + (util.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim())) + "##";
            }
            catch (Exception e) { throw e; }
            return tempString;
        }

        /// <summary>
        /// Rebuilds this object from text produced by getString, overwriting every field in the
        /// same order that getString wrote them.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the number of values getString appends (21). If a field is added to one
            // method but not to both, every later index shifts.
            const int maxPara = 21;
            string[] strArr = new string[maxPara];
            DtoEncryptDecrypt util = new DtoEncryptDecrypt();
            try {
                int i = 0;
                // Hands the whole string and the expected count to stringDecryption. The result is
                // then read strictly in sequence through i, so the array must hold at least 21
                // entries.
                strArr = util.stringDecryption(tempString, maxPara);
                // Convert.ToInt32 throws FormatException on empty or non-numeric text and returns
                // 0 for null. Either exception is rethrown to the caller.
                AccountNbr = Convert.ToInt32(strArr[i++]);
                // Date text, including the empty text written for DateTime.MinValue, is
                // interpreted by StringUtil.ConvertToDateTime.
                IssueDate = StringUtil.ConvertToDateTime(strArr[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(strArr[i++]);
                LastUpdUserid = strArr[i++];
                Location = strArr[i++];
                OfficeId = strArr[i++];
                // Convert.ToInt16 throws OverflowException for values outside -32768..32767, which
                // matters for the year, month, sup number and month count.
                PermitCcyy = Convert.ToInt16(strArr[i++]);
                PermitCd =strArr[i++];
                PermitMm = Convert.ToInt16(strArr[i++]);
                PermitNbr =  strArr[i++];
                SeqNbr = Convert.ToInt32(strArr[i++]);
                SupNbr = Convert.ToInt16(strArr[i++]);
                UserId = strArr[i++];
                // Sets the backing fields directly. This has the same effect as the properties,
                // whose setters only store the value.
                invoiceNbr = Convert.ToInt32(strArr[i++]);
                status = strArr[i++];
                NoOfMonth = Convert.ToInt16(strArr[i++]);
                // The date-named strings are stored exactly as decrypted, without parsing.
                PaymentDt = strArr[i++];
                RemittedDt = strArr[i++];
                RptFromDt = strArr[i++];
                RptToDt = strArr[i++];
                // This is the last of the 21 positions, matching the final value appended in
                // getString.
                WorkstationId = strArr[i++];
            }
            catch (Exception e) { throw e; }
        }
    }
}
