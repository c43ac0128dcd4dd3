namespace Utility.Standard.Dto.Enterprise {
    using System;
    using Utility.Standard.Util;
	/// <summary>
	/// This file includes the C# class which maps the columns in MV_CUST_ORG_HIST table.
	/// </summary>
	public class MvCustOrgHistDto {

		private DateTime busCloseDt;

		private DateTime busEffDt;

		private string busName;

		/// <summary>
		/// The *Chg members are strings even where the matching value is an int (FeinChg next to
		/// Fein). They travel as plain trimmed text and get no numeric check on reading.
		/// </summary>
		private string busNameChg;

		private string busType;

		private int can;

		private string contName;

		private DateTime createTs;

		private string createUserid;

		private string dbaName;

		private string dbaNameChg;

		private int fein;

		private string feinChg;

		private DateTime histTs;

		private DateTime lastUpdTs;

		private string lastUpdUserid;

		private int uid;

		private string workstationId;
    
		/// <summary>
		/// ClassName   : MvCustOrgHistDto 
		/// Function    : This method is a default constructure.
		/// </summary>
		public MvCustOrgHistDto() {
		}

		/// <summary>
		/// ClassName   : MvCustOrgHistDto 
		/// Function    : This method is an overloaded constructure.
		/// Input Parameter: 
		/// MvCustOrgHistDto mvCustOrgHist : The MvCustOrgHist class that has to be copied to the new object.
		/// </summary>
		public MvCustOrgHistDto(MvCustOrgHistDto mvCustOrgHist) { 
			// Copies all eighteen fields through the properties. A new field needs a line here, a
			// token in getString and a read in setObject at the same position.
			this.busCloseDt = mvCustOrgHist.BusCloseDt;
			this.busEffDt = mvCustOrgHist.BusEffDt;
			this.busName = mvCustOrgHist.BusName;
			this.busNameChg = mvCustOrgHist.BusNameChg;
			this.busType = mvCustOrgHist.BusType;
			this.can = mvCustOrgHist.Can;
			this.contName = mvCustOrgHist.ContName;
			this.createTs = mvCustOrgHist.CreateTs;
			this.createUserid = mvCustOrgHist.CreateUserid;
			this.dbaName = mvCustOrgHist.DbaName;
			this.dbaNameChg = mvCustOrgHist.DbaNameChg;
			this.fein = mvCustOrgHist.Fein;
			this.feinChg = mvCustOrgHist.FeinChg;
			this.histTs = mvCustOrgHist.HistTs;
			this.lastUpdTs = mvCustOrgHist.LastUpdTs;
			this.lastUpdUserid = mvCustOrgHist.LastUpdUserid;
			this.uid = mvCustOrgHist.Uid;
			this.workstationId = mvCustOrgHist.WorkstationId;
		}

		/// <summary>
		/// This is the property identifier for BusCloseDt
		/// </summary>
		public DateTime BusCloseDt
		{
			get { return busCloseDt; }
			set { busCloseDt = value; }
		}

		/// <summary>
		/// This is the property identifier for BusEffDt
		/// </summary>
		public DateTime BusEffDt
		{
			get { return busEffDt; }
			set { busEffDt = value; }
		}

		/// <summary>
		/// This is the property identifier for BusName
		/// </summary>
		public string BusName
		{
			get { return busName; }
			set { busName = value; }
		}

		/// <summary>
		/// This is the property identifier for BusNameChg
		/// </summary>
		public string BusNameChg
		{
			get { return busNameChg; }
			set { busNameChg = value; }
		}

		/// <summary>
		/// This is the property identifier for BusType
		/// </summary>
		public string BusType
		{
			get { return busType; }
			set { busType = value; }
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
		/// This is the property identifier for ContName
		/// </summary>
		public string ContName
		{
			get { return contName; }
			set { contName = value; }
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
		/// This is the property identifier for DbaName
		/// </summary>
		public string DbaName
		{
			get { return dbaName; }
			set { dbaName = value; }
		}

		/// <summary>
		/// This is the property identifier for DbaNameChg
		/// </summary>
		public string DbaNameChg
		{
			get { return dbaNameChg; }
			set { dbaNameChg = value; }
		}

		/// <summary>
		/// This is the property identifier for Fein
		/// </summary>
		public int Fein
		{
			get { return fein; }
			set { fein = value; }
		}

		/// <summary>
		/// This is the property identifier for FeinChg
		/// </summary>
		public string FeinChg
		{
			get { return feinChg; }
			set { feinChg = value; }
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
		/// This is the property identifier for Uid
		/// </summary>
		public int Uid
		{
			get { return uid; }
			set { uid = value; }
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
		/// Writes eighteen tokens, each encrypted and followed by "##". The sequence must stay
		/// identical to the reads in setObject, because tokens carry no names.
		/// </summary>
		public string getString() {
            string valueToReturn = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
				// DateTime.MinValue stands for "no date" and is written as an empty token. Other
				// dates are written in the current culture's general format without fractional
				// seconds.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(BusCloseDt == System.DateTime.MinValue ? "" : BusCloseDt.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(BusEffDt == System.DateTime.MinValue ? "" : BusEffDt.ToString()) + "##";
				// Null becomes an empty token and other text is trimmed, so padding is not
				// preserved across the line.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(BusName == null ? "" : BusName.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(BusNameChg == null ? "" : BusNameChg.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(BusType == null ? "" : BusType.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(ContName == null ? "" : ContName.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(DbaName == null ? "" : DbaName.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(DbaNameChg == null ? "" : DbaNameChg.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Fein)) + "##";
				// FeinChg is written as trimmed text, while Fein above is written through
				// Convert.ToString and so is always digits.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(FeinChg == null ? "" : FeinChg.Trim()) + "##";
				// HistTs sits between FeinChg and LastUpdTs. Both dates use the same
				// MinValue-to-empty rule, so their positions, not their contents, tell them apart.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(HistTs == System.DateTime.MinValue ? "" : HistTs.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid)) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
			}
            catch (Exception e) { throw e; }
            return valueToReturn;
        }// end of function getString
        /// <summary>
        /// tokenCount equals the eighteen tokens getString writes and is passed to
        /// stringDecryption. Adding or removing a field means changing it here as well.
        /// </summary>
        public void setObject(String tempString) {
            int tokenCount = 18;
            String[] returnToken = new String[tokenCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
                int i = 0;
                returnToken = dtoEncryptDecrypt.stringDecryption(tempString, tokenCount);
				BusCloseDt = StringUtil.ConvertToDateTime(returnToken[i++]);
				BusEffDt = StringUtil.ConvertToDateTime(returnToken[i++]);
				BusName = returnToken[i++];
				BusNameChg = returnToken[i++];
				BusType = returnToken[i++];
				Can = Convert.ToInt32(returnToken[i++]);
				ContName = returnToken[i++];
				CreateTs = StringUtil.ConvertToDateTime(returnToken[i++]);
				CreateUserid = returnToken[i++];
				DbaName = returnToken[i++];
				DbaNameChg = returnToken[i++];
				// An empty or non-numeric Fein token makes Convert.ToInt32 throw FormatException,
				// and fields set before it keep their new values.
				Fein = Convert.ToInt32(returnToken[i++]);
				FeinChg = returnToken[i++];
				HistTs = StringUtil.ConvertToDateTime(returnToken[i++]);
				LastUpdTs = StringUtil.ConvertToDateTime(returnToken[i++]);
				LastUpdUserid = returnToken[i++];
				// Uid is read from the seventeenth token, just before WorkstationId, matching its
				// place in getString.
				Uid = Convert.ToInt32(returnToken[i++]);
				WorkstationId = returnToken[i++];
            }
            catch (Exception e) { throw e; }
        } // end of function setObject     
	}// end of Class
}
