/*
 * Carries one permit condition: an id and version, two text fields (EnText, FrText), notes,
 * status, category fields, two flags that start as "N", and audit columns. The copy constructor
 * copies all 15 values from another instance. getString encrypts each value through
 * DtoEncryptDecrypt and ends it with "##"; setObject decrypts such a string and assigns the values
 * back in the same fixed order. That order and the count of 15 must stay the same in both methods.
 */
namespace Utility.Standard.Dto.OO {
    using System;

    [Serializable]
    public class McsPermitConditionsDto {
        private int condId;
        private int condVersion;
        private string enText;
        private string frText;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string manualEdit;
        private string notes;
        private string status;
        private string officeId;
        private string category;
        private string prismCondID;
        private string condcategory;
        /// <summary>
        /// Starts as "N", so a new object writes "N" for this flag in getString. Any other property
        /// left unset writes an empty field.
        /// </summary>
        private string VariableF = "N";
        /// <summary>
        /// Backs ReferenceConditioFlag and also starts as "N".
        /// </summary>
        private string ReferCondF = "N";
        
        /// <summary>
        /// Leaves the ints at 0, LastUpdTs at DateTime.MinValue and the strings null, apart from
        /// the two flags, which stay "N".
        /// </summary>
        public McsPermitConditionsDto() {
        }

        /// <summary>
        /// The first ten values go straight into backing fields and the last five through property
        /// setters. Because each setter only assigns, both ways give the same copy. A null argument
        /// throws NullReferenceException.
        /// </summary>
        public McsPermitConditionsDto(McsPermitConditionsDto mcsPermitConditions) {
            this.condId = mcsPermitConditions.CondId;
            this.condVersion = mcsPermitConditions.CondVersion;
            this.enText = mcsPermitConditions.EnText;
            this.frText = mcsPermitConditions.FrText;
            this.lastUpdTs = mcsPermitConditions.LastUpdTs;
            this.lastUpdUserid = mcsPermitConditions.LastUpdUserid;
            this.manualEdit = mcsPermitConditions.ManualEdit;
            this.notes = mcsPermitConditions.Notes;
            this.status = mcsPermitConditions.Status;
            this.officeId = mcsPermitConditions.OfficeId;
            this.Category = mcsPermitConditions.Category;
            this.VariableFlag = mcsPermitConditions.VariableFlag;
            this.ReferenceConditioFlag = mcsPermitConditions.ReferenceConditioFlag;
            this.PrismCondID = mcsPermitConditions.PrismCondID;
            this.CondCategory = mcsPermitConditions.CondCategory;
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

        public string EnText {
            get {
                return this.enText;
            }
            set {
                this.enText = value;
            }
        }

        public string FrText {
            get {
                return this.frText;
            }
            set {
                this.frText = value;
            }
        }

        public DateTime LastUpdTs {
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

        public string ManualEdit {
            get {
                return this.manualEdit;
            }
            set {
                this.manualEdit = value;
            }
        }

        public string Notes {
            get {
                return this.notes;
            }
            set {
                this.notes = value;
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

        public string Category {
            get {
                return this.category;
            }
            set {
                this.category = value;
            }
        }

        /// <summary>
        /// Accepts any string, null included. getString writes a null flag as an empty field.
        /// </summary>
        public string VariableFlag {
            get {
                return VariableF;
            }
            set {
                VariableF = value;
            }
        }

        public string ReferenceConditioFlag
        {
            get
            {
                return ReferCondF;
            }
            set
            {
                ReferCondF = value;
            }
        }

        public string PrismCondID
        {
            get
            {
                return prismCondID;
            }
            set
            {
                prismCondID = value;
            }
        }
        public string CondCategory
        {
            get
            {
                return condcategory;
            }
            set
            {
                condcategory = value;
            }
        }

        /// <summary>
        /// Writes 15 values, each encrypted and followed by "##", so the result ends with "##".
        /// Each string is trimmed and a null one becomes "", so nulls and blanks read alike in the
        /// result.
        /// </summary>
        public string getString() {
            string tempString = "";
            Utility.Standard.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            try {
                // The two ints come first and need no null check. CondId 12 is written as
                // stringEncryption("12") + "##".
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(CondId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(CondVersion)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(EnText == null ? "" : EnText.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(FrText == null ? "" : FrText.Trim()) + "##";
                // DateTime.MinValue, the default, is written as "". Other dates go through
                // StringUtil.DateTimeToString, which pairs with ConvertToDateTime in setObject.
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(ManualEdit == null ? "" : ManualEdit.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Notes == null ? "" : Notes.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Status == null ? "" : Status.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Category == null ? "" : Category.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(VariableFlag == null ? "" : VariableFlag.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(ReferenceConditioFlag == null ? "" : ReferenceConditioFlag.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(PrismCondID == null ? "" : PrismCondID.Trim()) + "##";
                // CondCategory is the 15th and last value, matching lenToken in setObject.
                tempString += dtoEncryptDecrypt.stringEncryption(CondCategory == null ? "" : CondCategory.Trim()) + "##";
            }
            catch (Exception ex) {
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Rebuilds the object from getString's output. Values are assigned one by one, so a
        /// failure part-way leaves the earlier properties already changed.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the number of values getString writes (15). It is passed to
            // stringDecryption with the string.
            int lenToken = 15;
            string[] setValue = new string[lenToken];
            Utility.Standard.Util.DtoEncryptDecrypt decryptTemp = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;
                setValue = decryptTemp.stringDecryption(tempString, lenToken);
                // Convert.ToInt32 throws FormatException for empty or non-numeric text. That
                // happens before any property is set, so a bad id leaves the object unchanged.
                CondId = Convert.ToInt32(setValue[i++]);
                CondVersion = Convert.ToInt32(setValue[i++]);
                EnText = setValue[i++];
                FrText = setValue[i++];
                // The date is read with StringUtil.ConvertToDateTime, the counterpart of
                // DateTimeToString in getString.
                LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(setValue[i++]);
                // From here the strings are assigned as decoded, with no trimming or null
                // handling.
                LastUpdUserid = setValue[i++];
                ManualEdit = setValue[i++];
                Notes = setValue[i++];
                Status = setValue[i++];
                OfficeId = setValue[i++];
                Category = setValue[i++];
                // The flags take the decoded field, which replaces the "N" they started with.
                VariableFlag = setValue[i++];
                ReferenceConditioFlag = setValue[i++];
                PrismCondID = setValue[i++];
                CondCategory = setValue[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
