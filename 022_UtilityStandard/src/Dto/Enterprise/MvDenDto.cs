namespace Utility.Standard.Dto.Enterprise {
    using System;
    using Utility.Standard.Util;
	/// <summary>
	/// This file includes the C# class which maps the columns in MV_DEN table.
	/// </summary>
	public class MvDenDto {

		private int billCnt;

		private string billCoin;

		private DateTime createTs;

		private string createUserid;

		/// <summary>
		/// A decimal keeps its scale, so DenTot 12.50m is written as "12.50", or "12,50" under a
		/// comma-decimal culture.
		/// </summary>
		private decimal denTot;

		private DateTime lastUpdTs;

		private string lastUpdUserid;

		private string payType;

		private int reconId;

		/// <summary>
		/// UpdCnt is a short, so it ranges from -32768 to 32767. Convert.ToInt16 on the reading
		/// side throws OverflowException for any token outside that range.
		/// </summary>
		private short updCnt;

		private string workstationId;

		/// <summary>
		/// officeId is the last token in getString and the last read in setObject.
		/// </summary>
		private string officeId;
    
		/// <summary>
		/// ClassName   : MvDenDto 
		/// Function    : This method is a default constructure.
		/// </summary>
		public MvDenDto() {
		}

		/// <summary>
		/// ClassName   : MvDenDto 
		/// Function    : This method is an overloaded constructure.
		/// Input Parameter: 
		/// MvDenDto mvDen : The MvDen class that has to be copied to the new object.
		/// </summary>
		public MvDenDto(MvDenDto mvDen) { 
			this.billCnt = mvDen.BillCnt;
			this.billCoin = mvDen.BillCoin;
			this.createTs = mvDen.CreateTs;
			this.createUserid = mvDen.CreateUserid;
			this.denTot = mvDen.DenTot;
			this.lastUpdTs = mvDen.LastUpdTs;
			this.lastUpdUserid = mvDen.LastUpdUserid;
			this.payType = mvDen.PayType;
			this.reconId = mvDen.ReconId;
			this.updCnt = mvDen.UpdCnt;
			this.workstationId = mvDen.WorkstationId;
			this.officeId = mvDen.OfficeId;
		}

		/// <summary>
		/// This is the property identifier for BillCnt
		/// </summary>
		public int BillCnt
		{
			get { return billCnt; }
			set { billCnt = value; }
		}

		/// <summary>
		/// This is the property identifier for BillCoin
		/// </summary>
		public string BillCoin
		{
			get { return billCoin; }
			set { billCoin = value; }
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
		/// This is the property identifier for DenTot
		/// </summary>
		public decimal DenTot
		{
			get { return denTot; }
			set { denTot = value; }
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
		/// This is the property identifier for PayType
		/// </summary>
		public string PayType
		{
			get { return payType; }
			set { payType = value; }
		}

		/// <summary>
		/// This is the property identifier for ReconId
		/// </summary>
		public int ReconId
		{
			get { return reconId; }
			set { reconId = value; }
		}

		/// <summary>
		/// This is the property identifier for UpdCnt
		/// </summary>
		public short UpdCnt
		{
			get { return updCnt; }
			set { updCnt = value; }
		}

		/// <summary>
		/// This is the property identifier for WorkstationId
		/// </summary>
		public string WorkstationId
		{
			get { return workstationId; }
			set { workstationId = value; }
		}
		public string OfficeId
		{
			get { return officeId; }
			set { officeId = value; }
		}
		/// <summary>
		/// Writes twelve encrypted tokens, BillCnt first and OfficeId last, each followed by "##".
		/// The order is the format shared with setObject.
		/// </summary>
		public string getString() {
            string valueToReturn = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(BillCnt)) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(BillCoin == null ? "" : BillCoin.Trim()) + "##";
				// DateTime.MinValue is written as an empty token. Other timestamps are written
				// culture-dependent and without fractional seconds.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				// Convert.ToString(decimal) uses the current culture's decimal separator. The line
				// can only be read back under a culture that parses the same separator.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(DenTot)) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(PayType == null ? "" : PayType.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(ReconId)) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(UpdCnt)) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
				// OfficeId is appended after WorkstationId here, whereas MvDepoDenominationDto
				// writes it before PayType. Lines from the two classes are not interchangeable.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
			}
            catch (Exception e) { throw e; }
            return valueToReturn;
        }// end of function getString
        /// <summary>
        /// Reads the tokens in the order getString wrote them. A token out of place ends in a
        /// conversion exception or in text landing in the wrong field.
        /// </summary>
        public void setObject(String tempString) {
            int tokenCount = 13;
            String[] returnToken = new String[tokenCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
                int i = 0;
                returnToken = dtoEncryptDecrypt.stringDecryption(tempString, tokenCount);
				BillCnt = Convert.ToInt32(returnToken[i++]);
				BillCoin = returnToken[i++];
				CreateTs = StringUtil.ConvertToDateTime(returnToken[i++]);
				CreateUserid = returnToken[i++];
				// Convert.ToDecimal parses with the current culture. For example, "12.50" read
				// under a comma-decimal culture does not yield 12.50.
				DenTot = Convert.ToDecimal(returnToken[i++]);
				LastUpdTs = StringUtil.ConvertToDateTime(returnToken[i++]);
				LastUpdUserid = returnToken[i++];
				PayType = returnToken[i++];
				ReconId = Convert.ToInt32(returnToken[i++]);
				// Convert.ToInt16 throws OverflowException above 32767 and FormatException on an
				// empty token.
				UpdCnt = Convert.ToInt16(returnToken[i++]);
				WorkstationId = returnToken[i++];
				OfficeId = returnToken[i++];
            }
            catch (Exception e) { throw e; }
        } // end of function setObject     
	}// end of Class
}
