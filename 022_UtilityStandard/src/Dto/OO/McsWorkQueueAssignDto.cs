/*
 * Holds one work queue assignment and turns it into, and back from, a delimited string of
 * encrypted fields. getString encrypts 18 properties in a fixed order through DtoEncryptDecrypt,
 * ending each with "##", and setObject decrypts such a string and assigns the pieces back by
 * position, so both methods must list the fields in the same order. The copy constructor copies
 * every property, including the grid-state ones the string leaves out. equalsForHistory compares
 * only a subset of fields.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.OO
{
	/// <summary>
	/// Summary description for McsWorkQueueAssignDto.
	/// </summary>
	public class McsWorkQueueAssignDto
	{
		private int queueId;
        private int assignId;
        private string assigntoUser;
        private string assigntoGroup;
        private string srvcLocId;
        /// <summary>
        /// Copied by the copy constructor but not written by getString or read by setObject, so a
        /// string round trip leaves it null.
        /// </summary>
        private string srvcLocName;
        private string status;
		private int commentNbr;
		private int approvalOrder;
		private DateTime lastUpdTs;
		private string lastUpdUserId;
		private string createUserId;
		private DateTime createTS;
		private string officeId;
		/// <summary>
		/// ChkDelete, ChkAdd, ChkUpdate and RowIndex travel only through the copy constructor;
		/// getString, setObject and equalsForHistory ignore them.
		/// </summary>
		private bool chkDelete;
		private string chkAdd;
        private string chkUpdate;
        private int rowIndex;
        private string notifyCarrierF;
        private string notifyPrimaryF;
        private string workStationId;
        private string _emailId;
        /// <summary>
        /// Each instance creates its own logger, used only for the start, end and fatal entries of
        /// getString and setObject.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(McsWorkQueueAssignDto));
        private int queueCycle;
        public McsWorkQueueAssignDto()
		{
		}

		/// <summary>
		/// Copies all 22 properties from item, which must not be null or the first read throws
		/// NullReferenceException.
		/// </summary>
		public McsWorkQueueAssignDto(McsWorkQueueAssignDto item)
		{
			QueueId = (item.QueueId);
			AssignId = (item.AssignId);
            AssigntoUser = (item.AssigntoUser);
            AssigntoGroup = (item.AssigntoGroup);
            SrvcLocId = (item.SrvcLocId);
			SrvcLocName = (item.SrvcLocName);
			Status = (item.Status);
            CommentNbr = (item.CommentNbr);
			ApprovalOrder = (item.ApprovalOrder);
			LastUpdTs = (item.LastUpdTs);
			LastUpdUserId = (item.LastUpdUserId);
			CreateUserId = (item.CreateUserId);
			CreateTS = (item.CreateTS);
            OfficeId = (item.OfficeId);
            NotifyCarrierF = (item.NotifyCarrierF);
            NotifyPrimaryF = (item.NotifyPrimaryF);
            WorkStationId = (item.WorkStationId);
            EmailId = (item.EmailId);
			ChkDelete = (item.ChkDelete);
			ChkAdd = (item.ChkAdd);
			ChkUpdate = item.ChkUpdate;
            RowIndex = item.RowIndex;
            QueueCycle = item.QueueCycle;
        }

		public int QueueId
		{
            get { return this.queueId; }
            set { this.queueId = value; }
		}


		public int AssignId
		{
            get { return this.assignId; }
            set { this.assignId = value; }
        }

        public string AssigntoUser
        {
            get { return this.assigntoUser; }
            set { this.assigntoUser = value; }
        }

        public string AssigntoGroup
        {
            get { return this.assigntoGroup; }
            set { this.assigntoGroup = value; }
        }

        public string SrvcLocId
		{       
            get { return this.srvcLocId; }
            set { this.srvcLocId = value; }
		}

		public string SrvcLocName
		{
            get { return this.srvcLocName; }
            set { this.srvcLocName = value; }
		}

		public string Status
		{
			get { return this.status; }
			set { this.status = value; }
		}

        public int CommentNbr
        {
            get { return this.commentNbr; }
            set { this.commentNbr = value; }
        }

        public int ApprovalOrder
		{
            get { return this.approvalOrder; }
            set { this.approvalOrder = value; }
		}

		public DateTime LastUpdTs
		{
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
		}

		public string LastUpdUserId
		{
            get { return this.lastUpdUserId; }
            set { this.lastUpdUserId = value; }
		}

		public string CreateUserId
		{
            get { return this.createUserId; }
            set { this.createUserId = value; }
		}

		public DateTime CreateTS
		{
            get { return this.createTS; }
            set { this.createTS = value; }
		}

		public string OfficeId
		{
			get {return this.officeId;}
			set {this.officeId = value;}
		}

		public bool ChkDelete
		{
            get { return this.chkDelete; }
            set { this.chkDelete = value; }
		}

		public string ChkAdd
		{
            get { return this.chkAdd; }
            set { this.chkAdd = value; }
		}

		public string ChkUpdate
		{
            get { return this.chkUpdate; }
            set { this.chkUpdate = value; }
        }
        public int RowIndex
        {
            get { return this.rowIndex; }
            set { this.rowIndex = value; }
        }

        public string NotifyCarrierF
        {
            get { return this.notifyCarrierF; }
            set { this.notifyCarrierF = value; }
        }
        public string NotifyPrimaryF
        {
            get { return this.notifyPrimaryF; }
            set { this.notifyPrimaryF = value; }
        }
        public string WorkStationId
        {
            get { return this.workStationId; }
            set { this.workStationId = value; }
        }

        public string EmailId { get => _emailId; set => _emailId = value; }
        public int QueueCycle { get => queueCycle; set => queueCycle = value; }

        /// <summary>
        /// Builds the string by encrypting each field on its own and appending "##" after it, so
        /// the result is a run of encrypted pieces in the order setObject expects; any exception is
        /// logged as fatal and rethrown.
        /// </summary>
        public string getString()
        {
            string buffer = "";
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - McsWorkQueueAssignDto.getString()");
            try
            {
                // Concatenating with "" turns an int into decimal text and a null string into
                // empty text; for example QueueId 42 is encrypted as "42".
                buffer = encDec.stringEncryption(QueueId+"")+"##";
                buffer = buffer + encDec.stringEncryption(AssignId + "") + "##";
                buffer = buffer + encDec.stringEncryption(AssigntoUser + "") + "##";
                buffer = buffer + encDec.stringEncryption(AssigntoGroup + "") + "##";
                buffer = buffer + encDec.stringEncryption(SrvcLocId + "") + "##";
                buffer = buffer + encDec.stringEncryption(Status+"") + "##";
                buffer = buffer + encDec.stringEncryption(CommentNbr+"") + "##";
                buffer = buffer + encDec.stringEncryption(ApprovalOrder + "") + "##";
                // DateTime.MinValue is written as empty text, which setObject maps back to
                // MinValue; other values are formatted with the current culture, so reading them
                // back depends on the same culture.
                buffer = buffer + encDec.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : Convert.ToString(LastUpdTs)) + "##";
                // Null is written as empty text and other values are trimmed, so a value read back
                // has lost its leading and trailing spaces.
                buffer = buffer + encDec.stringEncryption(LastUpdUserId == null ? "" : LastUpdUserId.Trim()) + "##";		
				buffer = buffer + encDec.stringEncryption(CreateUserId == null ? "" : CreateUserId.Trim()) + "##";
                buffer = buffer + encDec.stringEncryption(CreateTS == System.DateTime.MinValue ? "" : Convert.ToString(CreateTS)) + "##";
				// Convert.ToString of a string returns it unchanged, so a null here stays null
				// instead of becoming empty text as in the lines above.
				buffer = buffer + encDec.stringEncryption(Convert.ToString(OfficeId)) + "##";
                buffer = buffer + encDec.stringEncryption(Convert.ToString(NotifyCarrierF)) + "##";
                buffer = buffer + encDec.stringEncryption(Convert.ToString(NotifyPrimaryF)) + "##";
                buffer = buffer + encDec.stringEncryption(WorkStationId == null ? "" : WorkStationId.Trim()) + "##";
                buffer = buffer + encDec.stringEncryption(EmailId == null ? "" : EmailId.Trim()) + "##";
                // This last field also gets "##", so the string always ends with the separator.
                buffer = buffer + encDec.stringEncryption(Convert.ToString(QueueCycle)) + "##";
            }
            catch (Exception e)
            {
                logger.fatal("Exception - McsWorkQueueAssignDto.getString() : " + e.Message, e);
                throw e;
            }

            logger.debug("end - McsWorkQueueAssignDto.getString()");
            return buffer;
        }

        /// <summary>
        /// Reverses getString: decrypts the string into pieces and assigns them by index 0 to 17,
        /// which must match the order in which getString writes them.
        /// </summary>
        public void setObject(string addString)
        {
            // getString writes 18 fields, but 19 is passed as the count; only indices 0 to 17 are
            // read below.
            int count = 19;
            string[] st = new string[count];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - McsWorkQueueAssignDto.setObject()");
            try
            {
                st = encDec.stringDecryption(addString, count);
                int arrLen = st.Length;
                // Convert.ToInt32 returns 0 for null but throws FormatException for empty or
                // non-numeric text, and the catch below then logs that exception and rethrows it.
                QueueId = Convert.ToInt32(st[0]);
                AssignId = Convert.ToInt32(st[1]);
                AssigntoUser = Convert.ToString(st[2]);
                AssigntoGroup = Convert.ToString(st[3]);
                SrvcLocId = Convert.ToString(st[4]);
                Status = Convert.ToString(st[5]);
                CommentNbr = Convert.ToInt32(st[6]);
                ApprovalOrder = Convert.ToInt32(st[7]);
                // Empty text becomes DateTime.MinValue, mirroring getString; any other text is
                // parsed with the current culture.
                LastUpdTs = st[8] == string.Empty ? DateTime.MinValue : Convert.ToDateTime(st[8]);
                LastUpdUserId = st[9];
                CreateUserId = st[10];
                CreateTS = st[11] == string.Empty ? DateTime.MinValue : Convert.ToDateTime(st[11]);
                OfficeId = Convert.ToString(st[12]);
                NotifyCarrierF = Convert.ToString(st[13]);
                NotifyPrimaryF = Convert.ToString(st[14]);
                WorkStationId = st[15];
                EmailId = st[16];
                QueueCycle = StringUtil.ConvertToInt(st[17]);
            }
            catch (Exception e)
            {
                // Properties are assigned one by one, so if a later piece fails to parse, the
                // earlier properties already hold their new values when the exception is rethrown.
                logger.fatal("Exception - McsWorkQueueAssignDto.setObject() : " + e.Message, e);
                throw e;
            }

            logger.debug("End - McsWorkQueueAssignDto.setObject()");
        }

        /// <summary>
        /// Compares only the fields listed here, and ignores CommentNbr, timestamps, user ids,
        /// OfficeId, WorkStationId, SrvcLocName and the grid-state fields. Strings are compared
        /// with ordinal, case-sensitive ==, apart from EmailId, so a null AssigntoUser does not
        /// equal the empty text that a string round trip produces. The argument must not be null.
        /// </summary>
        public bool equalsForHistory(McsWorkQueueAssignDto mcsWorkQueueAssignDto)
        {
            if ( (ApprovalOrder == mcsWorkQueueAssignDto.ApprovalOrder)
                    && (AssigntoGroup == mcsWorkQueueAssignDto.AssigntoGroup )
                    && (AssigntoUser == mcsWorkQueueAssignDto.AssigntoUser)
                    && (AssignId == mcsWorkQueueAssignDto.AssignId)
                    && (SrvcLocId == mcsWorkQueueAssignDto.SrvcLocId)
                    && (QueueId == mcsWorkQueueAssignDto.QueueId)
                    && (Status == mcsWorkQueueAssignDto.Status)
                    && (NotifyCarrierF== mcsWorkQueueAssignDto.NotifyCarrierF)
                    && (NotifyPrimaryF == mcsWorkQueueAssignDto.NotifyPrimaryF)
                    && (Utility.Standard.Util.StringUtil.equalsIgnoreCase(EmailId, mcsWorkQueueAssignDto.EmailId))
                    && (QueueCycle == mcsWorkQueueAssignDto.QueueCycle))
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
