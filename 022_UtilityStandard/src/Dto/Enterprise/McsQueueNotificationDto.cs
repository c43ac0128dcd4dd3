/*
 * Holds one queue notification record and converts it to a single string of encrypted values and
 * back. getString trims or formats each of the nine values, passes each through
 * DtoEncryptDecrypt.stringEncryption and ends each with "##". setObject hands such a string to
 * stringDecryption and assigns the resulting array entries in the same order. Both methods must
 * keep the same field order and count, so a value added to one has to be added to the other at the
 * same position.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	public class McsQueueNotificationDto
	{
		/// <summary>
		/// DateTime fields start as DateTime.MinValue, and getString writes that value as an empty
		/// string rather than as a formatted date.
		/// </summary>
		private DateTime createTs;
		private string createUserid;
		private string emailId;
		private DateTime notificationDate;
		private int notificationId;
		private string notificationType;
		private string officeId;
		private int queueId;
		private string workstationId;

		public McsQueueNotificationDto()
		{
		}

		// Copy constructor
		public McsQueueNotificationDto(McsQueueNotificationDto mcsQueueNotification)
		{
			// A null argument throws NullReferenceException on this first read, before any field
			// is set. Strings are shared by reference, which is harmless because .NET strings are
			// immutable.
			this.createTs = mcsQueueNotification.CreateTs;
			this.createUserid = mcsQueueNotification.CreateUserid;
			this.emailId = mcsQueueNotification.EmailId;
			this.notificationDate = mcsQueueNotification.NotificationDate;
			this.notificationId = mcsQueueNotification.NotificationId;
			this.notificationType = mcsQueueNotification.NotificationType;
			this.officeId = mcsQueueNotification.OfficeId;
			this.queueId = mcsQueueNotification.QueueId;
			this.workstationId = mcsQueueNotification.WorkstationId;
		}

		public DateTime CreateTs
		{
			get
			{
				return this.createTs;
			}
			set
			{
				createTs = value;
			}
		}
		public string CreateUserid
		{
			get
			{
				return this.createUserid;
			}
			set
			{
				createUserid = value;
			}
		}
		public string EmailId
		{
			get
			{
				return this.emailId;
			}
			set
			{
				emailId = value;
			}
		}

		public DateTime NotificationDate
		{
			get
			{
				return this.notificationDate;
			}
			set
			{
				notificationDate = value;
			}
		}
		public int NotificationId
		{
			get
			{
				return this.notificationId;
			}
			set
			{
				notificationId = value;
			}
		}
		public string NotificationType
		{
			get
			{
				return this.notificationType;
			}
			set
			{
				notificationType = value;
			}
		}

		public string OfficeId
		{
			get
			{
				return this.officeId;
			}
			set
			{
				officeId = value;
			}
		}
		public int QueueId
		{
			get
			{
				return this.queueId;
			}
			set
			{
				queueId = value;
			}
		}

		public string WorkstationId
		{
			get
			{
				return this.workstationId;
			}
			set
			{
				workstationId = value;
			}
		}

		/// <summary>
		/// Null strings become empty, and other strings are trimmed. Integers always produce
		/// digits. For example, a new object with only NotificationId set to 5 yields nine
		/// segments: the fifth is encrypted from "5", the eighth from "0" (the unset QueueId), and
		/// the rest from empty strings.
		/// </summary>
		public string getString()
		{
			string mystring = "";
			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
			try
			{
				// DateTime.ToString() formats with the current culture, so the date text differs
				// between cultures.
				mystring += enc.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
				mystring += enc.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
				mystring += enc.stringEncryption(this.EmailId == null ? "" : this.EmailId.Trim()) + "##";
				mystring += enc.stringEncryption(this.NotificationDate == DateTime.MinValue ? "" : this.NotificationDate.ToString()) + "##";
				mystring += enc.stringEncryption(Convert.ToString(this.NotificationId)) + "##";
				mystring += enc.stringEncryption(this.NotificationType == null ? "" : this.NotificationType.Trim()) + "##";
				mystring += enc.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
				mystring += enc.stringEncryption(Convert.ToString(this.QueueId)) + "##";
				mystring += enc.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
			}
			catch (System.Exception e)
			{
				throw e;
			}
			return mystring;
		}

		/// <summary>
		/// Expects a string produced by getString. Values are taken by position with a running
		/// subscript, so this order must match getString's write order exactly.
		/// </summary>
		public void setObject(string tempString)
		{
			int maxArraySize = 10;
			string[] decryptString = new string[maxArraySize];
			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
			try
			{
				int subscript;
				subscript = 0;	//Initialize to zero

				// The count 10 is passed to stringDecryption, while only the first nine entries
				// are read below.
				decryptString = enc.stringDecryption(tempString, maxArraySize);
				this.CreateTs = decryptString[subscript++].ConvertToDateTime();
				this.CreateUserid = decryptString[subscript++];
				this.EmailId = decryptString[subscript++];
				this.NotificationDate = decryptString[subscript++].ConvertToDateTime();
				// Convert.ToInt32 throws FormatException on an empty or non-numeric entry. The
				// fields assigned before this line keep their new values when the exception is
				// rethrown.
				this.NotificationId = Convert.ToInt32(decryptString[subscript++]);
				this.NotificationType = decryptString[subscript++];
				this.OfficeId = decryptString[subscript++];
				this.QueueId = Convert.ToInt32(decryptString[subscript++]);
				this.WorkstationId = decryptString[subscript++];
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
	}
}
