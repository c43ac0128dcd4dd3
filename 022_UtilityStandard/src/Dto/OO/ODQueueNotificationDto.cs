/*
 * Holds one notification tied to a queue ID and converts it to and from a single text string. Each
 * value sits in a private field behind both a property and a get/set method pair. getString
 * encrypts fourteen values with DtoEncryptDecrypt, each followed by "##". setObject decrypts such
 * a string and assigns the entries back through a running index in the same order, so both methods
 * must be edited together. The string starts with NotificationId, then QueueId, the reverse of the
 * field declaration order.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    [Serializable()]
    public class ODQueueNotificationDto
    {
        /// <summary>
        /// Each instance creates its own AppLogger, used only in getString and setObject.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODQueueNotificationDto));
        
        /// <summary>
        /// No field has an initializer: strings start null, ints at 0 and dates at
        /// DateTime.MinValue.
        /// </summary>
        private int queueId;
        private int notificationId;
        private String userId;
        private String userName;
        private String notificationType;
        /// <summary>
        /// When written to the string, NotificationDate follows the same MinValue-as-empty rule as
        /// the create and update stamps.
        /// </summary>
        private DateTime notificationDate;
        private String alertNotificationRec;
        private String emailID;
        private DateTime createTS;
        private String createUserId;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private String workStationId;
        /// <summary>
        /// OfficeId is declared last and is also written and read last, as the fourteenth entry.
        /// </summary>
        private String officeId;
      
        public int QueueId
        {
            get
            {
                return queueId;
            }
            set
            {
                queueId = value;
            }
        }

        public int getQueueId()
        {
            return queueId;
        }

        public void setQueueId(int value)
        {
            queueId = value;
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
        public String UserId
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
            }
        }

        public String getUserId()
        {
            return userId;
        }

        public void setUserId(String value)
        {
            userId = value;
        }
        public String UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }

        public String getUserName()
        {
            return userName;
        }

        public void setUserName(String value)
        {
            userName = value;
        }
        public String NotificationType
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

        public String getNotificationType()
        {
            return notificationType;
        }

        public void setNotificationType(String value)
        {
            notificationType = value;
        }
        public DateTime NotificationDate
        {
            get
            {
                return notificationDate;
            }
            set
            {
                notificationDate = value;
            }
        }

        public DateTime getNotificationDate()
        {
            return notificationDate;
        }

        public void setNotificationDate(DateTime value)
        {
            notificationDate = value;
        }
        public String AlertNotificationRec
        {
            get
            {
                return alertNotificationRec;
            }
            set
            {
                alertNotificationRec = value;
            }
        }

        public String getAlertNotificationRec()
        {
            return alertNotificationRec;
        }

        public void setAlertNotificationRec(String value)
        {
            alertNotificationRec = value;
        }
        public String EmailID
        {
            get
            {
                return emailID;
            }
            set
            {
                emailID = value;
            }
        }

        public String getEmailID()
        {
            return emailID;
        }

        public void setEmailID(String value)
        {
            emailID = value;
        }
        public DateTime CreateTS
        {
            get
            {
                return createTS;
            }
            set
            {
                createTS = value;
            }
        }

        public DateTime getCreateTS()
        {
            return createTS;
        }

        public void setCreateTS(DateTime value)
        {
            createTS = value;
        }
        public String CreateUserId
        {
            get
            {
                return createUserId;
            }
            set
            {
                createUserId = value;
            }
        }

        public String getCreateUserId()
        {
            return createUserId;
        }

        public void setCreateUserId(String value)
        {
            createUserId = value;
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
        public String LastUpdUserId
        {
            get
            {
                return lastUpdUserId;
            }
            set
            {
                lastUpdUserId = value;
            }
        }

        public String getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(String value)
        {
            lastUpdUserId = value;
        }
      
        public String WorkStationId
        {
            get
            {
                return workStationId;
            }
            set
            {
                workStationId = value;
            }
        }

        public String getWorkStationId()
        {
            return workStationId;
        }

        public void setWorkStationId(String value)
        {
            workStationId = value;
        }
      
        public String OfficeId
        {
            get
            {
                return officeId;
            }
            set
            {
                officeId = value;
            }
        }

        public String getOfficeId()
        {
            return officeId;
        }

        public void setOfficeId(String value)
        {
            officeId = value;
        }
       
        /// <summary>
        /// Writes NotificationId, QueueId, UserId, UserName, NotificationType, NotificationDate,
        /// AlertNotificationRec, EmailID, WorkStationId, CreateUserId, CreateTS, LastUpdTs,
        /// LastUpdUserId and OfficeId, in that order. Each is turned into text, encrypted and
        /// followed by "##", so the result ends with "##".
        /// </summary>
        public string getString()
        {
            string s = "";
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - ODQueueNotificationDto.getString()");
            try
            {
                // s starts as "", so += on the first field gives the same result as assignment;
                // for NotificationId 5 the first piece is the encryption of "5" followed by "##".
                s +=encDec.stringEncryption(getNotificationId().ToString()) + "##";
                s += encDec.stringEncryption(getQueueId().ToString()) + "##";
                // UserId, UserName, NotificationType, AlertNotificationRec, EmailID and OfficeId
                // call ToString on the string itself. A null in any of them raises
                // NullReferenceException, which the catch block logs and rethrows.
                s += encDec.stringEncryption(getUserId().ToString()) + "##";
                s += encDec.stringEncryption(getUserName().ToString()) + "##";
                s += encDec.stringEncryption(getNotificationType().ToString()) + "##";
                // MinValue becomes "" so that setObject can restore it. Other dates go through
                // Convert.ToString, which uses the current culture's general format with whole
                // seconds only.
                s += encDec.stringEncryption(getNotificationDate() == DateTime.MinValue ? "" : Convert.ToString(getNotificationDate())) + "##";
                s += encDec.stringEncryption(getAlertNotificationRec().ToString()) + "##";
                s += encDec.stringEncryption(getEmailID().ToString()) + "##";
                // Convert.ToString passes a null WorkStationId through as null instead of
                // throwing.
                s += encDec.stringEncryption(Convert.ToString(getWorkStationId())) + "##";
                // The two user ids are the only null-checked strings: null becomes "" and other
                // values are trimmed.
                s += encDec.stringEncryption(((Object)getCreateUserId()) == null ? "" : getCreateUserId().Trim()) + "##";
                s += encDec.stringEncryption(getCreateTS() == DateTime.MinValue ? "" : Convert.ToString(getCreateTS())) + "##";
                s += encDec.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(getLastUpdTs())) + "##";
                s += encDec.stringEncryption(((Object)getLastUpdUserId()) == null ? "" : getLastUpdUserId().Trim()) + "##";
                // OfficeId is not null-checked, unlike the user ids just above it.
                s += encDec.stringEncryption(getOfficeId().ToString()) + "##";

            }
            catch (Exception Exp)
            {
                // Any failure is logged as fatal and rethrown, so no partly built string is
                // returned.
                logger.fatal("Exception - ODQueueNotificationDto.getString() : " + Exp.Message, Exp);
                throw Exp;
            }
            logger.debug("end - ODQueueNotificationDto.getString()");
            return s;
        }
        /// <summary>
        /// Reverses getString: stringDecryption receives the string and total, and the entries are
        /// assigned in getString's order through the running index i. Inserting a field means
        /// inserting a read at the matching position; the later reads need no renumbering.
        /// </summary>
        public void setObject(string addString)
        {
            // total is passed to stringDecryption as the expected entry count; the reads below use
            // indices 0 through 13.
            int total = 15;
            string[] param = new string[total];
            int i = 0;
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - ODQueueNotificationDto.setObject()");
            try
            {
                param = encDec.stringDecryption(addString,total);
                // Convert.ToInt32 maps null to 0 but throws FormatException on "" or other
                // non-numeric text. Setters that already ran before such a failure keep their new
                // values.
                setNotificationId(Convert.ToInt32(param[i++]));
                setQueueId(Convert.ToInt32(param[i++]));
                setUserId(Convert.ToString(param[i++]));
                setUserName(Convert.ToString(param[i++]));
                setNotificationType(Convert.ToString(param[i++]));
                // param[i] is read twice on this line, so i is advanced on the next line instead
                // of inside the expression; an i++ in the test would make the parse read the
                // following entry. Here i is 5 for NotificationDate and becomes 6 after the next
                // line.
                setNotificationDate(param[i] == "" ? DateTime.MinValue : Convert.ToDateTime(param[i]));
                i++;
                setAlertNotificationRec(Convert.ToString(param[i++]));
                setEmailID(Convert.ToString(param[i++]));
                setWorkStationId(Convert.ToString(param[i++]));
                // Assigned without conversion, so a CreateUserId that was null when written comes
                // back as "".
                setCreateUserId(param[i++]);
                // CreateTS is at index 10 and LastUpdTs at index 11 below. An empty entry restores
                // MinValue, and other text is parsed by Convert.ToDateTime under the current
                // culture.
                setCreateTS(param[i] == "" ? DateTime.MinValue : Convert.ToDateTime(param[i]));
                i++;
                setLastUpdTs(param[i] == "" ? DateTime.MinValue : Convert.ToDateTime(param[i]));
                i++;
                setLastUpdUserId(param[i++]);
                // OfficeId is the final read, at index 13, which leaves i at 14.
                setOfficeId(param[i++]);

            }
            catch (Exception Exp)
            {
                // A decryption or parse failure is logged as fatal and rethrown to the caller.
                logger.fatal("Exception - ODQueueNotificationDto.setObject() : " + Exp.Message, Exp);
                throw Exp;
            }
            logger.debug("End - ODQueueNotificationDto.setObject()");
        }
    }
}
