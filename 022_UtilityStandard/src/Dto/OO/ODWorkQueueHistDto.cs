/*
 * Carries one work-queue history row, the queue fields plus a history id and timestamp, and
 * converts it to and from a "##"-joined string of individually encrypted tokens. getString writes
 * 27 tokens and setObject reads 27 back by position through DtoEncryptDecrypt, so the two must
 * change together. The token order differs from the work-queue DTO's: the history id and timestamp
 * come first, CreateUserId precedes CreateTS, there is no due time, and JSonDataUid and QueueCycle
 * are the last two tokens. Several string fields are written here with ToString() directly, so
 * they must be non-null before getString is called.
 */
using System;


using Utility.Standard.Dto;
using Utility.Standard.Util;
using Unity;
using Newtonsoft.Json;

namespace Utility.Standard.Dto.OO
{
    public class ODWorkQueueHistDto
    {
        /// <summary>
        /// Each instance has its own logger; the messages it writes reuse the ODWorkQueueDto method
        /// names.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(ODWorkQueueHistDto));

        private int history_Id;
        /// <summary>
        /// historyTS defaults to DateTime.MinValue, which getString sends as an empty token and
        /// setObject restores from one.
        /// </summary>
        private DateTime historyTS;
        private int queueId;
        private int account_nbr;
        private String queueType = null;
        private String status = null;
        private String altIndexType = null;
        private String alternativeIndex = null;
        private String queueAgent = null;
        private int queuePriority;
        private DateTime dueDate;
        private String queueRecipientAck = null;
        private String workStationId = null;
        private String createUserId = null;
        private DateTime createTS;
        private DateTime lastUpdTs;
        private String lastUpdUserId = null;
        private String officeId = null;
        private int applicationNo = 0;
        private String permitNo = null;
        private String vcefileNo = null;
        private String srvcLocId = null;
        /// <summary>
        /// MinValue here means "no disposition time" and round-trips as an empty token.
        /// </summary>
        private DateTime finalDispositionTime = DateTime.MinValue;
        private String frInternalUserF = null;
        private int queueHoldDays;
        /// <summary>
        /// As in the work-queue DTO, each property and its get/set method pair share one backing
        /// field.
        /// </summary>
        public int HistoryId { get { return history_Id; } set { history_Id = value; } }
        public int getHistoryId()
        {
            return history_Id;
        }
        public void setHistoryId(int value)
        {
            this.history_Id = value;
        }
        public DateTime HistoryTS { get { return historyTS; } set { historyTS = value; } }
        public DateTime getHistoryTS()
        {
            return historyTS;
        }
        public void setHistoryTS(DateTime value)
        {
            this.historyTS = value;
        }

        public int QueueId { get { return queueId; } set { queueId = value; } }
        public int getQueueId()
        {
            return queueId;
        }
        public void setQueueId(int value)
        {
            this.queueId = value;
        }

