/*
 * Holds one notification record for a letter: ids, a record location, the notification target and
 * type, the last-update audit pair, and a Can number exposed as CAN. getString encrypts the eight
 * fields one by one, each followed by "##". setObject passes such text to stringDecryption with a
 * count of 8 and assigns the pieces back in the same order. The text order differs from the
 * declaration order: can is declared first but written and read last. A new field must therefore
 * be placed consistently in both methods rather than by declaration order.
 */
using System;

namespace GenUtil.Dto.OO
{

	public class LetterNotificationDto
	{
		#region private data

		private int can;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private int letterId;
		private string locationOfRecord;
        private int notificationId;
        private string notificationTarget;
		private string notificationType;

		#endregion

		#region constructors

		public LetterNotificationDto()
		{
		}

		/// <summary>
		/// Copies all eight fields through the source's getters, with CAN last; a null source
		/// throws NullReferenceException at the first call.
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

		#endregion

		#region get and set methods

		/// <summary>
		/// The property is CAN and the methods are getCAN/setCAN, unlike the Can spelling in
		/// LetterDto and McsCommonPayDto; callers must use this spelling.
		/// </summary>
		public int CAN
		{
			get
			{
				return can;
			}

			set
			{
				can = value;
			}
		}

		public int getCAN()
		{
			return can;
		}

		public void setCAN(int value)
		{
			can = value;
		}


		public DateTime LastUpdTs
		{
			get
			{
				return lastUpdTs;
			}

			set
			{
				lastUpdTs = value;
			}
		}

		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		public void setLastUpdTs(DateTime value)
		{
			lastUpdTs = value;
		}


		public string LastUpdUserid
		{
			get
			{
				return lastUpdUserid;
			}

			set
			{
				lastUpdUserid = value;
			}
		}

		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}

		public void setLastUpdUserid(string value)
		{
			lastUpdUserid = value;
		}


		public int LetterId
		{
			get
			{
				return letterId;
			}

			set
			{
				letterId = value;
			}
		}

		public int getLetterId()
		{
			return letterId;
		}

		public void setLetterId(int value)
		{
			letterId = value;
		}


		public string LocationOfRecord
		{
			get
			{
				return locationOfRecord;
			}

			set
			{
				locationOfRecord = value;
			}
		}

		public string getLocationOfRecord()
		{
			return locationOfRecord;
		}

		public void setLocationOfRecord(string value)
		{
			locationOfRecord = value;
		}


		public int NotificationId
        {
			get
			{
                return notificationId;
			}

			set
			{
                notificationId = value;
			}
		}

		public int getNotificationId()
        {
            return notificationId;
		}

		public void setNotificationId(int value)
        {
            notificationId = value;
		}


		public string NotificationTarget
		{
			get
			{
				return notificationTarget;
			}

			set
			{
				notificationTarget = value;
			}
		}

		public string getNotificationTarget()
		{
			return notificationTarget;
		}

		public void setNotificationTarget(string value)
		{
			notificationTarget = value;
		}


		public string NotificationType
		{
			get
			{
				return notificationType;
			}

			set
			{
				notificationType = value;
			}
		}

		public string getNotificationType()
		{
			return notificationType;
		}

		public void setNotificationType(string value)
		{
			notificationType = value;
		}

		#endregion

		#region EncryptDecrypt methods

		/// <summary>
		/// This method is used to form the api call string
		/// UPDATE METHOD WHENEVER ADD OR DELETE A FIELD TO/FROM DTO
		/// </summary>
		public string getString()
		{
			string str = "";

			Util.DtoEncryptDecrypt DtoEncryptDecrypt = new Util.DtoEncryptDecrypt();
			try
			{
				// This record has no create timestamp, so LastUpdTs is the first piece.
				// DateTime.MinValue is written as empty text and other values use the
				// culture-dependent default ToString.
				str = str + DtoEncryptDecrypt.stringEncryption(((this.getLastUpdTs() == DateTime.MinValue) ? "" : (this.getLastUpdTs()).ToString())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((Convert.ToString(this.getLetterId()))) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getLocationOfRecord() == null ? "" : this.getLocationOfRecord().Trim())) + "##";
				// NotificationId is always written as digits, so 0 goes out as "0" and setObject
				// parses it back to 0.
				str = str + DtoEncryptDecrypt.stringEncryption((Convert.ToString(this.getNotificationId()))) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getNotificationTarget() == null ? "" : this.getNotificationTarget().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getNotificationType() == null ? "" : this.getNotificationType().Trim())) + "##";
				// CAN is the eighth and final piece. An integer's ToString has no surrounding
				// spaces, so Trim leaves it unchanged; for CAN 42 the tail is
				// stringEncryption("42") + "##".
				str = str + DtoEncryptDecrypt.stringEncryption(this.getCAN().ToString().Trim()) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
            return str;
		}

		public void setObject(string tempString)
		{
			// Eight must match the number of pieces getString writes.
			int size = 8;
			string[] strArray = new string[size];
			Util.DtoEncryptDecrypt DtoEncryptDecrypt = new Util.DtoEncryptDecrypt();

			try
			{
				int j = 0;
				strArray = DtoEncryptDecrypt.stringDecryption(tempString, size);

				// strArray[j++] tests element 0 and leaves j at 1, so strArray[j - 1] parses
				// element 0. Empty text restores DateTime.MinValue.
				this.setLastUpdTs(((strArray[j++]) == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[j - 1])));
				this.setLastUpdUserid(strArray[j++]);
				// Convert.ToInt32 throws FormatException on empty or non-numeric text; the catch
				// rethrows it, leaving the remaining fields unset.
				this.setLetterId(Convert.ToInt32(strArray[j++]));
				this.setLocationOfRecord(strArray[j++]);
				this.setNotificationId(Convert.ToInt32(strArray[j++]));
				this.setNotificationTarget(strArray[j++]);
				this.setNotificationType(strArray[j++]);
				// Reads index 7, the final piece, matching CAN's last place in getString.
				this.setCAN(Convert.ToInt32(strArray[j++]));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion

	}

}
