/*
 * Holds the five values that link an announcement to a role and converts them to and from a
 * "##"-delimited string of encrypted fields. Properties and get/set pairs share the same fields.
 * getString encodes the fields in a fixed order, and setObject decodes them in that order with a
 * field count of 5. The timestamp is written in round-trip form and parsed with its DateTimeKind
 * kept, unlike the culture-formatted dates in AnnouncementDto.
 */
using System;
using System.Globalization;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// This class is value object that encapsulates the MCS_ANNOUNCEMENT_ROLE table columns
    /// </summary>
    public class AnnouncementRoleDto
    {
        #region Private members
        private int announceId;
        private int announceUid;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string roleId;
        #endregion Private members

        #region Constructors
        public AnnouncementRoleDto() { }
        /// <summary>
        /// Copies all five fields through the source's get methods; a null source throws
        /// NullReferenceException.
        /// </summary>
        public AnnouncementRoleDto(AnnouncementRoleDto mcsAnnouncementRole)
        {
            this.announceId = mcsAnnouncementRole.getAnnounceId();
            this.announceUid = mcsAnnouncementRole.getAnnounceUid();
            this.lastUpdTs = mcsAnnouncementRole.getLastUpdTs();
            this.lastUpdUserid = mcsAnnouncementRole.getLastUpdUserid();
            this.roleId = mcsAnnouncementRole.getRoleId();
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

        public int AnnounceUid
        {
            set { announceUid = value; }
            get { return this.announceUid; }
        }
        public int getAnnounceUid() { return this.announceUid; }
        public void setAnnounceUid(int value) { announceUid = value; }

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

        public string RoleId
        {
            set { roleId = value; }
            get { return this.roleId; }
        }
        public string getRoleId() { return this.roleId; }
        public void setRoleId(string value) { roleId = value; }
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
                // Both ints are written as decimal text. setObject therefore expects a number at
                // positions 0 and 1, and Convert.ToInt32 throws FormatException otherwise.
                tempString += dtoEnDc.stringEncryption(Convert.ToString(getAnnounceId())) + "##";
                tempString += dtoEnDc.stringEncryption(Convert.ToString(getAnnounceUid())) + "##";
                // DateTime.MinValue marks an unset timestamp and becomes an empty field. Other
                // values use the round-trip ("o") format, which keeps fractional seconds.
                tempString += dtoEnDc.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString("o", CultureInfo.InvariantCulture)) + "##";
                // A null string becomes an empty field and any other string is trimmed. Decoding
                // leaves an empty field as an empty string rather than null.
                tempString += dtoEnDc.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                tempString += dtoEnDc.stringEncryption(getRoleId() == null ? "" : getRoleId().Trim()) + "##";
            }
            catch (Exception exe) { throw exe; }
            return tempString;
        }
        /// <summary>
        /// Sets the object from the delimited string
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

                // i moves one step per read. At the timestamp, the i++ test and the i - 1 parse
                // both refer to element 2.
                setAnnounceId(Convert.ToInt32(stringArray[i++]));
                setAnnounceUid(Convert.ToInt32(stringArray[i++]));
                // RoundtripKind keeps the Kind recorded in the "o" text: a trailing Z gives a Utc
                // value, an offset gives Local, and no suffix gives Unspecified. A Utc timestamp
                // written by getString therefore comes back as Utc with the same ticks. An empty
                // element becomes DateTime.MinValue again.
                setLastUpdTs(stringArray[i++] == "" ? DateTime.MinValue : DateTime.Parse(stringArray[i - 1], CultureInfo.CurrentCulture, DateTimeStyles.RoundtripKind));
                setLastUpdUserid(stringArray[i++]);
                setRoleId(stringArray[i++]);
            }
            catch (Exception exe) { throw exe; }
        }
        #endregion Encode/Decode
    }

}
