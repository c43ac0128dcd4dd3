/*
 * Carries one work-queue row as a mutable object and converts it to and from a single delimited
 * string. getString encrypts 25 fields one at a time through DtoEncryptDecrypt and joins the
 * results with "##" in a fixed order. setObject asks the same helper to split and decrypt a string
 * into 25 tokens and assigns them by position, so both methods must keep the same field order and
 * count. Unset dates and times travel as empty tokens and come back as MinValue. Each value can be
 * reached through a property or a get/set method pair sharing one backing field, and
 * equalsForHistory compares only three fields.
 */
using System;
using Utility.Standard.Dto;
using Utility.Standard.Util;
using Unity;
using Utility.Standard.Dto.OO;

namespace Utility.Standard.Dto.OO
{
    public class ODWorkQueueDto
    {
        /// <summary>
        /// Each instance gets its own logger for this type; getString and setObject log start and
        /// end at debug level and any failure at fatal level before rethrowing.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(ODWorkQueueDto));

        private int queueId;
        private int account_nbr;
        /// <summary>
        /// String fields start as null, so every read of them in getString goes through
        /// Convert.ToString or a null check.
        /// </summary>
        private String queueType = null;
        private String status = null;
        private String altIndexType = null;
        private String alternativeIndex = null;
        private String queueAgent = null;
        private int queuePriority;
        /// <summary>
        /// dueDate, createTS and lastUpdTs start at DateTime.MinValue as struct defaults, which
        /// getString writes as an empty token.
        /// </summary>
        private DateTime dueDate;
        /// <summary>
        /// dueTime starts at TimeSpan.Zero, not MinValue, so a never-set due time is written as
        /// "00:00:00" rather than as an empty token.
        /// </summary>
        private TimeSpan dueTime;
        private String queueRecipientAck = null;
        private DateTime createTS;
        private String createUserId = null;
        private DateTime lastUpdTs;
        private String lastUpdUserId = null;
        private String workStationId = null;
        private int queueCycle = 0;
        private String officeId = null;
        private int applicationNo = 0;
        private String permitNo = null;
        private String vcefileNo = null;
        private String srvcLocId = null;
        /// <summary>
        /// Set to MinValue, the same value getString maps to an empty token and setObject maps back
        /// from one.
        /// </summary>
        private DateTime finalDispositionTime = DateTime.MinValue;
        private String frInternalUserF = null;
        private int queueHoldDays;
        /// <summary>
        /// jsonDataUid is reachable only through the JSonDataUid property; it is not part of the
        /// getString/setObject token list and is not copied by the copy constructor.
        /// </summary>
        private int jsonDataUid;
        public ODWorkQueueDto()
        {

        }
        /// <summary>
        /// Copies each field of item into the new instance except jsonDataUid, which stays 0, and
        /// the logger, which is created fresh. Strings are shared references, which is harmless
        /// because strings are immutable. A null item throws NullReferenceException on the first
        /// line.
        /// </summary>
        public ODWorkQueueDto(ODWorkQueueDto item)
        {
            queueId = item.queueId;
            AccountNbr = item.AccountNbr;
            queueType = item.queueType;
            status = item.status;
            AltIndexType = item.AltIndexType;
            AlternativeIndex = item.AlternativeIndex;
            QueueAgent = item.QueueAgent;
            QueuePriority = item.QueuePriority;
            DueDate = item.DueDate;
            DueTime = item.DueTime;
            QueueRecipientAck = item.QueueRecipientAck;
            CreateTS = item.CreateTS;
            CreateUserId = item.CreateUserId;
            LastUpdTs = item.LastUpdTs;
            LastUpdUserId = item.LastUpdUserId;
            WorkStationId = item.WorkStationId;
            QueueCycle = item.QueueCycle;
            OfficeId = item.OfficeId;
            ApplicationNo = item.ApplicationNo;
            PermitNo = item.PermitNo;
            VceFileNo = item.VceFileNo;
            ServiceLocationId = item.ServiceLocationId;
            FinalDispositionTime = item.FinalDispositionTime;
            FrInternalUserF = item.FrInternalUserF;
            QueueHoldDays = item.QueueHoldDays;
        }

