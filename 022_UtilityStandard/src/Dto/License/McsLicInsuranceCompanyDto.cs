/*
 * Holds one row of the insurance company table and its history variant, and turns each into a
 * delimited string of encrypted fields and back. getString encrypts each field with
 * DtoEncryptDecrypt and appends "##" after every entry. setObject hands the string and a field
 * count to stringDecryption and assigns the returned entries by position. Both methods must list
 * the fields in the same order, and the count passed in must match it. The history class adds Uid1
 * and repeats the pair with Uid1 placed just before WorkstationId.
 */
using System;
using System.Linq;

namespace Utility.Standard.Dto.License {
	#region using directives
	using Utility.Standard.Util;
	#endregion

	/// <summary>
	/// The McsLicInsuranceCompanyDto class.
	/// Class to encapsulate columns from MCS_LIC_INSURANCE_COMPANY  table
	/// </summary>	
		
	public class McsLicInsuranceCompanyDto {
		private string companyName;
		private DateTime createTs;
		private string createUserid;
		private int insuranceCompanyId;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string officeId;
		private string workstationId;
		public McsLicInsuranceCompanyDto(){}
		/// <summary>
		/// Copies all eight values through the source's properties, so a null source throws
		/// NullReferenceException on the first assignment.
		/// </summary>
		public McsLicInsuranceCompanyDto(McsLicInsuranceCompanyDto mcsLicInsuranceCompany) {
			companyName = mcsLicInsuranceCompany.CompanyName;
			createTs = mcsLicInsuranceCompany.CreateTs;
			createUserid = mcsLicInsuranceCompany.CreateUserid;
			insuranceCompanyId = mcsLicInsuranceCompany.InsuranceCompanyId;
			lastUpdTs = mcsLicInsuranceCompany.LastUpdTs;
			lastUpdUserid = mcsLicInsuranceCompany.LastUpdUserid;
			officeId = mcsLicInsuranceCompany.OfficeId;
			workstationId = mcsLicInsuranceCompany.WorkstationId;
		}
		/// <summary>
		/// Property for CompanyName                 
		/// </summary>
		public string CompanyName {
			get { return companyName; }
			set { companyName=value; }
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
		/// Property for InsuranceCompanyId (PK)     
		/// </summary>
		public int InsuranceCompanyId {
			get { return insuranceCompanyId; }
			set { insuranceCompanyId=value; }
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
		/// Writes entries in the order CompanyName, CreateTs, CreateUserid, InsuranceCompanyId,
		/// LastUpdTs, LastUpdUserid, OfficeId, WorkstationId, which setObject reads back as indexes
		/// 0 to 7.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
			try
			{
				// A null string and an empty one produce the same entry, and surrounding spaces
				// are trimmed before encryption, so they do not survive a round trip.
				tempString = tempString + encDec.stringEncryption(this.CompanyName==null?"":this.CompanyName.Trim()) + "##";
				// DateTime.MinValue, the value of a date that was never set, is written as an
				// empty entry instead of being formatted.
				tempString = tempString + encDec.stringEncryption(this.CreateTs==DateTime.MinValue?"": StringUtil.DateTimeToString(this.CreateTs)) + "##";
				tempString = tempString + encDec.stringEncryption(this.CreateUserid==null?"":this.CreateUserid.Trim()) + "##";
				// Integers are always written, so an unset id appears as "0" and not as an empty
				// entry.
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.InsuranceCompanyId)) + "##";
				tempString = tempString + encDec.stringEncryption(this.LastUpdTs==DateTime.MinValue?"": StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
				tempString = tempString + encDec.stringEncryption(this.LastUpdUserid==null?"":this.LastUpdUserid.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.OfficeId==null?"":this.OfficeId.Trim()) + "##";
				// The last field also gets "##", so the result ends with the separator: eight
				// fields give eight separators.
				tempString = tempString + encDec.stringEncryption(this.WorkstationId==null?"":this.WorkstationId.Trim()) + "##";
			} 
			catch (Exception excp)
			{
				// Any exception from encryption or formatting is rethrown, so no partial string is
				// ever returned.
				throw excp;
			}
			return tempString;
		}// End of getString

