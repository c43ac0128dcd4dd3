/*
 * Holds one history snapshot of a work-queue record: the queue fields plus a history id and
 * timestamp. It turns the record into a single string and back. Each field has a property, and
 * most also have get/set methods, over the same backing field. getString encrypts 28 slots with
 * DtoEncryptDecrypt, each followed by "##". setObject passes the string and the count 28 to
 * stringDecryption and reads the array by index. The slot layout differs from ODWorkQueueDto's:
 * there is no DueTime, CreateUserId and CreateTS swap places, and QueueCycle sits near the end, so
 * strings from the two classes do not line up slot for slot.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class ODWorkQueueHistDto
    {
        /// <summary>
        /// Per-instance logger used only for the start/end debug traces and for the fatal message
        /// written before a failure is rethrown.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODWorkQueueHistDto));

        /// <summary>
        /// history_Id is slot 0 and historyTS is slot 1, so both come before every queue field in
        /// the serialized string.
        /// </summary>
        private int history_Id;
        private DateTime historyTS;
        private int queueId;
        /// <summary>
        /// Declared fourth, but serialized at index 25, after QueueHoldDays. setObject sets it to 0
        /// when that slot is empty.
        /// </summary>
        private int queueCycle;
        private int account_nbr;
        private string queueType;
        private string status;
        private string altIndexType;
        private string alternativeIndex;
        private string queueAgent;
        private int queuePriority;
        /// <summary>
        /// This class has no due-time field; DueDate is its only due value, at slot 10.
        /// </summary>
        private DateTime dueDate;
        private string queueRecipientAck;
        private string workStationId;
        private string createUserId;
        private DateTime createTS;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string officeId;
        private int applicationNo;
        private string permitNo;
        private string vcefileNo;
        private string srvcLocId;
        private DateTime finalDispositionTime;
        private string frInternalUserF;
        private int queueHoldDays;
        private int jSonDataUid;
        /// <summary>
        /// Unlike the queue DTO, setObject sets this to "" rather than Constants.NO when its slot
        /// is empty.
        /// </summary>
        private string isModified;

        #region Properties

        /// <summary>
        /// The property and getHistoryId/setHistoryId share one field, as does each pair below.
        /// setObject uses both forms, so they must keep writing the same field.
        /// </summary>
        public int HistoryId
        {
            get { return this.history_Id; }
            set { this.history_Id = value; }
        }

        public int getHistoryId()
        {
            return this.history_Id;
        }
        public void setHistoryId(int value)
        {
            this.history_Id = value;
        }

        public DateTime HistoryTS
        {
            get { return this.historyTS; }
            set { this.historyTS = value; }
        }

        public DateTime getHistoryTS()
        {
            return this.historyTS;
        }
        public void setHistoryTS(DateTime value)
        {
            this.historyTS = value;
        }

        public int QueueId
        {
            get { return this.queueId; }
            set { this.queueId = value; }
        }

        public int getQueueId()
        {
            return this.queueId;
        }
        public void setQueueId(int value)
        {
            this.queueId = value;
        }

        public int QueueCycle
        {
            get { return this.queueCycle; }
            set { this.queueCycle = value; }
        }

        public int getQueueCycle()
        {
            return this.queueCycle;
        }
        public void setQueueCycle(int value)
        {
            this.queueCycle = value;
        }

        public int AccountNbr
        {
            get { return this.account_nbr; }
            set { this.account_nbr = value; }
        }

        public int getAccountNbr()
        {
            return this.account_nbr;
        }
        public void setAccountNbr(int value)
        {
            this.account_nbr = value;
        }

        public string QueueType
        {
            get { return this.queueType; }
            set { this.queueType = value; }
        }

        public string getQueueType()
        {
            return this.queueType;
        }
        public void setQueueType(string value)
        {
            this.queueType = value;
        }

        public string Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        public string getStatus()
        {
            return this.status;
        }
        public void setStatus(string value)
        {
            this.status = value;
        }

        public string AltIndexType
        {
            get { return this.altIndexType; }
            set { this.altIndexType = value; }
        }

        public string getAltIndexType()
        {
            return this.altIndexType;
        }
        public void setAltIndexType(string value)
        {
            this.altIndexType = value;
        }

        public string AlternativeIndex
        {
            get { return this.alternativeIndex; }
            set { this.alternativeIndex = value; }
        }

        public string getAlternativeIndex()
        {
            return this.alternativeIndex;
        }
        public void setAlternativeIndex(string value)
        {
            this.alternativeIndex = value;
        }

        public string QueueAgent
        {
            get { return this.queueAgent; }
            set { this.queueAgent = value; }
        }

        public string getQueueAgent()
        {
            return this.queueAgent;
        }
        public void setQueueAgent(string value)
        {
            this.queueAgent = value;
        }

        public int QueuePriority
        {
            get { return this.queuePriority; }
            set { this.queuePriority = value; }
        }

        public int getQueuePriority()
        {
            return this.queuePriority;
        }
        public void setQueuePriority(int value)
        {
            this.queuePriority = value;
        }

        public DateTime DueDate
        {
            get { return this.dueDate; }
            set { this.dueDate = value; }
        }

        public DateTime getDueDate()
        {
            return this.dueDate;
        }
        public void setDueDate(DateTime value)
        {
            this.dueDate = value;
        }

        public string QueueRecipientAck
        {
            get { return this.queueRecipientAck; }
            set { this.queueRecipientAck = value; }
        }

        public string getQueueRecipientAck()
        {
            return this.queueRecipientAck;
        }
        public void setQueueRecipientAck(string value)
        {
            this.queueRecipientAck = value;
        }

        public string WorkStationId
        {
            get { return this.workStationId; }
            set { this.workStationId = value; }
        }

        public string getWorkStationId()
        {
            return this.workStationId;
        }
        public void setWorkStationId(string value)
        {
            this.workStationId = value;
        }

        public string CreateUserId
        {
            get { return this.createUserId; }
            set { this.createUserId = value; }
        }

        public string getCreateUserId()
        {
            return this.createUserId;
        }
        public void setCreateUserId(string value)
        {
            this.createUserId = value;
        }

        public DateTime CreateTS
        {
            get { return this.createTS; }
            set { this.createTS = value; }
        }

        public DateTime getCreateTS()
        {
            return this.createTS;
        }
        public void setCreateTS(DateTime value)
        {
            this.createTS = value;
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

        public string OfficeId
        {
            get { return this.officeId; }
            set { this.officeId = value; }
        }

        public string getOfficeId()
        {
            return this.officeId;
        }
        public void setOfficeId(string value)
        {
            this.officeId = value;
        }

        public int ApplicationNo
        {
            get { return this.applicationNo; }
            set { this.applicationNo = value; }
        }

        public int getApplicationNo()
        {
            return this.applicationNo;
        }
        public void setApplicationNo(int value)
        {
            this.applicationNo = value;
        }

        public string PermitNo
        {
            get { return this.permitNo; }
            set { this.permitNo = value; }
        }

        public string getPermitNo()
        {
            return this.permitNo;
        }
        public void setPermitNo(string value)
        {
            this.permitNo = value;
        }

        public string VceFileNo
        {
            get { return this.vcefileNo; }
            set { this.vcefileNo = value; }
        }

        public string getVceFileNo()
        {
            return this.vcefileNo;
        }
        public void setVceFileNo(string value)
        {
            this.vcefileNo = value;
        }

        public string ServiceLocationId
        {
            get { return this.srvcLocId; }
            set { this.srvcLocId = value; }
        }

        public string getServiceLocationId()
        {
            return this.srvcLocId;
        }
        public void setServiceLocationId(string value)
        {
            this.srvcLocId = value;
        }

        public DateTime FinalDispositionTime
        {
            get { return this.finalDispositionTime; }
            set { this.finalDispositionTime = value; }
        }

        public DateTime getFinalDispositionTime()
        {
            return this.finalDispositionTime;
        }
        public void setFinalDispositionTime(DateTime value)
        {
            this.finalDispositionTime = value;
        }

        public string FrInternalUserF
        {
            get { return this.frInternalUserF; }
            set { this.frInternalUserF = value; }
        }

        public string getFrInternalUserF()
        {
            return this.frInternalUserF;
        }
        public void setFrInternalUserF(string value)
        {
            this.frInternalUserF = value;
        }

        /// <summary>
        /// QueueHoldDays, JSonDataUid and IsModified have only properties; getString and setObject
        /// use those properties directly.
        /// </summary>
        public int QueueHoldDays
        {
            get { return this.queueHoldDays; }
            set { this.queueHoldDays = value; }
        }

        public int JSonDataUid
        {
            get { return this.jSonDataUid; }
            set { this.jSonDataUid = value; }
        }

        public string IsModified
        {
            get { return this.isModified; }
            set { this.isModified = value; }
        }
        #endregion

        #region PassDTO

        //Function is to serialize the DTO object
        public string getString()
        {
            // The result grows by one encrypted slot plus "##" per field and ends with a "##"
            // after slot 27.
            string serializedDtoObject = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            logger.debug("start - ODWorkQueueDto.getString()");

            try
            {
                // A HistoryId of 15 is written as "15" and read back by Convert.ToInt32 at index
                // 0.
                serializedDtoObject = dtoEncryptDecrypt.stringEncryption(getHistoryId().ToString()) + "##";
                // HistoryTS follows the same rule as the other dates: MinValue becomes an empty
                // slot, and any other value is formatted with the current culture, without
                // fractional seconds.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getHistoryTS() == DateTime.MinValue ? "" : Convert.ToString(getHistoryTS())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getQueueId().ToString()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getAccountNbr().ToString()) + "##";
                // QueueType, Status, AltIndexType, AlternativeIndex and QueueAgent must be
                // non-null before this call, because ToString is called on them directly. A null
                // raises NullReferenceException, which the catch block logs and rethrows.
                // AltIndexType is not trimmed here.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getQueueType().ToString()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getStatus().ToString()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getAltIndexType().ToString()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getAlternativeIndex().ToString()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getQueueAgent().ToString()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getQueuePriority().ToString()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getDueDate() == DateTime.MinValue ? "" : Convert.ToString(getDueDate())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getQueueRecipientAck())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getWorkStationId())) + "##";
                // Slot 13 is CreateUserId and slot 14 is CreateTS, the reverse of their order in
                // ODWorkQueueDto. A null user id is written as "" and any other value is trimmed.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getCreateUserId() == null ? "" : getCreateUserId().Trim()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getCreateTS() == DateTime.MinValue ? "" : Convert.ToString(getCreateTS())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(getLastUpdTs())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getOfficeId())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getApplicationNo().ToString()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getPermitNo())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getVceFileNo())) + "##";
                // ServiceLocationId must also be non-null, because ToString is called on it
                // directly.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getServiceLocationId().ToString()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getFinalDispositionTime() == DateTime.MinValue ? "" : Convert.ToString(getFinalDispositionTime())) + "##";
                // FrInternalUserF is trimmed before writing and must be non-null, because Trim is
                // called on it directly.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFrInternalUserF().Trim())) + "##";
                // Slot 24 holds QueueHoldDays and slot 25 holds QueueCycle; setObject reads them
                // at those indexes.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(QueueHoldDays)) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(QueueCycle)) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(JSonDataUid)) + "##";
                // Slot 27, the last one; setObject reads it with an empty-string default.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(IsModified)) + "##";
            }
            catch (Exception exception)
            {
                // Any failure is logged at fatal level and rethrown, so no partial string is
                // returned.
                logger.fatal("Exception - ODWorkQueueDto.getString() : " + exception.Message, exception);
                throw (exception);
            }

            logger.debug("end - ODWorkQueueDto.getString()");
            return serializedDtoObject;
        }

        //Function is to Deserialize the DTO object
        public void setObject(string addString)
        {
            // Must match the 28 slots getString writes. The code below reads indexes 0 to 27, so
            // adding a field means changing getString, this count and the indexes together.
            int fieldCount = 28;
            string[] addStringArray = new string[fieldCount];

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            logger.debug("start - ODWorkQueueDto.setObject()");

            try
            {
                addStringArray = dtoEncryptDecrypt.stringDecryption(addString, fieldCount);

                // Convert.ToInt32 throws FormatException on empty or non-numeric text. The load
                // then stops with the fields above the failing slot already set.
                setHistoryId(Convert.ToInt32(addStringArray[0]));
                // An empty slot becomes DateTime.MinValue; any other text is parsed with
                // Convert.ToDateTime under the current culture.
                setHistoryTS(addStringArray[1] == "" ? DateTime.MinValue : Convert.ToDateTime(addStringArray[1]));
                setQueueId(Convert.ToInt32(addStringArray[2]));
                setAccountNbr(Convert.ToInt32(addStringArray[3]));
                setQueueType(Convert.ToString(addStringArray[4]));
                setStatus(Convert.ToString(addStringArray[5]));
                setAltIndexType(Convert.ToString(addStringArray[6]));
                // AlternativeIndex, CreateUserId and LastUpdUserId take the slot as is;
                // Convert.ToString on the other string slots returns the same string.
                setAlternativeIndex(addStringArray[7]);
                setQueueAgent(Convert.ToString(addStringArray[8]));
                setQueuePriority(Convert.ToInt32(addStringArray[9]));
                setDueDate(addStringArray[10] == "" ? DateTime.MinValue : Convert.ToDateTime(addStringArray[10]));
                setQueueRecipientAck(Convert.ToString(addStringArray[11]));
                setWorkStationId(Convert.ToString(addStringArray[12]));
                setCreateUserId(addStringArray[13]);
                setCreateTS(addStringArray[14] == "" ? DateTime.MinValue : Convert.ToDateTime(addStringArray[14]));
                setLastUpdTs(addStringArray[15] == "" ? DateTime.MinValue : Convert.ToDateTime(addStringArray[15]));
                setLastUpdUserId(addStringArray[16]);
                setOfficeId(Convert.ToString(addStringArray[17]));
                setApplicationNo(Convert.ToInt32(addStringArray[18]));
                setPermitNo(Convert.ToString(addStringArray[19]));
                setVceFileNo(Convert.ToString(addStringArray[20]));
                // Assigned through the property, which writes the same srvcLocId field that
                // getServiceLocationId reads.
                ServiceLocationId = Convert.ToString(addStringArray[21]);
                setFinalDispositionTime(addStringArray[22] == "" ? DateTime.MinValue : Convert.ToDateTime(addStringArray[22]));
                setFrInternalUserF(Convert.ToString(addStringArray[23]));
                // Slot 24 has no empty check, so an empty slot throws FormatException here. The
                // three slots after it fall back to defaults instead.
                QueueHoldDays = Convert.ToInt32(addStringArray[24]);
                // When StringUtil.isEmptyTrim reports the slot empty, the value is 0; otherwise
                // the text goes through Convert.ToInt32. The next line applies the same rule to
                // JSonDataUid.
                QueueCycle = (!StringUtil.isEmptyTrim(addStringArray[25])) ? Convert.ToInt32(addStringArray[25]) : 0;
                JSonDataUid = (!StringUtil.isEmptyTrim(addStringArray[26])) ? Convert.ToInt32(addStringArray[26]) : 0;
                // An empty IsModified slot becomes "", whereas ODWorkQueueDto uses Constants.NO.
                IsModified = (!StringUtil.isEmptyTrim(addStringArray[27])) ? addStringArray[27] : "";
            }
            catch (Exception exception)
            {
                // Logged and rethrown; fields set from earlier slots keep their new values.
                logger.fatal("Exception - ODWorkQueueDto.setObject() : " + exception.Message, exception);
                throw (exception);
            }

            logger.debug("End - ODWorkQueueDto.setObject()");
        }
        #endregion
    }
}
