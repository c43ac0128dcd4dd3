/*
 * Holds a variable's id, name, description, type, display format and office, plus last-update
 * data, and converts them to and from one string. getString encodes eight fields in a fixed order
 * and puts "##" after each. setObject decodes eight tokens and assigns them by position, so the
 * order in both methods and lenToken must match. VarId and VarType are ints and LastUpdTs is a
 * DateTime; the other five are strings taken straight from their tokens.
 */
namespace GenUtil.Dto.OO {
    using System;
    
    
    public class McsPermitCondVarLookupDto {
        
        private string displayFormat;
        
        private System.DateTime lastUpdTs;
        
        private string lastUpdUserid;
        
        private string varDesc;
        
        private int varId;
        
        private string varName;
        
        private int varType;
        
        private string officeId;
        
        public McsPermitCondVarLookupDto() {
        }
        
        /// <summary>
        /// Copies all eight fields, and the strings share the same immutable instances. A null
        /// argument throws NullReferenceException on the first read.
        /// </summary>
        public McsPermitCondVarLookupDto(McsPermitCondVarLookupDto mcsPermitCondVarLookup) {
            this.displayFormat = mcsPermitCondVarLookup.DisplayFormat;
            this.lastUpdTs = mcsPermitCondVarLookup.LastUpdTs;
            this.lastUpdUserid = mcsPermitCondVarLookup.LastUpdUserid;
            this.varDesc = mcsPermitCondVarLookup.VarDesc;
            this.varId = mcsPermitCondVarLookup.VarId;
            this.varName = mcsPermitCondVarLookup.VarName;
            this.varType = mcsPermitCondVarLookup.VarType;
            this.officeId = mcsPermitCondVarLookup.OfficeId;
        }
        
        public string DisplayFormat {
            get {
                return this.displayFormat;
            }
            set {
                this.displayFormat = value;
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
        
        public string VarDesc {
            get {
                return this.varDesc;
            }
            set {
                this.varDesc = value;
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
        
        public string VarName {
            get {
                return this.varName;
            }
            set {
                this.varName = value;
            }
        }
        
        public int VarType {
            get {
                return this.varType;
            }
            set {
                this.varType = value;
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
        
        /// <summary>
        /// Every string field is trimmed and null is written as "", so VarName " Speed " is encoded
        /// as "Speed". Leading and trailing spaces don't survive a round trip, and null can't be
        /// told from "".
        /// </summary>
        public string getString() {
            string tempString = "";
            GenUtil.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
            try {
                tempString += dtoEncryptDecrypt.stringEncryption(DisplayFormat == null ? "" : DisplayFormat.Trim()) + "##";
                // DateTime.MinValue stands for an unset timestamp and is written as an empty value
                // instead of going through DateTimeToString.
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(VarDesc == null ? "" : VarDesc.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(VarId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(VarName == null ? "" : VarName.Trim()) + "##";
                // VarType is written as decimal text, so 2 is encoded as "2", and setObject reads
                // it back with Convert.ToInt32.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(VarType)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
            }
            catch (System.Exception ex) {
                throw ex;
            }
            return tempString;
        }
        
        /// <summary>
        /// Assigns tokens 0 to 7 in getString's order. If a conversion throws, the earlier fields
        /// are already overwritten and the later ones keep their previous values.
        /// </summary>
        public void setObject(string tempString) {
            int lenToken = 8;
            string[] setValue = new string[lenToken];
            GenUtil.Util.DtoEncryptDecrypt decryptTemp = new GenUtil.Util.DtoEncryptDecrypt();
            try {
                int i = 0;
                setValue = decryptTemp.stringDecryption(tempString, lenToken);
                DisplayFormat = setValue[i++];
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(setValue[i++]);
                LastUpdUserid = setValue[i++];
                VarDesc = setValue[i++];
                // Convert.ToInt32 throws FormatException on an empty or non-numeric token, so
                // VarId and VarType must have been written as numbers.
                VarId = Convert.ToInt32(setValue[i++]);
                VarName = setValue[i++];
                VarType = Convert.ToInt32(setValue[i++]);
                OfficeId = setValue[i++];
            }
            catch (Exception ex) {
                throw ex;
            }
        }
    }
}
