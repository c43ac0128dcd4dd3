using System;
using System.Globalization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /**
	 * Class/interface type dto
	 */
    public class AnnouncementRoleDto
    {
        private int announceId;
        private int announceUid;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string roleId;

        /// <summary>
        /// Leaves every field at its default: zero ids, DateTime.MinValue and null strings.
        /// </summary>
        public AnnouncementRoleDto()
        {
        }

        /// <summary>
        /// Copies each field from another instance; strings and dates are immutable, so the copy
        /// shares no mutable state. Passing null throws NullReferenceException.
        /// </summary>
        public AnnouncementRoleDto(AnnouncementRoleDto mcsAnnouncementRole)
        {

            announceId = mcsAnnouncementRole.getAnnounceId();
            announceUid = mcsAnnouncementRole.getAnnounceUid();
            lastUpdTs = mcsAnnouncementRole.getLastUpdTs();
            lastUpdUserid = mcsAnnouncementRole.getLastUpdUserid();
            roleId = mcsAnnouncementRole.getRoleId();
        }

        /// <summary>
        /// / Field announceId
        /// </summary>
        public int AnnounceId { get => announceId; set => announceId = value; }
		/**
		 * This method is used to get the value for announceId
		 */
		public int getAnnounceId() {
            return this.announceId;
        }

        /**
         * This method is used to set the value for announceId
         */
        public void setAnnounceId(int value)
        {
            this.announceId = value;
        }
        /// <summary>
        /// / Field announceUid
        /// </summary>
        public int AnnounceUid { get => announceUid; set => announceUid = value; }
		/**
		 * This method is used to get the value for announceUid
		 */
		public int getAnnounceUid() {
            return  this.announceUid;
        }

        /**
         * This method is used to set the value for announceUid
         */
        public void setAnnounceUid(int value)
        {
            this.announceUid = value;
        }
        /// <summary>
        /// / Field lastUpdTs
        /// </summary>
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
		/**
		 * This method is used to get the value for lastUpdTs
		 */
		public DateTime getLastUpdTs() {
            return this.lastUpdTs;
        }

        /**
         * This method is used to set the value for lastUpdTs
         */
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }
        /// <summary>
        /// / Field lastUpdUserid
        /// </summary>
        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
		/**
		 * This method is used to get the value for lastUpdUserid
		 */
		public string getLastUpdUserid() {
            return this.lastUpdUserid;
        }

        /**
         * This method is used to set the value for lastUpdUserid
         */
        public void setLastUpdUserid(string value)
        {
            this.lastUpdUserid = value;
        }
        /// <summary>
        /// Field roleId
        /// </summary>
        public string RoleId { get => roleId; set => roleId = value; }
		/**
		 * This method is used to get the value for roleId
		 */
		public string getRoleId() {
            return this.roleId;
        }

        /**
         * This method is used to set the value for roleId
         */
        public void setRoleId(string value)
        {
            this.roleId = value;
        }
		/**
		 * This method is used to get the string value of this dto
		 */
		public string getString()
        {
            // Packs the five fields in a fixed order, each encrypted on its own and followed by
            // "##", including the last. setObject reads them back by position, so both must change
            // together.
            string dtoString = "";
            DtoEncryptDecrypt tDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
                dtoString = dtoString + tDtoEncryptDecrypt.stringEncryption(Convert.ToString(getAnnounceId())) + "##";
                dtoString = dtoString + tDtoEncryptDecrypt.stringEncryption(Convert.ToString(getAnnounceUid())) + "##";
                // DateTime.MinValue means no date and becomes an empty token. Other values use the
                // round-trip ("o") format, which keeps fractional seconds.
                dtoString = dtoString + tDtoEncryptDecrypt.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString("o", CultureInfo.InvariantCulture))) + "##";
                // Null becomes an empty token, and text is trimmed before encryption.
                dtoString = dtoString + tDtoEncryptDecrypt.stringEncryption((getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim())) + "##";
                dtoString = dtoString + tDtoEncryptDecrypt.stringEncryption((getRoleId() == null ? "" : getRoleId().Trim())) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return dtoString;
        }
		/**
		 * This method is used to set the values of this dto object
		 */
		public void setObject(string tempString)
        {
            // Must equal the number of tokens getString writes.
            int tokenCount = 5;
            string[] strArray = new string[tokenCount];

            DtoEncryptDecrypt tDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
               int i = 0;
               
            	strArray = tDtoEncryptDecrypt.stringDecryption(tempString, tokenCount);

                // Convert.ToInt32 throws FormatException on an empty token.
                setAnnounceId(Convert.ToInt32(strArray[i++]));
                setAnnounceUid(Convert.ToInt32(strArray[i++]));
                // i already points past the date token here, so i - 1 reads it. An empty token
                // maps back to DateTime.MinValue; other text is parsed keeping its kind.
                setLastUpdTs(strArray[i++] == "" ? DateTime.MinValue : DateTime.Parse(strArray[i - 1], CultureInfo.CurrentCulture, DateTimeStyles.RoundtripKind));
                // Strings are kept as decoded, so a null written by getString comes back as an
                // empty string.
                setLastUpdUserid(strArray[i++]);
                setRoleId(strArray[i++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
	}
}
