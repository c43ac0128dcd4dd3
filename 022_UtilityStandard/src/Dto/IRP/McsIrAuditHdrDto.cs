/*
 * Holds AccountNbr, TotalAmt, TotalJur, FlNbr, office and workstation ids, several dates and audit
 * stamps, and moves them to and from a single delimited string. getString writes ten properties in
 * a fixed order. Each one goes through DtoEncryptDecrypt.stringEncryption and is followed by "##".
 * setObject hands such a string to stringDecryption and assigns the pieces back by position.
 * PaymentDt, SuppNo, LastUpdTs and LastUpdUserid are not in the string, so they survive only
 * through the copy constructor, which copies all fourteen fields.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP {
    public class McsIrAuditHdrDto {
        private int accountNbr;
        private DateTime createTs;
        private string createUserid;
        /// <summary>
        /// The Int16 fields FlNbr, TotalJur and SuppNo range from -32768 to 32767; setObject's
        /// Convert.ToInt16 throws OverflowException for a value outside that range.
        /// </summary>
        private Int16 flNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private DateTime paymentDt;
        private decimal totalAmt;
        private Int16 totalJur;
        private int uid;
        private DateTime upldDt;
        private Int16 suppNo;
        private string workStationId;

        public McsIrAuditHdrDto() {
        }
        /// <summary>
        /// Copies field by field, so the new instance holds the same values and the same string
        /// references; a null argument throws NullReferenceException.
        /// </summary>
        public McsIrAuditHdrDto( McsIrAuditHdrDto mcsIrAuditHdr ) {
            accountNbr = mcsIrAuditHdr.AccountNbr;
            createTs = mcsIrAuditHdr.CreateTs;
            createUserid = mcsIrAuditHdr.CreateUserid;
            flNbr = mcsIrAuditHdr.FlNbr;
            lastUpdTs = mcsIrAuditHdr.LastUpdTs;
            lastUpdUserid = mcsIrAuditHdr.LastUpdUserid;
            officeId = mcsIrAuditHdr.OfficeId;
            paymentDt = mcsIrAuditHdr.PaymentDt;
            totalAmt = mcsIrAuditHdr.TotalAmt;
            totalJur = mcsIrAuditHdr.TotalJur;
            uid = mcsIrAuditHdr.Uid;
            upldDt = mcsIrAuditHdr.UpldDt;
            suppNo = mcsIrAuditHdr.SuppNo;
            workStationId = mcsIrAuditHdr.WorkStationId;
        }

        public int AccountNbr {
            get {
                return accountNbr;
            }
            set {
                accountNbr = value;
            }
        }
        public DateTime CreateTs {
            get {
                return createTs;
            }
            set {
                createTs = value;
            }
        }
        public string CreateUserid {
            get {
                return createUserid;
            }
            set {
                createUserid = value;
            }
        }
        public Int16 FlNbr {
            get {
                return flNbr;
            }
            set {
                flNbr = value;
            }
        }
        public DateTime LastUpdTs {
            get {
                return lastUpdTs;
            }
            set {
                lastUpdTs = value;
            }
        }
        public string LastUpdUserid {
            get {
                return lastUpdUserid;
            }
            set {
                lastUpdUserid = value;
            }
        }
        public string OfficeId {
            get {
                return officeId;
            }
            set {
                officeId = value;
            }
        }
        public DateTime PaymentDt {
            get {
                return paymentDt;
            }
            set {
                paymentDt = value;
            }
        }
        public decimal TotalAmt {
            get {
                return totalAmt;
            }
            set {
                totalAmt = value;
            }
        }
        public Int16 TotalJur {
            get {
                return totalJur;
            }
            set {
                totalJur = value;
            }
        }
        public int Uid {
            get { 
                return uid;
            }
            set { 
                uid = value;
            }
        }
        public DateTime UpldDt {
            get {
                return upldDt;
            }
            set {
                upldDt = value;
            }
        }
        public Int16 SuppNo {
            get {
                return suppNo;
            }
            set {
                suppNo = value;
            }
        }
        public string WorkStationId {
            get {
                return workStationId;
            }
            set {
                workStationId = value;
            }
        }

        /// <summary>
        /// Builds ten segments in a fixed order: for AccountNbr 1234 the first is
        /// stringEncryption("1234") followed by "##". setObject depends on this exact order, so
        /// both methods must change together.
        /// </summary>
        public String getString() {
            String tempString="";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
               // An unset CreateTs or UpldDt, equal to DateTime.MinValue, is written as an empty
               // value instead of a formatted date.
               tempString = tempString + dtoEncryptDecrypt.stringEncryption((CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs))) + "##";
               tempString = tempString + dtoEncryptDecrypt.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";
               // Int16 and int values are written as plain digits with no padding, so an FlNbr of
               // 7 becomes "7".
               tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
               tempString = tempString + dtoEncryptDecrypt.stringEncryption((OfficeId == null ? "" : OfficeId.Trim())) + "##";
               // Convert.ToString on a decimal uses the current culture's decimal separator, and
               // Convert.ToDecimal in setObject reads with the current culture, so both ends must
               // share one culture.
               tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(TotalAmt)) + "##";
               tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(TotalJur)) + "##";
               tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid)) + "##";
               tempString = tempString + dtoEncryptDecrypt.stringEncryption((UpldDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(UpldDt))) + "##";
               // Unlike CreateUserid and OfficeId, WorkStationId is neither null-checked nor
               // trimmed before it is passed on.
               tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
             } catch(Exception ex) {
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// The index i walks the decrypted array in getString's order, so entry 0 becomes
        /// AccountNbr and entry 9 becomes WorkStationId. Properties not in the string keep their
        /// current values.
        /// </summary>
        public void setObject( String tempString ) { 
           int arrSize=11;
           String[] dtoValue = new String[arrSize];
           DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
           try {
                int i=0;
                dtoValue = dtoEncryptDecrypt.stringDecryption(tempString, arrSize);
                // Each numeric entry must parse in full. An empty entry throws FormatException
                // from Convert.ToInt32 or Convert.ToInt16, and a value beyond the target type's
                // range throws OverflowException.
                this.AccountNbr = Convert.ToInt32(dtoValue[i++]);
                this.CreateTs = StringUtil.ConvertToDateTime(dtoValue[i++]);
                this.CreateUserid = dtoValue[i++];
                this.FlNbr = Convert.ToInt16(dtoValue[i++]);
                this.OfficeId = dtoValue[i++];
                this.TotalAmt = Convert.ToDecimal(dtoValue[i++]);
                this.TotalJur = Convert.ToInt16(dtoValue[i++]);
                this.Uid = Convert.ToInt32(dtoValue[i++]);
                this.UpldDt = StringUtil.ConvertToDateTime(dtoValue[i++]);
                this.WorkStationId = dtoValue[i++];
            } catch(Exception ex) {
                throw ex;
            }
        }
    }
}
