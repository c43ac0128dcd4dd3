/*
 * Holds one history row of a work queue assignment and turns it into, and back from, a delimited
 * string of encrypted fields. Each value is reachable both through a property and through a
 * getX/setX method pair that read and write the same field. getString encrypts 19 values in a
 * fixed order, ending each with "##", and setObject assigns decrypted pieces back by position.
 * HistUid sits third, so every later index is one higher than in McsWorkQueueAssignDto and the two
 * string formats are not interchangeable.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.OO
{
	/// <summary>
	/// Summary description for McsWorkQueueAssignHistDto.
	/// </summary>
	public class McsWorkQueueAssignHistDto
	{
		private int queueId;
		private int assignId;
		/// <summary>
		/// The one field this class has that McsWorkQueueAssignDto lacks; it is written third in
		/// the string.
		/// </summary>
		private int histUid;
		private string assigntoUser;
		private string assigntoGroup;
		private string srvcLocId;
		private string status;
		private int commentNbr;
		private int approvalOrder;
		private DateTime lastUpdTs;
		private string lastUpdUserId;
		private string createUserId;
		private DateTime createTS;
		private string officeId;
		private string notifyCarrierF;
		private string notifyPrimaryF;
		private string workStationId;
		private string _emailId;

		/// <summary>
		/// Each instance creates its own logger, used only for the start, end and fatal entries of
		/// getString and setObject.
		/// </summary>
		private AppLogger logger = new AppLogger(typeof(McsWorkQueueAssignHistDto));
		public McsWorkQueueAssignHistDto()
		{
		}
		/// <summary>
		/// The property and the getQueueId/setQueueId pair below share this field, so a value set
		/// through either is seen by the other; the later pairs follow the same pattern.
		/// </summary>
		public int QueueId
		{
			get {return this.queueId;}
			set{this.queueId = value;}
		}

		public int getQueueId()
		{
			return queueId;
		}
		public void setQueueId(int value)
		{
			this.queueId = value;
		}

		public int AssignId
		{
			get {return this.assignId;}
			set{this.assignId = value;}
        }

        public int getAssignId()
        {
            return assignId;
        }
        public void setAssignId(int value)
        {
            this.assignId = value;
        }

        public int HistUid
        {
            get { return this.histUid; }
            set { this.histUid = value; }
        }
        public int getHistUid()
        {
            return histUid;
        }
        public void setHistUid(int value)
        {
            this.histUid = value;
        }

		public string AssigntoUser
		{
			get {return this.assigntoUser;}
			set{this.assigntoUser = value;}
		}

		public string getAssigntoUser()
		{
			return assigntoUser;
		}
		public void setAssigntoUser(string value)
		{
			this.assigntoUser = value;
		}

		public string AssigntoGroup
		{
			get {return this.assigntoGroup;}
			set{this.assigntoGroup = value;}
		}

		public string getAssigntoGroup()
		{
			return assigntoGroup;
		}
		public void setAssigntoGroup(string value)
		{
			this.assigntoGroup = value;
		}

		public string SrvcLocId
		{
			get {return this.srvcLocId;}
			set{this.srvcLocId = value;}
		}

		public string getSrvcLocId()
		{
			return srvcLocId;
		}
		public void setSrvcLocId(string value)
		{
			this.srvcLocId = value;
		}

		public string Status
		{
			get {return this.status;}
			set{this.status = value;}
		}

		public string getStatus()
		{
			return status;
		}
		public void setStatus(string value)
		{
			this.status = value;
		}

		public int CommentNbr
		{
			get {return this.commentNbr;}
			set{this.commentNbr = value;}
		}

		public int getCommentNbr()
		{
			return commentNbr;
		}
		public void setCommentNbr(int value)
		{
			this.commentNbr = value;
		}

		public int ApprovalOrder
		{
			get {return this.approvalOrder;}
			set{this.approvalOrder = value;}
		}

		public int getApprovalOrder()
		{
			return approvalOrder;
		}
		public void setApprovalOrder(int value)
		{
			this.approvalOrder = value;
		}

		public DateTime LastUpdTs
		{
			get {return this.lastUpdTs;}
			set{this.lastUpdTs = value;}
		}

		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}
		public void setLastUpdTs(DateTime value)
		{
			this.lastUpdTs = value;
		}

		public string LastUpdUserId
		{
			get {return this.lastUpdUserId;}
			set{this.lastUpdUserId = value;}
		}

		public string getLastUpdUserId()
		{
			return lastUpdUserId;
		}
		public void setLastUpdUserId(string value)
		{
			this.lastUpdUserId = value;
		}

		public string CreateUserId
		{
			get {return this.createUserId;}
			set{this.createUserId = value;}
		}

		public string getCreateUserId()
		{
			return createUserId;
		}
		public void setCreateUserId(string value)
		{
			this.createUserId = value;
		}

		public DateTime CreateTS
		{
			get {return this.createTS;}
			set{this.createTS = value;}
		}

		public DateTime getCreateTS()
		{
			return createTS;
		}
		public void setCreateTS(DateTime value)
		{
			this.createTS = value;
		}

		public string OfficeId
		{
			get {return this.officeId;}
			set {this.officeId = value;}
		}

		public string getOfficeId()
		{
			return officeId;
		}
		public void setOfficeId(string value)
		{
			this.officeId = value;
		}
        public string NotifyCarrierF
        {
            get{return this.notifyCarrierF;}
            set{this.notifyCarrierF = value;}
        }
        public string NotifyPrimaryF
        {
            get {return this.notifyPrimaryF;}
            set {this.notifyPrimaryF = value;}
        }
        public string WorkStationId
        {
            get{return this.workStationId;}
            set{this.workStationId = value;}
        }
        public string EmailId { get => _emailId; set => _emailId = value; }
        /// <summary>
        /// Unlike the other values, QueueCycle has no getX/setX pair and no declared field.
        /// </summary>
        public int QueueCycle { get; set; }
        /// <summary>
        /// Builds the string by encrypting each value on its own and appending "##" after it,
        /// HistUid included, and the string always ends with the separator; any exception is logged
        /// as fatal and rethrown.
        /// </summary>
        public string getString()
        {
            string buffer = "";
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - McsWorkQueueAssignHistDto.getString()");
            try
            {
                // Concatenating with "" turns an int into decimal text and a null string into
                // empty text; for example HistUid 7 is encrypted as "7".
                buffer = encDec.stringEncryption(getQueueId()+"")+"##";
                buffer = buffer + encDec.stringEncryption(getAssignId()+"") + "##";
                buffer = buffer + encDec.stringEncryption(getHistUid()+"")+"##";
                buffer = buffer + encDec.stringEncryption(getAssigntoUser() + "") + "##";
                buffer = buffer + encDec.stringEncryption(getAssigntoGroup() + "") + "##";
                buffer = buffer + encDec.stringEncryption(getSrvcLocId() + "") + "##";
                buffer = buffer + encDec.stringEncryption(getStatus()+"") + "##";
                buffer = buffer + encDec.stringEncryption(getCommentNbr()+"") + "##";
                buffer = buffer + encDec.stringEncryption(getApprovalOrder() + "") + "##";
                // The check uses the getter and the formatting uses the property, but both read
                // lastUpdTs. MinValue becomes empty text, and other values are formatted with the
                // current culture.
                buffer = buffer + encDec.stringEncryption(getLastUpdTs() == System.DateTime.MinValue ? "" : Convert.ToString(LastUpdTs)) + "##";
                // Null becomes empty text and other values are trimmed, so user ids read back have
                // lost their surrounding spaces.
                buffer = buffer + encDec.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";		
				buffer = buffer + encDec.stringEncryption(getCreateUserId() == null ? "" : getCreateUserId().Trim()) + "##";
                buffer = buffer + encDec.stringEncryption(getCreateTS() == System.DateTime.MinValue ? "" : Convert.ToString(CreateTS)) + "##";
				// Convert.ToString of a string returns it unchanged, so a null office, flag or
				// other value here is passed on as null, not as empty text.
				buffer = buffer + encDec.stringEncryption(Convert.ToString(OfficeId)) + "##";
                buffer = buffer + encDec.stringEncryption(Convert.ToString(NotifyCarrierF)) + "##";
                buffer = buffer + encDec.stringEncryption(Convert.ToString(NotifyPrimaryF)) + "##";
                buffer = buffer + encDec.stringEncryption(WorkStationId == null ? "" : WorkStationId.Trim()) + "##";
                buffer = buffer + encDec.stringEncryption(EmailId == null ? "" : EmailId.Trim()) + "##";
                // QueueCycle is an int, so ToString always yields decimal text, never null.
                buffer = buffer + encDec.stringEncryption(QueueCycle.ToString()) + "##";
            }
            catch (Exception e)
            {
                logger.fatal("Exception - McsWorkQueueAssignHistDto.getString() : " + e.Message, e);
                throw e;
            }

            logger.debug("end - McsWorkQueueAssignHistDto.getString()");
            return buffer;
        }

        /// <summary>
        /// Reverses getString: decrypts the string into pieces and assigns them by index 0 to 18 in
        /// the order getString writes them.
        /// </summary>
        public void setObject(string addString)
        {
            // getString writes 19 fields, but 20 is passed as the count; only indices 0 to 18 are
            // read below.
            int count = 20;
            string[] st = new string[count];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - McsWorkQueueAssignHistDto.setObject()");
            try
            {
                st = encDec.stringDecryption(addString, count);
                int arrLen = st.Length;
                // Convert.ToInt32 returns 0 for null but throws FormatException for empty or
                // non-numeric text, and the catch below then logs that exception and rethrows it.
                setQueueId(Convert.ToInt32(st[0]));
                setAssignId(Convert.ToInt32(st[1]));
                setHistUid(Convert.ToInt32(st[2]));
                setAssigntoUser(Convert.ToString(st[3]));
                setAssigntoGroup(Convert.ToString(st[4]));
                SrvcLocId = Convert.ToString(st[5]);
                setStatus(Convert.ToString(st[6]));
                setCommentNbr(Convert.ToInt32(st[7]));
                setApprovalOrder(Convert.ToInt32(st[8]));
                // Empty text becomes DateTime.MinValue, mirroring getString; other text is parsed
                // with the current culture.
                setLastUpdTs(st[9] == "" ? DateTime.MinValue : Convert.ToDateTime(st[9]));
                setLastUpdUserId(st[10]);
                setCreateUserId(st[11]);
                setCreateTS(st[12] == "" ? DateTime.MinValue : Convert.ToDateTime(st[12]));
                setOfficeId(Convert.ToString(st[13]));
                NotifyCarrierF = Convert.ToString(st[14]);
                NotifyPrimaryF = Convert.ToString(st[15]);
                WorkStationId = st[16];
                EmailId = st[17];
                QueueCycle = StringUtil.ConvertToInt(st[18]);
            }
            catch (Exception e)
            {
                // Values are assigned in order, so a failure partway leaves the earlier ones
                // already changed when the exception is rethrown.
                logger.fatal("Exception - McsWorkQueueAssignHistDto.setObject() : " + e.Message, e);
                throw e;
            }

            logger.debug("End - McsWorkQueueAssignHistDto.setObject()");
        }
    }
}
