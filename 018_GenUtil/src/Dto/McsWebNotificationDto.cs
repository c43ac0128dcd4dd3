/*
 * Carries one notification setting for an office, with creation and last-update stamps. The copy
 * constructor duplicates all six fields. getString encrypts each value through DtoEncryptDecrypt,
 * each followed by "##", and setObject decrypts six slots and assigns them back in the same order.
 */
using System;

using GenUtil.Util;

namespace GenUtil.Dto {
	//This class is used to store the properties associated with the mcs_web_notification table.
	public class McsWebNotificationDto {
		private DateTime createTs;
		private string createUserid;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string notifyF;
		private string officeId;

		public McsWebNotificationDto() {
			//no action needed
		}

		//copy constructor
		public McsWebNotificationDto(McsWebNotificationDto mcsWebNotification) {
			// The source must not be null, since each of its properties is read directly.
			this.createTs = mcsWebNotification.CreateTs;
			this.createUserid = mcsWebNotification.CreateUserid;
			this.lastUpdTs = mcsWebNotification.LastUpdTs;
			this.lastUpdUserid = mcsWebNotification.LastUpdUserid;
			this.notifyF = mcsWebNotification.NotifyF;
			this.officeId = mcsWebNotification.OfficeId;
		}

		public DateTime CreateTs {
			get {
				return this.createTs;
			}
			set {
				this.createTs = value;
			}
		}

		public String CreateUserid {
			get {
				return this.createUserid;
			}
			set {
				this.createUserid = value;
			}
		}

		public DateTime LastUpdTs {
			get {
				return this.lastUpdTs;
			}
			set {
				this.lastUpdTs = value;
			}
		}

		public String LastUpdUserid {
			get {
				return this.lastUpdUserid;
			}
			set {
				this.lastUpdUserid = value;
			}
		}

		public String NotifyF {
			get {
				return this.notifyF;
			}
			set {
				this.notifyF = value;
			}
		}

		public String OfficeId {
			get {
				return this.officeId;
			}
			set {
				this.officeId = value;
			}
		}

		public String getString() {
			String returnStr = "";
			DtoEncryptDecrypt enDecrypt = new DtoEncryptDecrypt();

			try {
				// Unlike the other DTOs, the timestamps are written with DateTime.ToString(),
				// whose format follows the current culture. Reading them back depends on
				// StringUtil.ConvertToDateTime accepting that format. DateTime.MinValue is written
				// as an empty slot.
				returnStr += enDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
				returnStr += enDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
				returnStr += enDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
				// Null strings become empty slots and the others are trimmed, so a round trip
				// returns "" for a value that was never set.
				returnStr += enDecrypt.stringEncryption(this.NotifyF == null ? "" : this.NotifyF.Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
			} catch(Exception e) {
				throw e;
			}
			return (returnStr);
		}

		public void setObject(String tempString) {
			// Matches the six slots getString writes, in the order of the assignments below.
			int size = 6; //number of fields in object
			String[] strArr = new String[size];
			DtoEncryptDecrypt enDecrypt = new DtoEncryptDecrypt();

			try {
				int i = 0;
				strArr = enDecrypt.stringDecryption(tempString, size);

				// The empty slot written for an unset CreateTs is handed to
				// StringUtil.ConvertToDateTime without a check; the same happens for LastUpdTs two
				// lines below.
				this.CreateTs = StringUtil.ConvertToDateTime(strArr[i++]);
				this.CreateUserid = strArr[i++];
				this.LastUpdTs = StringUtil.ConvertToDateTime(strArr[i++]);
				this.LastUpdUserid = strArr[i++];
				this.NotifyF = strArr[i++];
				this.OfficeId = strArr[i++];
			} catch(Exception e) {
				throw e;
			}
		}

	}
	
}
