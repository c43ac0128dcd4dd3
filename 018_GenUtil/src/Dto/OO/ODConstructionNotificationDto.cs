/*
 * Holds one construction-notification record as plain fields. Each value is exposed twice, through
 * a C# property and through a get/set method pair, and both read and write the same backing field,
 * so a value set one way is seen the other way. No member checks or converts a value, so unset
 * ints read 0, unset strings read null and unset DateTime fields read DateTime.MinValue.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO

{
    public class ODConstructionNotificationDto
    {
        /// <summary>
        /// Each instance creates its own AppLogger, typed to this class, when the object is built.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODConstructionNotificationDto));
        /// <summary>
        /// accountNbr and permitNbr are plain ints with no range checks, and 0 is both the default
        /// and a value a caller can set, so 0 alone does not show that a number was never assigned.
        /// </summary>
        private int accountNbr;
        private int permitNbr;
        private String emailId;
        /// <summary>
        /// The four DateTime fields start at DateTime.MinValue, so a caller that needs to tell an
        /// unset date from a real one compares against that value.
        /// </summary>
        private DateTime notificationDate;
        private string constructionReason;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private DateTime permitIssueTS;
        private DateTime permitExpDT;
        private string permitStatus;
        /// <summary>
        /// PhoneNbr is an int, so leading zeros or punctuation in a phone number cannot be kept,
        /// and numbers above int.MaxValue (2,147,483,647) cannot be stored at all.
        /// </summary>
        private int PhoneNbr;

        public int AccountNbr
        {
            get { return this.accountNbr; }
            set { this.accountNbr = value; }
        }
        public int getAccountNbr()
        {
            return this.accountNbr;
        }
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }
        public int PermitNbr
        {
            get { return this.permitNbr; }
            set { this.permitNbr = value; }
        }
        public int getPermitNbr()
        {
            return this.permitNbr;
        }
        public void setPermitNbr(int value)
        {
            this.permitNbr = value;
        }
        /// <summary>
        /// EmailId and the other string members pass values through unchanged, with no trimming or
        /// null check, so whatever the caller sets is exactly what is read back.
        /// </summary>
        public String EmailId
        {
            get { return this.emailId; }
            set { this.emailId = value; }
        }
        public String getEmailId()
        {
            return this.emailId;
        }
        public void setEmailId(String value)
        {
            this.emailId = value;
        }
        public DateTime NotificationDate
        {
            get { return this.notificationDate; }
            set { this.notificationDate = value; }
        }
        public DateTime getNotificationDate()
        {
            return this.notificationDate;
        }
        public void setNotificationDate(DateTime value)
        {
            this.notificationDate = value;
        }
        public string ConstructionReason
        {
            get { return this.constructionReason; }
            set { this.constructionReason = value; }
        }
        public string getConstructionReason()
        {
            return this.constructionReason;
        }
        public void setConstructionReason(string value)
        {
            this.constructionReason = value;
        }
        public DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }
        public string LastUpdUserId
        {
            get { return this.lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }
        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }
        public DateTime PermitIssueTS
        {
            get { return this.permitIssueTS; }
            set { this.permitIssueTS = value; }
        }
        public DateTime getPermitIssueTS()
        {
            return this.permitIssueTS;
        }
        public void setPermitIssueTS(DateTime value)
        {
            this.permitIssueTS = value;
        }
        public DateTime PermitExpDT
        {
            get { return this.permitExpDT; }
            set { this.permitExpDT = value; }
        }
        public DateTime getPermitExpDT()
        {
            return this.permitExpDT;
        }
        public void setPermitExpDT(DateTime value)
        {
            this.permitExpDT = value;
        }
        public string PermitStatus
        {
            get { return this.permitStatus; }
            set { this.permitStatus = value; }
        }
        public string getPermitStatus()
        {
            return this.permitStatus;
        }
        public void setPermitStatus(string value)
        {
            this.permitStatus = value;
        }
        /// <summary>
        /// PHONE_NBR is the property over the PhoneNbr field, while the method pair below uses the
        /// getPhoneNbr/setPhoneNbr spelling; all three reach the same int.
        /// </summary>
        public int PHONE_NBR
        {
            get { return this.PhoneNbr; }
            set { this.PhoneNbr = value; }
        }

        public int getPhoneNbr()
        {
            return this.PhoneNbr;
        }

        public void setPhoneNbr(int value)
        {
            this.PhoneNbr = value;
        }

    }
}
