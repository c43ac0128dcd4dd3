/*
 * Carries one permit restriction notification record and converts it to and from a single string
 * of encrypted values, each followed by "##". getString runs each value through
 * DtoEncryptDecrypt.stringEncryption in a fixed order. setObject hands such a string to
 * stringDecryption and assigns the returned pieces back by a running index in that same order, so
 * the two methods must list the fields identically. The copy constructor copies every property,
 * JobId included. The string form carries sixteen values and has no slot for JobId.
 */
using System;

using Utility.Standard.Util;


namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Every property is a plain get/set over its backing field with no validation. Any value can
    /// be stored, including null text and DateTime.MinValue.
    /// </summary>
    public class McsPermitRestrictionNotificationDto
    {
        private string workStationId;
        private int accountNbr;
        private int applicationNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int notificationId;
        private int jobId;
        private string officeId;
        private short permitCcyy;
        private string permitCd;
        private short permitMm;
        private string permitNbr;
        private string restrictions;
        private DateTime runDate;
        private int seqNbr;
        private short supNbr;
        private string warnings;

        #region constructors

        public McsPermitRestrictionNotificationDto()
        {
        }

        /// <summary>
        /// Copies field by field through the property setters, and a null argument throws
        /// NullReferenceException on the first read. Strings are shared by reference, which cannot
        /// leak changes because .NET strings are immutable.
        /// </summary>
        public McsPermitRestrictionNotificationDto(McsPermitRestrictionNotificationDto mcsPermitRestrictionNotification)
        {
            AccountNbr = mcsPermitRestrictionNotification.AccountNbr;
            ApplicationNbr = mcsPermitRestrictionNotification.ApplicationNbr;
            LastUpdTs = mcsPermitRestrictionNotification.LastUpdTs;
            LastUpdUserid = mcsPermitRestrictionNotification.LastUpdUserid;
            NotificationId = mcsPermitRestrictionNotification.NotificationId;
            JobId = mcsPermitRestrictionNotification.JobId;
            OfficeId = mcsPermitRestrictionNotification.OfficeId;
            PermitCcyy = mcsPermitRestrictionNotification.PermitCcyy;
            PermitCd = mcsPermitRestrictionNotification.PermitCd;
            PermitMm = mcsPermitRestrictionNotification.PermitMm;
            PermitNbr = mcsPermitRestrictionNotification.PermitNbr;
            Restrictions = mcsPermitRestrictionNotification.Restrictions;
            RunDate = mcsPermitRestrictionNotification.RunDate;
            SeqNbr = mcsPermitRestrictionNotification.SeqNbr;
            SupNbr = mcsPermitRestrictionNotification.SupNbr;
            Warnings = mcsPermitRestrictionNotification.Warnings;
            WorkStationId = mcsPermitRestrictionNotification.WorkStationId;
        }
        #endregion

        #region properties
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public int ApplicationNbr
        {
            get { return applicationNbr; }
            set { applicationNbr = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public int NotificationId
        {
            get { return notificationId; }
            set { notificationId = value; }
        }

        public int JobId
        {
            get { return jobId; }
            set { jobId = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public short PermitCcyy
        {
            get { return permitCcyy; }
            set { permitCcyy = value; }
        }

        public string PermitCd
        {
            get { return permitCd; }
            set { permitCd = value; }
        }

        public short PermitMm
        {
            get { return permitMm; }
            set { permitMm = value; }
        }

        public string PermitNbr
        {
            get { return permitNbr; }
            set { permitNbr = value; }
        }

        public string Restrictions
        {
            get { return restrictions; }
            set { restrictions = value; }
        }

        public DateTime RunDate
        {
            get { return runDate; }
            set { runDate = value; }
        }

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public string Warnings
        {
            get { return warnings; }
            set { warnings = value; }
        }
        #endregion

        /// <summary>
        /// Builds the result by concatenation, appending "##" after every field including the last,
        /// so three fields would give e1##e2##e3##. A new DtoEncryptDecrypt is created on every
        /// call.
        /// </summary>
        public string getString()
        {
            string buffer = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Integers are turned into text before encryption, so AccountNbr 123 is encrypted
                // as "123", and an unset field is encrypted as "0" rather than left empty.
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.ApplicationNbr)) + "##";
                // DateTime.MinValue, which a field holds when never set, is written as an empty
                // string instead of being formatted. Other timestamps go through
                // StringUtil.DateTimeToString.
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                // Null text becomes an empty string and other text is trimmed, so " A1 " is
                // written as "A1", and null and empty are written identically.
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.NotificationId)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.PermitCcyy)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.PermitCd == null ? "" : this.PermitCd.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.PermitMm)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.PermitNbr == null ? "" : this.PermitNbr.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.Restrictions == null ? "" : this.Restrictions.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.RunDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.RunDate)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SeqNbr)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.Warnings == null ? "" : this.Warnings.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.WorkStationId == null ? "" : this.WorkStationId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                // The catch only rethrows, so any failure from encryption or formatting reaches
                // the caller as the same exception object.
                throw ex;
            }
            return buffer;
        }

        /// <summary>
        /// Reads back a string laid out as getString writes it. stringDecryption is asked for
        /// stringLength pieces, and fields are taken by a running index. Adding or moving a field
        /// in only one of the two methods shifts every later value into the wrong property.
        /// </summary>
        public void setObject(string tempString)
        {
            int stringLength = 17;
            string[] stringArray = new string[stringLength];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int tempCounter = 0;

                stringArray = dtoEncryptDecrypt.stringDecryption(tempString, stringLength);

                // Assignments happen one at a time. If a conversion throws, the properties before
                // it already hold their new values and the rest keep their old ones.
                AccountNbr = Convert.ToInt32(stringArray[tempCounter++]);
                ApplicationNbr = Convert.ToInt32(stringArray[tempCounter++]);
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[tempCounter++]);
                LastUpdUserid = stringArray[tempCounter++];
                NotificationId = Convert.ToInt32(stringArray[tempCounter++]);
                OfficeId = stringArray[tempCounter++];
                // Convert.ToInt16 accepts -32768 to 32767. Text such as "70000" throws
                // OverflowException, and non-numeric text throws FormatException.
                PermitCcyy = Convert.ToInt16(stringArray[tempCounter++]);
                PermitCd = stringArray[tempCounter++];
                PermitMm = Convert.ToInt16(stringArray[tempCounter++]);
                PermitNbr = stringArray[tempCounter++];
                Restrictions = stringArray[tempCounter++];
                RunDate = StringUtil.ConvertToDateTime(stringArray[tempCounter++]);
                SeqNbr = Convert.ToInt32(stringArray[tempCounter++]);
                SupNbr = Convert.ToInt16(stringArray[tempCounter++]);
                Warnings = stringArray[tempCounter++];
                // The last value is read without advancing the counter, so reading ends at index
                // 15.
                WorkStationId = stringArray[tempCounter];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
