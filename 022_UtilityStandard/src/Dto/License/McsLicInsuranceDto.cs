/*
 * Holds one row of the insurance table, with policy, agent, owner address, coverage and date
 * fields, and the history variant keyed by Uid1. getString encrypts each field with
 * DtoEncryptDecrypt and appends "##" after each one, giving a 30-entry string for the base class.
 * setObject asks stringDecryption for 30 entries and assigns them by index in the same order. The
 * order and count in the two methods form the string's layout, so any change to one needs the same
 * change to the other. The history class copies the shared values, adds Uid1, and has its own
 * getString with a 28-entry layout.
 */
using System;

namespace Utility.Standard.Dto.License {

	#region using directives
	using Utility.Standard.Util;
	#endregion

	/// <summary>
	/// The McsLicInsuranceDto class.
	/// Class to encapsulate columns from MCS_LIC_INSURANCE  table
	/// </summary>	
		
	public class McsLicInsuranceDto {
		/// <summary>
		/// Marked as part of the key in its property comment; written first in the string, at index
		/// 0.
		/// </summary>
		private int can;
		/// <summary>
		/// Decimal coverage amount, written and read with the current culture's number format.
		/// </summary>
		private Decimal coverageLiability;
		private string coverageTypeInd;
		private DateTime createTs;
		private string createUserid;
		private string formTypeInd;
		private string insAgentEmail;
		private string insAgentFax;
		private string insAgentName;
		private string insAgentPhone;
		private DateTime insuranceCancelDt;
		private int insuranceCompanyId;
		private DateTime insuranceEffDt;
		private int insuranceId;
		private DateTime insuranceReceiveDt;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string officeId;
		private string policyNbr;
		private string policyOwnerAddrLine1;
		private string policyOwnerAddrLine2;
		private string policyOwnerCity;
		private string policyOwnerCounty;
		private string policyOwnerJur;
		private string policyOwnerName;
		private string policyOwnerZip;
		private string workstationId;
		/// <summary>
		/// Flag text, Y or N according to its property comment, stored and sent as a string.
		/// </summary>
		private string primaryF;
		/// <summary>
		/// Kept as text even though its property comment lists numeric values, so it is trimmed and
		/// passed through unparsed.
		/// </summary>
		private string canFormTypeInd;
		/// <summary>
		/// Written as an integer at the end of the layout, index 29, and read back through
		/// StringUtil.ConvertToInt instead of Convert.ToInt32.
		/// </summary>
		private int trfFromInsuranceId;
		public McsLicInsuranceDto(){}
		/// <summary>
		/// Copies the first 27 values straight into fields and the last three through their
		/// properties; both routes store the same values, since those setters only assign.
		/// </summary>
		public McsLicInsuranceDto(McsLicInsuranceDto mcsLicInsurance) {
			can = mcsLicInsurance.Can;
			coverageLiability = mcsLicInsurance.CoverageLiability;
			coverageTypeInd = mcsLicInsurance.CoverageTypeInd;
			createTs = mcsLicInsurance.CreateTs;
			createUserid = mcsLicInsurance.CreateUserid;
			formTypeInd = mcsLicInsurance.FormTypeInd;
			insAgentEmail = mcsLicInsurance.InsAgentEmail;
			insAgentFax = mcsLicInsurance.InsAgentFax;
			insAgentName = mcsLicInsurance.InsAgentName;
			insAgentPhone = mcsLicInsurance.InsAgentPhone;
			insuranceCancelDt = mcsLicInsurance.InsuranceCancelDt;
			insuranceCompanyId = mcsLicInsurance.InsuranceCompanyId;
			insuranceEffDt = mcsLicInsurance.InsuranceEffDt;
			insuranceId = mcsLicInsurance.InsuranceId;
			insuranceReceiveDt = mcsLicInsurance.InsuranceReceiveDt;
			lastUpdTs = mcsLicInsurance.LastUpdTs;
			lastUpdUserid = mcsLicInsurance.LastUpdUserid;
			officeId = mcsLicInsurance.OfficeId;
			policyNbr = mcsLicInsurance.PolicyNbr;
			policyOwnerAddrLine1 = mcsLicInsurance.PolicyOwnerAddrLine1;
			policyOwnerAddrLine2 = mcsLicInsurance.PolicyOwnerAddrLine2;
			policyOwnerCity = mcsLicInsurance.PolicyOwnerCity;
			policyOwnerCounty = mcsLicInsurance.PolicyOwnerCounty;
			policyOwnerJur = mcsLicInsurance.PolicyOwnerJur;
			policyOwnerName = mcsLicInsurance.PolicyOwnerName;
			policyOwnerZip = mcsLicInsurance.PolicyOwnerZip;
			workstationId = mcsLicInsurance.WorkstationId;
			PrimaryF = mcsLicInsurance.PrimaryF;
			CanFormTypeInd = mcsLicInsurance.CanFormTypeInd;
			TrfFromInsuranceId = mcsLicInsurance.TrfFromInsuranceId;
		}
		/// <summary>
		/// Property for Can (PK)                    
		/// </summary>
		public int Can {
			get { return can; }
			set { can=value; }
		}
		/// <summary>
		/// Property for CoverageLiability           
		/// </summary>
		public Decimal CoverageLiability {
			get { return coverageLiability; }
			set { coverageLiability=value; }
		}
		/// <summary>
		/// Property for CoverageTypeInd             
		/// </summary>
		public string CoverageTypeInd {
			get { return coverageTypeInd; }
			set { coverageTypeInd=value; }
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
		/// Property for FormTypeInd                 
		/// </summary>
		public string FormTypeInd {
			get { return formTypeInd; }
			set { formTypeInd=value; }
		}
		/// <summary>
		/// Property for InsAgentEmail               
		/// </summary>
		public string InsAgentEmail {
			get { return insAgentEmail; }
			set { insAgentEmail=value; }
		}
		/// <summary>
		/// Property for InsAgentFax                 
		/// </summary>
		public string InsAgentFax {
			get { return insAgentFax; }
			set { insAgentFax=value; }
		}
		/// <summary>
		/// Property for InsAgentName                
		/// </summary>
		public string InsAgentName {
			get { return insAgentName; }
			set { insAgentName=value; }
		}
		/// <summary>
		/// Property for InsAgentPhone               
		/// </summary>
		public string InsAgentPhone {
			get { return insAgentPhone; }
			set { insAgentPhone=value; }
		}
		/// <summary>
		/// Property for InsuranceCancelDt           
		/// </summary>
		public DateTime InsuranceCancelDt {
			get { return insuranceCancelDt; }
			set { insuranceCancelDt=value; }
		}
		/// <summary>
		/// Property for InsuranceCompanyId          
		/// </summary>
		public int InsuranceCompanyId {
			get { return insuranceCompanyId; }
			set { insuranceCompanyId=value; }
		}
		/// <summary>
		/// Property for InsuranceEffDt              
		/// </summary>
		public DateTime InsuranceEffDt {
			get { return insuranceEffDt; }
			set { insuranceEffDt=value; }
		}
		/// <summary>
		/// Property for InsuranceId                 
		/// </summary>
		public int InsuranceId {
			get { return insuranceId; }
			set { insuranceId=value; }
		}
		/// <summary>
		/// Property for InsuranceReceiveDt          
		/// </summary>
		public DateTime InsuranceReceiveDt {
			get { return insuranceReceiveDt; }
			set { insuranceReceiveDt=value; }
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
		/// Property for PolicyNbr                   
		/// </summary>
		public string PolicyNbr {
			get { return policyNbr; }
			set { policyNbr=value; }
		}
		/// <summary>
		/// Property for PolicyOwnerAddrLine1        
		/// </summary>
		public string PolicyOwnerAddrLine1 {
			get { return policyOwnerAddrLine1; }
			set { policyOwnerAddrLine1=value; }
		}
		/// <summary>
		/// Property for PolicyOwnerAddrLine2        
		/// </summary>
		public string PolicyOwnerAddrLine2 {
			get { return policyOwnerAddrLine2; }
			set { policyOwnerAddrLine2=value; }
		}
		/// <summary>
		/// Property for PolicyOwnerCity             
		/// </summary>
		public string PolicyOwnerCity {
			get { return policyOwnerCity; }
			set { policyOwnerCity=value; }
		}
		/// <summary>
		/// Property for PolicyOwnerCounty           
		/// </summary>
		public string PolicyOwnerCounty {
			get { return policyOwnerCounty; }
			set { policyOwnerCounty=value; }
		}
		/// <summary>
		/// Property for PolicyOwnerJur             
		/// </summary>
		public string PolicyOwnerJur {
			get { return policyOwnerJur; }
			set { policyOwnerJur=value; }
		}
		/// <summary>
		/// Property for PolicyOwnerName             
		/// </summary>
		public string PolicyOwnerName {
			get { return policyOwnerName; }
			set { policyOwnerName=value; }
		}
		/// <summary>
		/// Property for PolicyOwnerZip              
		/// </summary>
		public string PolicyOwnerZip {
			get { return policyOwnerZip; }
			set { policyOwnerZip=value; }
		}
		/// <summary>
		/// Property for WorkstationId               
		/// </summary>
		public string WorkstationId {
			get { return workstationId; }
			set { workstationId=value; }
		}
		/// <summary>
		/// Property for PrimaryF Primary Flag (Y/N)
		/// </summary>
		public string PrimaryF {
			get { return primaryF; }
			set { primaryF =value; }
		}	
		/// <summary>
		/// Property for CanFormTypeInd Can Format Type Indicator (30,60,90)
		/// </summary>
		public string CanFormTypeInd {
			get { return canFormTypeInd; }
			set { canFormTypeInd=value; }
		}
		/// <summary>
		/// Property for TrfFromInsuranceId               
		/// </summary>
		public int TrfFromInsuranceId {
			get { return trfFromInsuranceId; }
			set { trfFromInsuranceId = value; }
		}

		/// <summary>
		/// Writes 30 entries in this order: Can, CoverageLiability, CoverageTypeInd, CreateTs,
		/// CreateUserid, FormTypeInd, four agent fields, three insurance dates around
		/// InsuranceCompanyId and InsuranceId, audit fields, policy and owner fields,
		/// WorkstationId, PrimaryF, CanFormTypeInd, TrfFromInsuranceId.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
			try
			{
				// Integers are always written, so an unset Can appears as "0" and not as an empty
				// entry.
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.Can)) + "##";
				// Convert.ToString uses the current culture, so 1250.50m becomes "1250.50" or
				// "1250,50"; the reading side must use a culture with the same decimal separator
				// or Convert.ToDecimal will fail or misread it.
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.CoverageLiability)) + "##";
				// A null string and an empty one produce the same entry, and surrounding spaces
				// are trimmed before encryption.
				tempString = tempString + encDec.stringEncryption(this.CoverageTypeInd==null?"":this.CoverageTypeInd.Trim()) + "##";
				// DateTime.MinValue, a date that was never set, is written as an empty entry;
				// every other value is formatted by StringUtil.DateTimeToString.
				tempString = tempString + encDec.stringEncryption(this.CreateTs==DateTime.MinValue?"": StringUtil.DateTimeToString(this.CreateTs)) + "##";
				tempString = tempString + encDec.stringEncryption(this.CreateUserid==null?"":this.CreateUserid.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.FormTypeInd==null?"":this.FormTypeInd.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsAgentEmail==null?"":this.InsAgentEmail.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsAgentFax==null?"":this.InsAgentFax.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsAgentName==null?"":this.InsAgentName.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsAgentPhone==null?"":this.InsAgentPhone.Trim()) + "##";
				// Cancel date at index 10; an insurance with no cancel date carries MinValue and
				// so goes out empty.
				tempString = tempString + encDec.stringEncryption(this.InsuranceCancelDt==DateTime.MinValue?"": StringUtil.DateTimeToString(this.InsuranceCancelDt)) + "##";
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.InsuranceCompanyId)) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsuranceEffDt==DateTime.MinValue?"": StringUtil.DateTimeToString(this.InsuranceEffDt)) + "##";
				// InsuranceId at index 13, between the effective date and the receive date.
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.InsuranceId)) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsuranceReceiveDt==DateTime.MinValue?"": StringUtil.DateTimeToString(this.InsuranceReceiveDt)) + "##";
				tempString = tempString + encDec.stringEncryption(this.LastUpdTs==DateTime.MinValue?"": StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
				tempString = tempString + encDec.stringEncryption(this.LastUpdUserid==null?"":this.LastUpdUserid.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.OfficeId==null?"":this.OfficeId.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyNbr==null?"":this.PolicyNbr.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerAddrLine1==null?"":this.PolicyOwnerAddrLine1.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerAddrLine2==null?"":this.PolicyOwnerAddrLine2.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerCity==null?"":this.PolicyOwnerCity.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerCounty==null?"":this.PolicyOwnerCounty.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerJur==null?"":this.PolicyOwnerJur.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerName==null?"":this.PolicyOwnerName.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerZip==null?"":this.PolicyOwnerZip.Trim()) + "##";
				// WorkstationId is at index 26 here, before the three later fields; in the history
				// layout Uid1 takes index 26 and WorkstationId moves to 27.
				tempString = tempString + encDec.stringEncryption(this.WorkstationId==null?"":this.WorkstationId.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PrimaryF==null?"":this.PrimaryF.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.CanFormTypeInd==null?"":this.CanFormTypeInd.Trim()) + "##";
				// Last entry, index 29; it also gets "##", so thirty fields give thirty separators
				// and the string ends with one.
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.TrfFromInsuranceId)) + "##";
			} 
			catch (Exception excp)
			{
				// Any exception from encryption or formatting is rethrown, so no partial string is
				// returned.
				throw excp;
			}
			return tempString;
		}// End of getString

		public void setObject(string tempString) 
		{
			// Must equal the 30 entries getString writes; the decrypted array is read by a running
			// index, so a shorter result would throw IndexOutOfRangeException part way through.
			int len = 30;
			string[] decryptedString = new string[len];
			DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
			
				// Replaces the array created above with the decrypted entries, in the same order
				// getString wrote them.
				decryptedString = encDec.stringDecryption(tempString,len);
				// Convert.ToInt32 throws FormatException on a non-numeric entry; properties set
				// before that point keep their new values.
				this.Can = Convert.ToInt32(decryptedString[i++]);
				// Parsed with the current culture, so it pairs with the Convert.ToString call in
				// getString.
				this.CoverageLiability = Convert.ToDecimal(decryptedString[i++]);
				this.CoverageTypeInd = decryptedString[i++];
				// Dates are parsed by StringUtil.ConvertToDateTime, including the empty entries
				// written for MinValue.
				this.CreateTs = StringUtil.ConvertToDateTime(decryptedString[i++]);
				this.CreateUserid = decryptedString[i++];
				this.FormTypeInd = decryptedString[i++];
				this.InsAgentEmail = decryptedString[i++];
				this.InsAgentFax = decryptedString[i++];
				this.InsAgentName = decryptedString[i++];
				this.InsAgentPhone = decryptedString[i++];
				// Index 10, the same position getString used for InsuranceCancelDt.
				this.InsuranceCancelDt = StringUtil.ConvertToDateTime(decryptedString[i++]);
				this.InsuranceCompanyId = Convert.ToInt32(decryptedString[i++]);
				this.InsuranceEffDt = StringUtil.ConvertToDateTime(decryptedString[i++]);
				this.InsuranceId = Convert.ToInt32(decryptedString[i++]);
				this.InsuranceReceiveDt = StringUtil.ConvertToDateTime(decryptedString[i++]);
				this.LastUpdTs = StringUtil.ConvertToDateTime(decryptedString[i++]);
				this.LastUpdUserid = decryptedString[i++];
				this.OfficeId = decryptedString[i++];
				this.PolicyNbr = decryptedString[i++];
				this.PolicyOwnerAddrLine1 = decryptedString[i++];
				this.PolicyOwnerAddrLine2 = decryptedString[i++];
				this.PolicyOwnerCity = decryptedString[i++];
				this.PolicyOwnerCounty = decryptedString[i++];
				this.PolicyOwnerJur = decryptedString[i++];
				this.PolicyOwnerName = decryptedString[i++];
				this.PolicyOwnerZip = decryptedString[i++];
				this.WorkstationId = decryptedString[i++];
				// PrimaryF and CanFormTypeInd are stored as text, exactly as decrypted, with no
				// parsing.
				this.PrimaryF = decryptedString[i++];
				this.CanFormTypeInd = decryptedString[i++];
				// Index 29, the last entry, so the running index ends at 30, equal to len.
				this.TrfFromInsuranceId = StringUtil.ConvertToInt(decryptedString[i++]);
			} 
			catch (Exception excp)
			{
				// Rethrows so the caller sees the failure; the object may already be partly
				// updated.
				throw excp;
			} 
		}//End of setObject
	} // End of McsLicInsuranceDto


	/// <summary>
	/// Adds the Uid1 key to the insurance fields and brings its own getString; setObject is
	/// inherited from the base class.
	/// </summary>
	public class McsLicInsuranceHistDto :  McsLicInsuranceDto {		
		public McsLicInsuranceHistDto() {}
		/// <summary>
		/// The base default constructor runs first, then every value, including Uid1 and the last
		/// three base fields, is copied through the properties.
		/// </summary>
		public McsLicInsuranceHistDto(McsLicInsuranceHistDto mcsLicInsuranceHist) {
			this.Can = mcsLicInsuranceHist.Can;
			this.CoverageLiability = mcsLicInsuranceHist.CoverageLiability;
			this.CoverageTypeInd = mcsLicInsuranceHist.CoverageTypeInd;
			this.CreateTs = mcsLicInsuranceHist.CreateTs;
			this.CreateUserid = mcsLicInsuranceHist.CreateUserid;
			this.FormTypeInd = mcsLicInsuranceHist.FormTypeInd;
			this.InsAgentEmail = mcsLicInsuranceHist.InsAgentEmail;
			this.InsAgentFax = mcsLicInsuranceHist.InsAgentFax;
			this.InsAgentName = mcsLicInsuranceHist.InsAgentName;
			this.InsAgentPhone = mcsLicInsuranceHist.InsAgentPhone;
			this.InsuranceCancelDt = mcsLicInsuranceHist.InsuranceCancelDt;
			this.InsuranceCompanyId = mcsLicInsuranceHist.InsuranceCompanyId;
			this.InsuranceEffDt = mcsLicInsuranceHist.InsuranceEffDt;
			this.InsuranceId = mcsLicInsuranceHist.InsuranceId;
			this.InsuranceReceiveDt = mcsLicInsuranceHist.InsuranceReceiveDt;
			this.LastUpdTs = mcsLicInsuranceHist.LastUpdTs;
			this.LastUpdUserid = mcsLicInsuranceHist.LastUpdUserid;
			this.OfficeId = mcsLicInsuranceHist.OfficeId;
			this.PolicyNbr = mcsLicInsuranceHist.PolicyNbr;
			this.PolicyOwnerAddrLine1 = mcsLicInsuranceHist.PolicyOwnerAddrLine1;
			this.PolicyOwnerAddrLine2 = mcsLicInsuranceHist.PolicyOwnerAddrLine2;
			this.PolicyOwnerCity = mcsLicInsuranceHist.PolicyOwnerCity;
			this.PolicyOwnerCounty = mcsLicInsuranceHist.PolicyOwnerCounty;
			this.PolicyOwnerJur = mcsLicInsuranceHist.PolicyOwnerJur;
			this.PolicyOwnerName = mcsLicInsuranceHist.PolicyOwnerName;
			this.PolicyOwnerZip = mcsLicInsuranceHist.PolicyOwnerZip;
			// Uid1 is copied here, so a copy of a history row keeps its key.
			this.Uid1 = mcsLicInsuranceHist.Uid1;
			this.WorkstationId = mcsLicInsuranceHist.WorkstationId;
			this.PrimaryF = mcsLicInsuranceHist.PrimaryF;
			this.CanFormTypeInd = mcsLicInsuranceHist.CanFormTypeInd;
			this.TrfFromInsuranceId = mcsLicInsuranceHist.TrfFromInsuranceId;
		}
		/// <summary>
		/// Copies the shared values through the base copy constructor; Uid1 stays 0.
		/// </summary>
		public McsLicInsuranceHistDto(McsLicInsuranceDto mcsLicInsuranceDto):base(mcsLicInsuranceDto) {}
		/// <summary>
		/// Property for UID1 (PK)                   
		/// </summary>
		public int Uid1 {
			get; set; }

		/// <summary>
		/// Hides the base getString without overriding it, so a call through a McsLicInsuranceDto
		/// reference runs the 30-entry base version.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
			try
			{
				// Entries 0 to 25 follow the base order from Can through PolicyOwnerZip.
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.Can)) + "##";
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.CoverageLiability)) + "##";
				tempString = tempString + encDec.stringEncryption(this.CoverageTypeInd==null?"":this.CoverageTypeInd.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.CreateTs==DateTime.MinValue?"": StringUtil.DateTimeToString(this.CreateTs)) + "##";
				tempString = tempString + encDec.stringEncryption(this.CreateUserid==null?"":this.CreateUserid.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.FormTypeInd==null?"":this.FormTypeInd.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsAgentEmail==null?"":this.InsAgentEmail.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsAgentFax==null?"":this.InsAgentFax.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsAgentName==null?"":this.InsAgentName.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsAgentPhone==null?"":this.InsAgentPhone.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsuranceCancelDt==DateTime.MinValue?"": StringUtil.DateTimeToString(this.InsuranceCancelDt)) + "##";
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.InsuranceCompanyId)) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsuranceEffDt==DateTime.MinValue?"": StringUtil.DateTimeToString(this.InsuranceEffDt)) + "##";
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.InsuranceId)) + "##";
				tempString = tempString + encDec.stringEncryption(this.InsuranceReceiveDt==DateTime.MinValue?"": StringUtil.DateTimeToString(this.InsuranceReceiveDt)) + "##";
				tempString = tempString + encDec.stringEncryption(this.LastUpdTs==DateTime.MinValue?"": StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
				tempString = tempString + encDec.stringEncryption(this.LastUpdUserid==null?"":this.LastUpdUserid.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.OfficeId==null?"":this.OfficeId.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyNbr==null?"":this.PolicyNbr.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerAddrLine1==null?"":this.PolicyOwnerAddrLine1.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerAddrLine2==null?"":this.PolicyOwnerAddrLine2.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerCity==null?"":this.PolicyOwnerCity.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerCounty==null?"":this.PolicyOwnerCounty.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerJur==null?"":this.PolicyOwnerJur.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerName==null?"":this.PolicyOwnerName.Trim()) + "##";
				tempString = tempString + encDec.stringEncryption(this.PolicyOwnerZip==null?"":this.PolicyOwnerZip.Trim()) + "##";
				// Uid1 at index 26, directly after PolicyOwnerZip.
				tempString = tempString + encDec.stringEncryption(Convert.ToString(this.Uid1)) + "##";
				// WorkstationId at index 27 is the last entry, so this layout has 28 entries, each
				// followed by "##".
				tempString = tempString + encDec.stringEncryption(this.WorkstationId==null?"":this.WorkstationId.Trim()) + "##";
			} 
			catch (Exception excp)
			{
				// Any exception from encryption or formatting is rethrown, so no partial string is
				// returned.
				throw excp;
			}
			return tempString;
		}
	} // End of McsLicInsuranceHistDto
} // End of namespace
