/*
 * Holds five document code values, with properties and get/set pairs over the same fields, a copy
 * constructor and a "##"-delimited encrypted string form. getString and setObject share a fixed
 * order of five fields. Date formatting and parsing are handed to StringUtil.DateTimeToString and
 * StringUtil.ConvertToDateTime rather than done here.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// This class is value object that encapsulates the document code columns
    /// </summary>
    public class CdDocumentsDto
    {
        #region Private members
        private string baseJur;
        private string docCd;
        private string docDesc;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        #endregion Private members

        #region Constructors
        public CdDocumentsDto() { }
        /// <summary>
        /// Copies all five fields through the source's get methods; a null source throws
        /// NullReferenceException.
        /// </summary>
        public CdDocumentsDto(CdDocumentsDto cdDocuments)
        {
            this.baseJur = cdDocuments.getBaseJur();
            this.docCd = cdDocuments.getDocCd();
            this.docDesc = cdDocuments.getDocDesc();
            this.lastUpdTs = cdDocuments.getLastUpdTs();
            this.lastUpdUserid = cdDocuments.getLastUpdUserid();
        }
        #endregion Constructors

        #region Public properties
        public string BaseJur
        {
            set { baseJur = value; }
            get { return this.baseJur; }
        }
        public string getBaseJur() { return this.baseJur; }
        public void setBaseJur(string value) { baseJur = value; }

        public string DocCd
        {
            set { docCd = value; }
            get { return this.docCd; }
        }
        public string getDocCd() { return this.docCd; }
        public void setDocCd(string value) { docCd = value; }

        public string DocDesc
        {
            set { docDesc = value; }
            get { return this.docDesc; }
        }
        public string getDocDesc() { return this.docDesc; }
        public void setDocDesc(string value) { docDesc = value; }

        public DateTime LastUpdTs
        {
            set { lastUpdTs = value; }
            get { return this.lastUpdTs; }
        }
        public DateTime getLastUpdTs() { return this.lastUpdTs; }
        public void setLastUpdTs(DateTime value) { lastUpdTs = value; }

        public string LastUpdUserid
        {
            set { lastUpdUserid = value; }
            get { return this.lastUpdUserid; }
        }
        public string getLastUpdUserid() { return this.lastUpdUserid; }
        public void setLastUpdUserid(string value) { lastUpdUserid = value; }
        #endregion Public properties

        #region Encode/Decode
        /// <summary>
        /// Returns string encapsulated by the object
        /// </summary>
        /// <returns>String</returns>
        public string getString()
        {
            string tempString = "";
            GenUtil.Util.DtoEncryptDecrypt dtoEnDc = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // A null string becomes an empty field and any other string is trimmed. setObject
                // stores empty fields as empty strings, not null.
                tempString += dtoEnDc.stringEncryption(getBaseJur() == null ? "" : getBaseJur().Trim()) + "##";
                tempString += dtoEnDc.stringEncryption(getDocCd() == null ? "" : getDocCd().Trim()) + "##";
                tempString += dtoEnDc.stringEncryption(getDocDesc() == null ? "" : getDocDesc().Trim()) + "##";
                // MinValue is written as an empty field, and other timestamps go through
                // StringUtil.DateTimeToString. setObject passes the element, empty or not,
                // straight to StringUtil.ConvertToDateTime, so those two StringUtil methods must
                // agree on the text format.
                tempString += dtoEnDc.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                tempString += dtoEnDc.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
            }
            catch (Exception exe) { throw exe; }
            return tempString;
        }
        /// <summary>
        /// To set the object by spliting delimiter
        /// </summary>
        public void setObject(string tempString)
        {
            // Must match the five fields getString appends. The array allocated on the next line
            // is replaced by the decryption result.
            int count = 5;
            string[] stringArray = new string[count];
            GenUtil.Util.DtoEncryptDecrypt dtoEnDc = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;
                stringArray = dtoEnDc.stringDecryption(tempString, count);

                // i advances once per field in the order getString wrote them. Strings are stored
                // as decoded, so an empty field becomes an empty string.
                setBaseJur(stringArray[i++]);
                setDocCd(stringArray[i++]);
                setDocDesc(stringArray[i++]);
                setLastUpdTs(GenUtil.Util.StringUtil.ConvertToDateTime(stringArray[i++]));
                setLastUpdUserid(stringArray[i++]);
            }
            catch (Exception exe) { throw exe; }
        }
        #endregion Encode/Decode
    }
}
