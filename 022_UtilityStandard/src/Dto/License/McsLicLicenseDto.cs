/*
 * Holds one license record and converts it to and from a single string of separately encrypted
 * values. getString takes fifty-five values in a fixed order, turns nulls and DateTime.MinValue
 * into empty entries, trims strings and ends each entry with "##". setObject decrypts the string
 * with DtoEncryptDecrypt.stringDecryption, expecting fifty-five fields, and assigns them back in
 * the same order. The serialized order differs from the order in which the fields are declared.
 * Any change to either sequence or to member_count must therefore be mirrored in the other method.
 * Delete_Date and the four TrfFrom values can also be reached through get/set methods that share
 * the properties' backing fields.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.License
{
	/// <summary>
	/// McsLicLicenseDto was created for each entity McsLicLicense.
	/// </summary>
	public class McsLicLicenseDto 
	{
		#region Attributes  
		/* Entries for attributes of entity McsLicLicense */

		private string phone;
		/// <summary>
		/// Phone, PhoneExt, DBAName and PrimaryContactName are declared first but are serialized
		/// between WorkstationId and UCRInd, at positions 46 through 49 of the getString layout.
		/// </summary>
		private string phoneExt;
		private string dbaName;
		private string primaryContactName;
		private string baggageF;
		private string businessTypeInd;
		/// <summary>
		/// Written with Convert.ToString and read with Convert.ToInt32, so any int round-trips; the
		/// default 0 is written as "0" rather than as an empty entry.
		/// </summary>
		private int can;
		private string carrierTypeInd;
		private string commercialDlF;
		/// <summary>
		/// Like every other DateTime here, the default DateTime.MinValue is serialized as an empty
		/// entry rather than as formatted text.
		/// </summary>
		private DateTime createTs;
		private string createUserid;
		private string electRwcF;
		private string emailAddr;
		private string fax;
		private string hazardInsuranceInd;
		private string householdGoodsInd;
		private string intraStateF;
		/// <summary>
		/// Numeric like can; an entry that cannot be parsed as an int makes setObject throw at this
		/// position.
		/// </summary>
		private int invoiceNbr;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private DateTime licEffDt;
		private short licExpCcyy;
		/// <summary>
		/// Read back with Convert.ToInt16, which accepts only -32768 to 32767; the same limit
		/// applies to licNbr and supNbr.
		/// </summary>
		private DateTime licExpDt;
		private int licId;
		private DateTime licIssueDt;
		private short licNbr;
		private string licStatus;
		/// <summary>
		/// Exposed as LicStatusEffDate, a property whose name differs from this field's name.
		/// </summary>
		private DateTime licStatusEffDT;
		private string licType;
		private string notProfitGrpInd;
		/// <summary>
		/// Counts such as this are written as numbers, so 0 is stored as "0" and restored as 0.
		/// </summary>
		private int numOfDoorDecals;
		private int numOfWindowDecals;
		private string officeId;
		private string opaTypeInd;
		private string operationTypeInd;
		private string orgCharterNum;
		private DateTime orgDate;
		private string orgJur;
		private string previousLicNbr;
		private DateTime safetyRateDt;
		private string safetyRateF;
		private string safetyRating;
		private short supNbr;
		private string tmpAuthF;
		private int usdotNo;
		private string validAgeF;
		private string validExpF;
		private string workCompInd;
		private string workstationId;
		private string uCRInd;
		/// <summary>
		/// Reached through the Delete_Date property and also through getDelDt and setDelDt, all of
		/// which read or write this one field.
		/// </summary>
		private DateTime delDt;
    				/* Previous License Fields  For History */
    					private int trfFromCanNbr;
    					/// <summary>
    					/// The four TrfFrom fields are not copied by the copy constructor. They are
    					/// serialized as the last four entries in the order CanNbr, LicCcYy,
    					/// LicNbr, SupNbr, which differs from their declaration order.
    					/// </summary>
    					private short trfFromLicNbr;
    					private short trfFromSupNbr;
    					private short trfFromLicCcYy;
    		#endregion

		#region Constructors
		/// <summary>
		/// Creates the DTO instance.
		/// </summary>
		public McsLicLicenseDto()
		{
		}

		/// <summary>
		/// Reads each value through the source's properties and stores it in this instance's
		/// backing fields. Delete_Date and the four TrfFrom values are not copied, so the copy
		/// holds DateTime.MinValue and zeros there. A null argument throws NullReferenceException
		/// on the first line.
		/// </summary>
		public McsLicLicenseDto(McsLicLicenseDto mcsLicLicense) 
		{
			this.baggageF = mcsLicLicense.BaggageF;
			this.businessTypeInd = mcsLicLicense.BusinessTypeInd;
			this.can = mcsLicLicense.Can;
			this.carrierTypeInd = mcsLicLicense.CarrierTypeInd;
			this.commercialDlF = mcsLicLicense.CommercialDlF;
			this.createTs = mcsLicLicense.CreateTs;
			this.createUserid = mcsLicLicense.CreateUserid;
			this.electRwcF = mcsLicLicense.ElectRwcF;
			this.emailAddr = mcsLicLicense.EmailAddr;
			this.fax = mcsLicLicense.Fax;
			this.hazardInsuranceInd = mcsLicLicense.HazardInsuranceInd;
			this.householdGoodsInd = mcsLicLicense.HouseholdGoodsInd;
			this.intraStateF = mcsLicLicense.IntraStateF;
			this.invoiceNbr = mcsLicLicense.InvoiceNbr;
			this.lastUpdTs = mcsLicLicense.LastUpdTs;
			this.lastUpdUserid = mcsLicLicense.LastUpdUserid;
			this.licEffDt = mcsLicLicense.LicEffDt;
			this.licExpCcyy = mcsLicLicense.LicExpCcyy;
			this.licExpDt = mcsLicLicense.LicExpDt;
			this.licId = mcsLicLicense.LicId;
			this.licIssueDt = mcsLicLicense.LicIssueDt;
			this.licNbr = mcsLicLicense.LicNbr;
			this.licStatus = mcsLicLicense.LicStatus;
			// This line and the UCRInd line below assign through the setter instead of the field;
			// those setters only assign, so the effect is the same.
			this.LicStatusEffDate = mcsLicLicense.LicStatusEffDate;
			this.licType = mcsLicLicense.LicType;
			this.notProfitGrpInd = mcsLicLicense.NotProfitGrpInd;
			this.numOfDoorDecals = mcsLicLicense.NumOfDoorDecals;
			this.numOfWindowDecals = mcsLicLicense.NumOfWindowDecals;
			this.officeId = mcsLicLicense.OfficeId;
			this.opaTypeInd = mcsLicLicense.OpaTypeInd;
			this.operationTypeInd = mcsLicLicense.OperationTypeInd;
			this.orgCharterNum = mcsLicLicense.OrgCharterNum;
			this.orgDate = mcsLicLicense.OrgDate;
			this.orgJur = mcsLicLicense.OrgJur;
			this.previousLicNbr = mcsLicLicense.PreviousLicNbr;
			this.safetyRateDt = mcsLicLicense.SafetyRateDt;
			this.safetyRateF = mcsLicLicense.SafetyRateF;
			this.safetyRating = mcsLicLicense.SafetyRating;
			this.supNbr = mcsLicLicense.SupNbr;
			this.tmpAuthF = mcsLicLicense.TmpAuthF;
			this.usdotNo = mcsLicLicense.UsdotNo;
			this.validAgeF = mcsLicLicense.ValidAgeF;
			this.validExpF = mcsLicLicense.ValidExpF;
			this.workCompInd = mcsLicLicense.WorkCompInd;
			this.workstationId = mcsLicLicense.WorkstationId;
			this.phone = mcsLicLicense.Phone;
			this.phoneExt = mcsLicLicense.PhoneExt;
			this.dbaName = mcsLicLicense.DBAName;
			this.primaryContactName = mcsLicLicense.PrimaryContactName;
			this.UCRInd = mcsLicLicense.UCRInd;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Phone property associate with McsLicLicense
		/// </summary>
		public string Phone
		{
			get{ return phone;}
			set{ phone = value;}
		}

		/// <summary>
		/// PhoneExt property associate with McsLicLicense
		/// </summary>
		public string PhoneExt
		{
			get{ return phoneExt;}
			set{ phoneExt = value;}
		}

		/// <summary>
		/// DBAName property associate with McsLicLicense
		/// </summary>
		public string DBAName
		{
			get{ return dbaName;}
			set{ dbaName = value;}
		}
		
		/// <summary>
		/// PrimaryContactName property associate with McsLicLicense
		/// </summary>
		public string PrimaryContactName
		{
			get{ return primaryContactName;}
			set{ primaryContactName = value;}
		}
		

		/// <summary>
		/// BaggageF property associate with McsLicLicense
		/// </summary>
		public string BaggageF
		{
			get{ return baggageF;}
			set{ baggageF = value;}
		}

		/// <summary>
		/// BusinessTypeInd property associate with McsLicLicense
		/// </summary>
		public string BusinessTypeInd
		{
			get{ return businessTypeInd;}
			set{ businessTypeInd = value;}
		}

		/// <summary>
		/// Can property associate with McsLicLicense
		/// </summary>
		public int Can
		{
			get{ return can;}
			set{ can = value;}
		}

		/// <summary>
		/// CarrierTypeInd property associate with McsLicLicense
		/// </summary>
		public string CarrierTypeInd
		{
			get{ return carrierTypeInd;}
			set{ carrierTypeInd = value;}
		}

		/// <summary>
		/// CommercialDlF property associate with McsLicLicense
		/// </summary>
		public string CommercialDlF
		{
			get{ return commercialDlF;}
			set{ commercialDlF = value;}
		}

		/// <summary>
		/// CreateTs property associate with McsLicLicense
		/// </summary>
		public DateTime CreateTs
		{
			get{ return createTs;}
			set{ createTs = value;}
		}

		/// <summary>
		/// CreateUserid property associate with McsLicLicense
		/// </summary>
		public string CreateUserid
		{
			get{ return createUserid;}
			set{ createUserid = value;}
		}

		/// <summary>
		/// ElectRwcF property associate with McsLicLicense
		/// </summary>
		public string ElectRwcF
		{
			get{ return electRwcF;}
			set{ electRwcF = value;}
		}

		/// <summary>
		/// EmailAddr property associate with McsLicLicense
		/// </summary>
		public string EmailAddr
		{
			get{ return emailAddr;}
			set{ emailAddr = value;}
		}

		/// <summary>
		/// Fax property associate with McsLicLicense
		/// </summary>
		public string Fax
		{
			get{ return fax;}
			set{ fax = value;}
		}

		/// <summary>
		/// HazardInsuranceInd property associate with McsLicLicense
		/// </summary>
		public string HazardInsuranceInd
		{
			get{ return hazardInsuranceInd;}
			set{ hazardInsuranceInd = value;}
		}

		/// <summary>
		/// HouseholdGoodsInd property associate with McsLicLicense
		/// </summary>
		public string HouseholdGoodsInd
		{
			get{ return householdGoodsInd;}
			set{ householdGoodsInd = value;}
		}

		/// <summary>
		/// IntraStateF property associate with McsLicLicense
		/// </summary>
		public string IntraStateF
		{
			get{ return intraStateF;}
			set{ intraStateF = value;}
		}

		/// <summary>
		/// InvoiceNbr property associate with McsLicLicense
		/// </summary>
		public int InvoiceNbr
		{
			get{ return invoiceNbr;}
			set{ invoiceNbr = value;}
		}

		/// <summary>
		/// LastUpdTs property associate with McsLicLicense
		/// </summary>
		public DateTime LastUpdTs
		{
			get{ return lastUpdTs;}
			set{ lastUpdTs = value;}
		}

		/// <summary>
		/// LastUpdUserid property associate with McsLicLicense
		/// </summary>
		public string LastUpdUserid
		{
			get{ return lastUpdUserid;}
			set{ lastUpdUserid = value;}
		}

		/// <summary>
		/// LicEffDt property associate with McsLicLicense
		/// </summary>
		public DateTime LicEffDt
		{
			get{ return licEffDt;}
			set{ licEffDt = value;}
		}

		/// <summary>
		/// LicExpCcyy property associate with McsLicLicense
		/// </summary>
		public short LicExpCcyy
		{
			get{ return licExpCcyy;}
			set{ licExpCcyy = value;}
		}

		/// <summary>
		/// LicExpDt property associate with McsLicLicense
		/// </summary>
		public DateTime LicExpDt
		{
			get{ return licExpDt;}
			set{ licExpDt = value;}
		}

		/// <summary>
		/// LicId property associate with McsLicLicense
		/// </summary>
		public int LicId
		{
			get{ return licId;}
			set{ licId = value;}
		}

		/// <summary>
		/// LicIssueDt property associate with McsLicLicense
		/// </summary>
		public DateTime LicIssueDt
		{
			get{ return licIssueDt;}
			set{ licIssueDt = value;}
		}

		/// <summary>
		/// LicNbr property associate with McsLicLicense
		/// </summary>
		public short LicNbr
		{
			get{ return licNbr;}
			set{ licNbr = value;}
		}

		/// <summary>
		/// LicStatus property associate with McsLicLicense
		/// </summary>
		public string LicStatus
		{
			get{ return licStatus;}
			set{ licStatus = value;}
		}

		/// <summary>
		/// LicStatusEffDT property associate with McsLicLicense
		/// </summary>
		public DateTime LicStatusEffDate
		{
			// getString and setObject use this property for entry 24 of the serialized layout.
			get{ return licStatusEffDT;}
			set{ licStatusEffDT = value;}
		}

		/// <summary>
		/// LicType property associate with McsLicLicense
		/// </summary>
		public string LicType
		{
			get{ return licType;}
			set{ licType = value;}
		}

		/// <summary>
		/// NotProfitGrpInd property associate with McsLicLicense
		/// </summary>
		public string NotProfitGrpInd
		{
			get{ return notProfitGrpInd;}
			set{ notProfitGrpInd = value;}
		}

		/// <summary>
		/// NumOfDoorDecals property associate with McsLicLicense
		/// </summary>
		public int NumOfDoorDecals
		{
			get{ return numOfDoorDecals;}
			set{ numOfDoorDecals = value;}
		}

		/// <summary>
		/// NumOfWindowDecals property associate with McsLicLicense
		/// </summary>
		public int NumOfWindowDecals
		{
			get{ return numOfWindowDecals;}
			set{ numOfWindowDecals = value;}
		}

		/// <summary>
		/// OfficeId property associate with McsLicLicense
		/// </summary>
		public string OfficeId
		{
			get{ return officeId;}
			set{ officeId = value;}
		}

		/// <summary>
		/// OpaTypeInd property associate with McsLicLicense
		/// </summary>
		public string OpaTypeInd
		{
			get{ return opaTypeInd;}
			set{ opaTypeInd = value;}
		}

		/// <summary>
		/// OperationTypeInd property associate with McsLicLicense
		/// </summary>
		public string OperationTypeInd
		{
			get{ return operationTypeInd;}
			set{ operationTypeInd = value;}
		}

		/// <summary>
		/// OrgCharterNum property associate with McsLicLicense
		/// </summary>
		public string OrgCharterNum
		{
			get{ return orgCharterNum;}
			set{ orgCharterNum = value;}
		}

		/// <summary>
		/// OrgDate property associate with McsLicLicense
		/// </summary>
		public DateTime OrgDate
		{
			get{ return orgDate;}
			set{ orgDate = value;}
		}

		/// <summary>
		/// OrgJur property associate with McsLicLicense
		/// </summary>
		public string OrgJur
		{
			get{ return orgJur;}
			set{ orgJur = value;}
		}

		/// <summary>
		/// PreviousLicNbr property associate with McsLicLicense
		/// </summary>
		public string PreviousLicNbr
		{
			get{ return previousLicNbr;}
			set{ previousLicNbr = value;}
		}

		/// <summary>
		/// SafetyRateDt property associate with McsLicLicense
		/// </summary>
		public DateTime SafetyRateDt
		{
			get{ return safetyRateDt;}
			set{ safetyRateDt = value;}
		}

		/// <summary>
		/// SafetyRateF property associate with McsLicLicense
		/// </summary>
		public string SafetyRateF
		{
			get{ return safetyRateF;}
			set{ safetyRateF = value;}
		}

		/// <summary>
		/// SafetyRating property associate with McsLicLicense
		/// </summary>
		public string SafetyRating
		{
			get{ return safetyRating;}
			set{ safetyRating = value;}
		}

		/// <summary>
		/// SupNbr property associate with McsLicLicense
		/// </summary>
		public short SupNbr
		{
			get{ return supNbr;}
			set{ supNbr = value;}
		}

		/// <summary>
		/// TmpAuthF property associate with McsLicLicense
		/// </summary>
		public string TmpAuthF
		{
			get{ return tmpAuthF;}
			set{ tmpAuthF = value;}
		}

		/// <summary>
		/// UsdotNo property associate with McsLicLicense
		/// </summary>
		public int UsdotNo
		{
			get{ return usdotNo;}
			set{ usdotNo = value;}
		}

		/// <summary>
		/// ValidAgeF property associate with McsLicLicense
		/// </summary>
		public string ValidAgeF
		{
			get{ return validAgeF;}
			set{ validAgeF = value;}
		}

		/// <summary>
		/// ValidExpF property associate with McsLicLicense
		/// </summary>
		public string ValidExpF
		{
			get{ return validExpF;}
			set{ validExpF = value;}
		}

		/// <summary>
		/// WorkCompInd property associate with McsLicLicense
		/// </summary>
		public string WorkCompInd
		{
			get{ return workCompInd;}
			set{ workCompInd = value;}
		}

		/// <summary>
		/// WorkstationId property associate with McsLicLicense
		/// </summary>
		public string WorkstationId
		{
			get{ return workstationId;}
			set{ workstationId = value;}
		}

		/// <summary>
		/// UCRInd property associate with McsLicLicense
		/// </summary>
		public string UCRInd
		{
			get{ return uCRInd;}
			set{ uCRInd = value;}
		}

		/// <summary>
		/// DelDt property associate with McsLicLicense
		/// </summary>
		public DateTime Delete_Date
		{
			// Serialized as entry 51. Unlike the other dates, it is formatted with
			// StringUtil.DateToString rather than DateTimeToString, yet it is read back with the
			// same ConvertToDateTime.
			get{ return delDt;}
			set{ delDt = value;}
		}
		/// <summary>
		/// Reads the same field as Delete_Date; getString uses this method when formatting the
		/// value.
		/// </summary>
		public DateTime getDelDt(){ 
			return delDt;
		}
		/// <summary>
		/// Writes the same field as the Delete_Date setter.
		/// </summary>
		public void setDelDt(DateTime value){
			this.delDt = value;
		}

    	/* Previous License fields for History */
    				public int TrfFromCanNbr
    				{
    					get{ return trfFromCanNbr;}
    					set{ trfFromCanNbr = value;}
    				}
    				/// <summary>
    				/// Method forms of TrfFromCanNbr; the property and both methods all use
    				/// trfFromCanNbr.
    				/// </summary>
    				public int getTrfFromCanNbr() { 
    					return trfFromCanNbr;
    				}
    				public void setTrfFromCanNbr(int value) { 
    					this.trfFromCanNbr = value;
    				}
    				
    				public short TrfFromLicNbr
    				{
    					get{ return trfFromLicNbr;}
    					set{ trfFromLicNbr = value;}
    				}
    				/// <summary>
    				/// Reads the same field as the TrfFromLicNbr property.
    				/// </summary>
    				public short getTrfFromLicNbr() { 
    					return trfFromLicNbr;
    				}
    				public void setTrfFromLicNbr(short value) { 
    					this.trfFromLicNbr = value;
    				}
    				public short TrfFromSupNbr
    				{
    					get{ return trfFromSupNbr;}
    					set{ trfFromSupNbr = value;}
    				}
    				/// <summary>
    				/// Reads the same field as the TrfFromSupNbr property.
    				/// </summary>
    				public short getTrfFromSupNbr() { 
    					return trfFromSupNbr;
    				}
    				public void setTrfFromSupNbr(short value) { 
    					this.trfFromSupNbr = value;
    				}
    				public short TrfFromLicCcYy
    				{
    					get{ return trfFromLicCcYy;}
    					set{ trfFromLicCcYy = value;}
    				}
    				/// <summary>
    				/// Despite the lowercase start, this reads the same field as TrfFromLicCcYy,
    				/// and the setter below writes it.
    				/// </summary>
    				public short gettrfFromLicCcYy() { 
    					return trfFromLicCcYy;
    				}
    				public void settrfFromLicCcYy(short value) { 
    					this.trfFromLicCcYy = value;
    				}
    		#endregion
		#region Method

		public string getString()
		{
			// Built by repeated concatenation, one entry per value, in a fixed order that
			// setObject reads back purely by position.
			string tempString = "";
			// A single instance encrypts every entry; each value is encrypted on its own and then
			// followed by the unencrypted "##" separator.
			DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
			try 
			{
				// Null strings become empty entries and non-null strings are trimmed, so " A " is
				// stored as "A", and setObject restores the trimmed text.
				tempString = tempString + dtoED.stringEncryption(BaggageF == null ? ("") : (BaggageF.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(BusinessTypeInd == null ? ("") : (BusinessTypeInd.Trim())) + "##";
				// Numeric values use Convert.ToString, so Can = 1234 gives "1234"; zero gives "0"
				// rather than an empty entry.
				tempString = tempString + dtoED.stringEncryption(Convert.ToString(Can))  + "##";
				tempString = tempString + dtoED.stringEncryption(CarrierTypeInd == null ? ("") : (CarrierTypeInd.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(CommercialDlF == null ? ("") : (CommercialDlF.Trim())) + "##";
				// DateTime.MinValue is written as empty; any other date goes through
				// StringUtil.DateTimeToString.
				tempString = tempString + dtoED.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
				tempString = tempString + dtoED.stringEncryption(CreateUserid == null ? ("") : (CreateUserid.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(ElectRwcF == null ? ("") : (ElectRwcF.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(EmailAddr == null ? ("") : (EmailAddr.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(Fax == null ? ("") : (Fax.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(HazardInsuranceInd == null ? ("") : (HazardInsuranceInd.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(HouseholdGoodsInd == null ? ("") : (HouseholdGoodsInd.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(IntraStateF == null ? ("") : (IntraStateF.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(Convert.ToString(InvoiceNbr)) + "##";
				tempString = tempString + dtoED.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
				tempString = tempString + dtoED.stringEncryption(LastUpdUserid == null ? ("") : (LastUpdUserid.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(LicEffDt == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(LicEffDt)) + "##";
				// LicExpCcyy is a short, so its text must parse back with Convert.ToInt16.
				tempString = tempString + dtoED.stringEncryption(Convert.ToString(LicExpCcyy))  + "##";
				tempString = tempString + dtoED.stringEncryption(LicExpDt == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(LicExpDt)) + "##";
				tempString = tempString + dtoED.stringEncryption(Convert.ToString(LicId))  + "##";
				tempString = tempString + dtoED.stringEncryption(LicIssueDt == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(LicIssueDt)) + "##";
				tempString = tempString + dtoED.stringEncryption(Convert.ToString(LicNbr))  + "##";
				tempString = tempString + dtoED.stringEncryption(LicStatus == null ? ("") : (LicStatus.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(LicStatusEffDate == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(LicStatusEffDate)) + "##";
				tempString = tempString + dtoED.stringEncryption(LicType == null ? ("") : (LicType.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(NotProfitGrpInd == null ? ("") : (NotProfitGrpInd.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(Convert.ToString(NumOfDoorDecals))  + "##";
				tempString = tempString + dtoED.stringEncryption(Convert.ToString(NumOfWindowDecals))  + "##";
				tempString = tempString + dtoED.stringEncryption(OfficeId == null ? ("") : (OfficeId.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(OpaTypeInd == null ? ("") : (OpaTypeInd.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(OperationTypeInd == null ? ("") : (OperationTypeInd.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(OrgCharterNum == null ? ("") : (OrgCharterNum.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(OrgDate == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(OrgDate)) + "##";
				tempString = tempString + dtoED.stringEncryption(OrgJur == null ? ("") : (OrgJur.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(PreviousLicNbr == null ? ("") : (PreviousLicNbr.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(SafetyRateDt == System.DateTime.MinValue ? "" : StringUtil.DateTimeToString(SafetyRateDt)) + "##";
				tempString = tempString + dtoED.stringEncryption(SafetyRateF == null ? ("") : (SafetyRateF.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(SafetyRating == null ? ("") : (SafetyRating.Trim())) + "##";
				// SupNbr is also a short and is read back with Convert.ToInt16.
				tempString = tempString + dtoED.stringEncryption(Convert.ToString(SupNbr))  + "##";
				tempString = tempString + dtoED.stringEncryption(TmpAuthF == null ? ("") : (TmpAuthF.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(Convert.ToString(UsdotNo))  + "##";
				tempString = tempString + dtoED.stringEncryption(ValidAgeF == null ? ("") : (ValidAgeF.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(ValidExpF == null ? ("") : (ValidExpF.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(WorkCompInd == null ? ("") : (WorkCompInd.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(WorkstationId == null ? ("") : (WorkstationId.Trim())) + "##";
				// Entries 46 to 49 are the contact values declared at the top of the class; their
				// position in this sequence, not their declaration order, decides where setObject
				// reads them.
				tempString = tempString + dtoED.stringEncryption(Phone == null ? ("") : (Phone.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(PhoneExt == null ? ("") : (PhoneExt.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(DBAName == null ? ("") : (DBAName.Trim())) + "##";
				tempString = tempString + dtoED.stringEncryption(PrimaryContactName == null ? ("") : (PrimaryContactName.Trim())) + "##";
				// UCRInd is entry 50, the last string value before the date and the TrfFrom
				// numbers.
				tempString = tempString + dtoED.stringEncryption(UCRInd == null ? ("") : (UCRInd.Trim())) + "##";
				// The MinValue test uses the property, but the formatting goes through getDelDt
				// and DateToString; both reach delDt.
				tempString = tempString + dtoED.stringEncryption(Delete_Date == System.DateTime.MinValue ? "" : StringUtil.DateToString(getDelDt())) + "##";
				/* Previous License Fields for History */
					tempString = tempString + dtoED.stringEncryption(Convert.ToString(TrfFromCanNbr))  + "##";
					// The TrfFrom values end the string as entries 52 to 55, in the order CanNbr,
					// LicCcYy, LicNbr and SupNbr, which setObject repeats.
					tempString = tempString + dtoED.stringEncryption(Convert.ToString(TrfFromLicCcYy))  + "##";
					tempString = tempString + dtoED.stringEncryption(Convert.ToString(TrfFromLicNbr))  + "##";
					// The last entry also ends with "##", so a complete string has fifty-five
					// separators.
					tempString = tempString + dtoED.stringEncryption(Convert.ToString(TrfFromSupNbr))  + "##";
			}
			catch (Exception e) 
			{
				// Any failure reaches the caller, and no partial string is returned.
				throw e;
			}
			return tempString;
		}

		public void setObject(string tempString)
		{
			// Must equal the number of entries getString writes, which is fifty-five;
			// stringDecryption receives it as the expected field count.
			int member_count = 55;
			string[] fields = new string[member_count];
			DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
			try 
			{
				// temp is the running position, and each assignment takes the next entry, so
				// inserting or removing a line shifts every later value.
				int temp = 0;
				// The array allocated above is replaced by the one returned here, and the indexing
				// below needs at least fifty-five elements.
				fields = dtoED.stringDecryption(tempString, member_count);
				// String entries are assigned as decrypted, without trimming or null checks.
				BaggageF = fields[temp++];
				BusinessTypeInd = fields[temp++];
				// Convert.ToInt32 parses "1234" back to 1234; an empty or non-numeric entry throws
				// FormatException, and properties assigned before it keep their new values.
				Can = Convert.ToInt32(fields[temp++]);
				CarrierTypeInd = fields[temp++];
				CommercialDlF = fields[temp++];
				// Every date entry, including those written as empty for DateTime.MinValue, is
				// handed to StringUtil.ConvertToDateTime.
				CreateTs = StringUtil.ConvertToDateTime(fields[temp++]);
				CreateUserid = fields[temp++];
				ElectRwcF = fields[temp++];
				EmailAddr = fields[temp++];
				Fax = fields[temp++];
				HazardInsuranceInd = fields[temp++];
				HouseholdGoodsInd = fields[temp++];
				IntraStateF = fields[temp++];
				InvoiceNbr = Convert.ToInt32(fields[temp++]);
				LastUpdTs = StringUtil.ConvertToDateTime(fields[temp++]);
				LastUpdUserid = fields[temp++];
				LicEffDt = StringUtil.ConvertToDateTime(fields[temp++]);
				// Convert.ToInt16 throws OverflowException for text outside -32768 to 32767, such
				// as "40000", and FormatException for non-numeric text; LicNbr and SupNbr below
				// follow the same rule.
				LicExpCcyy = Convert.ToInt16(fields[temp++]);
				LicExpDt = StringUtil.ConvertToDateTime(fields[temp++]);
				LicId = Convert.ToInt32(fields[temp++]);
				LicIssueDt = StringUtil.ConvertToDateTime(fields[temp++]);
				LicNbr = Convert.ToInt16(fields[temp++]);
				LicStatus = fields[temp++];
				// Entry 24 maps to LicStatusEffDate, whose backing field is licStatusEffDT.
				LicStatusEffDate = StringUtil.ConvertToDateTime(fields[temp++]);
				LicType = fields[temp++];
				NotProfitGrpInd = fields[temp++];
				NumOfDoorDecals = Convert.ToInt32(fields[temp++]);
				NumOfWindowDecals = Convert.ToInt32(fields[temp++]);
				OfficeId = fields[temp++];
				OpaTypeInd = fields[temp++];
				OperationTypeInd = fields[temp++];
				OrgCharterNum = fields[temp++];
				OrgDate = StringUtil.ConvertToDateTime(fields[temp++]);
				OrgJur = fields[temp++];
				PreviousLicNbr = fields[temp++];
				SafetyRateDt = StringUtil.ConvertToDateTime(fields[temp++]);
				SafetyRateF = fields[temp++];
				SafetyRating = fields[temp++];
				SupNbr = Convert.ToInt16(fields[temp++]);
				TmpAuthF = fields[temp++];
				// UsdotNo is read as an int, in the same position (entry 41) where getString wrote
				// it.
				UsdotNo = Convert.ToInt32(fields[temp++]);
				ValidAgeF = fields[temp++];
				ValidExpF = fields[temp++];
				WorkCompInd = fields[temp++];
				WorkstationId = fields[temp++];
				// Entries 46 to 49 restore the contact values declared at the top of the class.
				Phone = fields[temp++];
				PhoneExt = fields[temp++];
				DBAName = fields[temp++];
				PrimaryContactName = fields[temp++];
				UCRInd = fields[temp++];
				// Entry 51 was written with DateToString but is parsed with the same
				// ConvertToDateTime as the other dates.
				Delete_Date = StringUtil.ConvertToDateTime(fields[temp++]);
					/* Previous License Field */
					trfFromCanNbr = StringUtil.ConvertToInt(fields[temp++]);			
					// The TrfFrom values are assigned straight to their fields, using
					// StringUtil.ConvertToInt and ConvertToShort rather than Convert, in the
					// written order CanNbr, LicCcYy, LicNbr, SupNbr.
					trfFromLicCcYy = StringUtil.ConvertToShort(fields[temp++]);
					trfFromLicNbr = StringUtil.ConvertToShort(fields[temp++]);
					trfFromSupNbr = StringUtil.ConvertToShort(fields[temp++]);
			}
			catch (Exception e)
			{
				// The object may already be partly overwritten when the exception propagates.
				throw e;
			}
		}
		#endregion
	}
}
