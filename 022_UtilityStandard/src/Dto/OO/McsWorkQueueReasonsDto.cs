/*
 * A data holder for one work-queue reason record, with audit timestamps and user ids, office,
 * queue, English and French text, a value, an identifier, a sequence number and a workstation id,
 * all exposed through plain get/set properties. getString turns the record into one string by
 * encrypting each field's text form separately and appending "##" after each. setObject rebuilds
 * the fields from such a string through the matching decryption call. Both methods use the same
 * fixed field order, which is not the declaration order: WorkStationId is last. Adding, removing
 * or reordering a field means changing both methods together.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsWorkQueueReasonsDto
    {
        #region private variables

        /// <summary>
        /// A value of DateTime.MinValue, the default for an unset field, is written as an empty
        /// string by getString rather than as a date.
        /// </summary>
        private System.DateTime createTs;
        private string workStationId;
        private string createUserid;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        /// <summary>
        /// The integer fields default to 0, and getString always writes their number, so 0 becomes
        /// "0" and never an empty field.
        /// </summary>
        private int queueId;
        private int reasonUid;
        private int reasonSeqNbr;
        private string reasonEnText;
        private string reasonFrText;
        private string reasonValue;
        #endregion

        #region public properties

        public McsWorkQueueReasonsDto()
        { }

        /// <summary>
        /// Copies all twelve fields from another instance. Strings are shared by reference, which
        /// is harmless because strings are immutable. A null argument throws a
        /// NullReferenceException on the first read. Some lines assign the backing field and others
        /// the property, but the properties do nothing extra, so the result is the same.
        /// </summary>
        public McsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasons)
        { 
            createTs = mcsWorkQueueReasons.CreateTs;
            createUserid = mcsWorkQueueReasons.CreateUserid;
            lastUpdTs = mcsWorkQueueReasons.LastUpdTs;
            lastUpdUserid = mcsWorkQueueReasons.LastUpdUserid;
            officeId = mcsWorkQueueReasons.OfficeId;
            queueId = mcsWorkQueueReasons.QueueId;
            reasonEnText = mcsWorkQueueReasons.ReasonEnText;
            reasonFrText = mcsWorkQueueReasons.ReasonFrText;
            reasonValue = mcsWorkQueueReasons.ReasonValue;
            ReasonUid = mcsWorkQueueReasons.ReasonUid;
            ReasonSeqNbr = mcsWorkQueueReasons.ReasonSeqNbr;
            WorkStationId = mcsWorkQueueReasons.WorkStationId;
        }

        /// <summary>
        /// CreateTs property  
        /// </summary>
        public DateTime CreateTs
        {
            get
            {
                return this.createTs;
            }

            set
            {
                this.createTs = value;
            }
        }

        /// <summary>
        /// WorkStationId property  
        /// </summary>
        public string WorkStationId
        {
            get
            {
                return this.workStationId;
            }

            set
            {
                this.workStationId = value;
            }
        }

        /// <summary>
        /// CreateUserid property  
        /// </summary>
        public string CreateUserid
        {
            get
            {
                return this.createUserid;
            }

            set
            {
                this.createUserid = value;
            }
        }

        /// <summary>
        /// LastUpdTs property  
        /// </summary>
        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }

            set
            {
                this.lastUpdTs = value;
            }
        }

        /// <summary>
        /// LastUpdUserid property  
        /// </summary>
        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }

            set
            {
                this.lastUpdUserid = value;
            }
        }

        /// <summary>
        /// OfficeId property  
        /// </summary>
        public string OfficeId
        {
            get
            {
                return this.officeId;
            }

            set
            {
                this.officeId = value;
            }
        }

        /// <summary>
        /// QueueId property  
        /// </summary>
        public int QueueId
        {
            get
            {
                return this.queueId;
            }

            set
            {
                this.queueId = value;
            }
        }

        /// <summary>
        /// ReasonUid property  
        /// </summary>
        public int ReasonUid
        {
            get
            {
                return this.reasonUid;
            }

            set
            {
                this.reasonUid = value;
            }
        }

        /// <summary>
        /// ReasonSeqNbr property  
        /// </summary>
        public int ReasonSeqNbr
        {
            get
            {
                return this.reasonSeqNbr;
            }

            set
            {
                this.reasonSeqNbr = value;
            }
        }

        /// <summary>
        /// ReasonEnText property  
        /// </summary>
        public string ReasonEnText
        {
            get
            {
                return this.reasonEnText;
            }

            set
            {
                this.reasonEnText = value;
            }
        }

        /// <summary>
        /// ReasonFrText property  
        /// </summary>
        public string ReasonFrText
        {
            get
            {
                return this.reasonFrText;
            }

            set
            {
                this.reasonFrText = value;
            }
        }

        /// <summary>
        /// ReasonValue property  
        /// </summary>
        public string ReasonValue
        {
            get
            {
                return this.reasonValue;
            }

            set
            {
                this.reasonValue = value;
            }
        }

        /// <summary>
        /// Builds the encrypted text in the order CreateTs, CreateUserid, LastUpdTs, LastUpdUserid,
        /// OfficeId, QueueId, ReasonEnText, ReasonFrText, ReasonValue, ReasonUid, ReasonSeqNbr,
        /// WorkStationId. The output always ends with "##". Null strings are written as empty and
        /// the others are trimmed, so a round trip loses the difference between null and empty and
        /// drops leading or trailing spaces. For example, OfficeId " 12 " comes back as "12".
        /// </summary>
        public string getString()
        {
            string result = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                result += dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                result += dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                result += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                result += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                result += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                result += dtoEncryptDecrypt.stringEncryption(Convert.ToString(QueueId)) + "##";
                result += dtoEncryptDecrypt.stringEncryption(ReasonEnText == null ? "" : ReasonEnText.Trim()) + "##";
                result += dtoEncryptDecrypt.stringEncryption(ReasonFrText == null ? "" : ReasonFrText.Trim()) + "##";
                result += dtoEncryptDecrypt.stringEncryption(ReasonValue == null ? "" : ReasonValue.Trim()) + "##";
                result += dtoEncryptDecrypt.stringEncryption(Convert.ToString(ReasonUid)) + "##";
                result += dtoEncryptDecrypt.stringEncryption(Convert.ToString(ReasonSeqNbr)) + "##";
                result += dtoEncryptDecrypt.stringEncryption(WorkStationId == null ? "" : WorkStationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        /// <summary>
        /// Expects text produced by getString. The decrypted pieces are assigned by position
        /// through the running index i, so they must arrive in exactly the order getString wrote
        /// them.
        /// </summary>
        public void setObject(string tempString)
        {
            int length = 13;
            string[] stringArray = new string[length];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                {
                    int i = 0;
                    // The decryption call receives the expected piece count and replaces the empty
                    // array created above.
                    stringArray = dtoEncryptDecrypt.stringDecryption(tempString, length);
                    CreateTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                    // Strings are stored exactly as decrypted, without trimming or converting
                    // empty to null, so a field written as null comes back as an empty string.
                    CreateUserid = stringArray[i++];
                    LastUpdTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                    LastUpdUserid = stringArray[i++];
                    OfficeId = stringArray[i++];
                    // Convert.ToInt32 throws a FormatException on an empty or non-numeric piece
                    // and returns 0 on null. The exception reaches the caller through the rethrow
                    // below, and the fields assigned before this step keep their new values.
                    QueueId = Convert.ToInt32(stringArray[i++]);
                    ReasonEnText = stringArray[i++];
                    ReasonFrText = stringArray[i++];
                    ReasonValue = stringArray[i++];
                    ReasonUid = Convert.ToInt32(stringArray[i++]);
                    ReasonSeqNbr = Convert.ToInt32(stringArray[i++]);
                    WorkStationId = stringArray[i++];
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
