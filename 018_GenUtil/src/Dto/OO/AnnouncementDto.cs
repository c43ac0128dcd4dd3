/*
 * Holds one announcement row's twelve values and converts it to and from a single delimited
 * string. Each value can be read or written through a property or through a matching get/set
 * method pair, and both reach the same private field. The copy constructor and the encode/decode
 * methods use only the method pairs. getString turns each field into text, passes it through
 * DtoEncryptDecrypt.stringEncryption and appends "##". setObject hands the whole string to
 * stringDecryption with a count of 12 and reads the returned array back by position, in the same
 * order.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// This class is value object that encapsulates the MCS_ANNOUNCEMENT table columns
    /// </summary>
    public class AnnouncementDto
    {
        #region Private members
        /// <summary>
        /// Until they are set, the fields hold their type defaults: 0 for the ints, null for the
        /// strings and DateTime.MinValue for the dates, which getString writes as an empty field.
        /// </summary>
        private int announceId;
        private string announceTxt;
        private string announceType;
        private int announceUid;
        private string comment;
        private DateTime effDate;
        private DateTime expDate;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private DateTime createTs;
        private string createUserid;
        private string status;
        #endregion Private members

        #region Constructors
        public AnnouncementDto() { }
        /// <summary>
        /// Copies every field through the source's get methods; a null source throws
        /// NullReferenceException on the first call. Strings are immutable, so sharing their
        /// references keeps the two objects independent.
        /// </summary>
        public AnnouncementDto(AnnouncementDto mcsAnnouncement)
        {
            this.announceId = mcsAnnouncement.getAnnounceId();
            this.announceTxt = mcsAnnouncement.getAnnounceTxt();
            this.announceType = mcsAnnouncement.getAnnounceType();
            this.announceUid = mcsAnnouncement.getAnnounceUid();
            this.comment = mcsAnnouncement.getComment();
            this.effDate = mcsAnnouncement.getEffDate();
            this.expDate = mcsAnnouncement.getExpDate();
            this.lastUpdTs = mcsAnnouncement.getLastUpdTs();
            this.lastUpdUserid = mcsAnnouncement.getLastUpdUserid();
            this.createTs = mcsAnnouncement.getCreateTs();
            this.createUserid = mcsAnnouncement.getCreateUserid();
            this.status = mcsAnnouncement.getStatus();
        }
        #endregion Constructors

        #region Public properties
        public int AnnounceId
        {
            set { announceId = value; }
            get { return this.announceId; }
        }
        public int getAnnounceId() { return this.announceId; }
        public void setAnnounceId(int value) { announceId = value; }

        public string AnnounceTxt
        {
            set { announceTxt = value; }
            get { return this.announceTxt; }
        }
        public string getAnnounceTxt() { return this.announceTxt; }
        public void setAnnounceTxt(string value) { announceTxt = value; }

        public string AnnounceType
        {
            set { announceType = value; }
            get { return this.announceType; }
        }
        public string getAnnounceType() { return this.announceType; }
        public void setAnnounceType(string value) { announceType = value; }

        public int AnnounceUid
        {
            set { announceUid = value; }
            get { return this.announceUid; }
        }
        public int getAnnounceUid() { return this.announceUid; }
        public void setAnnounceUid(int value) { announceUid = value; }

        public string Comment
        {
            set { comment = value; }
            get { return this.comment; }
        }
        public string getComment() { return this.comment; }
        public void setComment(string value) { comment = value; }

        public DateTime EffDate
        {
            set { effDate = value; }
            get { return this.effDate; }
        }
        public DateTime getEffDate() { return this.effDate; }
        public void setEffDate(DateTime value) { effDate = value; }

        public DateTime ExpDate
        {
            set { expDate = value; }
            get { return this.expDate; }
        }
        public DateTime getExpDate() { return this.expDate; }
        public void setExpDate(DateTime value) { expDate = value; }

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

        public DateTime CreateTs
        {
            set { createTs = value; }
            get { return this.createTs; }
        }
        public DateTime getCreateTs() { return this.createTs; }
        public void setCreateTs(DateTime value) { createTs = value; }

        public string CreateUserid
        {
            set { createUserid = value; }
            get { return this.createUserid; }
        }
        public string getCreateUserid() { return this.createUserid; }
        public void setCreateUserid(string value) { createUserid = value; }
        public string Status { set { status = value; } get { return this.status; } }
        public string getStatus() { return this.status; }
        public void setStatus(string value) { status = value; }
        #endregion Public properties

        #region Encode/Decode
        /// <summary>
        /// Returns string encapsulated by the object
        /// </summary>
        /// <returns>String</returns>
        public string getString()
        {
            // The fields are appended in a fixed order that setObject must read back identically.
            // Status comes before CreateTs here, unlike in the field declarations, and the decode
            // uses the same order. Every field, the last included, is followed by "##".
            string tempString = "";
            GenUtil.Util.DtoEncryptDecrypt dtoEnDc = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // An int is always written as its decimal text, so 0 goes out as "0" and never as
                // an empty field.
                tempString += dtoEnDc.stringEncryption(Convert.ToString(getAnnounceId())) + "##";
                // A null string becomes an empty field and any other string is trimmed first, so "
                // News " is written as "News". On decode an empty field stays an empty string, not
                // null.
                tempString += dtoEnDc.stringEncryption(getAnnounceTxt() == null ? "" : getAnnounceTxt().Trim()) + "##";
                tempString += dtoEnDc.stringEncryption(getAnnounceType() == null ? "" : getAnnounceType().Trim()) + "##";
                tempString += dtoEnDc.stringEncryption(Convert.ToString(getAnnounceUid())) + "##";
                tempString += dtoEnDc.stringEncryption(getComment() == null ? "" : getComment().Trim()) + "##";
                // DateTime.MinValue marks an unset date and becomes an empty field. Other dates
                // use the current culture's default ToString pattern, which drops fractions of a
                // second, and setObject parses them back with Convert.ToDateTime under the same
                // culture.
                tempString += dtoEnDc.stringEncryption(getEffDate() == DateTime.MinValue ? "" : getEffDate().ToString()) + "##";
                tempString += dtoEnDc.stringEncryption(getExpDate() == DateTime.MinValue ? "" : getExpDate().ToString()) + "##";
                tempString += dtoEnDc.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                tempString += dtoEnDc.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                tempString += dtoEnDc.stringEncryption(getStatus() == null ? "" : getStatus().Trim()) + "##";
                tempString += dtoEnDc.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : getCreateTs().ToString()) + "##";
                tempString += dtoEnDc.stringEncryption(getCreateUserid() == null ? "" : getCreateUserid().Trim()) + "##";
            }
            catch (Exception exe) { throw exe; }
            return tempString;
        }
        /// <summary>
        /// Sets the object from the delimited string
        /// </summary>
        public void setObject(string tempString)
        {
            // count must equal the number of fields getString writes. The array allocated on the
            // next line is replaced by the one stringDecryption returns.
            int count = 12;
            string[] stringArray = new string[count];
            GenUtil.Util.DtoEncryptDecrypt dtoEnDc = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;
                stringArray = dtoEnDc.stringDecryption(tempString, count);

                // Fields are read by position, and i advances once per field. Convert.ToInt32
                // throws FormatException on an empty or non-numeric element, and the catch below
                // passes it on to the caller.
                setAnnounceId(Convert.ToInt32(stringArray[i++]));
                setAnnounceTxt(stringArray[i++]);
                setAnnounceType(stringArray[i++]);
                setAnnounceUid(Convert.ToInt32(stringArray[i++]));
                setComment(stringArray[i++]);
                // The test uses i++ and the parse uses i - 1, so both refer to the same element.
                // For example, with i at 5, element 5 is tested, i becomes 6, and
                // Convert.ToDateTime reads element 5. An empty element restores DateTime.MinValue.
                setEffDate(stringArray[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(stringArray[i - 1]));
                setExpDate(stringArray[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(stringArray[i - 1]));
                setLastUpdTs(stringArray[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(stringArray[i - 1]));
                setLastUpdUserid(stringArray[i++]);
                // Status is read before CreateTs, in the order getString writes them.
                setStatus(stringArray[i++]);
                setCreateTs(stringArray[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(stringArray[i - 1]));
                setCreateUserid(stringArray[i++]);
            }
            catch (Exception exe) { throw exe; }
        }
        #endregion Encode/Decode
    }

}