        public int AccountNbr { get { return account_nbr; } set { account_nbr = value; } }
        public int getAccountNbr()
        {
            return account_nbr;
        }
        public void setAccountNbr(int value)
        {
            this.account_nbr = value;
        }
        public String QueueType { get { return queueType; } set { queueType = value; } }
        public String getQueueType()
        {
            return queueType;
        }
        public void setQueueType(String value)
        {
            this.queueType = value;
        }
        public String Status { get { return status; } set { status = value; } }
        public String getStatus()
        {
            return status;
        }
        public void setStatus(String value)
        {
            this.status = value;
        }
        public String AltIndexType { get { return altIndexType; } set { altIndexType = value; } }
        public String getAltIndexType()
        {
            return altIndexType;
        }
        public void setAltIndexType(String value)
        {
            this.altIndexType = value;
        }
        public String AlternativeIndex { get { return alternativeIndex; } set { alternativeIndex = value; } }
        public String getAlternativeIndex()
        {
            return alternativeIndex;
        }
        public void setAlternativeIndex(String value)
        {
            this.alternativeIndex = value;
        }
        public String QueueAgent { get { return queueAgent; } set { queueAgent = value; } }
        public String getQueueAgent()
        {
            return queueAgent;
        }
        public void setQueueAgent(String value)
        {
            this.queueAgent = value;
        }
        public int QueuePriority { get { return queuePriority; } set { queuePriority = value; } }
        public int getQueuePriority()
        {
            return queuePriority;
        }
        public void setQueuePriority(int value)
        {
            this.queuePriority = value;
        }
        public DateTime DueDate { get { return dueDate; } set { dueDate = value; } }
        public DateTime getDueDate()
        {
            return dueDate;
        }
        public void setDueDate(DateTime value)
        {
            this.dueDate = value;
        }
        public String QueueRecipientAck { get { return queueRecipientAck; } set { queueRecipientAck = value; } }
        public String getQueueRecipientAck()
        {
            return queueRecipientAck;
        }
        public void setQueueRecipientAck(String value)
        {
            this.queueRecipientAck = value;
        }
        public String WorkStationId { get { return workStationId; } set { workStationId = value; } }
        public String getWorkStationId()
        {
            return workStationId;
        }
        public void setWorkStationId(String value)
        {
            this.workStationId = value;
        }
        public String CreateUserId { get { return createUserId; } set { createUserId = value; } }
        public String getCreateUserId()
        {
            return createUserId;
        }
        public void setCreateUserId(String value)
        {
            this.createUserId = value;
        }
        public DateTime CreateTS { get { return createTS; } set { createTS = value; } }
        public DateTime getCreateTS()
        {
            return createTS;
        }
        public void setCreateTS(DateTime value)
        {
            this.createTS = value;
        }
        public DateTime LastUpdTs { get { return lastUpdTs; } set { lastUpdTs = value; } }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }
        public String LastUpdUserId { get { return lastUpdUserId; } set { lastUpdUserId = value; } }
        public String getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(String value)
        {
            this.lastUpdUserId = value;
        }
        public String OfficeId { get { return officeId; } set { officeId = value; } }
        public String getOfficeId()
        {
            return officeId;
        }
        public void setOfficeId(String value)
        {
            this.officeId = value;
        }
        public int ApplicationNo { get { return applicationNo; } set { applicationNo = value; } }
        public int getApplicationNo()
        {
            return applicationNo;
        }
        public void setApplicationNo(int value)
        {
            this.applicationNo = value;
        }
        public String PermitNo { get { return permitNo; } set { permitNo = value; } }
        public String getPermitNo()
        {
            return permitNo;
        }
        public void setPermitNo(String value)
        {
            this.permitNo = value;
        }
        public String VceFileNo { get { return vcefileNo; } set { vcefileNo = value; } }
        public String getVceFileNo()
        {
            return vcefileNo;
        }
        public void setVceFileNo(String value)
        {
            this.vcefileNo = value;
        }
        public String ServiceLocationId { get { return srvcLocId; } set { srvcLocId = value; } }
        public String getServiceLocationId()
        {
            return srvcLocId;
        }
        public void setServiceLocationId(String value)
        {
            this.srvcLocId = value;
        }
        public DateTime FinalDispositionTime { get { return finalDispositionTime; } set { finalDispositionTime = value; } }
        public DateTime getFinalDispositionTime()
        {
            return finalDispositionTime;
        }
        public void setFinalDispositionTime(DateTime value)
        {
            this.finalDispositionTime = value;
        }
        public String FrInternalUserF { get { return frInternalUserF; } set { frInternalUserF = value; } }
        public String getFrInternalUserF()
        {
            return frInternalUserF;
        }
        public void setFrInternalUserF(String value)
        {
            this.frInternalUserF = value;
        }
        public int QueueHoldDays { get { return queueHoldDays; } set { queueHoldDays = value; } }

        /// <summary>
        /// JSonDataUid and QueueCycle are auto-properties with no get/set method pair, and are
        /// serialized as the 26th and 27th tokens.
        /// </summary>
        public int JSonDataUid { get; set; }
        public int QueueCycle { get; set; }

        /// <summary>
        /// Token order is HistoryId, HistoryTS, QueueId, AccountNbr, QueueType, Status,
        /// AltIndexType, AlternativeIndex, QueueAgent, QueuePriority, DueDate, QueueRecipientAck,
        /// WorkStationId, CreateUserId, CreateTS, LastUpdTs, LastUpdUserId, OfficeId,
        /// ApplicationNo, PermitNo, VceFileNo, ServiceLocationId, FinalDispositionTime,
        /// FrInternalUserF, QueueHoldDays, JSonDataUid, QueueCycle, each encrypted and followed by
        /// "##".
        /// </summary>
        public String getString()
        {

            String messageString = "";
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODWorkQueueDto.getString()");
            try
            {

                messageString = objDtoEncryptDecrypt.stringEncryption(getHistoryId().ToString()) + "##";

                // A HistoryTS of MinValue becomes an empty token; any other value is formatted
                // with Convert.ToString under the current culture.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getHistoryTS() == DateTime.MinValue) ? "" : Convert.ToString(getHistoryTS()))) + "##";

                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getQueueId().ToString()) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getAccountNbr().ToString()) + "##";
                // QueueType, Status, AltIndexType, AlternativeIndex and QueueAgent are converted
                // with ToString() on the value itself, so a null in any of them throws
                // NullReferenceException, which the catch below logs and rethrows.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getQueueType().ToString()) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getStatus().ToString()) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getAltIndexType().ToString()) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getAlternativeIndex().ToString()) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getQueueAgent().ToString()) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getQueuePriority().ToString()) + "##";

                // Unset dates follow the same rule as HistoryTS: MinValue is sent as an empty
                // token.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getDueDate() == DateTime.MinValue) ? "" : Convert.ToString(getDueDate()))) + "##";


