/*
 * Holds a document's id, name and description, an IsMandatory string, BaseJur, office and permit
 * code and sequence, plus six IsMandatoryFor booleans and four auto-properties, and converts part
 * of this to and from one string. getString encodes ten fields in a fixed order and puts "##"
 * after each. setObject decodes ten tokens and assigns them by position, so the order in both
 * methods and lenToken must stay in step. The six booleans and FormCode, PrintableF, AcceptableF
 * and GenerateF are left out of the copy constructor, getString and setObject.
 */
namespace GenUtil.Dto.OO {
    using System;
    
    
    public class McsPermitDefDocDto {
        
        private string baseJur;
        
        private string docDesc;
        
        private int docId;
        
        private string docName;
        
        private string isMandatory;
        
        private System.DateTime lastUpdTs;
        
        private string lastUpdUserid;
        
        private string officeId;
        
        private string permitCd;
        
        private int permitSeqNbr;
        
        /// <summary>
        /// These six bools default to false and can only be reached through their properties.
        /// Neither getString nor setObject carries them.
        /// </summary>
        private bool isMandatoryForNew;

        private bool isMandatoryForRenewal;

        private bool isMandatoryForReplacement;

        private bool isMandatoryForAmendment;

        private bool isMandatoryForHold;

        private bool isMandatoryForCancellation;

        public McsPermitDefDocDto() {
        }
        
        /// <summary>
        /// Copies only the ten fields that getString encodes. In the copy the six booleans start
        /// false, and FormCode, PrintableF, AcceptableF and GenerateF start null. A null argument
        /// throws NullReferenceException.
        /// </summary>
        public McsPermitDefDocDto(McsPermitDefDocDto mcsPermitDefDoc) {
            this.baseJur = mcsPermitDefDoc.BaseJur;
            this.docDesc = mcsPermitDefDoc.DocDesc;
            this.docId = mcsPermitDefDoc.DocId;
            this.docName = mcsPermitDefDoc.DocName;
            this.isMandatory = mcsPermitDefDoc.IsMandatory;
            this.lastUpdTs = mcsPermitDefDoc.LastUpdTs;
            this.lastUpdUserid = mcsPermitDefDoc.LastUpdUserid;
            this.officeId = mcsPermitDefDoc.OfficeId;
            this.permitCd = mcsPermitDefDoc.PermitCd;
            this.permitSeqNbr = mcsPermitDefDoc.PermitSeqNbr;
        }

        public string BaseJur {
            get {
                return this.baseJur;
            }
            set {
                this.baseJur = value;
            }
        }
        
        public string DocDesc {
            get {
                return this.docDesc;
            }
            set {
                this.docDesc = value;
            }
        }
        
        public int DocId {
            get {
                return this.docId;
            }
            set {
                this.docId = value;
            }
        }
        
        public string DocName {
            get {
                return this.docName;
            }
            set {
                this.docName = value;
            }
        }
        
        public string IsMandatory {
            get {
                return this.isMandatory;
            }
            set {
                this.isMandatory = value;
            }
        }
        
        public System.DateTime LastUpdTs {
            get {
                return this.lastUpdTs;
            }
            set {
                this.lastUpdTs = value;
            }
        }
        
        public string LastUpdUserid {
            get {
                return this.lastUpdUserid;
            }
            set {
                this.lastUpdUserid = value;
            }
        }
        
        public string OfficeId {
            get {
                return this.officeId;
            }
            set {
                this.officeId = value;
            }
        }
        
        public string PermitCd {
            get {
                return this.permitCd;
            }
            set {
                this.permitCd = value;
            }
        }
        
        public int PermitSeqNbr {
            get {
                return this.permitSeqNbr;
            }
            set {
                this.permitSeqNbr = value;
            }
        }

        public bool IsMandatoryForNew { get => isMandatoryForNew; set => isMandatoryForNew = value; }

        public bool IsMandatoryForRenewal { get => isMandatoryForRenewal; set => isMandatoryForRenewal = value; }

        public bool IsMandatoryForReplacement { get => isMandatoryForReplacement; set => isMandatoryForReplacement = value; }

        public bool IsMandatoryForAmendment { get => isMandatoryForAmendment; set => isMandatoryForAmendment = value; }

        public bool IsMandatoryForHold { get => isMandatoryForHold; set => isMandatoryForHold = value; }

        public bool IsMandatoryForCancellation { get => isMandatoryForCancellation; set => isMandatoryForCancellation = value; }

        /// <summary>
        /// Strings are trimmed and null is written as "", so DocName " Form A " is encoded as "Form
        /// A", and null can't be told apart from "". IsMandatory is a string, so it follows the
        /// same trim and null rule.
        /// </summary>
        public string getString() {
            string tempString = "";
            GenUtil.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
            try {
                tempString += dtoEncryptDecrypt.stringEncryption(BaseJur == null ? "" : BaseJur.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(DocDesc == null ? "" : DocDesc.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(DocId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(DocName == null ? "" : DocName.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(IsMandatory == null ? "" : IsMandatory.Trim()) + "##";
                // DateTime.MinValue, the value of an unset timestamp, is written as empty instead
                // of going through DateTimeToString.
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(PermitCd == null ? "" : PermitCd.Trim()) + "##";
                // Ints are written as decimal text, so PermitSeqNbr 12 is encoded as "12", and
                // setObject reads it back with Convert.ToInt32.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(PermitSeqNbr)) + "##";
            }
            catch (System.Exception ex) {
                throw ex;
            }
            return tempString;
        }
        
        /// <summary>
        /// Reads the ten tokens in getString's order. Properties outside the string keep whatever
        /// value they held before the call. After a throw, the earlier fields are updated and the
        /// later ones are not.
        /// </summary>
        public void setObject(string tempString) {
            int lenToken = 10;
            string[] setValue = new string[lenToken];
            GenUtil.Util.DtoEncryptDecrypt decryptTemp = new GenUtil.Util.DtoEncryptDecrypt();
            try {
                int i = 0;
                setValue = decryptTemp.stringDecryption(tempString, lenToken);
                BaseJur = setValue[i++];
                DocDesc = setValue[i++];
                // Convert.ToInt32 throws FormatException on an empty or non-numeric token, so
                // DocId and PermitSeqNbr must have been written as numbers.
                DocId = Convert.ToInt32(setValue[i++]);
                DocName = setValue[i++];
                IsMandatory = setValue[i++];
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(setValue[i++]);
                LastUpdUserid = setValue[i++];
                OfficeId = setValue[i++];
                PermitCd = setValue[i++];
                PermitSeqNbr = Convert.ToInt32(setValue[i++]);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// FormCode and the three auto-properties after it keep their values through setObject,
        /// because it never assigns them. They also start null in a copy.
        /// </summary>
        public string FormCode { get; set; }

        public string PrintableF { get; set; }

        public string AcceptableF { get; set; }

        public string GenerateF { get; set; }
}
}
