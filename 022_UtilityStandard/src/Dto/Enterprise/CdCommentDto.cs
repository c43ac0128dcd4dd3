/*
 * Holds one comment code record of twelve values, reachable both through properties and through
 * get and set methods that use the same backing fields. A copy constructor duplicates another
 * instance through the get methods. getString writes the fields in a fixed order, trimming
 * strings, writing null and DateTime.MinValue as empty text, and encrypting each piece with
 * DtoEncryptDecrypt before closing it with "##". setObject decrypts with a count of 12 and reads
 * the pieces back by position in the same order. A field change must be made in the copy
 * constructor, getString, setObject and the count together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise {
    public class CdCommentDto {
        private string applicationType = null;
        private string cdDesc = null;
        /// <summary>
        /// Date fields have no initializer, so they start at DateTime.MinValue. getString writes
        /// that value as empty text, and setObject restores it from empty text.
        /// </summary>
        private DateTime cdEffDt;
        private DateTime cdExpDt;
        private string commentType = null;
        private DateTime createTs;
        private string createUserid = null;
        private string delAllowed = null;
        private string histF = null;
        private DateTime lastUpdTs;
        private string lastUpdUserid = null;
        private string workstationId = null;

        public CdCommentDto() { }

        /// <summary>
        /// Reads every value through the source's get methods. A null source throws
        /// NullReferenceException on the first call.
        /// </summary>
        public CdCommentDto(CdCommentDto cdComment) {
            applicationType = cdComment.getApplicationType();
            cdDesc = cdComment.getCdDesc();
            cdEffDt = cdComment.getCdEffDt();
            cdExpDt = cdComment.getCdExpDt();
            commentType = cdComment.getCommentType();
            createTs = cdComment.getCreateTs();
            createUserid = cdComment.getCreateUserid();
            delAllowed = cdComment.getDelAllowed();
            histF = cdComment.getHistF();
            lastUpdTs = cdComment.getLastUpdTs();
            lastUpdUserid = cdComment.getLastUpdUserid();
            workstationId = cdComment.getWorkstationId();
        }

        /// <summary>
        /// This property and the getApplicationType/setApplicationType pair share one field, so a
        /// write through either is seen by both. Every field below is paired the same way.
        /// </summary>
        public string ApplicationType {
            get { return applicationType; }
            set { applicationType = value; }
        }

        public string getApplicationType() {
            return applicationType;
        }

        public void setApplicationType(string value) {
            applicationType = value;
        }

        public string CdDesc {
            get { return cdDesc; }
            set { cdDesc = value; }
        }

        public string getCdDesc() {
            return cdDesc;
        }

        public void setCdDesc(string value) {
            cdDesc = value;
        }

        public DateTime CdEffDt {
            get { return cdEffDt; }
            set { cdEffDt = value; }
        }

        public DateTime getCdEffDt() {
            return cdEffDt;
        }

        public void setCdEffDt(DateTime value) {
            cdEffDt = value;
        }

        public DateTime CdExpDt {
            get { return cdExpDt; }
            set { cdExpDt = value; }
        }

        public DateTime getCdExpDt() {
            return cdExpDt;
        }

        public void setCdExpDt(DateTime value) {
            cdExpDt = value;
        }

        public string CommentType {
            get { return commentType; }
            set { commentType = value; }
        }

        public string getCommentType() {
            return commentType;
        }

        public void setCommentType(string value) {
            commentType = value;
        }

        public DateTime CreateTs {
            get { return createTs; }
            set { createTs = value; }
        }

        public DateTime getCreateTs() {
            return createTs;
        }

        public void setCreateTs(DateTime value) {
            createTs = value;
        }

        public string CreateUserid {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public string getCreateUserid() {
            return createUserid;
        }

        public void setCreateUserid(string value) {
            createUserid = value;
        }

        public string DelAllowed {
            get { return delAllowed;}
            set { delAllowed = value; }
        }

        public string getDelAllowed() {
            return delAllowed;
        }

        public void setDelAllowed(string value) {
            delAllowed = value;
        }

        public string HistF {
            get { return histF;}
            set { histF = value; }
        }

        public string getHistF() {
            return histF;
        }

        public void setHistF(string value) {
            histF = value;
        }

        public DateTime LastUpdTs {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs() {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value) {
            lastUpdTs = value;
        }

        public string LastUpdUserid {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string getLastUpdUserid() {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(string value) {
            lastUpdUserid = value;
        }

        public string WorkstationId {
            get { return workstationId;}
            set { workstationId = value; }
        }

        public string getWorkstationId() {
            return workstationId;
        }

        public void setWorkstationId(string value) {
            workstationId = value;
        }

        public string getString() {
            string tempString = "";

            DtoEncryptDecrypt ende = new DtoEncryptDecrypt();
            try {
                tempString = tempString + ende.stringEncryption(getApplicationType() == null ? "" : getApplicationType().Trim()) + "##";
                tempString = tempString + ende.stringEncryption(getCdDesc() == null ? "" : getCdDesc().Trim()) + "##";
                // Dates are written with ToString in the current culture's format.
                // Convert.ToDateTime in setObject parses them under the culture current when it
                // runs.
                tempString = tempString + ende.stringEncryption(getCdEffDt() == DateTime.MinValue ? "" : (getCdEffDt().ToString())) + "##";
                tempString = tempString + ende.stringEncryption(getCdExpDt() == DateTime.MinValue ? "" : (getCdExpDt().ToString())) + "##";
                tempString = tempString + ende.stringEncryption(getCommentType() == null ? "" : getCommentType().Trim()) + "##";
                tempString = tempString + ende.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : (getCreateTs().ToString())) + "##";
                tempString = tempString + ende.stringEncryption(getCreateUserid() == null ? "" : getCreateUserid().Trim()) + "##";
                // delAllowed and histF are ordinary strings here: they are trimmed, and null is
                // written as empty text like any other string field.
                tempString = tempString + ende.stringEncryption(getDelAllowed() == null ? "" : getDelAllowed().Trim()) + "##";
                tempString = tempString + ende.stringEncryption(getHistF() == null ? "" : getHistF().Trim()) + "##";
                tempString = tempString + ende.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : (getLastUpdTs().ToString())) + "##";
                tempString = tempString + ende.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                // The last field also ends with "##", so the result is twelve appended pieces,
                // each closed by "##".
                tempString = tempString + ende.stringEncryption(getWorkstationId() == null ? "" : getWorkstationId().Trim()) + "##";
            } catch (Exception ne) {
                // An exception while the text is being built goes to the caller, and no partial
                // string is returned.
                throw ne;
            }
            return tempString;
        }

        public void setObject(string tempString) {

            // Must match the twelve fields getString writes.
            int tokenSize = 12;

            string[] substrings = new string[tokenSize];
            DtoEncryptDecrypt ende = new DtoEncryptDecrypt();
            try {
                int subStringCounter = 0;
                substrings = ende.stringDecryption(tempString, tokenSize);
                // String pieces are assigned as they come, so a null value written as empty text
                // reads back as an empty string, not null.
                setApplicationType(substrings[subStringCounter++]);
                setCdDesc(substrings[subStringCounter++]);
                // The post-increment runs while the condition is evaluated, so the conversion
                // reads subStringCounter - 1 to get the same piece. For example, with the counter
                // at 2, index 2 is tested, the counter becomes 3, and Convert.ToDateTime is given
                // index 3 - 1 = 2.
                setCdEffDt(substrings[subStringCounter++] == "" ? DateTime.MinValue : Convert.ToDateTime(substrings[subStringCounter - 1]));
                setCdExpDt(substrings[subStringCounter++] == "" ? DateTime.MinValue : Convert.ToDateTime(substrings[subStringCounter - 1]));
                setCommentType(substrings[subStringCounter++]);
                setCreateTs(substrings[subStringCounter++] == "" ? DateTime.MinValue : Convert.ToDateTime(substrings[subStringCounter - 1]));
                setCreateUserid(substrings[subStringCounter++]);
                setDelAllowed(substrings[subStringCounter++]);
                setHistF(substrings[subStringCounter++]);
                // Convert.ToDateTime throws FormatException when non-empty text is not a date it
                // can parse.
                setLastUpdTs(substrings[subStringCounter++] == "" ? DateTime.MinValue : Convert.ToDateTime(substrings[subStringCounter - 1]));
                setLastUpdUserid(substrings[subStringCounter++]);
                // Index 11 is the twelfth and last piece read. A returned array shorter than 12
                // makes one of these reads throw IndexOutOfRangeException.
                setWorkstationId(substrings[subStringCounter++]);

            } catch (Exception ne) {
                // Fields set before a failure keep their new values, and the exception goes to the
                // caller.
                throw ne;
            }
        }
    }

}
