namespace Utility.Standard.Dto.Enterprise {
    using System;
    using Utility.Standard.Util;
	/// <summary>
	/// This file includes the C# class which maps the columns in MV_DEPO_DENOMINATION table.
	/// </summary>
	public class MvDepoDenominationDto {

		private int billCnt;

		/// <summary>
		/// currType is carried by the copy constructor alongside the other fields.
		/// </summary>
		private string currType;

		private string billCoin;

		private DateTime createTs;

		private string createUserid;

		private decimal denTot;

		private int depoId;

		private DateTime lastUpdTs;

		private string lastUpdUserid;

		private string officeId;

		private string payType;

		private short updCnt;

		private string workstationId;
    
		/// <summary>
		/// ClassName   : MvDepoDenominationDto 
		/// Function    : This method is a default constructure.
		/// </summary>
		public MvDepoDenominationDto() {
		}

		/// <summary>
		/// ClassName   : MvDepoDenominationDto 
		/// Function    : This method is an overloaded constructure.
		/// Input Parameter: 
		/// MvDepoDenominationDto mvDepoDenomination : The MvDepoDenomination class that has to be copied to the new object.
		/// </summary>
		public MvDepoDenominationDto(MvDepoDenominationDto mvDepoDenomination) { 
			// Copies every field, including currType, through the properties of the source, which
			// must not be null.
			this.billCnt = mvDepoDenomination.BillCnt;
			this.billCoin = mvDepoDenomination.BillCoin;
			this.createTs = mvDepoDenomination.CreateTs;
			this.createUserid = mvDepoDenomination.CreateUserid;
			this.denTot = mvDepoDenomination.DenTot;
			this.depoId = mvDepoDenomination.DepoId;
			this.lastUpdTs = mvDepoDenomination.LastUpdTs;
			this.lastUpdUserid = mvDepoDenomination.LastUpdUserid;
			this.officeId = mvDepoDenomination.OfficeId;
			this.payType = mvDepoDenomination.PayType;
			this.updCnt = mvDepoDenomination.UpdCnt;
			this.workstationId = mvDepoDenomination.WorkstationId;
			this.currType = mvDepoDenomination.CurrType;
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
		/// This is the property identifier for CurrType
		/// </summary>
		public string CurrType
		{
			get { return currType; }
			set { currType = value; }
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
		/// This is the property identifier for DepoId
		/// </summary>
		public int DepoId
		{
			get { return depoId; }
			set { depoId = value; }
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
		/// This is the property identifier for OfficeId
		/// </summary>
		public string OfficeId
		{
			get { return officeId; }
			set { officeId = value; }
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
		/// <summary>
		/// Writes twelve encrypted tokens, each followed by "##", in this exact order. OfficeId
		/// comes between LastUpdUserid and PayType, unlike in MvDenDto.
		/// </summary>
		public string getString() {
            string valueToReturn = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(BillCnt)) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(BillCoin == null ? "" : BillCoin.Trim()) + "##";
				// DateTime.MinValue marks "no timestamp" and is written as an empty token. Set
				// values lose fractional seconds in the general format.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				// The scale and the current culture's separator are both kept, so 5.00m is written
				// as "5.00" or "5,00". The reading side needs a matching culture.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(DenTot)) + "##";
				// DepoId follows DenTot and is always written as digits.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(DepoId)) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(PayType == null ? "" : PayType.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(UpdCnt)) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
			}
            catch (Exception e) { throw e; }
            return valueToReturn;
        }// end of function getString
        /// <summary>
        /// Reads in getString's order. A missing or reordered token shifts every later field.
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
				// Convert.ToDecimal uses the current culture and throws FormatException on an
				// empty token.
				DenTot = Convert.ToDecimal(returnToken[i++]);
				DepoId = Convert.ToInt32(returnToken[i++]);
				LastUpdTs = StringUtil.ConvertToDateTime(returnToken[i++]);
				LastUpdUserid = returnToken[i++];
				OfficeId = returnToken[i++];
				PayType = returnToken[i++];
				// UpdCnt must fit a short, from -32768 to 32767, or Convert.ToInt16 throws
				// OverflowException.
				UpdCnt = Convert.ToInt16(returnToken[i++]);
				WorkstationId = returnToken[i++];
            }
            catch (Exception e) { throw e; }
        } // end of function setObject     
	}// end of Class
}
