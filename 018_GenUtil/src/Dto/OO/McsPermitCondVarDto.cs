/*
 * Holds a condition id and version, a variable id and sequence, and last-update data, and converts
 * them to and from one string. getString encodes six fields in a fixed order and puts "##" after
 * each. setObject asks stringDecryption for six tokens and assigns them back by the same
 * positions, so both methods and lenToken must change together.
 */
namespace GenUtil.Dto.OO {
    using System;
    
    
    public class McsPermitCondVarDto {
        
        private int condId;
        
        private int condVersion;
        
        private System.DateTime lastUpdTs;
        
        private string lastUpdUserid;
        
        private int varId;
        
        private int varSeq;
        
        public McsPermitCondVarDto() {
        }
        
        /// <summary>
        /// Copies all six fields, so the copy gives the same getString output as the source. A null
        /// argument throws NullReferenceException.
        /// </summary>
        public McsPermitCondVarDto(McsPermitCondVarDto mcsPermitCondVar) {
            this.condId = mcsPermitCondVar.CondId;
            this.condVersion = mcsPermitCondVar.CondVersion;
            this.lastUpdTs = mcsPermitCondVar.LastUpdTs;
            this.lastUpdUserid = mcsPermitCondVar.LastUpdUserid;
            this.varId = mcsPermitCondVar.VarId;
            this.varSeq = mcsPermitCondVar.VarSeq;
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
        
        public int VarId {
            get {
                return this.varId;
            }
            set {
                this.varId = value;
            }
        }
        
        public int VarSeq {
            get {
                return this.varSeq;
            }
            set {
                this.varSeq = value;
            }
        }
        
        /// <summary>
        /// Ints are written with Convert.ToString, so VarSeq 3 is encoded as "3". The user id is
        /// trimmed and null becomes "", so a null user id and a blank one are written alike.
        /// </summary>
        public string getString() {
            string tempString = "";
            GenUtil.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
            try {
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(CondId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(CondVersion)) + "##";
                // An unset timestamp (DateTime.MinValue) is written as empty rather than formatted
                // by DateTimeToString.
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(VarId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(VarSeq)) + "##";
            }
            catch (System.Exception ex) {
                throw ex;
            }
            return tempString;
        }
        
        /// <summary>
        /// Assigns the six tokens in getString's order. A failed conversion leaves the earlier
        /// fields updated and the later ones unchanged.
        /// </summary>
        public void setObject(string tempString) {
            int lenToken = 6;
            string[] setValue = new string[lenToken];
            GenUtil.Util.DtoEncryptDecrypt decryptTemp = new GenUtil.Util.DtoEncryptDecrypt();
            try {
                int i = 0;
                setValue = decryptTemp.stringDecryption(tempString, lenToken);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric token, so none
                // of the four int fields can be read back from an empty token.
                CondId = Convert.ToInt32(setValue[i++]);
                CondVersion = Convert.ToInt32(setValue[i++]);
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(setValue[i++]);
                LastUpdUserid = setValue[i++];
                VarId = Convert.ToInt32(setValue[i++]);
                VarSeq = Convert.ToInt32(setValue[i++]);
            }
            catch (Exception ex) {
                throw ex;
            }
        }
    }
}
