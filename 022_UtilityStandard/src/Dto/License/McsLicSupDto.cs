/*
 * Holds 29 license-related values (eight dates, ten numbers and eleven strings) as mutable
 * properties over private fields and converts them to and from one text string. getString encrypts
 * each value separately through DtoEncryptDecrypt and appends "##" after each, following the field
 * declaration order. setObject gives that string and the count 29 to stringDecryption and assigns
 * the returned entries back by position in the same order. The copy constructor duplicates all 29
 * fields. Keeping the three lists in the same order is what lets a string written by one instance
 * be read back by another.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.License
{
    /// <summary>
    /// Every property is a plain get and set over its field, with no validation. Any value,
    /// including a negative number or a null string, can be stored, and it is normalized only when
    /// getString runs.
    /// </summary>
    public class McsLicSupDto
    {
        /// <summary>
        /// Like the other seven DateTime fields, this one holds DateTime.MinValue until assigned,
        /// and getString treats that value as an empty date.
        /// </summary>
        private DateTime billDt;
        private int can;
        private int cashDrId;
        private DateTime createTs;
        private string createUserid;
        private string elecDelDtl;
        private string elecDelType;
        private int financialTrans;
        private DateTime invoiceDt;
        private string invoiceGeneratedF;
        private int invoiceNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private short licExpCcyy;
        private int licId;
        private short licNbr;
        private string licType;
        private string officeId;
        private DateTime origInvoiceDt;
        private int origInvoiceNbr;
        private DateTime paymentDt;
        private int sessionNbr;
        private DateTime shipmentDt;
        private string supComment;
        private DateTime supEffDt;
        private short supNbr;
        private string supStatInd;
        private string supTypeInd;
        private string workstationId;

        /// <summary>
        /// Leaves the eight dates at DateTime.MinValue, the ten numbers at 0 and the eleven strings
        /// null. getString turns these into empty segments and "0" segments without throwing.
        /// </summary>
        public McsLicSupDto()
        {
        }

        /// <summary>
        /// Reads all 29 values from the source's public properties into this object's fields; a
        /// null source throws NullReferenceException at the first read. A field added to the class
        /// has to be added here as well, or copies will silently carry its default.
        /// </summary>
        public McsLicSupDto(McsLicSupDto mcsLicSup)
        {
            this.billDt = mcsLicSup.BillDt;
            this.can = mcsLicSup.Can;
            this.cashDrId = mcsLicSup.CashDrId;
            this.createTs = mcsLicSup.CreateTs;
            this.createUserid = mcsLicSup.CreateUserid;
            this.elecDelDtl = mcsLicSup.ElecDelDtl;
            this.elecDelType = mcsLicSup.ElecDelType;
            this.financialTrans = mcsLicSup.FinancialTrans;
            this.invoiceDt = mcsLicSup.InvoiceDt;
            this.invoiceGeneratedF = mcsLicSup.InvoiceGeneratedF;
            this.invoiceNbr = mcsLicSup.InvoiceNbr;
            this.lastUpdTs = mcsLicSup.LastUpdTs;
            this.lastUpdUserid = mcsLicSup.LastUpdUserid;
            this.licExpCcyy = mcsLicSup.LicExpCcyy;
            this.licId = mcsLicSup.LicId;
            this.licNbr = mcsLicSup.LicNbr;
            this.licType = mcsLicSup.LicType;
            this.officeId = mcsLicSup.OfficeId;
            this.origInvoiceDt = mcsLicSup.OrigInvoiceDt;
            this.origInvoiceNbr = mcsLicSup.OrigInvoiceNbr;
            this.paymentDt = mcsLicSup.PaymentDt;
            this.sessionNbr = mcsLicSup.SessionNbr;
            this.shipmentDt = mcsLicSup.ShipmentDt;
            this.supComment = mcsLicSup.SupComment;
            this.supEffDt = mcsLicSup.SupEffDt;
            this.supNbr = mcsLicSup.SupNbr;
            this.supStatInd = mcsLicSup.SupStatInd;
            this.supTypeInd = mcsLicSup.SupTypeInd;
            this.workstationId = mcsLicSup.WorkstationId;
        }

        public DateTime BillDt
        {
            get
            {
                return this.billDt;
            }
            set
            {
                this.billDt = value;
            }
        }

        public int Can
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

        public int CashDrId
        {
            get
            {
                return this.cashDrId;
            }
            set
            {
                this.cashDrId = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return this.createTs;
            }
            set
            {
                this.createTs = value;
            }
        }

        public string CreateUserid
        {
            get
            {
                return this.createUserid;
            }
            set
            {
                this.createUserid = value;
            }
        }

        public string ElecDelDtl
        {
            get
            {
                return this.elecDelDtl;
            }
            set
            {
                this.elecDelDtl = value;
            }
        }

        public string ElecDelType
        {
            get
            {
                return this.elecDelType;
            }
            set
            {
                this.elecDelType = value;
            }
        }

        public int FinancialTrans
        {
            get
            {
                return this.financialTrans;
            }
            set
            {
                this.financialTrans = value;
            }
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

        public string InvoiceGeneratedF
        {
            get
            {
                return this.invoiceGeneratedF;
            }
            set
            {
                this.invoiceGeneratedF = value;
            }
        }

        public int InvoiceNbr
        {
            get
            {
                return this.invoiceNbr;
            }
            set
            {
                this.invoiceNbr = value;
            }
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

        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }

        public short LicExpCcyy
        {
            get
            {
                return this.licExpCcyy;
            }
            set
            {
                this.licExpCcyy = value;
            }
        }

        public int LicId
        {
            get
            {
                return this.licId;
            }
            set
            {
                this.licId = value;
            }
        }

        public short LicNbr
        {
            get
            {
                return this.licNbr;
            }
            set
            {
                this.licNbr = value;
            }
        }

        public string LicType
        {
            get
            {
                return this.licType;
            }
            set
            {
                this.licType = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return this.officeId;
            }
            set
            {
                this.officeId = value;
            }
        }

        public DateTime OrigInvoiceDt
        {
            get
            {
                return this.origInvoiceDt;
            }
            set
            {
                this.origInvoiceDt = value;
            }
        }

        public int OrigInvoiceNbr
        {
            get
            {
                return this.origInvoiceNbr;
            }
            set
            {
                this.origInvoiceNbr = value;
            }
        }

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

        public int SessionNbr
        {
            get
            {
                return this.sessionNbr;
            }
            set
            {
                this.sessionNbr = value;
            }
        }

        public DateTime ShipmentDt
        {
            get
            {
                return this.shipmentDt;
            }
            set
            {
                this.shipmentDt = value;
            }
        }

        public string SupComment
        {
            get
            {
                return this.supComment;
            }
            set
            {
                this.supComment = value;
            }
        }

        public DateTime SupEffDt
        {
            get
            {
                return this.supEffDt;
            }
            set
            {
                this.supEffDt = value;
            }
        }

        public short SupNbr
        {
            get
            {
                return this.supNbr;
            }
            set
            {
                this.supNbr = value;
            }
        }

        public string SupStatInd
        {
            get
            {
                return this.supStatInd;
            }
            set
            {
                this.supStatInd = value;
            }
        }

        public string SupTypeInd
        {
            get
            {
                return this.supTypeInd;
            }
            set
            {
                this.supTypeInd = value;
            }
        }

        public string WorkstationId
        {
            get
            {
                return this.workstationId;
            }
            set
            {
                this.workstationId = value;
            }
        }

        /// <summary>
        /// Concatenates, for each value in declaration order, its encrypted text and then "##",
        /// giving 29 segments that each end in the separator. Strings are null-checked and trimmed,
        /// dates equal to DateTime.MinValue become empty and others go through
        /// StringUtil.DateTimeToString, and numbers use ToString. For an object where only
        /// InvoiceNbr is set to 42, the eleventh segment is the encryption of "42", and every date
        /// segment is the encryption of an empty string.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt encryptionObj = new DtoEncryptDecrypt();

            try
            {
                // BillDt shows the rule used for all eight dates: MinValue is written as an empty
                // value, and any other date is formatted by StringUtil.DateTimeToString before it
                // is encrypted.
                tempString += encryptionObj.stringEncryption(BillDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(BillDt)) + "##";
                tempString += encryptionObj.stringEncryption(Can.ToString()) + "##";
                // Numbers are always written, including 0, because an int or short cannot be null;
                // a zero CashDrId is encrypted as "0", not as an empty value.
                tempString += encryptionObj.stringEncryption(CashDrId.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString += encryptionObj.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(ElecDelDtl == null ? "" : ElecDelDtl.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(ElecDelType == null ? "" : ElecDelType.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(FinancialTrans.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(InvoiceDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(InvoiceDt)) + "##";
                tempString += encryptionObj.stringEncryption(InvoiceGeneratedF == null ? "" : InvoiceGeneratedF.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(InvoiceNbr.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += encryptionObj.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(LicExpCcyy.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(LicId.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(LicNbr.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(LicType == null ? "" : LicType.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(OrigInvoiceDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(OrigInvoiceDt)) + "##";
                tempString += encryptionObj.stringEncryption(OrigInvoiceNbr.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(PaymentDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(PaymentDt)) + "##";
                tempString += encryptionObj.stringEncryption(SessionNbr.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(ShipmentDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(ShipmentDt)) + "##";
                // Trim removes only leading and trailing whitespace, so spacing inside the comment
                // text is kept in the encrypted segment.
                tempString += encryptionObj.stringEncryption(SupComment == null ? "" : SupComment.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(SupEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(SupEffDt)) + "##";
                tempString += encryptionObj.stringEncryption(SupNbr.ToString()) + "##";
                tempString += encryptionObj.stringEncryption(SupStatInd == null ? "" : SupStatInd.Trim()) + "##";
                tempString += encryptionObj.stringEncryption(SupTypeInd == null ? "" : SupTypeInd.Trim()) + "##";
                // WorkstationId is the 29th and last segment, and it is still followed by "##".
                tempString += encryptionObj.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                // Any exception from encryption or formatting propagates, and no partial string is
                // returned.
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Rebuilds the 29 properties from a string produced by getString. It requests 29 entries
        /// from stringDecryption and reads them with a running index, so s[0] is BillDt, s[10] is
        /// InvoiceNbr and s[28] is WorkstationId. Assignment is one property at a time, so a
        /// conversion that throws partway leaves the earlier properties changed and the later ones
        /// as they were.
        /// </summary>
        public void setObject(string tempString)
        {
            int len = 29;
            // This array is replaced by the one stringDecryption returns, so its preset size does
            // not limit what is read.
            string[] s = new string[len];
            DtoEncryptDecrypt encryptionObj = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                s = encryptionObj.stringDecryption(tempString, len);
                // Each of the eight dates goes through StringUtil.ConvertToDateTime, including the
                // empty segments written for unset dates. What those become after a round trip
                // therefore depends on that helper.
                BillDt = StringUtil.ConvertToDateTime(s[i++]);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric entry and
                // OverflowException on one outside the int range. An entry that getString wrote
                // from an int fits.
                Can = Convert.ToInt32(s[i++]);
                CashDrId = Convert.ToInt32(s[i++]);
                CreateTs = StringUtil.ConvertToDateTime(s[i++]);
                CreateUserid = s[i++];
                ElecDelDtl = s[i++];
                ElecDelType = s[i++];
                FinancialTrans = Convert.ToInt32(s[i++]);
                InvoiceDt = StringUtil.ConvertToDateTime(s[i++]);
                InvoiceGeneratedF = s[i++];
                InvoiceNbr = Convert.ToInt32(s[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(s[i++]);
                LastUpdUserid = s[i++];
                // Convert.ToInt16 throws OverflowException for values outside -32768 to 32767.
                // LicExpCcyy, LicNbr and SupNbr were written from shorts, so their entries stay in
                // range.
                LicExpCcyy = Convert.ToInt16(s[i++]);
                LicId = Convert.ToInt32(s[i++]);
                LicNbr = Convert.ToInt16(s[i++]);
                LicType = s[i++];
                OfficeId = s[i++];
                OrigInvoiceDt = StringUtil.ConvertToDateTime(s[i++]);
                OrigInvoiceNbr = Convert.ToInt32(s[i++]);
                PaymentDt = StringUtil.ConvertToDateTime(s[i++]);
                SessionNbr = Convert.ToInt32(s[i++]);
                ShipmentDt = StringUtil.ConvertToDateTime(s[i++]);
                // Strings are taken exactly as decoded. A comment that was null when written
                // returns as the decoding of an empty segment rather than as null, and its trimmed
                // edges are not restored.
                SupComment = s[i++];
                SupEffDt = StringUtil.ConvertToDateTime(s[i++]);
                SupNbr = Convert.ToInt16(s[i++]);
                SupStatInd = s[i++];
                SupTypeInd = s[i++];
                // The index reaches 28 here, which uses every requested entry; an array shorter
                // than 29 would throw IndexOutOfRangeException at the first missing index.
                WorkstationId = s[i++];
            }
            catch (Exception e)
            {
                // Rethrows any decryption, indexing or conversion failure to the caller after the
                // partial assignments above.
                throw e;
            }
        }
    }
}