        /// <summary>
        /// The property and the getQueueId/setQueueId pair read and write the same field, so a
        /// change made through either one is seen by the other; the same holds for every field
        /// below.
        /// </summary>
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
        public TimeSpan DueTime { get { return dueTime; } set { dueTime = value; } }
        public TimeSpan getDueTime()
        {
            return dueTime;
        }
        public void setDueTime(TimeSpan value)
        {
            this.dueTime = value;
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
        public DateTime CreateTS { get { return createTS; } set { createTS = value; } }
        public DateTime getCreateTS()
        {
            return createTS;
        }
        public void setCreateTS(DateTime value)
        {
            this.createTS = value;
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
        public String WorkStationId { get { return workStationId; } set { workStationId = value; } }
        public String getWorkStationId()
        {
            return workStationId;
        }
        public void setWorkStationId(String value)
        {
            this.workStationId = value;
        }
        public int QueueCycle { get { return queueCycle; } set { queueCycle = value; } }
        public int getQueueCycle()
        {
            return queueCycle;
        }
        public void setQueueCycle(int value)
        {
            this.queueCycle = value;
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
        public int JSonDataUid { get { return jsonDataUid; } set { jsonDataUid = value; } }
        /// <summary>
        /// Builds the wire string: each field is turned into text, encrypted on its own, and
        /// followed by "##", so the result also ends with "##". Token order is QueueId, AccountNbr,
        /// QueueType, Status, AltIndexType, AlternativeIndex, QueueAgent, QueuePriority, DueDate,
        /// DueTime, QueueRecipientAck, QueueCycle, WorkStationId, CreateTS, CreateUserId,
        /// LastUpdTs, LastUpdUserId, OfficeId, ApplicationNo, PermitNo, VceFileNo,
        /// ServiceLocationId, FinalDispositionTime, FrInternalUserF, QueueHoldDays. Example:
        /// QueueId 7 becomes the encryption of "7" plus "##".
        /// </summary>
        public String getString()
        {

            String messageString = string.Empty;
            // A new helper is created on each call; nothing is kept between calls.
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODWorkQueueDto.getString()");
            try
            {

                // QueueType, Status, AlternativeIndex, QueueAgent and ServiceLocationId go through
                // Convert.ToString, and a null FrInternalUserF is written as "", so a null in any
                // of them does not throw.
                messageString = objDtoEncryptDecrypt.stringEncryption(getQueueId().ToString()) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getAccountNbr().ToString()) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getQueueType())) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getStatus())) + "##";
                // AltIndexType, CreateUserId, LastUpdUserId and FrInternalUserF are trimmed before
                // encryption, so trailing blanks do not survive a round trip, while the other
                // string fields are sent untrimmed.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getAltIndexType() == null) ? "" : getAltIndexType().Trim())) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getAlternativeIndex())) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getQueueAgent())) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getQueuePriority().ToString()) + "##";

                // MinValue stands for "no date" and is sent as an empty token; setObject turns an
                // empty token back into MinValue. Other dates go through Convert.ToString, which
                // uses the current culture, so the reader must parse under the same culture.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getDueDate() == DateTime.MinValue) ? "" : Convert.ToString(getDueDate()))) + "##";

