/*
 * Holds an amount with its Jur, office, workstation and audit stamps, and moves it to and from a
 * single delimited string. getString writes seven properties in a fixed order. Each one goes
 * through DtoEncryptDecrypt.stringEncryption and is followed by "##". setObject hands such a
 * string to stringDecryption and assigns the returned pieces back by position in that same order.
 * LastUpdTs and LastUpdUserid are not in the string, so only the copy constructor carries them
 * over.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP {
    public class McsIrAuditDtlDto {
        private decimal amt;
        private DateTime createTs;
        private string createUserid;
        private string jur;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private int uid;
        private string workStationId;

        public McsIrAuditDtlDto() {
        }
        /// <summary>
        /// Copies all nine fields from another instance; a null argument throws
        /// NullReferenceException on the first property read.
        /// </summary>
        public McsIrAuditDtlDto( McsIrAuditDtlDto mcsIrAuditDtl ) {
            amt = mcsIrAuditDtl.Amt;
            createTs = mcsIrAuditDtl.CreateTs;
            createUserid = mcsIrAuditDtl.CreateUserid;
            jur = mcsIrAuditDtl.Jur;
            lastUpdTs = mcsIrAuditDtl.LastUpdTs;
            lastUpdUserid = mcsIrAuditDtl.LastUpdUserid;
            officeId = mcsIrAuditDtl.OfficeId;
            uid = mcsIrAuditDtl.Uid;
            workStationId = mcsIrAuditDtl.WorkStationId;
        }

        public decimal Amt {
            get {
                return amt;
            }
            set {
                amt = value;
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
        public string Jur {
            get {
                return jur;
            }
            set {
                jur = value;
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
        public int Uid {
            get {
                return uid;
            }
            set {
                uid = value;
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
        /// Builds one segment per property: a Uid of 42 adds stringEncryption("42") and then "##",
        /// so the result ends in "##". setObject reads these segments by position, so any
        /// reordering here must be matched there.
        /// </summary>
        public String getString() {
            String tempString="";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
               tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Amt)) + "##";
               // DateTime.MinValue, the default of a DateTime never set, is written as an empty
               // value instead of a formatted date.
               tempString = tempString + dtoEncryptDecrypt.stringEncryption((CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs))) + "##";
               // Null text becomes an empty value and other text is trimmed; WorkStationId below
               // is passed as Convert.ToString returns it, untrimmed.
               tempString = tempString + dtoEncryptDecrypt.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";
               tempString = tempString + dtoEncryptDecrypt.stringEncryption((Jur == null ? "" : Jur.Trim())) + "##";
               tempString = tempString + dtoEncryptDecrypt.stringEncryption((OfficeId == null ? "" : OfficeId.Trim())) + "##";
               tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid)) + "##";
               tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
             } catch(Exception ex) {
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// stringDecryption turns the input into an array, and the index i walks it in write order,
        /// so entry 0 is Amt and entry 6 is WorkStationId. Properties not in the string keep their
        /// current values.
        /// </summary>
        public void setObject( String tempString ) { 
           int arrSize=8;
           String[] dtoValue = new String[arrSize];
           DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
           try {
                int i=0;
                dtoValue = dtoEncryptDecrypt.stringDecryption(tempString, arrSize);
                // Convert.ToString and Convert.ToDecimal both use the current culture, so writer
                // and reader must share it; an empty entry throws FormatException.
                this.Amt = Convert.ToDecimal(dtoValue[i++]);
                this.CreateTs = StringUtil.ConvertToDateTime(dtoValue[i++]);
                this.CreateUserid = dtoValue[i++];
                this.Jur = dtoValue[i++];
                this.OfficeId = dtoValue[i++];
                this.Uid = Convert.ToInt32(dtoValue[i++]);
                this.WorkStationId = dtoValue[i++];
            } catch(Exception ex) {
                throw ex;
            }
        }
    }
}
