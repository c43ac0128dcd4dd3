/*
 * Holds one tab record and converts it to one encrypted text and back through
 * Util.DtoEncryptDecrypt. getString writes 17 fields in a fixed order, each encrypted and followed
 * by "##", sending nulls and DateTime.MinValue dates as empty. setObject hands the text and a
 * count of 17 to stringDecryption and assigns the returned pieces by position with a running
 * index. The two methods and the count must change together whenever a field is added or moved.
 */
using System;

namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// Marks the class for runtime serialization of its fields, a path separate from the getString
    /// and setObject text.
    /// </summary>
    [Serializable]
    public class CdTabDto
    {
        #region Variables

        String applicationType;
        DateTime createTs;
        String createUserid;
        int? functionId;
        DateTime lastUpdTs;
        String lastUpdUserid;
        String tabDesc;
        String tabDisabledF;
        DateTime tabEffDt;
        DateTime tabExpDt;
        int tabId;
        int tabLevel;
        String tabName;
        String tabNamef;
        int tabParent;
        int tabSeqNbr;
        String workstationId;
        String functionUrl;       

        #endregion Variables

        #region getters and setters

        public CdTabDto() { }

        /// <summary>
        /// Copies values through the source's properties into fields; a null argument throws
        /// NullReferenceException at the first read.
        /// </summary>
        public CdTabDto(CdTabDto cdTab)
        {
            this.applicationType = cdTab.ApplicationType;            
            this.createTs = cdTab.CreateTs;
            this.createUserid = cdTab.CreateUserid;
            this.functionId = cdTab.FunctionId;
            this.lastUpdTs = cdTab.LastUpdTs;
            this.lastUpdUserid = cdTab.LastUpdUserid;
            this.tabDesc = cdTab.TabDesc;
            this.tabDisabledF = cdTab.TabDisabledF;
            this.tabEffDt = cdTab.TabEffDt;
            this.tabExpDt = cdTab.TabExpDt;
            this.tabId = cdTab.TabId;
            this.tabLevel = cdTab.TabLevel;
            this.tabName = cdTab.TabName;
            this.tabNamef = cdTab.TabNamef;
            this.tabParent = cdTab.TabParent;
            this.tabSeqNbr = cdTab.TabSeqNbr;
            this.workstationId = cdTab.WorkstationId;
        }
        public String ApplicationType
        {
            get { return applicationType; }
            set { applicationType = value; }
        }        
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        public String CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
        public int? FunctionId
        {
            get { return functionId; }
            set { functionId = value; }
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        public String TabDesc
        {
            get { return tabDesc; }
            set { tabDesc = value; }
        }
        public String TabDisabledF
        {
            get { return tabDisabledF; }
            set { tabDisabledF = value; }
        }
        public DateTime TabEffDt
        {
            get { return tabEffDt; }
            set { tabEffDt = value; }
        }
        public DateTime TabExpDt
        {
            get { return tabExpDt; }
            set { tabExpDt = value; }
        }
        public int TabId
        {
            get { return tabId; }
            set { tabId = value; }
        }
        public int TabLevel
        {
            get { return tabLevel; }
            set { tabLevel = value; }
        }
        public String TabName
        {
            get { return tabName; }
            set { tabName = value; }
        }
        public String TabNamef
        {
            get { return tabNamef; }
            set { tabNamef = value; }
        }
        public int TabParent
        {
            get { return tabParent; }
            set { tabParent = value; }
        }
        public int TabSeqNbr
        {
            get { return tabSeqNbr; }
            set { tabSeqNbr = value; }
        }
        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public String FunctionUrl
        {
            get { return functionUrl; }
            set { functionUrl = value; }
        }
        #endregion getters and setters

        #region Methods

        /// <summary>
        /// Concatenates one encrypted piece per field. Strings are trimmed, null strings and
        /// MinValue dates are sent as empty, and the int fields are always written as digits, so a
        /// TabSeqNbr of 3 becomes "3". Exceptions are rethrown.
        /// </summary>
        public String getString()
        {
            String tempString = "";

            Util.DtoEncryptDecrypt dto = new Util.DtoEncryptDecrypt();            

            try
            {
                tempString = tempString + dto.stringEncryption(ApplicationType == null ? "" :ApplicationType.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString = tempString + dto.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                // A null FunctionId boxes to a null object, which Convert.ToString turns into
                // empty text; a value of 42 becomes "42".
                tempString = tempString + dto.stringEncryption(Convert.ToString(FunctionId)) + "##";
                tempString = tempString + dto.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + dto.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(TabDesc == null ? "" : TabDesc.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(TabDisabledF == null ? "" : TabDisabledF.Trim()) + "##";
                // TabEffDt and TabExpDt use the current culture's default date format unless they
                // are MinValue.
                tempString = tempString + dto.stringEncryption(TabEffDt == DateTime.MinValue ? "" : TabEffDt.ToString()) + "##";
                tempString = tempString + dto.stringEncryption(TabExpDt == DateTime.MinValue ? "" : TabExpDt.ToString()) + "##";
                tempString = tempString + dto.stringEncryption(Convert.ToString(TabId)) + "##";
                tempString = tempString + dto.stringEncryption(Convert.ToString(TabLevel)) + "##";
                tempString = tempString + dto.stringEncryption(TabName == null ? "" : TabName.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(TabNamef == null ? "" : TabNamef.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(Convert.ToString(TabParent)) + "##";
                tempString = tempString + dto.stringEncryption(Convert.ToString(TabSeqNbr)) + "##";
                tempString = tempString + dto.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return tempString;
        }

        /// <summary>
        /// Assigns the pieces strictly in getString's order. If a conversion throws, the earlier
        /// properties already hold new values, the later ones keep their old values, and the
        /// exception is rethrown.
        /// </summary>
        public void setObject(string tempString)
        {
            int splitCount = 17;
            String[] splitArray = new String[splitCount];

            Util.DtoEncryptDecrypt dto = new Util.DtoEncryptDecrypt();

            try
            {
                int i = 0;
                // The count of 17 must match the number of pieces getString writes.
                splitArray = dto.stringDecryption(tempString, splitCount);

                // No empty-to-null mapping is applied to the string pieces; only FunctionId gets
                // that treatment below.
                ApplicationType = splitArray[i++];                
                CreateTs = Util.StringUtil.ConvertToDateTime(splitArray[i++]);
                CreateUserid = splitArray[i++];
                // An empty value, which is what a null FunctionId was written as, is read back as
                // null, so a null FunctionId survives the round trip.
                string functionIdValue = splitArray[i++];
                FunctionId = string.IsNullOrEmpty(functionIdValue) ? (int?)null : Convert.ToInt32(functionIdValue);
                LastUpdTs = Util.StringUtil.ConvertToDateTime(splitArray[i++]);
                LastUpdUserid = splitArray[i++];
                TabDesc = splitArray[i++];
                TabDisabledF = splitArray[i++];
                TabEffDt = Util.StringUtil.ConvertToDateTime(splitArray[i++]);
                TabExpDt = Util.StringUtil.ConvertToDateTime(splitArray[i++]);
                // Convert.ToInt32 throws FormatException on empty text, so these four int pieces
                // must hold digits; getString always writes them, so a TabParent of 0 goes out as
                // "0".
                TabId = Convert.ToInt32(splitArray[i++]);
                TabLevel = Convert.ToInt32(splitArray[i++]);
                TabName = splitArray[i++];
                TabNamef = splitArray[i++];
                TabParent = Convert.ToInt32(splitArray[i++]);
                TabSeqNbr = Convert.ToInt32(splitArray[i++]);
                WorkstationId = splitArray[i++];
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion Methods
    }
}