		public void setObject(string tempString) 
		{
			// This count must equal the number of entries getString writes; adding a field means
			// changing both methods and this number together.
			int len = 8;
			string[] decryptedString = new string[len];
			DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
			
				// The entries come back as an array indexed in getString's order; the array
				// created on the line above is replaced here.
				decryptedString = encDec.stringDecryption(tempString,len);
				this.CompanyName = decryptedString[i++];
				this.CreateTs = StringUtil.ConvertToDateTime(decryptedString[i++]);
				this.CreateUserid = decryptedString[i++];
				// Convert.ToInt32 throws FormatException on a non-numeric entry; the properties
				// assigned before that point keep their new values.
				this.InsuranceCompanyId = Convert.ToInt32(decryptedString[i++]);
				this.LastUpdTs = StringUtil.ConvertToDateTime(decryptedString[i++]);
				this.LastUpdUserid = decryptedString[i++];
				this.OfficeId = decryptedString[i++];
				this.WorkstationId = decryptedString[i++];
			} 
			catch (Exception excp)
			{
				throw excp;
			} 
		}//End of setObject
	} // End of McsLicInsuranceCompanyDto


	/// <summary>
	/// Adds the Uid1 key, which is written into and read from the string at index 7, ahead of
	/// WorkstationId.
	/// </summary>
	public class McsLicInsuranceCompanyHistDto :  McsLicInsuranceCompanyDto {
		
		public McsLicInsuranceCompanyHistDto() {}

		/// <summary>
		/// Copies the eight shared values through the base copy constructor; Uid1 stays 0.
		/// </summary>
		public McsLicInsuranceCompanyHistDto(McsLicInsuranceCompanyDto mcsLicInsuranceCompanyDto):base(mcsLicInsuranceCompanyDto) {}
		/// <summary>
		/// The base default constructor runs first, then every value including Uid1 is copied
		/// through the properties.
		/// </summary>
		public McsLicInsuranceCompanyHistDto(McsLicInsuranceCompanyHistDto mcsLicInsuranceCompanyHist) {
			this.CompanyName = mcsLicInsuranceCompanyHist.CompanyName;
			this.CreateTs = mcsLicInsuranceCompanyHist.CreateTs;
			this.CreateUserid = mcsLicInsuranceCompanyHist.CreateUserid;
			this.InsuranceCompanyId = mcsLicInsuranceCompanyHist.InsuranceCompanyId;
			this.LastUpdTs = mcsLicInsuranceCompanyHist.LastUpdTs;
			this.LastUpdUserid = mcsLicInsuranceCompanyHist.LastUpdUserid;
			this.OfficeId = mcsLicInsuranceCompanyHist.OfficeId;
			this.Uid1 = mcsLicInsuranceCompanyHist.Uid1;
			this.WorkstationId = mcsLicInsuranceCompanyHist.WorkstationId;
		}
		/// <summary>
		/// Property for UID1 (PK)                   
		/// </summary>
		public int Uid1 {
			get; set; } 
		/// <summary>
		/// Hides the base getString without overriding it, so a call through a
		/// McsLicInsuranceCompanyDto reference runs the eight-field base version.
		/// </summary>
		public string getString()
		{
			string tempString = string.Empty;
			DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
			try
			{
				tempString = tempString + encDec.stringEncryption(this.CompanyName==null?"":this.CompanyName.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.CreateTs==DateTime.MinValue?"": StringUtil.DateTimeToString(this.CreateTs)) + "##";
				tempString = tempString + encDec.stringEncryption(this.CreateUserid==null?"":this.CreateUserid.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.InsuranceCompanyId)) + "##";
				tempString = tempString + encDec.stringEncryption(this.LastUpdTs==DateTime.MinValue?"": StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
				tempString = tempString + encDec.stringEncryption(this.LastUpdUserid==null?"":this.LastUpdUserid.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.OfficeId==null?"":this.OfficeId.Trim()) + "##";
				// Uid1 goes after OfficeId, making nine entries; setObject below reads it at the
				// same index 7.
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.Uid1)) + "##";
				tempString = tempString + encDec.stringEncryption(this.WorkstationId==null?"":this.WorkstationId.Trim()) + "##";
			} 
			catch (Exception excp)
			{
				throw excp;
			}
			return tempString;
		}

		public void setObject(string tempString) 
		{
			// Nine entries, matching this class's getString and not the base's eight.
			int len = 9;
			DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
			
				string[] decryptedString = encDec.stringDecryption(tempString,len);
				this.CompanyName = decryptedString[i++];
				this.CreateTs = StringUtil.ConvertToDateTime(decryptedString[i++]);
				this.CreateUserid = decryptedString[i++];
				this.InsuranceCompanyId = Convert.ToInt32(decryptedString[i++]);
				this.LastUpdTs = StringUtil.ConvertToDateTime(decryptedString[i++]);
				this.LastUpdUserid = decryptedString[i++];
				this.OfficeId = decryptedString[i++];
				// Same parsing rule as InsuranceCompanyId: a non-numeric entry throws
				// FormatException.
				this.Uid1 = Convert.ToInt32(decryptedString[i++]);
				this.WorkstationId = decryptedString[i++];
			} 
			catch (Exception excp)
			{
				throw excp;
			} 
		}
	} // End of McsLicInsuranceCompanyHistDto
} // End of namespace
