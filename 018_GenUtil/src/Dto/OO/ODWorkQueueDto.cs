/*
 * Holds one work-queue record as plain fields and turns it into a single string and back. Every
 * field has a property, and most also have a get/set method pair, all reading and writing the same
 * backing field. getString encrypts each field's text with DtoEncryptDecrypt and appends "##"
 * after it, in a fixed order of 27 slots. setObject hands the whole string and that count to
 * DtoEncryptDecrypt.stringDecryption and reads the returned array by position, so the two methods
 * must keep the same slot order. equalsForHistory compares three fields of two instances.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class ODWorkQueueDto
    {
        /// <summary>
        /// Per-instance logger used only for the start/end debug traces of getString and setObject
        /// and for the fatal message written before a failure is rethrown.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODWorkQueueDto));

        /// <summary>
        /// Declaration order here is not the serialized order; getString and setObject fix the slot
        /// positions. For example, queueCycle is declared after workStationId but written before
        /// it, at slot 11.
        /// </summary>
        private int queueId;
        private int account_nbr;
        private string queueType;
        private string status;
        private string altIndexType;
        private string alternativeIndex;
        private string queueAgent;
        private int queuePriority;
        /// <summary>
        /// A DateTime field that was never set holds DateTime.MinValue. getString writes that as an
        /// empty slot and setObject turns an empty slot back into MinValue, so "no date" survives a
        /// round trip.
        /// </summary>
        private DateTime dueDate;
        /// <summary>
        /// getString and setObject use TimeSpan.MinValue as the "unset" marker, but a new instance
        /// holds TimeSpan.Zero, so an untouched DueTime is written as "00:00:00" rather than as an
        /// empty slot.
        /// </summary>
        private TimeSpan dueTime;
        private string queueRecipientAck;
        private DateTime createTS;
        private string createUserId;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string workStationId;
        private int queueCycle;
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
        /// String flag; setObject fills it with Constants.NO when its slot is empty.
        /// </summary>
        private string isModified;

        #region Properties

        /// <summary>
        /// The property and getQueueId/setQueueId share one field, as does each pair below.
        /// setObject mixes both forms, for example the ServiceLocationId property beside
        /// setQueueId, so both must keep writing the same field.
        /// </summary>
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

        public TimeSpan DueTime
        {
            get { return this.dueTime; }
            set { this.dueTime = value; }
        }

        public TimeSpan getDueTime()
        {
            return this.dueTime;
        }
        public void setDueTime(TimeSpan value)
        {
            this.dueTime = value;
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

        /// <summary>
        /// Backed by srvcLocId. getString reads it through getServiceLocationId and setObject
        /// writes it through this property; both touch the same field.
        /// </summary>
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
        /// QueueHoldDays, JSonDataUid and IsModified have only properties, no get/set methods, so
        /// getString and setObject go through the properties for them.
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

        #region Pass DTO

        //Function is to serialize the DTO object
        public string getString()
        {
            // The result grows by one encrypted slot plus "##" per field, so a complete string
            // ends with a "##" after the 27th slot.
            string serializedDtoObject = "";
            // Created fresh on each call and kept only as a local, so this DTO holds no encryption
            // state between calls.
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            logger.debug("start - ODWorkQueueDto.getString()");

            try
            {
                // Integers are written with ToString, so a QueueId of 42 becomes "42" before
                // encryption, and setObject's Convert.ToInt32 reads it back as 42.
                serializedDtoObject = dtoEncryptDecrypt.stringEncryption(getQueueId().ToString()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getAccountNbr().ToString()) + "##";
                // QueueType, Status, AlternativeIndex, QueueAgent and ServiceLocationId go through
                // Convert.ToString, like the neighbouring string fields, so a null value does not
                // throw.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getQueueType())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getStatus())) + "##";
                // A null AltIndexType is written as "" and any other value is trimmed. setObject
                // stores the slot as read, so a value of "AB  " comes back as "AB".
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getAltIndexType() == null ? "" : getAltIndexType().Trim()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getAlternativeIndex())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getQueueAgent())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getQueuePriority().ToString()) + "##";
                // Dates go through Convert.ToString, which formats with the current culture, and
                // setObject reads them with Convert.ToDateTime under the current culture, so both
                // ends need compatible culture settings. The default format drops fractional
                // seconds: 10:15:30.250 returns as 10:15:30.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getDueDate() == DateTime.MinValue ? "" : Convert.ToString(getDueDate())) + "##";
                // Convert.ToString on a TimeSpan gives the culture-independent form, such as
                // "01:30:00" for ninety minutes, which setObject parses with TimeSpan.Parse after
                // trimming.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getDueTime() == TimeSpan.MinValue ? "" : Convert.ToString(getDueTime())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getQueueRecipientAck())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getQueueCycle().ToString()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getWorkStationId())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getCreateTS() == DateTime.MinValue ? "" : Convert.ToString(getCreateTS())) + "##";
                // CreateUserId and LastUpdUserId are trimmed, and a null is written as an empty
                // slot, so after setObject these fields hold the slot text instead of null.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getCreateUserId() == null ? "" : getCreateUserId().Trim()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(getLastUpdTs())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getOfficeId())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getApplicationNo().ToString()) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getPermitNo())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getVceFileNo())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getServiceLocationId())) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getFinalDispositionTime() == DateTime.MinValue ? "" : Convert.ToString(getFinalDispositionTime())) + "##";
                // A null FrInternalUserF is written as "". It is sent trimmed, and
                // setObject stores it as read.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(getFrInternalUserF() == null ? "" : getFrInternalUserF().Trim()) + "##";
                // The last three slots use the properties. QueueHoldDays and JSonDataUid are ints
                // here, so their slots always hold numeric text.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(QueueHoldDays)) + "##";
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(JSonDataUid)) + "##";
                // Slot 26, the last one; setObject reads it with a Constants.NO default.
                serializedDtoObject = serializedDtoObject + dtoEncryptDecrypt.stringEncryption(Convert.ToString(IsModified)) + "##";
            }
            catch (Exception exception)
            {
                // Any failure, such as an exception from stringEncryption, is logged at fatal
                // level with its message and rethrown. The method then never returns a partial
                // string.
                logger.fatal("Exception - ODWorkQueueDto.getString() : " + exception.Message, exception);
                throw (exception);
            }

            logger.debug("end - ODWorkQueueDto.getString()");
            return serializedDtoObject;
        }

        //Function is to Deserialize the DTO object
        public void setObject(string addString)
        {
            // Must equal the number of slots getString writes. The code below reads indexes 0 to
            // 26, so adding a field means changing getString, this count and the indexes together.
            int fieldCount = 27;
            // This array is replaced by the one stringDecryption returns.
            string[] addStringArray = new string[fieldCount];

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            logger.debug("start - ODWorkQueueDto.setObject()");

            try
            {
                addStringArray = dtoEncryptDecrypt.stringDecryption(addString, fieldCount);

                // Integer slots use Convert.ToInt32, which throws FormatException on empty or
                // non-numeric text. The load then stops with the setters above the failing slot
                // already applied.
                setQueueId(Convert.ToInt32(addStringArray[0]));
                setAccountNbr(Convert.ToInt32(addStringArray[1]));
                setQueueType(Convert.ToString(addStringArray[2]));
                setStatus(Convert.ToString(addStringArray[3]));
                setAltIndexType(Convert.ToString(addStringArray[4]));
                // AlternativeIndex, CreateUserId and LastUpdUserId take the slot directly; the
                // Convert.ToString calls on the other string slots return the same string
                // unchanged.
                setAlternativeIndex(addStringArray[5]);
                setQueueAgent(Convert.ToString(addStringArray[6]));
                setQueuePriority(Convert.ToInt32(addStringArray[7]));
                // An empty date slot maps back to DateTime.MinValue, mirroring getString; any
                // other text is parsed under the current culture.
                setDueDate(addStringArray[8] == "" ? DateTime.MinValue : Convert.ToDateTime(addStringArray[8]));
                // The slot is trimmed before TimeSpan.Parse, so "01:30:00" becomes 1 hour 30
                // minutes; an empty slot becomes TimeSpan.MinValue.
                setDueTime(addStringArray[9] == "" ? TimeSpan.MinValue : TimeSpan.Parse(addStringArray[9].Trim()));
                setQueueRecipientAck(Convert.ToString(addStringArray[10]));
                setQueueCycle(Convert.ToInt32(addStringArray[11]));
                setWorkStationId(Convert.ToString(addStringArray[12]));
                setCreateTS(addStringArray[13] == "" ? DateTime.MinValue : Convert.ToDateTime(addStringArray[13]));
                setCreateUserId(addStringArray[14]);
                setLastUpdTs(addStringArray[15] == "" ? DateTime.MinValue : Convert.ToDateTime(addStringArray[15]));
                setLastUpdUserId(addStringArray[16]);
                setOfficeId(Convert.ToString(addStringArray[17]));
                setApplicationNo(Convert.ToInt32(addStringArray[18]));
                setPermitNo(Convert.ToString(addStringArray[19]));
                setVceFileNo(Convert.ToString(addStringArray[20]));
                ServiceLocationId = Convert.ToString(addStringArray[21]);
                setFinalDispositionTime(addStringArray[22] == "" ? DateTime.MinValue : Convert.ToDateTime(addStringArray[22]));
                setFrInternalUserF(Convert.ToString(addStringArray[23]));
                QueueHoldDays = Convert.ToInt32(addStringArray[24]);
                // When StringUtil.isEmptyTrim reports the slot empty, JSonDataUid is set to 0 and
                // StringUtil.ConvertToInt is not called.
                JSonDataUid = (!StringUtil.isEmptyTrim(addStringArray[25])) ? StringUtil.ConvertToInt(addStringArray[25]) : 0;
                // An empty IsModified slot becomes Constants.NO; otherwise the slot text is kept
                // as it is.
                IsModified = (!StringUtil.isEmptyTrim(addStringArray[26])) ? Convert.ToString(addStringArray[26]) : Constants.NO;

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

        //Checks whether the ODWorkQueue is modified or not
        public bool equalsForHistory(ODWorkQueueDto odWorkQueueDto)
        {
            // Returns true only when QueueId, Status and QueuePriority all match; every other
            // field is ignored. For example, (7, "A", 2) against (7, "A", 3) gives false, while
            // records differing only in DueDate give true. Status uses string ==, which compares
            // contents and treats two nulls as equal. A null argument throws
            // NullReferenceException.
            if (QueueId == odWorkQueueDto.QueueId
                 && Status == odWorkQueueDto.Status
                && QueuePriority == odWorkQueueDto.QueuePriority)
                return true;

            return false;
        }

    }
}
