namespace Utility.Standard.Dto.Enterprise {
    using System;
    using Utility.Standard.Util;
	/// <summary>
	/// This file includes the C# class which maps the columns in MV_CUST_VOTER table.
	/// </summary>
	public class MvCustVoterDto {

		private int can;

		private DateTime createTs;

		private string createUserid;

		private DateTime lastUpdTs;

		private string lastUpdUserid;

		private string polParty;

		private DateTime voterRegDt;

		private DateTime voterRegSentDt;

		private string workstationId;
    
		/// <summary>
		/// ClassName   : MvCustVoterDto 
		/// Function    : This method is a default constructure.
		/// </summary>
		public MvCustVoterDto() {
		}

		/// <summary>
		/// ClassName   : MvCustVoterDto 
		/// Function    : This method is an overloaded constructure.
		/// Input Parameter: 
		/// MvCustVoterDto mvCustVoter : The MvCustVoter class that has to be copied to the new object.
		/// </summary>
		public MvCustVoterDto(MvCustVoterDto mvCustVoter) { 
			// Copies all nine fields through the properties of the source, which must not be null.
			this.can = mvCustVoter.Can;
			this.createTs = mvCustVoter.CreateTs;
			this.createUserid = mvCustVoter.CreateUserid;
			this.lastUpdTs = mvCustVoter.LastUpdTs;
			this.lastUpdUserid = mvCustVoter.LastUpdUserid;
			this.polParty = mvCustVoter.PolParty;
			this.voterRegDt = mvCustVoter.VoterRegDt;
			this.voterRegSentDt = mvCustVoter.VoterRegSentDt;
			this.workstationId = mvCustVoter.WorkstationId;
		}

		/// <summary>
		/// This is the property identifier for Can
		/// </summary>
		public int Can
		{
			get { return can; }
			set { can = value; }
		}

		/// <summary>
		/// This is the property identifier for CreateTs
		/// </summary>
		public DateTime CreateTs
		{
			get { return createTs; }
			set { createTs = value; }
		}

		/// <summary>
		/// This is the property identifier for CreateUserid
		/// </summary>
		public string CreateUserid
		{
			get { return createUserid; }
			set { createUserid = value; }
		}

		/// <summary>
		/// This is the property identifier for LastUpdTs
		/// </summary>
		public DateTime LastUpdTs
		{
			get { return lastUpdTs; }
			set { lastUpdTs = value; }
		}

		/// <summary>
		/// This is the property identifier for LastUpdUserid
		/// </summary>
		public string LastUpdUserid
		{
			get { return lastUpdUserid; }
			set { lastUpdUserid = value; }
		}

		/// <summary>
		/// This is the property identifier for PolParty
		/// </summary>
		public string PolParty
		{
			get { return polParty; }
			set { polParty = value; }
		}

		/// <summary>
		/// This is the property identifier for VoterRegDt
		/// </summary>
		public DateTime VoterRegDt
		{
			get { return voterRegDt; }
			set { voterRegDt = value; }
		}

		/// <summary>
		/// This is the property identifier for VoterRegSentDt
		/// </summary>
		public DateTime VoterRegSentDt
		{
			get { return voterRegSentDt; }
			set { voterRegSentDt = value; }
		}

		/// <summary>
		/// This is the property identifier for WorkstationId
		/// </summary>
		public string WorkstationId
		{
			get { return workstationId; }
			set { workstationId = value; }
		}
		/// <summary>
		/// Writes nine encrypted tokens, Can first and WorkstationId last, in the shape
		/// E1##E2##...##E9##. setObject depends on exactly this order.
		/// </summary>
		public string getString() {
            string valueToReturn = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
				// An unset timestamp (DateTime.MinValue) is written as an empty token. A set one
				// is written in the current culture's general format, which has no fractional
				// seconds.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(PolParty == null ? "" : PolParty.Trim()) + "##";
				// VoterRegDt and VoterRegSentDt are independent. Either may be unset and is then
				// written empty without affecting the other's position.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(VoterRegDt == System.DateTime.MinValue ? "" : VoterRegDt.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(VoterRegSentDt == System.DateTime.MinValue ? "" : VoterRegSentDt.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
			}
            catch (Exception e) { throw e; }
            return valueToReturn;
        }// end of function getString
        /// <summary>
        /// tokenCount matches the nine tokens getString writes. The reads below follow the same
        /// order.
        /// </summary>
        public void setObject(String tempString) {
            int tokenCount = 9;
            String[] returnToken = new String[tokenCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
                int i = 0;
                returnToken = dtoEncryptDecrypt.stringDecryption(tempString, tokenCount);
				// Can is always written as digits. A token that fails to parse here makes
				// Convert.ToInt32 throw before any other field is set.
				Can = Convert.ToInt32(returnToken[i++]);
				CreateTs = StringUtil.ConvertToDateTime(returnToken[i++]);
				CreateUserid = returnToken[i++];
				LastUpdTs = StringUtil.ConvertToDateTime(returnToken[i++]);
				LastUpdUserid = returnToken[i++];
				PolParty = returnToken[i++];
				VoterRegDt = StringUtil.ConvertToDateTime(returnToken[i++]);
				VoterRegSentDt = StringUtil.ConvertToDateTime(returnToken[i++]);
				WorkstationId = returnToken[i++];
            }
            catch (Exception e) { throw e; }
        } // end of function setObject     
	}// end of Class
}
