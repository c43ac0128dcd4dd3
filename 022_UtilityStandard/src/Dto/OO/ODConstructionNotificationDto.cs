/*
 * Holds the data for one construction notification: account and permit numbers, an email id,
 * dates, a reason, a permit status and a phone number. Every field is exposed both as a property
 * and as a get/set method pair over the same private field, so each path sees writes made through
 * the other. The class does no validation, comparison or conversion, and the setters store exactly
 * what they are given.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// This class define the Setters/Getters method for the attributes of ODConstructionNotification  
    /// </summary>
    public class ODConstructionNotificationDto
    {
        private AppLogger logger = new AppLogger(typeof(ODConstructionNotificationDto));

        private int accountNbr;
        
        private int permitNbr;
    
        /// <summary>
        /// emailId is stored as given, with no format check.
        /// </summary>
        private string emailId;
    
        /// <summary>
        /// The four DateTime fields read as DateTime.MinValue until they are assigned.
        /// </summary>
        private DateTime notificationDate;
    
        private string constructionReason;
    
        private DateTime lastUpdTs;
    
        private string lastUpdUserId;
        
        private DateTime permitIssueTS;
        
        private DateTime permitExpDT;
        
        /// <summary>
        /// permitStatus is free text, and no set of allowed values is enforced here.
        /// </summary>
        private string permitStatus;

        /// <summary>
        /// PhoneNbr is an int, so values above 2,147,483,647 do not fit and leading zeros are not
        /// kept.
        /// </summary>
        private int PhoneNbr;


        public int AccountNbr { get { return accountNbr; } set { accountNbr = value; } }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }

        public int PermitNbr { get { return permitNbr; } set { permitNbr = value; } }

        public int getPermitNbr()
        {
            return permitNbr;
        }

        public void setPermitNbr(int value)
        {
            permitNbr = value;
        }
        public string EmailId { get { return emailId; } set { emailId = value; } }

        public string getEmailId()
        {
            return emailId;
        }

        public void setEmailId(string value)
        {
            emailId = value;
        }

        public DateTime NotificationDate { get { return notificationDate; } set { notificationDate = value; } }

        public DateTime getNotificationDate()
        {
            return notificationDate;
        }

        public void setNotificationDate(DateTime value)
        {
            notificationDate = value;
        }

        public string ConstructionReason { get { return constructionReason; } set { constructionReason = value; } }

        public string getConstructionReason()
        {
            return constructionReason;
        }

        public void setConstructionReason(string value)
        {
            constructionReason = value;
        }

        public DateTime LastUpdTs { get { return lastUpdTs; } set { lastUpdTs = value; } }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        public string LastUpdUserId { get { return lastUpdUserId; } set { lastUpdUserId = value; } }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }
        public DateTime PermitIssueTS { get { return permitIssueTS; } set { permitIssueTS = value; } }

        public DateTime getPermitIssueTS()
        {
            return permitIssueTS;
        }

        public void setPermitIssueTS(DateTime value)
        {
            permitIssueTS = value;
        }

        public DateTime PermitExpDT { get { return permitExpDT; } set { permitExpDT = value; } }

        public DateTime getPermitExpDT()
        {
            return permitExpDT;
        }

        public void setPermitExpDT(DateTime value)
        {
            permitExpDT = value;
        }

        public string PermitStatus { get { return permitStatus; } set { permitStatus = value; } }

        public string getPermitStatus()
        {
            return permitStatus;
        }

        public void setPermitStatus(string value)
        {
            permitStatus = value;
        }

        /// <summary>
        /// The property is named PHONE_NBR while the methods are getPhoneNbr and setPhoneNbr, and
        /// all three use PhoneNbr.
        /// </summary>
        public int PHONE_NBR { get { return PhoneNbr; } set { PhoneNbr = value; } }

        public int getPhoneNbr()
        {
            return PhoneNbr;
        }

        public void setPhoneNbr(int value)
        {
            PhoneNbr = value;
        }
    }
}
