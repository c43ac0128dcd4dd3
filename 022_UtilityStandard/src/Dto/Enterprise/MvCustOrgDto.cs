namespace Utility.Standard.Dto.Enterprise {
    using System;
    using System.Runtime.Serialization;
    using Utility.Standard.Util;
	/// <summary>
	/// This file includes the C# class which maps the columns in MV_CUST_ORG table.
	/// </summary>
    [DataContract]
	public class MvCustOrgDto {


		/// <summary>
		/// The data contract is built from these private fields, not from the properties. Each
		/// member name defaults to the field name, so renaming or retyping a field changes what
		/// other serializing endpoints see.
		/// </summary>
		[DataMember]
		private DateTime busCloseDt;
		
		[DataMember]
		private int usDotNumber;
        	
		[DataMember]
		private DateTime busEffDt;

		[DataMember]
		private string busName;

		[DataMember]
		private string busType;

		[DataMember]
		private int can;

		[DataMember]
		private string contName;

		[DataMember]
		private DateTime createTs;

		[DataMember]
		private string createUserid;

		[DataMember]
		private string dbaName;

		[DataMember]
		private int fein;

		[DataMember]
		private DateTime lastUpdTs;

		[DataMember]
		private string lastUpdUserid;

		[DataMember]
		private string workstationId;
    
		/// <summary>
		/// ClassName   : MvCustOrgDto 
		/// Function    : This method is a default constructure.
		/// </summary>
		public MvCustOrgDto() {
		}

		/// <summary>
		/// ClassName   : MvCustOrgDto 
		/// Function    : This method is an overloaded constructure.
		/// Input Parameter: 
		/// MvCustOrgDto mvCustOrg : The MvCustOrg class that has to be copied to the new object.
		/// </summary>
		public MvCustOrgDto(MvCustOrgDto mvCustOrg) { 
			// Copies field by field. Strings are shared references, and that is harmless because
			// strings are immutable.
			this.busCloseDt = mvCustOrg.BusCloseDt;
			this.busEffDt = mvCustOrg.BusEffDt;
			this.busName = mvCustOrg.BusName;
			this.busType = mvCustOrg.BusType;
			this.can = mvCustOrg.Can;
			this.contName = mvCustOrg.ContName;
			this.createTs = mvCustOrg.CreateTs;
			this.createUserid = mvCustOrg.CreateUserid;
			this.dbaName = mvCustOrg.DbaName;
			this.fein = mvCustOrg.Fein;
			this.lastUpdTs = mvCustOrg.LastUpdTs;
			this.lastUpdUserid = mvCustOrg.LastUpdUserid;
			this.workstationId = mvCustOrg.WorkstationId;
			// Reads the field directly instead of the property, which gives the same value inside
			// the class.
			this.usDotNumber = mvCustOrg.usDotNumber;
		}

		/// <summary>
		/// This is the property identifier for BusCloseDt
		/// </summary>
		public DateTime BusCloseDt
		{
			get { return busCloseDt; }
			set { busCloseDt = value; }
		}

		public int UsDotNumber
		{
			get { return usDotNumber; }
			set { usDotNumber = value; }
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
		/// This is the property identifier for Fein
		/// </summary>
		public int Fein
		{
			get { return fein; }
			set { fein = value; }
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
		/// This is the property identifier for WorkstationId
		/// </summary>
		public string WorkstationId
		{
			get { return workstationId; }
			set { workstationId = value; }
		}
		/// <summary>
		/// Builds one line in which every field is encrypted on its own and followed by "##",
		/// including the last field. The line therefore ends in "##", like E1##E2##...##E14##. This
		/// order is the format: setObject reads strictly by position.
		/// </summary>
		public string getString() {
            string valueToReturn = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
				// An unset date (DateTime.MinValue) is written as an empty token. Other dates use
				// DateTime.ToString() in the current culture, which drops fractional seconds. For
				// example, 10:15:30.750 is written as 10:15:30, and the reading side must use the
				// same culture.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(BusCloseDt == System.DateTime.MinValue ? "" : BusCloseDt.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(BusEffDt == System.DateTime.MinValue ? "" : BusEffDt.ToString()) + "##";
				// A null string becomes an empty token and any other string is trimmed, so leading
				// and trailing spaces never reach the line.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(BusName == null ? "" : BusName.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(BusType == null ? "" : BusType.Trim()) + "##";
				// An int always writes digits, with a minus sign if negative, so this token is
				// never empty.
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(ContName == null ? "" : ContName.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(DbaName == null ? "" : DbaName.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Fein)) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
				valueToReturn = valueToReturn + dtoEncryptDecrypt.stringEncryption(Convert.ToString(usDotNumber)) + "##";
			}
            catch (Exception e) { throw e; }
            return valueToReturn;
        }// end of function getString
        /// <summary>
        /// Rebuilds the fields from a line made by getString. Each field takes the next token
        /// through i++, so moving a field in only one of the two methods shifts every field after
        /// it.
        /// </summary>
        public void setObject(String tempString) {
            int tokenCount = 14;
            String[] returnToken = new String[tokenCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try {
                int i = 0;
                returnToken = dtoEncryptDecrypt.stringDecryption(tempString, tokenCount);
				BusCloseDt = StringUtil.ConvertToDateTime(returnToken[i++]);
				BusEffDt = StringUtil.ConvertToDateTime(returnToken[i++]);
				BusName = returnToken[i++];
				BusType = returnToken[i++];
				// Convert.ToInt32 throws FormatException on an empty or non-numeric token and
				// OverflowException outside the int range. Either exception leaves setObject, and
				// fields already assigned keep their new values.
				Can = Convert.ToInt32(returnToken[i++]);
				ContName = returnToken[i++];
				CreateTs = StringUtil.ConvertToDateTime(returnToken[i++]);
				CreateUserid = returnToken[i++];
				DbaName = returnToken[i++];
				Fein = Convert.ToInt32(returnToken[i++]);
				LastUpdTs = StringUtil.ConvertToDateTime(returnToken[i++]);
				LastUpdUserid = returnToken[i++];
				WorkstationId = returnToken[i++];
				usDotNumber = Convert.ToInt32(returnToken[i++]);
            }
            catch (Exception e) { throw e; }
        } // end of function setObject     
	}// end of Class
}
