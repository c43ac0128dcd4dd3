/*
 * Holds one notification entry for a letter (type, target, record location, ids and last-update
 * stamp) and converts it to and from one string. getString encrypts each of the eight values with
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each. setObject asks stringDecryption
 * for eight tokens and assigns them in the same order, parsing numbers and the date. The CAN value
 * is declared first but written and read last, so the string order follows getString, not the
 * field list.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.OO
{
    public class LetterNotificationDto
    {
		public LetterNotificationDto()
		{
		}
		/// <summary>
		/// Copies all eight fields; a null argument throws NullReferenceException.
		/// </summary>
		public LetterNotificationDto(LetterNotificationDto letterNotification)
		{
			this.lastUpdTs = letterNotification.getLastUpdTs();
			this.lastUpdUserid = letterNotification.getLastUpdUserid();
			this.letterId = letterNotification.getLetterId();
			this.locationOfRecord = letterNotification.getLocationOfRecord();
			this.notificationId = letterNotification.getNotificationId();
			this.notificationTarget = letterNotification.getNotificationTarget();
			this.notificationType = letterNotification.getNotificationType();
			this.can = letterNotification.getCAN();
		}

        /// <summary>
        /// can, letterId and notificationId default to 0 and lastUpdTs to DateTime.MinValue; there
        /// is no createTs in this type.
        /// </summary>
        private int can;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private int letterId;
        private string locationOfRecord;
        private int notificationId;
        private string notificationTarget;
        private string notificationType;

        public int CAN
        {
            get { return this.can; }
            set { this.can = value; }
        }
        public int getCAN()
        {
            return this.can;
        }
        public void setCAN(int value)
        {
            this.can = value;
        }
        public System.DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public System.DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(System.DateTime value)
        {
            this.lastUpdTs = value;
        }
        public string LastUpdUserid
        {
            get { return this.lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }
        public string getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }
        public void setLastUpdUserid(string value)
        {
            this.lastUpdUserid = value;
        }
        public int LetterId
        {
            get { return this.letterId; }
            set { this.letterId = value; }
        }
        public int getLetterId()
        {
            return this.letterId;
        }
        public void setLetterId(int value)
        {
            this.letterId = value;
        }
        public string LocationOfRecord
        {
            get { return this.locationOfRecord; }
            set { this.locationOfRecord = value; }
        }
        public string getLocationOfRecord()
        {
            return this.locationOfRecord;
        }
        public void setLocationOfRecord(string value)
        {
            this.locationOfRecord = value;
        }
        public int NotificationId
        {
            get { return this.notificationId; }
            set { this.notificationId = value; }
        }
        public int getNotificationId()
        {
            return this.notificationId;
        }
        public void setNotificationId(int value)
        {
            this.notificationId = value;
        }
        public string NotificationTarget
        {
            get { return this.notificationTarget; }
            set { this.notificationTarget = value; }
        }
        public string getNotificationTarget()
        {
            return this.notificationTarget;
        }
        public void setNotificationTarget(string value)
        {
            this.notificationTarget = value;
        }
        public string NotificationType
        {
            get { return this.notificationType; }
            set { this.notificationType = value; }
        }
        public string getNotificationType()
        {
            return this.notificationType;
        }
        public void setNotificationType(string value)
        {
            this.notificationType = value;
        }
		

		/// <summary>
		/// Writes lastUpdTs, lastUpdUserid, letterId, locationOfRecord, notificationId,
		/// notificationTarget, notificationType and CAN, each encrypted and followed by "##"; null
		/// strings become empty text and others are trimmed.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt de = new DtoEncryptDecrypt();
			try
			{
				{
					// An unset lastUpdTs equal to DateTime.MinValue is written as empty; otherwise
					// the current culture's general format is used, which keeps whole seconds
					// only, so the reader must parse under the same culture.
					tempString += de.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : getLastUpdTs().ToString()) + "##";
					tempString += de.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
					tempString += de.stringEncryption(Convert.ToString(getLetterId())) + "##";
					tempString += de.stringEncryption((getLocationOfRecord() == null) ? "" : getLocationOfRecord().Trim()) + "##";
					tempString += de.stringEncryption(Convert.ToString(getNotificationId())) + "##";
					tempString += de.stringEncryption((getNotificationTarget() == null) ? "" : getNotificationTarget().Trim()) + "##";
					tempString += de.stringEncryption((getNotificationType() == null) ? "" : getNotificationType().Trim()) + "##";
					// CAN is an int, so its text is plain digits, such as "0" for an unset value,
					// and is never empty.
					tempString += de.stringEncryption(getCAN().ToString().Trim()) + "##";
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return tempString;
		}

		/// <summary>
		/// tokenCount of eight must match the eight tokens getString writes, and the setters below
		/// must follow its order with CAN last.
		/// </summary>
		public void setObject(string tempString)
		{
			int tokenCount = 8;
			string[] temp = new string[tokenCount];
			DtoEncryptDecrypt de = new DtoEncryptDecrypt();
			try
			{
				int j = 0;
				temp = de.stringDecryption(tempString, tokenCount);
				{
					// The test advances j, so temp[(j)-1] is the same token: j at 0 tests temp[0],
					// becomes 1, and temp[0] is parsed; an empty token gives DateTime.MinValue.
					setLastUpdTs((temp[j++] == "") ? DateTime.MinValue : Convert.ToDateTime(temp[(j)-1]));
					setLastUpdUserid(temp[j++]);
					// Convert.ToInt32 throws FormatException for empty or non-numeric text and
					// OverflowException past the int range; the exception leaves setObject with
					// the earlier fields already assigned.
					setLetterId(Convert.ToInt32(temp[j++]));
					setLocationOfRecord(temp[j++]);
					setNotificationId(Convert.ToInt32(temp[j++]));
					setNotificationTarget(temp[j++]);
					setNotificationType(temp[j++]);
					setCAN(Convert.ToInt32(temp[j++]));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

	}
}
