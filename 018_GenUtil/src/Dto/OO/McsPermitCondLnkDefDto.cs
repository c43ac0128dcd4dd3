/*
 * Holds permit code and sequence, condition id and version, an optional ruleset id and version,
 * flags, office, order and last-update data, and turns them to and from a single string. getString
 * runs twelve fields in a fixed order through DtoEncryptDecrypt.stringEncryption and puts "##"
 * after each one. setObject passes the whole string and the count 12 to stringDecryption and
 * assigns the returned tokens back by position. Both methods and lenToken must therefore keep the
 * same order and count. CondLogic and CondLogicParams take no part in either method or in the copy
 * constructor.
 */
namespace GenUtil.Dto.OO {
    using System;
    
    
    public class McsPermitCondLnkDefDto {
        
        private string alwaysInc;
        
        private int condId;
        
        private int condVersion;
        
        private System.DateTime lastUpdTs;
        
        private string lastUpdUserid;
        
        private string permitCd;
        
        private int permitSeqNbr;
        
        /// <summary>
        /// Nullable so a missing ruleset can be held. getString writes null as an empty token,
        /// because Convert.ToString on a boxed null returns "".
        /// </summary>
        private Nullable<int> rulesetId;
        
        private Nullable<int> rulesetVersion;

        private string status;
        
        private string officeId;
        private int orderNo;
        /// <summary>
        /// condLogic and condLogicParams can only be reached through their properties. The copy
        /// constructor, getString and setObject all leave them out.
        /// </summary>
        private string condLogic;
        private string condLogicParams;
        
        public McsPermitCondLnkDefDto() {
        }
        
        /// <summary>
        /// Copies field by field, and the string fields share the same immutable instances.
        /// CondLogic and CondLogicParams are not copied, so the copy starts with null for them. A
        /// null argument throws NullReferenceException on the first read.
        /// </summary>
        public McsPermitCondLnkDefDto(McsPermitCondLnkDefDto mcsPermitCondLnkDef) {
            this.alwaysInc = mcsPermitCondLnkDef.AlwaysInc;
            this.condId = mcsPermitCondLnkDef.CondId;
            this.condVersion = mcsPermitCondLnkDef.CondVersion;
            this.lastUpdTs = mcsPermitCondLnkDef.LastUpdTs;
            this.lastUpdUserid = mcsPermitCondLnkDef.LastUpdUserid;
            this.permitCd = mcsPermitCondLnkDef.PermitCd;
            this.permitSeqNbr = mcsPermitCondLnkDef.PermitSeqNbr;
            this.rulesetId = mcsPermitCondLnkDef.RulesetId;
            this.rulesetVersion = mcsPermitCondLnkDef.RulesetVersion;
            this.status = mcsPermitCondLnkDef.Status;
            this.officeId = mcsPermitCondLnkDef.OfficeId;
            // Goes through the OrderNo property instead of the field. The setter only stores the
            // value, so the effect is the same.
            this.OrderNo = mcsPermitCondLnkDef.OrderNo;
        }

        public string AlwaysInc {
            get {
                return this.alwaysInc;
            }
            set {
                this.alwaysInc = value;
            }
        }
        
        public int CondId {
            get {
                return this.condId;
            }
            set {
                this.condId = value;
            }
        }
        
        public int CondVersion {
            get {
                return this.condVersion;
            }
            set {
                this.condVersion = value;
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
        
        public Nullable<int> RulesetId {
            get {
                return this.rulesetId;
            }
            set {
                this.rulesetId = value;
            }
        }
        
        public Nullable<int> RulesetVersion {
            get {
                return this.rulesetVersion;
            }
            set {
                this.rulesetVersion = value;
            }
        }
        
        public string Status {
            get {
                return this.status;
            }
            set {
                this.status = value;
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

        public int OrderNo {
            get {
                return this.orderNo;
            }
            set {
                this.orderNo = value;
            }
        }

        public string CondLogic { get => condLogic; set => condLogic = value; }

        public string CondLogicParams { get => condLogicParams; set => condLogicParams = value; }

        /// <summary>
        /// Appends, for each field in a fixed order, the stringEncryption of its text form followed
        /// by "##", so twelve fields give twelve markers, the last at the very end. Strings are
        /// trimmed and null becomes "", so null and "" are written alike: PermitCd " AB " is
        /// encoded as "AB". Ints use Convert.ToString, so CondId 42 is encoded as "42".
        /// </summary>
        public string getString() {
            string tempString = "";
            GenUtil.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
            try {
                tempString += dtoEncryptDecrypt.stringEncryption(AlwaysInc == null ? "" : AlwaysInc.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(CondId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(CondVersion)) + "##";
                // DateTime.MinValue, the default of an unset DateTime, is written as an empty
                // value instead of being formatted by DateTimeToString.
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(PermitCd == null ? "" : PermitCd.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(PermitSeqNbr)) + "##";
                // For example, RulesetId 7 is encoded as "7", and a null RulesetId is encoded as
                // "".
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RulesetId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RulesetVersion)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Status == null ? "" : Status.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(officeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(OrderNo.ToString()) + "##";
            }
            catch (System.Exception ex) {
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Reads the twelve values back in the order getString wrote them, and i advances once per
        /// field. Adding or moving a field needs the same change in getString and in lenToken.
        /// Fields are set one after another, so if a conversion throws, the earlier fields already
        /// hold new values and the later ones keep their old ones.
        /// </summary>
        public void setObject(string tempString) {
            int lenToken = 12;
            string[] setValue = new string[lenToken];
            GenUtil.Util.DtoEncryptDecrypt decryptTemp = new GenUtil.Util.DtoEncryptDecrypt();
            try {
                int i = 0;
                setValue = decryptTemp.stringDecryption(tempString, lenToken);
                AlwaysInc = setValue[i++];
                // Convert.ToInt32 throws FormatException on an empty or non-numeric token, so
                // every int field must have been written as a number.
                CondId = Convert.ToInt32(setValue[i++]);
                CondVersion = Convert.ToInt32(setValue[i++]);
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(setValue[i++]);
                LastUpdUserid = setValue[i++];
                PermitCd = setValue[i++];
                PermitSeqNbr = Convert.ToInt32(setValue[i++]);
                // A null ruleset id was written as an empty token, so an empty token reads back
                // as null.
                RulesetId = string.IsNullOrEmpty(setValue[i]) ? (Nullable<int>)null : Convert.ToInt32(setValue[i]); i++;
                // Uses the same empty-token rule as RulesetId but checks its own token, so an id
                // can come back without a version or a version without an id.
                RulesetVersion = string.IsNullOrEmpty(setValue[i]) ? (Nullable<int>)null : Convert.ToInt32(setValue[i]); i++;
                Status = setValue[i++];
                OfficeId = setValue[i++];
                // Convert.ToInt32 reads back the full int range of order numbers written by
                // getString.
                OrderNo = Convert.ToInt32(setValue[i++]);
            }
            catch (Exception ex) {
                throw ex;
            }
        }
    }
}
