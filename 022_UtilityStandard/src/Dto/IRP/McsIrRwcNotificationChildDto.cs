/*
 * Holds seven values, among them NotificationUid and Uid, and converts all of them to and from a
 * single text form. getString encodes each value through DtoEncryptDecrypt.stringEncryption and
 * joins the pieces with "##". setObject passes that text to stringDecryption and assigns the
 * returned pieces back in the same order.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class McsIrRwcNotificationChildDto
    {
        private DateTime createTs;
        private String createUserid;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private int notificationUid;
        private int uid;
        private String workstationId;

        /// <summary>
        /// Fields keep their defaults, so both timestamps are DateTime.MinValue and getString
        /// writes them as empty pieces.
        /// </summary>
        public McsIrRwcNotificationChildDto()
	    {
            // Empty Block
	    }
        /// <summary>
        /// Copies all seven fields; a null source throws NullReferenceException.
        /// </summary>
        public McsIrRwcNotificationChildDto(McsIrRwcNotificationChildDto mcsIrRwcNotificationChild)
	    {
            this.createTs = mcsIrRwcNotificationChild.CreateTs;
            this.createUserid = mcsIrRwcNotificationChild.CreateUserid;
            this.lastUpdTs = mcsIrRwcNotificationChild.LastUpdTs;
            this.lastUpdUserid = mcsIrRwcNotificationChild.LastUpdUserid;
            this.notificationUid = mcsIrRwcNotificationChild.NotificationUid;
            this.uid = mcsIrRwcNotificationChild.Uid;
            this.workstationId = mcsIrRwcNotificationChild.WorkstationId;
	    }

		public DateTime CreateTs
		{
			get { return createTs; }
            set { createTs = value; }
		}

		public String CreateUserid
		{
			get { return createUserid; }
            set { createUserid = value; }
		}

		public DateTime LastUpdTs
		{
			get { return lastUpdTs; }
            set { lastUpdTs = value; }
		}

		public String LastUpdUserid
		{
			get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
		}

		public int NotificationUid
		{
			get { return notificationUid; }
            set { notificationUid = value; }
		}

		public int Uid
		{
			get { return uid; }
            set { uid = value; }
		}

		public String WorkstationId
		{
			get { return workstationId; }
            set { workstationId = value; }
		}

		/// <summary>
		/// Seven values give seven "##" separators, one after each value, including the last.
		/// </summary>
		public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt=new DtoEncryptDecrypt();
            try
            {
                // Unset timestamps (DateTime.MinValue) are sent as ""; the others are formatted by
                // StringUtil.DateTimeToString.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(NotificationUid)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid)) + "##";
                // WorkstationId is null-checked and trimmed like the other strings, so null and
                // padded values encode as "" and trimmed text.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";

            }
            catch (Exception exception)
            {
                throw exception;
            }
            return tempString;
        }
        /// <summary>
        /// Reads pieces in getString's order via i++, so the two lists must stay aligned; tempInt
        /// sizes a placeholder array that stringDecryption's result replaces.
        /// </summary>
        public void setObject(string tempString)
        {
            int tempInt = 7;
            string[] stringArray = new string[tempInt];
            DtoEncryptDecrypt dtoEncryptDecrypt=new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                stringArray = dtoEncryptDecrypt.stringDecryption(tempString, tempInt);
                CreateTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                CreateUserid = stringArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                LastUpdUserid = stringArray[i++];
                // Convert.ToInt32 throws FormatException on empty or non-numeric text; the catch
                // rethrows it after the earlier properties have already been assigned.
                NotificationUid = Convert.ToInt32(stringArray[i++]);
                Uid = Convert.ToInt32(stringArray[i++]);
                WorkstationId = stringArray[i++];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
