namespace Utility.Standard.Dto.Enterprise {
    using System;
    using Utility.Standard.Util;

	/// <summary>
	/// This file includes the C# class which maps the columns in MV_DEP_HIST table.
	/// </summary>
	public class MvDepHistDto : MvDepositDto {

		private DateTime histTs;

		private int uid;
    
		/// <summary>
		/// ClassName   : MvDepHistDto 
		/// Function    : This method is a default constructure.
		/// </summary>
		public MvDepHistDto() {
		}
		
		/// <summary>
		/// ClassName   : MvDepHistDto 
		/// Function    : This method is an overloaded constructure.
		/// Input Parameter: 
		/// MvDepHistDto mvDepHist : The MvDepHist class that has to be copied to the new object.
		/// </summary>
		public MvDepHistDto(MvDepHistDto mvDepHist) { 
			// Base-class members are set through the inherited properties, while histTs and uid
			// are set directly on this class's fields.
			this.CreateTs = mvDepHist.CreateTs;
			this.CreateUserid = mvDepHist.CreateUserid;
			this.DepId = mvDepHist.DepId;
			this.DepStatSeqNbr = mvDepHist.DepStatSeqNbr;
			this.DepositDt = mvDepHist.DepositDt;
			this.EndFlAmtCad = mvDepHist.EndFlAmtCad;
			this.EndFlAmtUsd = mvDepHist.EndFlAmtUsd;
			this.histTs = mvDepHist.HistTs;
			this.LastUpdTs = mvDepHist.LastUpdTs;
			this.LastUpdUserid = mvDepHist.LastUpdUserid;
			this.LocId = mvDepHist.LocId;
			this.BusDt = mvDepHist.BusDt;
			this.uid = mvDepHist.Uid;
			this.WorkstationId = mvDepHist.WorkstationId;
			this.OfficeId = mvDepHist.OfficeId;
			this.EvrevanAccountingDt = mvDepHist.EvrevanAccountingDt;
			this.EvrevanBatchId = mvDepHist.EvrevanBatchId;
		}

		/// <summary>
		/// This is the property identifier for HistTs
		/// </summary>
		public DateTime HistTs
		{
			get { return histTs; }
			set { histTs = value; }
		}

		/// <summary>
		/// This is the property identifier for Uid
		/// </summary>
		public int Uid
		{
			get { return uid; }
			set { uid = value; }
		}
		/// <summary>
		/// This method is declared without override, so it hides the base method. A call through a
		/// MvDepositDto reference returns the base line without HistTs and Uid. Here the base
		/// tokens come first and the two own fields are appended after them.
		/// </summary>
		public string getString() {
            string valueToReturn = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
				valueToReturn += base.getString();
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(histTs == System.DateTime.MinValue ? "" : histTs.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(uid)) + "##";
			}
            catch (Exception e) { throw e; }
            return valueToReturn;
        }// end of function getString
        public void setObject(String tempString) {
            int tokenCount = 19;
            String[] returnToken = new String[tokenCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
                int i = 0;
                returnToken = dtoEncryptDecrypt.stringDecryption(tempString, tokenCount);               
                // setObjectMvDepositDto consumes the base tokens and advances i by ref. HistTs and
                // Uid are then read from the positions right after, matching the append order in
                // getString.
                this.setObjectMvDepositDto(returnToken, ref i);
				histTs = StringUtil.ConvertToDateTime(returnToken[i++]);
				uid = Convert.ToInt32(returnToken[i++]);
            }
            catch (Exception e) { throw e; }
        } // end of function setObject     
	}// end of Class
}
