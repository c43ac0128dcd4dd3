/*
 * Holds one notification record (queue and notification ids, user, type, dates, alert text, email,
 * workstation, office and audit values) and converts it to and from a single string. getString
 * encrypts each of 14 values separately with DtoEncryptDecrypt and ends each one with "##".
 * setObject passes such a string to DtoEncryptDecrypt.stringDecryption with a count of 14 and
 * assigns the pieces back in the same order. The two methods share only the fields and the logger,
 * so field order and count are what tie them together. An unset date travels as an empty string
 * and comes back as DateTime.MinValue.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class ODQueueNotificationDto
    {
         /// <summary>
         /// Each instance has its own logger. getString and setObject write a debug line at their
         /// start and end, and a fatal entry before rethrowing an exception.
         /// </summary>
         private AppLogger logger = new AppLogger(typeof(ODQueueNotificationDto));

		/**
		 * 
		 * @return Returns the queueId.

		 */
		private int queueId;

		/// <summary>
		/// The property and the getQueueId/setQueueId pair read and write the same field, so a
		/// value set through one is seen through the other. getString and setObject use the method
		/// pairs, and every other value in this class follows the same pattern.
		/// </summary>
		public int QueueId
        {
            get { return queueId; }
            set { queueId = value; }
        }

		public int getQueueId() 
		{
			return queueId;
		}
		/**
		 * 
		 * @param queueId
		 *            The queueId to set.
		 */
		public void setQueueId(int value) 
		{
			this.queueId = value;
		}
		/**
		 * 
		 * @return Returns the NotificationId.
		 */
		private int notificationId;

        public int NotificationId
        {
            get { return notificationId; }
            set { notificationId = value; }
        }
		public int getNotificationId() 
		{
			return notificationId;
		}
		/**
		 * 
		 * @param notificationId
		 *            The notificationId to set.
		 */
		public void setNotificationId(int value) 
		{
			this.notificationId = value;
		}
		/**
		 * 
		 * @return Returns the UserId.
		 */
		 
		private string userId;

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }
		public string getUserId() 
		{
			return userId;
		}
		/**
		 * 
		 * @param UserId
		 *            The UserId to set.
		 */
		public void setUserId(string value) 
		{
			this.userId = value;
		}
		/**
		 * 
		 * @return Returns the UserName.
		 */
		private string userName;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        public string getUserName() 
		{
			return userName;
		}
		/**
		 * 
		 * @param UserName
		 *            The UserName to set.
		 */
		public void setUserName(string value) 
		{
			this.userName = value;
		}
		/**
		 * 
		 * @return Returns the notificationType.
		 */
		private string notificationType;

        public string NotificationType
        {
            get { return notificationType; }
            set { notificationType = value; }
        }
		public string getNotificationType() 
		{
			return notificationType;
		}
		/**
		 * 
		 * @param notificationType
		 *            The notificationType to set.
		 */
		public void setNotificationType(string value) 
		{
			this.notificationType = value;
		}
		/**
		 * 
		 * @return Returns the notificationDate.
		 */
		private DateTime notificationDate;

        public DateTime NotificationDate
        {
            get { return notificationDate; }
            set { notificationDate = value; }
        }
		public DateTime getNotificationDate() 
		{
			return notificationDate;
		}
		/**
		 * 
		 * @param notificationDate
		 *            The notificationDate to set.
		 */
		public void setNotificationDate(DateTime value) 
		{
			this.notificationDate = value;
		}
		/**
		 * 
		 * @return Returns the AlertNotificationRec.
		 */
		private string alertNotificationRec;

        public string AlertNotificationRec
        {
            get { return alertNotificationRec; }
            set { alertNotificationRec = value; }
        }
        public string getAlertNotificationRec() {
			return alertNotificationRec;
		}
		/**
		 * 
		 * @param AlertNotificationRec
		 *            The AlertNotificationRec to set.
		 */
		public void setAlertNotificationRec(string value) 
		{
			this.alertNotificationRec = value;
		}
		/**
		 * 
		 * @return Returns the EmailId.
		 */
		private string emailID;

        public string EmailID
        {
            get { return emailID; }
            set { emailID = value; }
        }
		public string getEmailID() 
		{
			return emailID;
		}
		/**
		 * 
		 * @param EmailID
		 *            The EmailID to set.
		 */
		public void setEmailID(string value) 
		{
			this.emailID = value;
		}
		/**
		 * 
		 * @return Returns the createTS.
		 */
		private DateTime createTS;

        public DateTime CreateTS
        {
            get { return createTS; }
            set { createTS = value; }
        }
		public DateTime getCreateTS() 
		{
			return createTS;
		}
		/**
		 * 
		 * @param createTS
		 *            The createTS to set.
		 */
		public void setCreateTS(DateTime value) 
		{
			this.createTS = value;
		}
		/**
		 * 
		 * @return Returns the CreateUserId.
		 */
		private string createUserId;

        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
		public string getCreateUserId() 
		{
			return createUserId;
		}
		/**
		 * 
		 * @param CreateUserId
		 *            The CreateUserId to set.
		 */
		public void setCreateUserId(string value) 
		{
			this.createUserId = value;
		}
		/**
		 * 
		 * @return Returns the lastUpdTs.
		 */
	    private DateTime lastUpdTs;


        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
		public DateTime getLastUpdTs() 
		{
			return lastUpdTs;
		}
		/**
		 * 
		 * @param lastUpdTs
		 *            The lastUpdTs to set.
		 */
		public void setLastUpdTs(DateTime value) 
		{
			this.lastUpdTs = value;
		}
		/**
		 * 
		 * @return Returns the LastUpdUserId.
		 */
		private string lastUpdUserId;

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
		public string getLastUpdUserId() 
		{
			return lastUpdUserId;
		}
		/**
		 * 
		 * @param LastUpdUserId
		 *            The LastUpdUserId to set.
		 */
		public void setLastUpdUserId(string value) 
		{
			this.lastUpdUserId = value;
		}
		/**
		 * 
		 * @return Returns the WorkStationId.
		 */
		private string workStationId;


        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }
		public string getWorkStationId() 
		{
			return workStationId;
		}
		/**
		 * 
		 * @param WorkStationId
		 *            The WorkStationId to set.
		 */
		public void setWorkStationId(string value) 
		{
			this.workStationId = value;
		}

		/**
		 * 
		 * @return Returns the OfficeId.
		 */
		private string officeId;


        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
		public string getOfficeId() 
		{
			return officeId;
		}
		/**
		 * 
		 * @param OfficeId
		 *            The OfficeId to set.
		 */
		public void setOfficeId(string value) 
		{
			this.officeId = value;
		}
		
		public string getString() 
		{
			// The result grows one field at a time, with each encrypted value followed by "##", so
			// a full record ends with a trailing "##".
			string str = "";
            DtoEncryptDecrypt EncDec = new DtoEncryptDecrypt();
			logger.debug("start - ODQueueNotificationDto.getString()");
			try 
			{
				// These 14 appends set the order that setObject reads back by position. Adding,
				// removing or moving a field here without the same change in setObject shifts
				// every later value into the wrong setter.
				str = str + EncDec.stringEncryption(getNotificationId().ToString()) + "##";
				str = str + EncDec.stringEncryption(getQueueId().ToString()) + "##";
				// UserId, UserName, NotificationType, AlertNotificationRec, EmailID and OfficeId
				// are dereferenced with ToString, so each must be non-null before this call. A
				// null one throws NullReferenceException, which is logged as fatal and rethrown.
				str = str + EncDec.stringEncryption(getUserId().ToString()) + "##";
				str = str + EncDec.stringEncryption(getUserName().ToString()) + "##";

				str = str + EncDec.stringEncryption(getNotificationType().ToString()) + "##";
				// DateTime.MinValue, the default of an unset DateTime field, is written as an
				// empty string. Any other date goes through Convert.ToString, which formats with
				// the current culture, so the reading side must parse with a compatible culture.
				str = str + EncDec.stringEncryption(getNotificationDate() == DateTime.MinValue ? "" : Convert.ToString(getNotificationDate()))
				+ "##";
				str = str + EncDec.stringEncryption(getAlertNotificationRec().ToString()) + "##";				
				str = str + EncDec.stringEncryption(getEmailID().ToString()) + "##";
				// Convert.ToString on a string returns it unchanged, so unlike the fields above, a
				// null WorkStationId does not throw in the conversion itself.
				str = str + EncDec.stringEncryption(Convert.ToString(getWorkStationId())) + "##";
				// The audit user ids are trimmed, and a null one is written as an empty field
				// instead of being dereferenced.
				str = str + EncDec.stringEncryption(getCreateUserId() == null ? "" : getCreateUserId().Trim()) + "##";
				str = str + EncDec.stringEncryption(getCreateTS() == DateTime.MinValue ? "" : Convert.ToString(getCreateTS())) + "##";
				str = str + EncDec.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(getLastUpdTs())) + "##";
				str = str + EncDec.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
				str = str + EncDec.stringEncryption(getOfficeId().ToString()) + "##";
			} 
			catch (Exception ex)
			{
				logger.fatal("Exception - ODQueueNotificationDto.getString() : " + ex.Message, ex);
				throw ex;
			}

			logger.debug("end - ODQueueNotificationDto.getString()");
			return str;
		}
		public void setObject(string addString) 
		{
			// This count must equal the number of fields getString writes (14). It is passed to
			// stringDecryption together with the input.
			int iParamSize =14;
			string[] params_Renamed = new string[iParamSize];
			// i walks the decrypted array in getString's order and is advanced after each read.
			int i = 0;
            DtoEncryptDecrypt EncDec = new DtoEncryptDecrypt();

			logger.debug("start - ODQueueNotificationDto.setObject()");
			try 
			{
				params_Renamed = EncDec.stringDecryption(addString, iParamSize);
				// parse the return object. do not change the sequence
				setNotificationId(Convert.ToInt32(params_Renamed[i++]));
				setQueueId(Convert.ToInt32(params_Renamed[i++]));
				setUserId(Convert.ToString(params_Renamed[i++]));
				setUserName(Convert.ToString(params_Renamed[i++]));
				setNotificationType(Convert.ToString(params_Renamed[i++]));
				// The piece is read twice, once for the empty test and once for the parse, so the
				// index is advanced after the statement rather than inside it. An empty piece
				// restores DateTime.MinValue, which matches how getString wrote an unset date.
				setNotificationDate(params_Renamed[i] == "" ? DateTime.MinValue : Convert.ToDateTime(params_Renamed[i]));i++;
				setAlertNotificationRec(Convert.ToString(params_Renamed[i++]));
				setEmailID(Convert.ToString(params_Renamed[i++]));
                setWorkStationId(Convert.ToString(params_Renamed[i++]));
				// The audit user ids and OfficeId are stored exactly as decrypted, with no
				// conversion call.
				setCreateUserId(params_Renamed[i++]);
				setCreateTS(params_Renamed[i] == "" ? DateTime.MinValue : Convert.ToDateTime(params_Renamed[i]));i++;
				setLastUpdTs(params_Renamed[i] == "" ? DateTime.MinValue : Convert.ToDateTime(params_Renamed[i]));i++;
				setLastUpdUserId(params_Renamed[i++]);
				setOfficeId(params_Renamed[i++]);
				
			} 
			catch (Exception ex) 
			{
				// Any failure, such as a bad number or date, is logged as fatal and rethrown.
				// Fields assigned before the failing piece keep their new values, so the object
				// can be left partly updated.
				logger.fatal("Exception - ODQueueNotificationDto.setObject() : " + ex.Message, ex);
				throw ex;
			}
			logger.debug("End - ODQueueNotificationDto.setObject()");
        }
    }
}
