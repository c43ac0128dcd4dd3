/*
 * Holds one row of the insurance relation table, which ties Can, InsuranceId and LicNbr together
 * with audit fields. getString encrypts each of the nine fields with DtoEncryptDecrypt and appends
 * "##" after each one. setObject asks stringDecryption for nine entries and assigns them back by
 * index in the same order, so the two methods and the count must change together.
 */
using System;

namespace Utility.Standard.Dto.License {

	#region using directives
	using Utility.Standard.Util;
	#endregion

	/// <summary>
	/// The McsLicInsuranceRelationDto class.
	/// Class to encapsulate columns from MCS_LIC_INSURANCE_RELATION  table
	/// </summary>	
		
	public class McsLicInsuranceRelationDto {
		private int can;
		private DateTime createTs;
		private string createUserid;
		private int insuranceId;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private int licNbr;
		private string officeId;
		private string workstationId;
		public McsLicInsuranceRelationDto(){}
		/// <summary>
		/// Copies all nine values through the source's properties; a null source throws
		/// NullReferenceException.
		/// </summary>
		public McsLicInsuranceRelationDto(McsLicInsuranceRelationDto mcsLicInsuranceRelation) {
			can = mcsLicInsuranceRelation.Can;
			createTs = mcsLicInsuranceRelation.CreateTs;
			createUserid = mcsLicInsuranceRelation.CreateUserid;
			insuranceId = mcsLicInsuranceRelation.InsuranceId;
			lastUpdTs = mcsLicInsuranceRelation.LastUpdTs;
			lastUpdUserid = mcsLicInsuranceRelation.LastUpdUserid;
			licNbr = mcsLicInsuranceRelation.LicNbr;
			officeId = mcsLicInsuranceRelation.OfficeId;
			workstationId = mcsLicInsuranceRelation.WorkstationId;
		}
		/// <summary>
		/// Property for Can (PK)                    
		/// </summary>
		public int Can {
			get { return can; }
			set { can=value; }
		}
		/// <summary>
		/// Property for CreateTs                    
		/// </summary>
		public DateTime CreateTs {
			get { return createTs; }
			set { createTs=value; }
		}
		/// <summary>
		/// Property for CreateUserid                
		/// </summary>
		public string CreateUserid {
			get { return createUserid; }
			set { createUserid=value; }
		}
		/// <summary>
		/// Property for InsuranceId (PK)            
		/// </summary>
		public int InsuranceId {
			get { return insuranceId; }
			set { insuranceId=value; }
		}
		/// <summary>
		/// Property for LastUpdTs                   
		/// </summary>
		public DateTime LastUpdTs {
			get { return lastUpdTs; }
			set { lastUpdTs=value; }
		}
		/// <summary>
		/// Property for LastUpdUserid               
		/// </summary>
		public string LastUpdUserid {
			get { return lastUpdUserid; }
			set { lastUpdUserid=value; }
		}
		/// <summary>
		/// Property for LicNbr (PK)                 
		/// </summary>
		public int LicNbr {
			get { return licNbr; }
			set { licNbr=value; }
		}
		/// <summary>
		/// Property for OfficeId                    
		/// </summary>
		public string OfficeId {
			get { return officeId; }
			set { officeId=value; }
		}
		/// <summary>
		/// Property for WorkstationId               
		/// </summary>
		public string WorkstationId {
			get { return workstationId; }
			set { workstationId=value; }
		}

		/// <summary>
		/// Writes Can, CreateTs, CreateUserid, InsuranceId, LastUpdTs, LastUpdUserid, LicNbr,
		/// OfficeId, WorkstationId as indexes 0 to 8.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
			try
			{
				// The three key integers are always written, so an unset key appears as "0" and
				// not as an empty entry.
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.Can)) + "##";
				// DateTime.MinValue, a date never set, becomes an empty entry; null strings become
				// empty entries and other strings are trimmed.
				tempString = tempString + encDec.stringEncryption(this.CreateTs==DateTime.MinValue?"": StringUtil.DateTimeToString(this.CreateTs)) + "##";
				tempString = tempString + encDec.stringEncryption(this.CreateUserid==null?"":this.CreateUserid.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.InsuranceId)) + "##";
				tempString = tempString + encDec.stringEncryption(this.LastUpdTs==DateTime.MinValue?"": StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
				tempString = tempString + encDec.stringEncryption(this.LastUpdUserid==null?"":this.LastUpdUserid.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.LicNbr)) + "##";
				tempString = tempString + encDec.stringEncryption(this.OfficeId==null?"":this.OfficeId.Trim()) + "##";
				// The last entry also gets "##", so the string ends with the separator.
				tempString = tempString + encDec.stringEncryption(this.WorkstationId==null?"":this.WorkstationId.Trim()) + "##";
			} 
			catch (Exception excp)
			{
				throw excp;
			}
			return tempString;
		}// End of getString

		public void setObject(string tempString) 
		{
			// Nine entries, matching getString; a shorter decrypted array would throw
			// IndexOutOfRangeException while the fields are being read.
			int len = 9;
			string[] decryptedString = new string[len];
			DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
			
				decryptedString = encDec.stringDecryption(tempString,len);
				this.Can = Convert.ToInt32(decryptedString[i++]);
				this.CreateTs = StringUtil.ConvertToDateTime(decryptedString[i++]);
				this.CreateUserid = decryptedString[i++];
				this.InsuranceId = Convert.ToInt32(decryptedString[i++]);
				this.LastUpdTs = StringUtil.ConvertToDateTime(decryptedString[i++]);
				this.LastUpdUserid = decryptedString[i++];
				// LicNbr is read at index 6, and Convert.ToInt32 throws FormatException if that
				// entry is not numeric.
				this.LicNbr = Convert.ToInt32(decryptedString[i++]);
				this.OfficeId = decryptedString[i++];
				this.WorkstationId = decryptedString[i++];
			} 
			catch (Exception excp)
			{
				// Rethrows any failure; properties assigned before it keep their new values.
				throw excp;
			} 
		}//End of setObject
	} // End of McsLicInsuranceRelationDto
} // End of namespace
