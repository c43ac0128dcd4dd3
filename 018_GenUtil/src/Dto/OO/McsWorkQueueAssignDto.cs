/*
 * Holds one work-queue assignment row and converts it to and from a delimited text form. getString
 * encrypts thirteen of the fields one at a time with DtoEncryptDecrypt and appends "##" after
 * each. setObject passes such a string to stringDecryption and assigns the thirteen returned
 * tokens by position, so the field order in the two methods must stay identical. Each field has
 * both a property and a get/set method pair backed by the same private field, so a write through
 * either is seen by both. equalsForHistory compares a subset of the fields to decide whether two
 * rows count as the same assignment.
 */
using System;
using System.Linq;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class McsWorkQueueAssignDto
    {
        /// <summary>
        /// logger used to write log
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(McsWorkQueueAssignDto));
        #region declartion
        private int queueId;
        private int assignId;
        private string assigntoUser;
        private string assigntoGroup;
        private string srvcLocId;
        private string srvcLocName;
        private string status;
        private int commentNbr;
        private int approvalOrder;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string createUserId;
        private DateTime createTS;
        private string officeId;
        private bool chkDelete;		// To identify that the row in delete mode.
        /// <summary>
        /// chkAdd and chkUpdate are strings while chkDelete is a bool. getString writes none of the
        /// three, nor srvcLocName or rowIndex, so they are lost in a getString/setObject round
        /// trip.
        /// </summary>
        private string chkAdd;
        private string chkUpdate;
        /// <summary>
        /// rowIndex is exposed through Row and getRowIdx/setRowIdx. The copy constructor does not
        /// copy it, so a copy starts with 0.
        /// </summary>
        private int rowIndex;
        // Dto contains get/set method for each variable. 
        #endregion

        #region Constructors

        /// <summary>
        /// empty constructor
        /// </summary>
        public McsWorkQueueAssignDto()
        {
        }

        /// <summary>
        /// Copies every field except rowIndex, reading through the upper-case properties; the new
        /// object gets its own logger. The argument must not be null, or the first read throws
        /// NullReferenceException. Each field is assigned separately, so later assignments on one
        /// object do not change the other.
        /// </summary>
        public McsWorkQueueAssignDto(McsWorkQueueAssignDto mcsWorkQueueAssignDto)
        {
            queueId = mcsWorkQueueAssignDto.QUEUE_ID;
            assignId = mcsWorkQueueAssignDto.ASSIGN_ID;
            assigntoUser = mcsWorkQueueAssignDto.ASSIGN_TO_USER;
            assigntoGroup = mcsWorkQueueAssignDto.ASSIGN_TO_GROUP;
            srvcLocId = mcsWorkQueueAssignDto.LOC_ID;
            srvcLocName = mcsWorkQueueAssignDto.LOC_NAME;
            status = mcsWorkQueueAssignDto.STATUS;
            commentNbr = mcsWorkQueueAssignDto.COMMENT_NBR;
            approvalOrder = mcsWorkQueueAssignDto.APPROVAL_ORDER;
            lastUpdTs = mcsWorkQueueAssignDto.LAST_UPD_TS;
            lastUpdUserId = mcsWorkQueueAssignDto.LAST_UPD_USERID;
            chkAdd = mcsWorkQueueAssignDto.ChkAdd;
            chkDelete = mcsWorkQueueAssignDto.ChkDelete;
            chkUpdate = mcsWorkQueueAssignDto.ChkUpdate;
            createTS = mcsWorkQueueAssignDto.CREATE_TS;
            createUserId = mcsWorkQueueAssignDto.CREATE_USERID;
            officeId = mcsWorkQueueAssignDto.OFFICE_ID;

        }

        #endregion

        #region properties
        /// <summary>
        /// @param queueId queueId int
        /// Getter for Id
        /// </summary>
        public int QUEUE_ID
        {
            get { return queueId; }
            set { queueId = value; }
        }
        /// <summary>
        /// getQueueId/setQueueId read and write the same field as QUEUE_ID. getString and setObject
        /// go through these method pairs, not the properties.
        /// </summary>
        public int getQueueId()
        {
            return queueId;
        }

        public void setQueueId(int value)
        {
            this.queueId = value;
        }
        /// <summary>
        /// @param assignId assignId int
        /// Getter for assignId
        /// </summary>
        public int ASSIGN_ID
        {
            get { return assignId; }
            set { assignId = value; }
        }
        public int getAssignId()
        {
            return assignId;
        }

        public void setAssignId(int value)
        {
            this.assignId = value;
        }
        /// <summary>
        /// @param assigntoUser assigntoUser string
        /// Getter for assigntoUser
        /// </summary>
        public string ASSIGN_TO_USER
        {
            // getString calls ToString on this value, so it must be non-null whenever the row is
            // serialized. equalsForHistory compares it without trimming.
            get { return assigntoUser; }
            set { assigntoUser = value; }
        }
        public string getAssigntoUser()
        {
            return assigntoUser;
        }

        public void setAssigntoUser(string value)
        {
            this.assigntoUser = value;
        }
        /// <summary>
        /// @param assigntoGroup assigntoGroup string
        /// Getter for assigntoGroup
        /// </summary>
        public string ASSIGN_TO_GROUP
        {
            get { return assigntoGroup; }
            set { assigntoGroup = value; }
        }
        public string getAssigntoGroup()
        {
            return assigntoGroup;
        }

        public void setAssigntoGroup(string value)
        {
            this.assigntoGroup = value;
        }
        /// <summary>
        /// @param srvcLocId srvcLocId string
        /// Getter for srvcLocId
        /// </summary>
        public string LOC_ID
        {
            // getString calls ToString on this value, so it must be non-null when serializing.
            // equalsForHistory trims it before comparing.
            get { return srvcLocId; }
            set { srvcLocId = value; }
        }
        public string getSrvcLocId()
        {
            return srvcLocId;
        }

        public void setSrvcLocId(string value)
        {
            this.srvcLocId = value;
        }
        /// <summary>
        /// @param srvcLocName srvcLocName string
        /// Getter for srvcLocName
        /// </summary>
        public string LOC_NAME
        {
            // getString does not write this value, so setObject leaves LOC_NAME as it was: null on
            // a new object.
            get { return srvcLocName; }
            set { srvcLocName = value; }
        }
        public string getSrvcLocName()
        {
            return srvcLocName;
        }

        public void setSrvcLocName(string value)
        {
            this.srvcLocName = value;
        }
        /// <summary>
        /// @param status status string
        /// Getter for status
        /// </summary>
        public string STATUS
        {
            get { return status; }
            set { status = value; }
        }
        public string getStatus()
        {
            return status;
        }

        public void setStatus(string value)
        {
            this.status = value;
        }
        /// <summary>
        /// @param commentNbr commentNbr int
        /// Getter for commentNbr
        /// </summary>
        public int COMMENT_NBR
        {
            get { return commentNbr; }
            set { commentNbr = value; }
        }
        public int getCommentNbr()
        {
            return commentNbr;
        }

        public void setCommentNbr(int value)
        {
            this.commentNbr = value;
        }
        /// <summary>
        /// @param approvalOrder approvalOrder int
        /// Getter for approvalOrder
        /// </summary>
        public int APPROVAL_ORDER
        {
            get { return approvalOrder; }
            set { approvalOrder = value; }
        }
        public int getApprovalOrder()
        {
            return approvalOrder;
        }

        public void setApprovalOrder(int value)
        {
            this.approvalOrder = value;
        }
        /// <summary>
        /// @param lastUpdTs lastUpdTs DateTime
        /// Getter for lastUpdTs
        /// </summary>
        public DateTime LAST_UPD_TS
        {
            // DateTime.MinValue is the default for an unset field. getString writes it as an empty
            // token, and setObject turns an empty token back into MinValue.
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
        /// <summary>
        /// @param lastUpdUserId lastUpdUserId string
        /// Getter for lastUpdUserId
        /// </summary>
        public string LAST_UPD_USERID
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }
        /// <summary>
        /// @param createUserId createUserId string
        /// Getter for createUserId
        /// </summary>
        public string CREATE_USERID
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        public string getCreateUserId()
        {
            return createUserId;
        }

        public void setCreateUserId(string value)
        {
            this.createUserId = value;
        }
        /// <summary>
        /// @param createTS createTS DateTime
        /// Getter for createTS
        /// </summary>
        public DateTime CREATE_TS
        {
            get { return createTS; }
            set { createTS = value; }
        }
        public DateTime getCreateTS()
        {
            return createTS;
        }

        public void setCreateTS(DateTime value)
        {
            this.createTS = value;
        }      
        /// <summary>   
        /// @param officeId officeId string
        /// Getter for officeId
        /// </summary>
        public string OFFICE_ID
        {
            // officeId is the last of the thirteen serialized fields and is read from token 12.
            get { return officeId; }
            set { officeId = value; }
        }
        public string getOfficeId()
        {
            return officeId;
        }

        public void setOfficeId(string value)
        {
            this.officeId = value;
        }
        /// <summary>
        /// @param chkDelete chkDelete 
        /// Getter for chkDelete
        /// </summary>
        public bool ChkDelete
        {
            // This is the only flag with no get/set method pair; it defaults to false and is
            // copied by the copy constructor.
            get { return chkDelete; }
            set { chkDelete = value; }
        }
        /// <summary>
        /// @param chkAdd chkAdd 
        /// Getter for chkAdd
        /// </summary>
        public string ChkAdd
        {
            get { return chkAdd; }
            set { chkAdd = value; }
        }
        public string getChkAdd()
        {
            return chkAdd;
        }

        public void setChkAdd(string value)
        {
            this.chkAdd = value;
        }
        /// <summary>
        /// @param chkUpdate chkUpdate 
        /// Getter for chkUpdate
        /// </summary>
        public string ChkUpdate
        {
            get { return chkUpdate; }
            set { chkUpdate = value; }
        }
        public string getChkUpdate()
        {
            return chkUpdate;
        }

        public void setChkUpdate(string value)
        {
            this.chkUpdate = value;
        }
        /// <summary>
        /// @param rowIndex
        /// Getter for row
        /// </summary>
        public int Row
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }
        public int getRowIdx()
        {
            return rowIndex;
        }

        public void setRowIdx(int value)
        {
            this.rowIndex = value;
        }
        /// <summary>
        /// Builds the result by encrypting each field's text separately and joining the pieces with
        /// "##", with a separator after officeId too. For thirteen fields the result therefore
        /// holds thirteen separators. Integer fields go through ToString, so 0 becomes "0". Any
        /// exception, such as the NullReferenceException from a null assigntoUser, assigntoGroup,
        /// srvcLocId or status, is logged and rethrown, so no partial string is returned.
        /// </summary>
        public string getString()
        {
            string dtoString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            logger.debug("start - McsWorkQueueAssignDto.getString()");
            try
            {
                dtoString = dtoEncryptDecrypt.stringEncryption(
                getQueueId().ToString()) + "##";
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getAssignId().ToString()) + "##";
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getAssigntoUser().ToString()) + "##";
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getAssigntoGroup().ToString()) + "##";
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getSrvcLocId().ToString()) + "##";
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getStatus().ToString()) + "##";
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getCommentNbr().ToString()) + "##";
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getApprovalOrder().ToString()) + "##";
                // An unset timestamp is written as an empty token. Any other value goes through
                // Convert.ToString, which formats with the current culture, so setObject must
                // parse under a culture that reads the same format.
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(getLastUpdTs())) + "##";
                // A null user id is written as an empty string and any other id is trimmed, so "
                // u1 " is stored as "u1".
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getCreateUserId() == null ? "" : getCreateUserId().Trim()) + "##";
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getCreateTS() == DateTime.MinValue ? "" : Convert.ToString(getCreateTS())) + "##";
                // Convert.ToString of a string returns it unchanged, so a null officeId is not
                // replaced by an empty string here, unlike the user ids.
                dtoString += dtoEncryptDecrypt.stringEncryption(
                Convert.ToString(getOfficeId()));
                // The trailing separator after the last field is added on its own line.
                dtoString = dtoString + "##";

            }
            catch (Exception ex)
            {
                logger.fatal("Exception - McsWorkQueueAssignDto.getString() : " + ex.Message, ex);
                throw ex;
            }
            logger.debug("end - McsWorkQueueAssignDto.getString()");
            return dtoString;
        }

        /// <summary>
        /// this method is used while construct McsWorkQueueAssignDto object from dto string
        /// </summary>
        /// <param name="addString"></param>		
        /// 
        public void setObject(string addString)
        {
            // Must equal the number of fields getString writes, which is thirteen. It is passed to
            // stringDecryption, and indexes 0 to 12 below follow getString's order.
            int searchTokenSize = 13;
            string[] parsToken = new string[searchTokenSize];
            DtoEncryptDecrypt dtoEncryptDecrypt =
            new DtoEncryptDecrypt();
            logger.debug("start - McsWorkQueueAssignDto.setObject()");
            try
            {
                // The preallocated array is replaced by the one stringDecryption returns. If the
                // returned array has fewer than thirteen entries, the indexing below throws
                // IndexOutOfRangeException, which is logged and rethrown.
                parsToken = dtoEncryptDecrypt.stringDecryption(
                addString, searchTokenSize);
                // Convert.ToInt32 returns 0 for a null token but throws FormatException for an
                // empty or non-numeric one. getString writes int.ToString() for every numeric
                // field.
                setQueueId(Convert.ToInt32(parsToken[0]));
                setAssignId(Convert.ToInt32(parsToken[1]));
                setAssigntoUser(Convert.ToString(parsToken[2]));
                setAssigntoGroup(Convert.ToString(parsToken[3]));
                setSrvcLocId(Convert.ToString(parsToken[4]));
                setStatus(Convert.ToString(parsToken[5]));
                setCommentNbr(Convert.ToInt32(parsToken[6]));
                setApprovalOrder(Convert.ToInt32(parsToken[7]));
                // An empty token restores DateTime.MinValue, mirroring getString. Any other text
                // is parsed by Convert.ToDateTime with the current culture.
                setLastUpdTs(
                parsToken[8] == "" ? DateTime.MinValue :
                Convert.ToDateTime(parsToken[8]));
                // User ids are stored as returned. getString writes a null id as an empty string,
                // so the two cases are not told apart here.
                setLastUpdUserId(parsToken[9]);
                setCreateUserId(parsToken[10]);
                setCreateTS(
                parsToken[11] == "" ? DateTime.MinValue :
                Convert.ToDateTime(parsToken[11]));
                setOfficeId(Convert.ToString(parsToken[12]));



            }
            catch (Exception ex)
            {
                // Setters already called before the failure keep their new values, so a failed
                // call can leave the object partly overwritten.
                logger.fatal("Exception - McsWorkQueueAssignDto.setObject() : " + ex.Message, ex);
                throw ex;
            }
            logger.debug("End - McsWorkQueueAssignDto.setObject()");
        }

        /// <summary>
        /// used in the history table , to ensure no two history rows for same peroid
        /// </summary>
        /// <param name="McsWorkQueueAssignDto"></param>
        /// <returns></returns>
        public bool equalsForHistory(McsWorkQueueAssignDto mcsWorkQueueAssignDto)
        {
            // Returns true only when seven fields match: APPROVAL_ORDER, ASSIGN_TO_GROUP,
            // ASSIGN_TO_USER, ASSIGN_ID, LOC_ID, QUEUE_ID and STATUS. The comment number,
            // timestamps, user ids, office, location name and flags are ignored. The == comparison
            // on strings is ordinal and case-sensitive. LOC_ID and STATUS are trimmed on both
            // sides, so "L1 " equals "L1", while group and user are not trimmed, so "G1 " differs
            // from "G1". A null argument throws at once. A null LOC_ID or STATUS throws
            // NullReferenceException only when the fields compared before it already match.
            if ((APPROVAL_ORDER == mcsWorkQueueAssignDto.APPROVAL_ORDER)
            && (ASSIGN_TO_GROUP == mcsWorkQueueAssignDto.ASSIGN_TO_GROUP)
            && (ASSIGN_TO_USER == mcsWorkQueueAssignDto.ASSIGN_TO_USER)
            && (ASSIGN_ID == mcsWorkQueueAssignDto.ASSIGN_ID)
            && (LOC_ID.Trim() == mcsWorkQueueAssignDto.LOC_ID.Trim())
            && (QUEUE_ID == mcsWorkQueueAssignDto.QUEUE_ID)
            && (STATUS.Trim() == mcsWorkQueueAssignDto.STATUS.Trim())
            )
                return true;

            return false;
        }

        #endregion
    }

}