                // Only an explicit TimeSpan.MinValue becomes an empty token; a due time of zero is
                // written as "00:00:00" and read back as TimeSpan.Zero.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getDueTime() == TimeSpan.MinValue) ? "" : Convert.ToString(getDueTime()))) + "##";


                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getQueueRecipientAck())) + "##";
                // QueueCycle sits at token 11, between QueueRecipientAck and WorkStationId,
                // matching the index setObject reads it from.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getQueueCycle().ToString()) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getWorkStationId())) + "##";

                // CreateTS is token 13 and CreateUserId token 14; this pair is in the opposite
                // order in the history DTO's format.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getCreateTS() == DateTime.MinValue) ? "" : Convert.ToString(getCreateTS()))) + "##";

                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getCreateUserId() == null) ? "" : getCreateUserId().Trim())) + "##";


                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getLastUpdTs() == DateTime.MinValue) ? "" : Convert.ToString(getLastUpdTs()))) + "##";


                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getLastUpdUserId() == null) ? "" : getLastUpdUserId().Trim())) + "##";

                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getOfficeId())) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getApplicationNo().ToString()) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getPermitNo())) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getVceFileNo())) + "##";
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(getServiceLocationId())) + "##";


                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(((getFinalDispositionTime() == DateTime.MinValue) ? "" : Convert.ToString(getFinalDispositionTime()))) + "##";


                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(getFrInternalUserF() == null ? "" : getFrInternalUserF().Trim()) + "##";
                // QueueHoldDays is the 25th and last token, which is why setObject asks for
                // exactly 25 tokens.
                messageString = messageString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(QueueHoldDays)) + "##";


            }
            catch (Exception e)
            {

                // Any failure, from this class or from the encryption helper, is logged with its
                // message and then rethrown to the caller, so no partial string is ever returned.
                logger.fatal("Exception - ODWorkQueueDto.getString() : " + e.Message, e);

                throw e;

            }


            logger.debug("end - ODWorkQueueDto.getString()");
            return messageString;
        }
        /// <summary>
        /// Fills this instance from a string in the layout getString produces, overwriting all 25
        /// mapped fields in order. If a conversion throws partway through, the fields set before it
        /// keep their new values and the rest keep their old ones, because there is no rollback.
        /// </summary>
        public void setObject(String addString)
        {
            // Must equal the number of tokens getString writes; the helper is told how many tokens
            // to return.
            int nbrOfTokens = 25;
            String[] decryptValues = new String[nbrOfTokens];
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODWorkQueueDto.setObject()");
            try
            {

                decryptValues = objDtoEncryptDecrypt.stringDecryption(addString, nbrOfTokens);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric token, so
                // integer fields cannot be left blank in the string.
                setQueueId(Convert.ToInt32(decryptValues[0]));
                setAccountNbr(Convert.ToInt32(decryptValues[1]));
                setQueueType(Convert.ToString(decryptValues[2]));
                setStatus(Convert.ToString(decryptValues[3]));
                setAltIndexType(Convert.ToString(decryptValues[4]));
                // AlternativeIndex, CreateUserId and LastUpdUserId take the token directly;
                // Convert.ToString of a string gives the same value, so the other string fields
                // are not treated differently.
                setAlternativeIndex(decryptValues[5]);
                setQueueAgent(Convert.ToString(decryptValues[6]));
                setQueuePriority(Convert.ToInt32(decryptValues[7]));
                // An empty token restores MinValue, closing the round trip for an unset date; any
                // other text is parsed with Convert.ToDateTime under the current culture.
                setDueDate((decryptValues[8] == "") ? DateTime.MinValue : Convert.ToDateTime(decryptValues[8]));
                // The token is trimmed before TimeSpan.Parse; an empty token restores
                // TimeSpan.MinValue, the value getString maps to an empty token.
                setDueTime((decryptValues[9] == "") ? TimeSpan.MinValue : TimeSpan.Parse(decryptValues[9].Trim()));
                setQueueRecipientAck(Convert.ToString(decryptValues[10]));
                setQueueCycle(Convert.ToInt32(decryptValues[11]));
                setWorkStationId(Convert.ToString(decryptValues[12]));
                setCreateTS((decryptValues[13] == "") ? DateTime.MinValue : Convert.ToDateTime(decryptValues[13]));
                setCreateUserId(decryptValues[14]);
                setLastUpdTs((decryptValues[15] == "") ? DateTime.MinValue : Convert.ToDateTime(decryptValues[15]));
                setLastUpdUserId(decryptValues[16]);
                setOfficeId(Convert.ToString(decryptValues[17]));
                setApplicationNo(Convert.ToInt32(decryptValues[18]));
                setPermitNo(Convert.ToString(decryptValues[19]));
                setVceFileNo(Convert.ToString(decryptValues[20]));
                // Assigning through the property and calling the setter have the same effect,
                // since both write srvcLocId.
                ServiceLocationId = Convert.ToString(decryptValues[21]);
                setFinalDispositionTime((decryptValues[22] == "") ? DateTime.MinValue : Convert.ToDateTime(decryptValues[22]));
                setFrInternalUserF(Convert.ToString(decryptValues[23]));
                // Index 24 is the last token; JSonDataUid is not read, so it keeps whatever value
                // the instance already had.
                QueueHoldDays = Convert.ToInt32(decryptValues[24]);



            }
            catch (Exception e)
            {

                logger.fatal("Exception - ODWorkQueueDto.setObject() : " + e.Message, e);

                throw e;

            }
            logger.debug("End - ODWorkQueueDto.setObject()");
        }
        /// <summary>
        /// Returns true when QueueId, QueuePriority and Status all match, using ordinal string
        /// equality for Status, where two nulls count as equal. Example: two rows with QueueId 5,
        /// Status "OPEN" and priority 2 match even if their agents or due dates differ. A null
        /// argument throws NullReferenceException.
        /// </summary>
        public bool equalsForHistory(ODWorkQueueDto odWorkQueueDto)
        {
            if (QueueId == odWorkQueueDto.QueueId &&
                Status == odWorkQueueDto.Status &&
                QueuePriority == odWorkQueueDto.QueuePriority)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
