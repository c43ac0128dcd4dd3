/*
 * Holds one history row of a work-queue assignment. It has the assignment fields plus histUid, and
 * it has no location name, edit flags, row index or copy constructor. getString encrypts fourteen
 * fields one at a time with DtoEncryptDecrypt, each followed by "##". setObject passes such a
 * string to stringDecryption and assigns the fourteen tokens by position, so both methods must
 * list the fields in the same order. Each field is reachable through a Pascal-case property and
 * through a get/set method pair over the same private field.
 */
using System;
using System.Linq;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class McsWorkQueueAssignHistDto
    {
        /// <summary>
        /// logger used to write log
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(McsWorkQueueAssignHistDto));
        #region declartion
        private int queueId;
        private int assignId;
        /// <summary>
        /// histUid is the third serialized token, between assignId and assigntoUser. This shifts
        /// every later index by one compared with McsWorkQueueAssignDto, so strings from the two
        /// classes cannot be read by each other's setObject.
        /// </summary>
        private int histUid;
        private string assigntoUser;
        private string assigntoGroup;
        private string srvcLocId;
        private string status;
        private int commentNbr;
        private int approvalOrder;
        /// <summary>
        /// DateTime.MinValue marks an unset timestamp. It is serialized as an empty token and
        /// restored from one.
        /// </summary>
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string createUserId;
        private DateTime createTS;
        private string officeId;
        // Dto contains get/set method for each variable. 
        #endregion
        #region properties
        /// <summary>
        /// @param queueId queueId int
        /// Getter for Id
        /// </summary>
        public int QueueId
        {
            // Property names here are Pascal case, while McsWorkQueueAssignDto uses upper-case
            // names. Code that copies between the two must map each field by hand.
            get { return queueId; }
            set { queueId = value; }
        }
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
        public int AssignId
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
        /// @param histUid histUid int
        /// Getter for histUid
        /// </summary>
        public int HistUid
        {
            get { return histUid; }
            set { histUid = value; }
        }
        public int getHistUid()
        {
            return histUid;
        }

        public void setHistUid(int value)
        {
            this.histUid = value;
        }
        /// <summary>
        /// @param assigntoUser assigntoUser string
        /// Getter for assigntoUser
        /// </summary>
        public string AssigntoUser
        {
            // getString calls ToString on this value, so it must be non-null when the row is
            // serialized.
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
        public string AssigntoGroup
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
        public string SrvcLocId
        {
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
        /// @param status status string
        /// Getter for status
        /// </summary>
        public string Status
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
        public int CommentNbr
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
        public int ApprovalOrder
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
        /// <summary>
        /// @param lastUpdUserId lastUpdUserId string
        /// Getter for lastUpdUserId
        /// </summary>
        public string LastUpdUserId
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
        public string CreateUserId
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
        public DateTime CreateTS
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
        public string OfficeId
        {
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

        #endregion

        #region public methods

        /// <summary>
        /// this method is used while extracting dto string from McsWorkQueueAssignHistDto object
        /// </summary>
        ///  
        /// 
        public string getString()
        {
            // Fields are written in this order: queueId, assignId, histUid, assigntoUser,
            // assigntoGroup, srvcLocId, status, commentNbr, approvalOrder, lastUpdTs,
            // lastUpdUserId, createUserId, createTS, officeId. Each is encrypted separately and
            // followed by "##". A null assigntoUser, assigntoGroup, srvcLocId or status makes its
            // ToString call throw NullReferenceException, which is logged and rethrown, so no
            // partial string is returned.
            string dtoString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            logger.debug("start - McsWorkQueueAssignHistDto.getString()");
            try
            {
                dtoString = dtoEncryptDecrypt.stringEncryption(
                getQueueId().ToString()) + "##";
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getAssignId().ToString()) + "##";
                dtoString += dtoEncryptDecrypt.stringEncryption(
                getHistUid().ToString()) + "##";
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
                // An unset timestamp becomes an empty token. Any other value is formatted by
                // Convert.ToString with the current culture, so it must be parsed back under a
                // culture that reads the same format.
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
                // Convert.ToString of a string returns it unchanged, so a null officeId reaches
                // stringEncryption as null rather than as an empty string.
                dtoString += dtoEncryptDecrypt.stringEncryption(
                Convert.ToString(getOfficeId()));
                // The separator after the last field is appended here, giving fourteen separators
                // in all.
                dtoString = dtoString + "##";

            }
            catch (Exception ex)
            {
                logger.fatal("Exception - McsWorkQueueAssignHistDto.getString() : " + ex.Message, ex);
                throw ex;
            }
            logger.debug("end - McsWorkQueueAssignHistDto.getString()");
            return dtoString;
        }

        /// <summary>
        /// this method is used while construct McsWorkQueueAssignHistDto object from dto string
        /// </summary>
        /// <param name="addString"></param>		
        /// 
        public void setObject(string addString)
        {
            // Fourteen, one more than McsWorkQueueAssignDto because of histUid. It must match the
            // number of fields getString writes and is passed to stringDecryption.
            int searchTokenSize = 14;
            string[] parsToken = new string[searchTokenSize];
            DtoEncryptDecrypt dtoEncryptDecrypt =
            new DtoEncryptDecrypt();
            logger.debug("start - McsWorkQueueAssignHistDto.setObject()");
            try
            {
                // The preallocated array is replaced by the returned one. If that array has fewer
                // than fourteen entries, the indexing below throws IndexOutOfRangeException, which
                // is logged and rethrown.
                parsToken = dtoEncryptDecrypt.stringDecryption(
                addString, searchTokenSize);
                // Convert.ToInt32 gives 0 for a null token but throws FormatException for an empty
                // or non-numeric one. queueId, assignId, histUid, commentNbr and approvalOrder all
                // need digits.
                setQueueId(Convert.ToInt32(parsToken[0]));
                setAssignId(Convert.ToInt32(parsToken[1]));
                setHistUid(Convert.ToInt32(parsToken[2]));
                setAssigntoUser(Convert.ToString(parsToken[3]));
                setAssigntoGroup(Convert.ToString(parsToken[4]));
                // This field is assigned through the SrvcLocId property instead of setSrvcLocId;
                // both write srvcLocId.
                SrvcLocId = (Convert.ToString(parsToken[5]));
                setStatus(Convert.ToString(parsToken[6]));
                setCommentNbr(Convert.ToInt32(parsToken[7]));
                setApprovalOrder(Convert.ToInt32(parsToken[8]));
                // An empty token restores DateTime.MinValue, mirroring getString. Other text is
                // parsed by Convert.ToDateTime with the current culture.
                setLastUpdTs(
                parsToken[9] == "" ? DateTime.MinValue :
                Convert.ToDateTime(parsToken[9]));
                // User ids are stored as returned. A null id was written as an empty string, so it
                // is not restored as null.
                setLastUpdUserId(parsToken[10]);
                setCreateUserId(parsToken[11]);
                setCreateTS(
                parsToken[12] == "" ? DateTime.MinValue :
                Convert.ToDateTime(parsToken[12]));
                // officeId is read from index 13, the last token.
                setOfficeId(Convert.ToString(parsToken[13]));

            }
            catch (Exception ex)
            {
                // Setters already called before the failure keep their new values, so the object
                // may be partly overwritten.
                logger.fatal("Exception - McsWorkQueueAssignHistDto.setObject() : " + ex.Message, ex);
                throw ex;
            }
            logger.debug("End - McsWorkQueueAssignHistDto.setObject()");
        }
        #endregion
    }
}