                // QueueRecipientAck, WorkStationId, OfficeId, PermitNo and VceFileNo go through
                // Convert.ToString, so these may be null.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getQueueRecipientAck())) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getWorkStationId())) + "##";
                // CreateUserId is token 13 and CreateTS token 14 here; setObject reads them at
                // those indices.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getCreateUserId() == null) ? "" : getCreateUserId().Trim())) + "##";


                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getCreateTS() == DateTime.MinValue) ? "" : Convert.ToString(getCreateTS()))) + "##";


                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getLastUpdTs() == DateTime.MinValue) ? "" : Convert.ToString(getLastUpdTs()))) + "##";


                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getLastUpdUserId() == null) ? "" : getLastUpdUserId().Trim())) + "##";

                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getOfficeId())) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getApplicationNo().ToString()) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getPermitNo())) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getVceFileNo())) + "##";
                // ServiceLocationId also uses ToString() directly and must be non-null.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getServiceLocationId().ToString()) + "##";


                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getFinalDispositionTime() == DateTime.MinValue) ? "" : Convert.ToString(getFinalDispositionTime()))) + "##";


                // Trim() runs before Convert.ToString, so a null FrInternalUserF throws here,
                // unlike in the work-queue DTO, which sends it as an empty token.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getFrInternalUserF().Trim())) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(QueueHoldDays)) + "##";
                // JSonDataUid and QueueCycle are appended after QueueHoldDays, making 27 tokens in
                // all.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(JSonDataUid)) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(QueueCycle)) + "##";


            }
            catch (Exception e)
            {

                // Failures are logged with their message and rethrown; no partial string is
                // returned.
                logger.fatal("Exception - ODWorkQueueDto.getString() : " + e.Message, e);

                throw e;

            }


            logger.debug("end - ODWorkQueueDto.getString()");
            return messageString;
        }

        /// <summary>
        /// Fills this instance from a 27-token string in getString's layout, assigning every field
        /// by index. A conversion that throws leaves the fields already set changed and the
        /// remaining ones untouched.
        /// </summary>
        public void setObject(String addString)
        {
            // Must match the 27 tokens getString writes.
            int nbrOfTokens = 27;
            String[] decryptValues = new String[nbrOfTokens];
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODWorkQueueDto.setObject()");
            try
            {

                // The helper splits and decrypts the string; the array allocated above is replaced
                // by whatever it returns.
                decryptValues = objDtoEncryptDecrypt.stringDecryption(addString, nbrOfTokens);
                setHistoryId(Convert.ToInt32(decryptValues[0]));
                // An empty token restores MinValue for HistoryTS, mirroring how getString wrote
                // it.
                setHistoryTS((decryptValues[1] == "") ? DateTime.MinValue : Convert.ToDateTime(decryptValues[1]));
                setQueueId(Convert.ToInt32(decryptValues[2]));
                setAccountNbr(Convert.ToInt32(decryptValues[3]));
                setQueueType(Convert.ToString(decryptValues[4]));
                setStatus(Convert.ToString(decryptValues[5]));
                setAltIndexType(Convert.ToString(decryptValues[6]));
                // AlternativeIndex, CreateUserId and LastUpdUserId take the token directly, which
                // has the same effect as the Convert.ToString used for the other string fields.
                setAlternativeIndex(decryptValues[7]);
                setQueueAgent(Convert.ToString(decryptValues[8]));
                setQueuePriority(Convert.ToInt32(decryptValues[9]));
                // An empty token restores MinValue; otherwise Convert.ToDateTime parses the text
                // under the current culture, which must match the culture used when writing.
                setDueDate((decryptValues[10] == "") ? DateTime.MinValue : Convert.ToDateTime(decryptValues[10]));
                setQueueRecipientAck(Convert.ToString(decryptValues[11]));
                setWorkStationId(Convert.ToString(decryptValues[12]));
                setCreateUserId(decryptValues[13]);
                setCreateTS((decryptValues[14] == "") ? DateTime.MinValue : Convert.ToDateTime(decryptValues[14]));
                setLastUpdTs((decryptValues[15] == "") ? DateTime.MinValue : Convert.ToDateTime(decryptValues[15]));
                setLastUpdUserId(decryptValues[16]);
                setOfficeId(Convert.ToString(decryptValues[17]));
                // Convert.ToInt32 throws FormatException on an empty or non-numeric token.
                setApplicationNo(Convert.ToInt32(decryptValues[18]));
                setPermitNo(Convert.ToString(decryptValues[19]));
                setVceFileNo(Convert.ToString(decryptValues[20]));
                ServiceLocationId = Convert.ToString(decryptValues[21]);
                setFinalDispositionTime((decryptValues[22] == "") ? DateTime.MinValue : Convert.ToDateTime(decryptValues[22]));
                setFrInternalUserF(Convert.ToString(decryptValues[23]));
                QueueHoldDays = Convert.ToInt32(decryptValues[24]);
                // The last two tokens go through StringUtil.ConvertToInt instead of
                // Convert.ToInt32.
                JSonDataUid = StringUtil.ConvertToInt (decryptValues[25]);
                QueueCycle = StringUtil.ConvertToInt (decryptValues[26]);


            }
            catch (Exception e)
            {

                logger.fatal("Exception - ODWorkQueueDto.setObject() : " + e.Message, e);

                throw e;

            }
            logger.debug("End - ODWorkQueueDto.setObject()");
        }

    }
}
