/*
 * Holds an edit's id, version, type and status, permit code and sequence, ruleset id and version,
 * two messages, office, screen id and two dynamic-code strings, and converts most of them to and
 * from one string. getString appends encoded fields in a fixed order and puts "##" after each.
 * setObject asks stringDecryption for lenToken tokens and assigns them by position in that same
 * order, so any change to one method's order must be made in the other. DynamicCode and
 * DynamicCodeParams are in neither method.
 */
namespace GenUtil.Dto.OO {
    using System;
    
    
    public class McsPermitEditsDto {
        
        private int editId;
        
        private string editStatus;
        
        private string editType;
        
        private int editVersion;
        
        private System.DateTime lastUpdTs;
        
        private string lastUpdUserid;
        
        private string permitCd;
        
        private int permitSeqNbr;
        
        /// <summary>
        /// RulesetId and RulesetVersion are plain ints here, so an unset ruleset is 0 and is
        /// written as "0", not as an empty token.
        /// </summary>
        private int rulesetId;
        
        private int rulesetVersion;
        
        private string messageE;
        
        private string messageF;
        
        private string officeId;
        
        private int screenId;

        /// <summary>
        /// Carried only through their properties. Neither getString nor setObject includes them.
        /// </summary>
        private string _dynamicCode;
        private string _dynamicCodeParams;
        public McsPermitEditsDto() {
        }
        
        /// <summary>
        /// DynamicCode and DynamicCodeParams are not copied, so the copy starts with nulls for them.
        /// </summary>
        public McsPermitEditsDto(McsPermitEditsDto mcsPermitEdits) {
            this.editId = mcsPermitEdits.EditId;
            this.editStatus = mcsPermitEdits.EditStatus;
            this.editType = mcsPermitEdits.EditType;
            this.editVersion = mcsPermitEdits.EditVersion;
            this.lastUpdTs = mcsPermitEdits.LastUpdTs;
            this.lastUpdUserid = mcsPermitEdits.LastUpdUserid;
            this.permitCd = mcsPermitEdits.PermitCd;
            this.permitSeqNbr = mcsPermitEdits.PermitSeqNbr;
            this.rulesetId = mcsPermitEdits.RulesetId;
            this.rulesetVersion = mcsPermitEdits.RulesetVersion;
            // MessageE and MessageF go through their properties, whose setters only store the
            // value, so this matches assigning the fields. A null argument throws
            // NullReferenceException.
            this.MessageE = mcsPermitEdits.MessageE;
            this.MessageF = mcsPermitEdits.MessageF;
            this.officeId = mcsPermitEdits.OfficeId;
            this.screenId = mcsPermitEdits.ScreenId;
        }
        
        public int EditId {
            get {
                return this.editId;
            }
            set {
                this.editId = value;
            }
        }
        
        public string EditStatus {
            get {
                return this.editStatus;
            }
            set {
                this.editStatus = value;
            }
        }
        
        public string EditType {
            get {
                return this.editType;
            }
            set {
                this.editType = value;
            }
        }
        
        public int EditVersion {
            get {
                return this.editVersion;
            }
            set {
                this.editVersion = value;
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
        
        public int RulesetId {
            get {
                return this.rulesetId;
            }
            set {
                this.rulesetId = value;
            }
        }
        
        public int RulesetVersion {
            get {
                return this.rulesetVersion;
            }
            set {
                this.rulesetVersion = value;
            }
        }
        
        public string MessageE {
            get {
                return this.messageE;
            }
            set {
                this.messageE = value;
            }
        }
        
        public string MessageF {
            get {
                return this.messageF;
            }
            set {
                this.messageF = value;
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

        public int ScreenId
        {
            get
            {
                return this.screenId;
            }
            set
            {
                this.screenId = value;
            }
        }
        public string DynamicCode
        {
            get
            {
                return this._dynamicCode;
            }
            set
            {
                _dynamicCode = value;
            }
        }
        public string DynamicCodeParams
        {
            get
            {
                return this._dynamicCodeParams;
            }
            set
            {
                _dynamicCodeParams = value;
            }
        }
        /// <summary>
        /// Most strings are trimmed and null becomes "". MessageE, MessageF and OfficeId are passed
        /// to stringEncryption as they are, without Trim, so their leading and trailing spaces are
        /// kept. The order here is the order setObject reads back.
        /// </summary>
        public string getString() {
            string tempString = "";
            GenUtil.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
            try {
                // Ints are written with Convert.ToString, so EditId 15 is encoded as "15".
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(EditId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(EditStatus == null ? "" : EditStatus.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(EditType == null ? "" : EditType.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(EditVersion)) + "##";
                // An unset timestamp (DateTime.MinValue) is written as empty instead of being
                // formatted by DateTimeToString.
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(PermitCd == null ? "" : PermitCd.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(PermitSeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RulesetId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RulesetVersion)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(MessageE) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(MessageF) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(OfficeId) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(ScreenId)) + "##";
            }
            catch (System.Exception ex) {
                throw ex;
            }
            return tempString;
        }
        
        /// <summary>
        /// Assigns the decoded tokens in getString's order, and i moves one step per field. After a
        /// conversion throws, the earlier fields already hold new values and the later ones keep
        /// their old ones.
        /// </summary>
        public void setObject(string tempString) {
            int lenToken = 13;
            string[] setValue = new string[lenToken];
            GenUtil.Util.DtoEncryptDecrypt decryptTemp = new GenUtil.Util.DtoEncryptDecrypt();
            try {
                int i = 0;
                setValue = decryptTemp.stringDecryption(tempString, lenToken);
                EditId = Convert.ToInt32(setValue[i++]);
                EditStatus = setValue[i++];
                EditType = setValue[i++];
                EditVersion = Convert.ToInt32(setValue[i++]);
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(setValue[i++]);
                LastUpdUserid = setValue[i++];
                PermitCd = setValue[i++];
                PermitSeqNbr = Convert.ToInt32(setValue[i++]);
                // These ruleset fields are not nullable, so an empty token has no null to fall
                // back to, and Convert.ToInt32 throws FormatException on it.
                RulesetId = Convert.ToInt32(setValue[i++]);
                RulesetVersion = Convert.ToInt32(setValue[i++]);
                MessageE = setValue[i++];
                MessageF = setValue[i++];
                // Sets the officeId field directly rather than the OfficeId property. The setter
                // only stores the value, so the effect is the same.
                officeId = setValue[i++];
            }
            catch (Exception ex) {
                throw ex;
            }
        }
    }
}
