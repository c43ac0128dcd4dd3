/*
 * Carries twelve values (two integers, six strings and four timestamps) and converts them to and
 * from one encoded string. Each field has a property plus a get/set method pair over the same
 * backing field, and the copy constructor clones another instance field by field. getString
 * encrypts every field through DtoEncryptDecrypt and appends "##" after each. setObject passes the
 * whole string and the expected count of twelve to stringDecryption and reads the pieces back by
 * position, so both methods must list the fields in the same order. Unset timestamps travel as
 * empty strings and come back as DateTime.MinValue.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class AnnouncementDto
    {
        /// <summary>
        /// announceId and announceUid are plain ints, so unlike the timestamps they have no empty
        /// marker and are always written as a number.
        /// </summary>
        private int announceId;            
        private String announceTxt;        
        private String announceType;       
        private int announceUid;           
        private String comment;            
        /// <summary>
        /// The four DateTime fields default to DateTime.MinValue, which getString and setObject
        /// treat as the not-set value.
        /// </summary>
        private DateTime effDate;          
        private DateTime expDate;          
        private DateTime lastUpdTs;        
        private String lastUpdUserid;      
        private DateTime createTs;         
        private String createUserid;       
        private String status;

        public AnnouncementDto() { }

        /// <summary>
        /// Copies all twelve fields through the source's get methods. The strings are shared
        /// references, which cannot change under either copy because strings are immutable. A null
        /// source throws NullReferenceException on the first getter call.
        /// </summary>
        public AnnouncementDto(AnnouncementDto branelorAnnouncement)
        {
            this.announceId = branelorAnnouncement.getAnnounceId();
            this.announceTxt = branelorAnnouncement.getAnnounceTxt();
            this.announceType = branelorAnnouncement.getAnnounceType();
            this.announceUid = branelorAnnouncement.getAnnounceUid();
            this.comment = branelorAnnouncement.getComment();
            this.effDate = branelorAnnouncement.getEffDate();
            this.expDate = branelorAnnouncement.getExpDate();
            this.lastUpdTs = branelorAnnouncement.getLastUpdTs();
            this.lastUpdUserid = branelorAnnouncement.getLastUpdUserid();
            this.createTs = branelorAnnouncement.getCreateTs();
            this.createUserid = branelorAnnouncement.getCreateUserid();
            this.status = branelorAnnouncement.getStatus();
        }

        public int AnnounceId
        {
            get { return announceId; }
            set { announceId = value; }
        }
        public int getAnnounceId()
        {
            return announceId;
        }

        public void setAnnounceId(int value)
        {
            this.announceId = value;
        }

        public String AnnounceTxt
        {
            get { return announceTxt; }
            set { announceTxt = value; }
        }
        public String getAnnounceTxt()
        {
            return announceTxt;
        }

        public void setAnnounceTxt(String value)
        {
            this.announceTxt = value;
        }

        public String AnnounceType
        {
            get { return announceType; }
            set { announceType = value; }
        }
        public String getAnnounceType()
        {
            return announceType;
        }

        public void setAnnounceType(String value)
        {
            this.announceType = value;
        }

        public int AnnounceUid
        {
            get { return announceUid; }
            set { announceUid = value; }
        }
        public int getAnnounceUid()
        {
            return announceUid;
        }

        public void setAnnounceUid(int value)
        {
            this.announceUid = value;
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        public String getComment()
        {
            return comment;
        }

        public void setComment(String value)
        {
            this.comment = value;
        }

        public DateTime EffDate
        {
            get { return effDate; }
            set { effDate = value; }
        }
        public DateTime getEffDate()
        {
            return effDate;
        }

        public void setEffDate(DateTime value)
        {
            this.effDate = value;
        }

        public DateTime ExpDate
        {
            get { return expDate; }
            set { expDate = value; }
        }
        public DateTime getExpDate()
        {
            return expDate;
        }

        public void setExpDate(DateTime value)
        {
            this.expDate = value;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        public String getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(String value)
        {
            this.lastUpdUserid = value;
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        public DateTime getCreateTs()
        {
            return createTs;
        }

        public void setCreateTs(DateTime value)
        {
            this.createTs = value;
        }

        public String CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
        public String getCreateUserid()
        {
            return createUserid;
        }

        public void setCreateUserid(String value)
        {
            this.createUserid = value;
        }

        public String Status
        {
            get { return status; }
            set { status = value; }
        }
        public String getStatus()
        {
            return status;
        }

        public void setStatus(String value)
        {
            this.status = value;
        }

        /// <summary>
        /// The write order is announceId, announceTxt, announceType, announceUid, comment, effDate,
        /// expDate, lastUpdTs, lastUpdUserid, status, createTs, createUserid; status comes before
        /// the create fields, unlike in the field declarations. Null strings become "" and others
        /// are trimmed. Timestamps equal to DateTime.MinValue become "" and others use the
        /// culture-dependent DateTime.ToString, which drops fractional seconds.
        /// </summary>
        public String getString()
        {
            String sb = "";
            DtoEncryptDecrypt DtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                sb = sb + DtoEncryptDecrypt.stringEncryption(Convert.ToString(getAnnounceId())) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getAnnounceTxt() == null ? "" : getAnnounceTxt().Trim()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getAnnounceType() == null ? "" : getAnnounceType().Trim()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(Convert.ToString(getAnnounceUid())) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getComment() == null ? "" : getComment().Trim()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getEffDate() == DateTime.MinValue ? "" : getEffDate().ToString()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getExpDate() == DateTime.MinValue ? "" : getExpDate().ToString()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getStatus() == null ? "" : getStatus().Trim()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : getCreateTs().ToString()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getCreateUserid() == null ? "" : getCreateUserid().Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return sb;
        }

        
        
        /// <summary>
        /// Strings are assigned as decoded, with no trimming here, because getString already trims
        /// them before encoding.
        /// </summary>
        public void setObject(String tempString)
        {
            int STR_ARR_SIZE = 12;
            String[] strArr = new String[STR_ARR_SIZE];
            DtoEncryptDecrypt DtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int count = 0;
                // The array allocated above is replaced by the one stringDecryption returns. count
                // then walks it from 0 to 11 in the order getString wrote the fields.
                strArr = DtoEncryptDecrypt.stringDecryption(tempString, STR_ARR_SIZE);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric piece.
                // getString always writes a number at this position and at index 3.
                setAnnounceId(Convert.ToInt32(strArr[count++]));
                setAnnounceTxt(strArr[count++]);
                setAnnounceType(strArr[count++]);
                setAnnounceUid(Convert.ToInt32(strArr[count++]));
                setComment(strArr[count++]);
                // count++ advances before the chosen branch of the conditional runs, so
                // strArr[count - 1] is the same piece that was just tested. At effDate, count goes
                // from 5 to 6, and both the "" test and Convert.ToDateTime read strArr[5]. An
                // empty piece restores DateTime.MinValue, and any other piece is parsed with the
                // current culture.
                setEffDate(strArr[count++] == "" ? DateTime.MinValue : Convert.ToDateTime(strArr[count - 1]));
                setExpDate(strArr[count++] == "" ? DateTime.MinValue : Convert.ToDateTime(strArr[count - 1]));
                setLastUpdTs(strArr[count++] == "" ? DateTime.MinValue : Convert.ToDateTime(strArr[count - 1]));
                setLastUpdUserid(strArr[count++]);
                // Status is read at index 9 and createTs at index 10, which matches the write
                // order in getString rather than the field order.
                setStatus(strArr[count++]);
                setCreateTs(strArr[count++] == "" ? DateTime.MinValue : Convert.ToDateTime(strArr[count - 1]));
                setCreateUserid(strArr[count++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
