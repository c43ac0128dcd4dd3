/*
 * Holds one fleet history record as private fields. Many fields can be reached both through a C#
 * property and through a get/set method pair on the same backing field, and both routes read and
 * write the same value. getString turns the record into a single text string: each of 74 values is
 * turned into text, passed through DtoEncryptDecrypt.stringEncryption and followed by "##".
 * setObject reverses this by passing the whole string and the count 74 to stringDecryption, then
 * reading the returned items by position. The two methods share one fixed field order, so adding,
 * removing or moving a field means changing both methods and fieldsCount together.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// SerializableAttribute marks the type for the runtime formatters, which write every instance
    /// field not marked NonSerialized. getString and setObject are a separate, text-based form of
    /// the same data.
    /// </summary>
    [System.Serializable]

	public class FleetHistDto
	{
		/// <summary>
		/// Backs both TrailerF and getTrailerf/setTrailerf. It travels at position 36 of the
		/// getString/setObject string.
		/// </summary>
		private string tralerF;

		public string TrailerF
		{
			get { return tralerF; }
			set { tralerF = value; }
		}

		public string getTrailerf()
		{
			return tralerF;
		}

		public void setTrailerf(string value)
		{
			tralerF = value;
		}

		/// <summary>
		/// Travels at position 0. It is written with int.ToString and read back with
		/// Convert.ToInt32, so 12345 goes out as "12345" and comes back as 12345.
		/// </summary>
		private int accountNumber;

		public int AccountNumber
		{
			get { return accountNumber; }
			set { accountNumber = value; }
		}

		public int getAccountNumber()
		{
			return accountNumber;
		}

		public void setAccountNumber(int value)
		{
			accountNumber = value;
		}

		/// <summary>
		/// Travels at position 1 and is read back with Convert.ToInt16. Text outside -32768..32767
		/// would make that conversion throw, but a short written by getString always fits.
		/// </summary>
		private short fleetNumber;

		public short FleetNumber
		{
			get { return fleetNumber; }
			set { fleetNumber = value; }
		}

		public short getFleetNumber()
		{
			return fleetNumber;
		}

		public void setFleetNumber(short value)
		{
			fleetNumber = value;
		}


		/// <summary>
		/// The fleet expiry date is kept as three separate shorts: year at position 2, month at
		/// position 3 and day at position 5. The day comes after FleetServiseTs, not next to the
		/// month.
		/// </summary>
		private short fltExpYear;

		public short FltExpYear
		{
			get { return fltExpYear; }
			set { fltExpYear = value; }
		}

		public short getFltExpYear()
		{
			return fltExpYear;
		}

		public void setFltExpYear(short value)
		{
			fltExpYear = value;
		}


		private short fltExpMonth;

		public short FltExpMonth
		{
			get { return fltExpMonth; }
			set { fltExpMonth = value; }
		}

		public short getFltExpMonth()
		{
			return fltExpMonth;
		}

		public void setFltExpMonth(short value)
		{
			fltExpMonth = value;
		}


		/// <summary>
		/// Travels at position 4 as the Int64 from DateTime.ToBinary, not through StringUtil. That
		/// value packs ticks and DateTimeKind, so the time of day and the kind survive the round
		/// trip.
		/// </summary>
		private System.DateTime fleetServiseTs;

		public System.DateTime FleetServiseTs
		{
			get { return fleetServiseTs; }
			set { fleetServiseTs = value; }
		}

		public System.DateTime getFleetServiseTs()
		{
			return fleetServiseTs;
		}

		public void setFleetServiseTs(System.DateTime value)
		{
			fleetServiseTs = value;
		}


		/// <summary>
		/// Travels at position 29. getString always formats it through StringUtil.DateTimeToString,
		/// even when it is DateTime.MinValue. setObject maps an empty item back to MinValue.
		/// </summary>
		private System.DateTime fleetEffectiveDate;

		public System.DateTime FleetEffectiveDate
		{
			get { return fleetEffectiveDate; }
			set { fleetEffectiveDate = value; }
		}

		public System.DateTime getFleetEffectiveDate()
		{
			return fleetEffectiveDate;
		}

		public void setFleetEffectiveDate(System.DateTime value)
		{
			fleetEffectiveDate = value;
		}

		private short fltExpDay;

		public short FltExpDay
		{
			get { return fltExpDay; }
			set { fltExpDay = value; }
		}

		public short getFltExpDay()
		{
			return fltExpDay;
		}

		public void setFltExpDay(short value)
		{
			fltExpDay = value;
		}

		private string fleetType;

		public string FleetType
		{
			get { return fleetType; }
			set { fleetType = value; }
		}

		public string getFleetType()
		{
			return fleetType;
		}

		public void setFleetType(string value)
		{
			fleetType = value;
		}

		private string commodityClass;

		public string CommodityClass
		{
			get { return commodityClass; }
			set { commodityClass = value; }
		}

		public string getCommodityClass()
		{
			return commodityClass;
		}

		public void setCommodityClass(string value)
		{
			commodityClass = value;
		}

		private string dba;

		public string Dba
		{
			get { return dba; }
			set { dba = value; }
		}

		public string getDba()
		{
			return dba;
		}

		public void setDba(string value)
		{
			dba = value;
		}

		/// <summary>
		/// Travels at position 41, and oldAccountNbr at position 40. Unlike the current account
		/// number, oldAccountNbr is a long and is read with Convert.ToInt64.
		/// </summary>
		private short oldFltNbr;

		public short OldFltNbr
		{
			get { return oldFltNbr; }
			set { oldFltNbr = value; }
		}

		public short getOldFltNbr()
		{
			return oldFltNbr;
		}

		public void setOldFltNbr(short oldFltNbr)
		{
			this.oldFltNbr = oldFltNbr;
		}

		private long oldAccountNbr;

		public long OldAccountNbr
		{
			get { return oldAccountNbr; }
			set { oldAccountNbr = value; }
		}

		public long getOldAccountNbr()
		{
			return oldAccountNbr;
		}

		public void setOldAccountNbr(long oldAccountNbr)
		{
			this.oldAccountNbr = oldAccountNbr;
		}

		/// <summary>
		/// Not one of the 74 items in the getString/setObject string, so its value does not survive
		/// that round trip.
		/// </summary>
		private string changeVehUsdotTin;

		public string ChangeVehUsdotTin

		{
			get { return changeVehUsdotTin; }
			set { changeVehUsdotTin = value; }
		}

		public string getChangeVehUsdotTin()
		{
			return changeVehUsdotTin;
		}

		public void setChangeVehUsdotTin(string changeVehUsdotTin)
		{
			this.changeVehUsdotTin = changeVehUsdotTin;
		}

		private System.DateTime firstOperationDate;

		public System.DateTime FirstOperationDate
		{
			get { return firstOperationDate; }
			set { firstOperationDate = value; }
		}

		public System.DateTime getFirstOperationDate()
		{
			return firstOperationDate;
		}

		public void setFirstOperationDate(System.DateTime value)
		{
			firstOperationDate = value;
		}

		private System.DateTime lastAuditDate;

		public System.DateTime LastAuditDate
		{
			get { return lastAuditDate; }
			set { lastAuditDate = value; }
		}

		public System.DateTime getLastAuditDate()
		{
			return lastAuditDate;
		}

		public void setLastAuditDate(System.DateTime value)
		{
			lastAuditDate = value;
		}

		/// <summary>
		/// The single-space default keeps this non-null on a fresh object. getString passes it to
		/// stringEncryption at position 44 without the null-to-empty guard used for the other
		/// strings.
		/// </summary>
		private string auditFlag = " ";

		public string AuditFlag
		{
			get { return auditFlag; }
			set { auditFlag = value; }
		}

		public string getAuditFlag()
		{
			return auditFlag;
		}

		public void setAuditFlag(string value)
		{
			auditFlag = value;
		}

		private string fleetStatus;

		public string FleetStatus
		{
			get { return fleetStatus; }
			set { fleetStatus = value; }
		}

		public string getFleetStatus()
		{
			return fleetStatus;
		}

		public void setFleetStatus(string value)
		{
			fleetStatus = value;
		}

		/// <summary>
		/// Backs both the StatsEffectiveDate property and
		/// getStatusEffectiveDate/setStatusEffectiveDate. It travels at position 30 and follows the
		/// same empty-to-MinValue rule as FleetEffectiveDate.
		/// </summary>
		private System.DateTime StatusEffectiveDate;

		public System.DateTime StatsEffectiveDate
		{
			get { return StatusEffectiveDate; }
			set { StatusEffectiveDate = value; }
		}

		public System.DateTime getStatusEffectiveDate()
		{
			return StatusEffectiveDate;
		}

		public void setStatusEffectiveDate(System.DateTime value)
		{
			StatusEffectiveDate = value;
		}

		private string bondHolder;

		public string BondHolder
		{
			get { return bondHolder; }
			set { bondHolder = value; }
		}

		public string getBondHolder()
		{
			return bondHolder;
		}

		public void setBondHolder(string value)
		{
			bondHolder = value;
		}

		/// <summary>
		/// Defaults to a single space. setObject always overwrites it with item 8, so the default
		/// only matters for objects built field by field.
		/// </summary>
		private string nextYearBondF = " ";

		public string NextYearBondF
		{
			get { return nextYearBondF; }
			set { nextYearBondF = value; }
		}

		public string getNextYearBondF()
		{
			return nextYearBondF;
		}

		public void setNextYearBondF(string value)
		{
			nextYearBondF = value;
		}

		private string wyIntraStF = " ";

		public string WyIntraStF
		{
			get { return wyIntraStF; }
			set { wyIntraStF = value; }
		}

		public string getWyIntraStF()
		{
			return wyIntraStF;
		}

		public void setWyIntraStF(string value)
		{
			wyIntraStF = value;
		}

		/// <summary>
		/// Travels at position 71 and is trimmed when written. For example, the default " " goes
		/// out as an empty string.
		/// </summary>
		private string mobileIND = " ";

		public string MobileIND
		{
			get { return mobileIND; }
			set { mobileIND = value; }
		}

		public void setMobileIND(string MobileIND)
		{
			this.mobileIND = MobileIND;
		}

		public string getMobileIND()
		{
			return mobileIND;
		}

		private string iftaMileage;

		public string IftaMileage
		{
			get { return iftaMileage; }
			set { iftaMileage = value; }
		}

		public string getIftaMileage()
		{
			return iftaMileage;
		}

		public void setIftaMileage(string value)
		{
			iftaMileage = value;
		}

		/// <summary>
		/// Defaults to a single space and is written untrimmed at position 11, so the space is kept
		/// in the encoded string.
		/// </summary>
		private string allocatedFltF = " ";

		public string AllocatedFltF
		{
			get { return allocatedFltF; }
			set { allocatedFltF = value; }
		}

		public string getAllocatedFltF()
		{
			return allocatedFltF;
		}

		public void setAllocatedFltF(string value)
		{
			allocatedFltF = value;
		}

		private string contactPerson;

		public string ContactPerson
		{
			get { return contactPerson; }
			set { contactPerson = value; }
		}

		public string getContactPerson()
		{
			return contactPerson;
		}

		public void setContactPerson(string value)
		{
			contactPerson = value;
		}


		/// <summary>
		/// Starts as an empty string rather than null. getString would encode null as an empty
		/// string anyway.
		/// </summary>
		private string phoneNumber = "";

		public string PhoneNumber
		{
			get { return phoneNumber; }
			set { phoneNumber = value; }
		}

		public string getPhoneNumber()
		{
			return phoneNumber;
		}

		public void setPhoneNumber(string value)
		{
			phoneNumber = value;
		}

		private string extension;

		public string Extension
		{
			get { return extension; }
			set { extension = value; }
		}

		public string getExtension()
		{
			return extension;
		}

		public void setExtension(string value)
		{
			extension = value;
		}

		private string faxNumber = "";

		public string FaxNumber
		{
			get { return faxNumber; }
			set { faxNumber = value; }
		}

		public string getFaxNumber()
		{
			return faxNumber;
		}

		public void setFaxNumber(string value)
		{
			faxNumber = value;
		}

		private string dbaAcronym = "";

		public string DbaAcronym
		{
			get { return dbaAcronym; }
			set { dbaAcronym = value; }
		}

		public string getDbaAcronym()
		{
			return dbaAcronym;
		}

		public void setDbaAcronym(string value)
		{
			dbaAcronym = value;
		}


		private string comment;

		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		public string getComment()
		{
			return comment;
		}

		public void setComment(string value)
		{
			comment = value;
		}

		private int usdotNumber;

		public int UsdotNumber
		{
			get { return usdotNumber; }
			set { usdotNumber = value; }
		}

		public int getUsdotNumber()
		{
			return usdotNumber;
		}

		public void setUsdotNumber(int value)
		{
			usdotNumber = value;
		}

		/// <summary>
		/// Travels at position 17 as decimal text and is read with Convert.ToInt32. That conversion
		/// throws on an empty or non-numeric item.
		/// </summary>
		private int tinNumber;

		public int TinNumber
		{
			get { return tinNumber; }
			set { tinNumber = value; }
		}

		public int getTinNumber()
		{
			return tinNumber;
		}

		public void setTinNumber(int value)
		{
			tinNumber = value;
		}

		private string tinType;

		public string TinType
		{
			get { return tinType; }
			set { tinType = value; }
		}

		public string getTinType()
		{
			return tinType;
		}

		public void setTinType(string value)
		{
			tinType = value;
		}

		private string registrationName;

		public string RegistrationName
		{
			get { return registrationName; }
			set { registrationName = value; }
		}

		public string getRegistrationName()
		{
			return registrationName;
		}

		public void setRegistrationName(string value)
		{
			registrationName = value;
		}

		private string regAcronym = "";

		public string RegAcronym
		{
			get { return regAcronym; }
			set { regAcronym = value; }
		}

		public string getRegAcronym()
		{
			return regAcronym;
		}

		public void setRegAcronym(string value)
		{
			regAcronym = value;
		}

		/// <summary>
		/// Travels at position 31. It is written through StringUtil.DateTimeToString without a
		/// MinValue check, and an empty item is read back as MinValue.
		/// </summary>
		private System.DateTime renewalRecvD;

		public System.DateTime RenewalRecvD
		{
			get { return renewalRecvD; }
			set { renewalRecvD = value; }
		}

		public System.DateTime getRenewalRecvD()
		{
			return renewalRecvD;
		}

		public void setRenewalRecvD(System.DateTime date)
		{
			renewalRecvD = date;
		}

		private string e_FillerF = "";

		public string EFillerF
		{
			get { return e_FillerF; }
			set { e_FillerF = value; }
		}

		public string getEFillerF()
		{
			return e_FillerF;
		}

		public void setEFillerF(string value)
		{
			e_FillerF = value;
		}

		private System.DateTime graceD;

		public System.DateTime GraceD
		{
			get { return graceD; }
			set { graceD = value; }
		}

		public System.DateTime getGraceD()
		{
			return graceD;
		}

		public void setGraceD(System.DateTime value)
		{
			graceD = value;
		}



		private string emailAddress;

		public string EmailAddress
		{
			get { return emailAddress; }
			set { emailAddress = value; }
		}

		public string getEmailAddress()
		{
			return emailAddress;
		}

		public void setEmailAddress(string value)
		{
			emailAddress = value;
		}


		private string userId;

		public string UserId
		{
			get { return userId; }
			set { userId = value; }
		}

		public string getUserId()
		{
			return userId;
		}

		public void setUserId(string value)
		{
			userId = value;
		}

		/// <summary>
		/// Travels at position 33 as DateTime.ToBinary text, like FleetServiseTs. It is restored
		/// with DateTime.FromBinary.
		/// </summary>
		private System.DateTime lastUpdTs;

		public System.DateTime LastUpdTs
		{
			get { return lastUpdTs; }
			set { lastUpdTs = value; }
		}

		public System.DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		public void setLastUpdTs(System.DateTime value)
		{
			lastUpdTs = value;
		}

		private string abrInd;

		public string AbrInd
		{
			get { return abrInd; }
			set { abrInd = value; }
		}

		public string getAbrInd()
		{
			return abrInd;
		}

		public void setAbrInd(string value)
		{
			abrInd = value;
		}

		private int srvcProviderId;

		public int SrvcProviderId
		{
			get { return srvcProviderId; }
			set { srvcProviderId = value; }
		}

		public int getSrvcProviderId()
		{
			return srvcProviderId;
		}

		public void setSrvcProviderId(int srvcProviderId)
		{
			this.srvcProviderId = srvcProviderId;
		}

		private string pwrOfAttorney;

		public string PwrOfAttorney
		{
			get { return pwrOfAttorney; }
			set { pwrOfAttorney = value; }
		}

		public string getPwrOfAttorney()
		{
			return pwrOfAttorney;
		}

		public void setPwrOfAttorney(string pwrOfAttorney)
		{
			this.pwrOfAttorney = pwrOfAttorney;
		}

		private string insuranceComName;

		public string InsuranceComName
		{
			get { return insuranceComName; }
			set { insuranceComName = value; }
		}

		public string getInsuranceComName()
		{
			return insuranceComName;
		}

		public void setInsuranceComName(string insuComName)
		{
			insuranceComName = insuComName;
		}

		private string insurancePolicyNo;

		public string InsurancePolicyNo
		{
			get { return insurancePolicyNo; }
			set { insurancePolicyNo = value; }
		}

		public string getInsurancePolicyNo()
		{
			return insurancePolicyNo;
		}

		public void setInsurancePolicyNo(string insuPolicyNo)
		{
			insurancePolicyNo = insuPolicyNo;
		}

		/// <summary>
		/// Has only a property. It travels at position 66. getString writes MinValue as an empty
		/// string, and setObject passes the item straight to StringUtil.ConvertToDateTime.
		/// </summary>
		private System.DateTime insuranceEffDt;

		public System.DateTime InsuranceEffDt
		{
			get { return insuranceEffDt; }
			set { insuranceEffDt = value; }
		}

		/// <summary>
		/// Travels at position 45. It is the only int here that setObject turns from an empty item
		/// into 0 instead of handing it to Convert.ToInt32.
		/// </summary>
		private int naicNbr;

		public int NaicNbr
		{
			get { return naicNbr; }
			set { naicNbr = value; }
		}

		public int getNaicNbr()
		{
			return naicNbr;
		}

		public void setNaicNbr(int naicNbr)
		{
			this.naicNbr = naicNbr;
		}

		private string courierAcctNbr;

		public string CourierAcctNbr
		{
			get { return courierAcctNbr; }
			set { courierAcctNbr = value; }
		}

		private string courierN;

		public string CourierN
		{
			get { return courierN; }
			set { courierN = value; }
		}

		private string flCellNbr;

		public string FlCellNbr
		{
			get { return flCellNbr; }
			set { flCellNbr = value; }
		}

		private int flCvor;

		public int FlCvor
		{
			get { return flCvor; }
			set { flCvor = value; }
		}

		private int flGratisDbaCustId;

		public int FlGratisDbaCustId
		{
			get { return flGratisDbaCustId; }
			set { flGratisDbaCustId = value; }
		}

		private string iftaAcctNbr;

		public string IftaAcctNbr
		{
			get { return iftaAcctNbr; }
			set { iftaAcctNbr = value; }
		}

		private string iftaNoAcctF;

		public string IftaNoAcctF
		{
			get { return iftaNoAcctF; }
			set { iftaNoAcctF = value; }
		}

		/// <summary>
		/// Travels at position 54. It is written through StringUtil.DateTimeToString with no
		/// MinValue check and read back with StringUtil.ConvertToDateTime directly.
		/// </summary>
		private System.DateTime insExpDt;

		public System.DateTime InsExpDt
		{
			get { return insExpDt; }
			set { insExpDt = value; }
		}

		private string officeId;

		public string OfficeId
		{
			get { return officeId; }
			set { officeId = value; }
		}

		private string srvcLocation;

		public string SrvcLocation
		{
			get { return srvcLocation; }
			set { srvcLocation = value; }
		}

		private string credLangPref;

		public string CredLangPref
		{
			get { return credLangPref; }
			set { credLangPref = value; }
		}

		private string customHarvestF;

		public string CustomHarvestF

		{
			get { return customHarvestF; }
			set { customHarvestF = value; }
		}

		private string salesTaxExemptF;

		public string SalesTaxExemptF
		{
			get { return salesTaxExemptF; }
			set { salesTaxExemptF = value; }
		}

		/// <summary>
		/// Travels at position 59 and is read with StringUtil.ConvertToInt rather than
		/// Convert.ToInt32.
		/// </summary>
		private int vehicleCount;

		public int VehicleCount
		{
			get { return vehicleCount; }
			set { vehicleCount = value; }
		}


		private string auditPotentialF;

		public string AuditPotentialF

		{
			get { return auditPotentialF; }
			set { auditPotentialF = value; }
		}

		private string cmvFleetType;

		public string CMVFleetType
		{
			get { return cmvFleetType; }
			set { cmvFleetType = value; }
		}

		/// <summary>
		/// Travels at position 62 without trimming. The middle name, last name and suffix that
		/// follow it at positions 63 to 65 are trimmed when written.
		/// </summary>
		private string firstName;

		public string FirstName
		{
			get { return firstName; }
			set { firstName = value; }
		}

		private string middleName;

		public string MiddleName
		{
			get { return middleName; }
			set { middleName = value; }
		}

		private string lastName;

		public string LastName
		{
			get { return lastName; }
			set { lastName = value; }
		}

		private string nameSuffix;

		public string NameSuffix
		{
			get { return nameSuffix; }
			set { nameSuffix = value; }
		}

		private string cashOnlyF;

		public string CashOnlyF
		{
			get { return cashOnlyF; }
			set { cashOnlyF = value; }
		}

		/// <summary>
		/// Like changeVehUsdotTin, this field is not carried in the getString/setObject string.
		/// </summary>
		private string workstationId;

		public string WorkstationId
		{
			get { return workstationId; }
			set { workstationId = value; }
		}

		private System.DateTime poaEffDt;

		public System.DateTime PoaEffDt
		{
			get { return poaEffDt; }
			set { poaEffDt = value; }
		}

		private System.DateTime poaExpDt;

		public System.DateTime PoaExpDt
		{
			get { return poaExpDt; }
			set { poaExpDt = value; }
		}

		/// <summary>
		/// Travels at position 70 and is trimmed when written. A null value goes out as an empty
		/// string.
		/// </summary>
		private string insuaranceComCode = "";

		public string InsuaranceComCode
		{
			get { return insuaranceComCode; }
			set { insuaranceComCode = value; }
		}

		/// <summary>
		/// Backs the ActualDistanceVerified property. It travels at position 72 and is trimmed when
		/// written.
		/// </summary>
		private string ActualDistanceV;

		public string ActualDistanceVerified
		{
			get { return ActualDistanceV; }
			set { ActualDistanceV = value; }
		}

		/// <summary>
		/// Travels at position 73, the last item. A new field appended after it must be added to
		/// both getString and setObject, and fieldsCount must be raised to match.
		/// </summary>
		private int flRin;

		public int FlRin
		{
			get { return flRin; }
			set { flRin = value; }
		}

		public int getFlRin()
		{
			return flRin;
		}

		public void setFlRin(int value)
		{
			flRin = value;
		}

		/// <summary>
		/// Each instance creates its own logger, tagged with the FleetHistDto type. getString and
		/// setObject write their start, end and failure messages through it.
		/// </summary>
		AppLogger logger = new AppLogger(typeof(FleetHistDto));


		/// <summary>
		/// Builds the string field by field in a fixed order, from position 0 to position 73. Each
		/// value is turned into text, encrypted on its own and followed by "##". Nulls become empty
		/// strings, some strings are trimmed, some dates become empty when they equal
		/// DateTime.MinValue, and two timestamps go out as ToBinary numbers.
		/// </summary>
		public string getString()
		{
			string tempStr = "";
			// A new DtoEncryptDecrypt is created on each call and used for every field of this
			// string.
			DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
			logger.debug("start - FleetHistDto.getString()");
			try
			{
				// The first item starts the string and each later item is appended. Every item,
				// including the last, ends with "##", so two values A and B give
				// enc(A)+"##"+enc(B)+"##".
				tempStr = encryptDecrypt.stringEncryption(getAccountNumber().ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getFleetNumber().ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getFltExpYear().ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getFltExpMonth().ToString()) + "##";

				// ToBinary keeps the DateTimeKind along with the ticks. setObject uses FromBinary
				// at position 4 to restore the same value.
				System.Int64 dateBinaryValue = getFleetServiseTs().ToBinary();
				tempStr = tempStr + encryptDecrypt.stringEncryption(dateBinaryValue.ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getFltExpDay().ToString()) + "##";
				// A null string is encoded as an empty string. A null field and an empty field
				// therefore produce the same item, and setObject cannot tell them apart.
				tempStr = tempStr + encryptDecrypt.stringEncryption(getDba() == null ? "" : getDba()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getBondHolder() == null ? "" : getBondHolder()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getNextYearBondF() == null ? "" : getNextYearBondF()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getWyIntraStF() == null ? "" : getWyIntraStF()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getIftaMileage() == null ? "" : getIftaMileage()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getAllocatedFltF() == null ? "" : getAllocatedFltF()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getContactPerson() == null ? "" : getContactPerson()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getPhoneNumber() == null ? "" : getPhoneNumber()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getExtension() == null ? "" : getExtension()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getFaxNumber() == null ? "" : getFaxNumber()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getDbaAcronym() == null ? "" : getDbaAcronym()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getTinNumber().ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getTinType() == null ? "" : getTinType()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getRegistrationName() == null ? "" : getRegistrationName()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getRegAcronym() == null ? "" : getRegAcronym()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getEFillerF()== null ? "" : getEFillerF()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getEmailAddress() == null ? "" : getEmailAddress()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getComment() == null ? "" : getComment()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getUsdotNumber().ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getFleetType() == null ? "" : getFleetType()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getCommodityClass() == null ? "" : getCommodityClass()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getFleetStatus() == null ? "" : getFleetStatus()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getAbrInd() == null ? "" : getAbrInd()) + "##";
				// These four dates at positions 29 to 32 are formatted even when they equal
				// MinValue. Only setObject applies the empty-item rule to them.
				tempStr = tempStr + encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(getFleetEffectiveDate())) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(getStatusEffectiveDate())) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(getRenewalRecvD())) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(getGraceD())) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getLastUpdTs().ToBinary().ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getUserId() == null ? "" : getUserId()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getSrvcProviderId().ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getTrailerf()== null ? "" : getTrailerf()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getPwrOfAttorney()== null ? "" : getPwrOfAttorney()) + "##";
				// These two values are trimmed before encryption, so surrounding spaces are
				// dropped, for example " ABC " goes out as "ABC".
				tempStr = tempStr + encryptDecrypt.stringEncryption(getInsuranceComName() == null ? "" : getInsuranceComName().Trim()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getInsurancePolicyNo()== null ? "" : getInsurancePolicyNo().Trim()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getOldAccountNbr().ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getOldFltNbr().ToString()) + "##";
				// MinValue is treated as no date here and written as an empty string. setObject
				// turns that empty item back into MinValue.
				tempStr = tempStr + encryptDecrypt.stringEncryption(getFirstOperationDate() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getFirstOperationDate())) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getLastAuditDate() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastAuditDate())) + "##";
				// AuditFlag goes to stringEncryption as it is, with no null-to-empty guard.
				tempStr = tempStr + encryptDecrypt.stringEncryption(getAuditFlag()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getNaicNbr().ToString()) + "##";
				// Calling ToString on a string returns the same string, so these items carry the
				// raw value or an empty string for null.
				tempStr = tempStr + encryptDecrypt.stringEncryption(CourierAcctNbr == null ? "" : CourierAcctNbr.ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(CourierN == null ? "" : CourierN.ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(CredLangPref == null ? "" : CredLangPref.ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(FlCellNbr == null ? "" : FlCellNbr.ToString()) + "##";
				// Int fields read through their properties are written as decimal text. The
				// default 0 goes out as "0".
				tempStr = tempStr + encryptDecrypt.stringEncryption(FlCvor.ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(FlGratisDbaCustId.ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(IftaAcctNbr == null ? "" : IftaAcctNbr.ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(IftaNoAcctF == null ? "" : IftaNoAcctF.ToString()) + "##";

				// InsExpDt is formatted even at MinValue, unlike the other insurance and
				// power-of-attorney dates, which become empty strings at MinValue.
				tempStr = tempStr + encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(InsExpDt)) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(SrvcLocation == null ? "" : SrvcLocation.ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(CustomHarvestF == null ? "" : CustomHarvestF) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(SalesTaxExemptF == null ? "" : SalesTaxExemptF) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(VehicleCount.ToString()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(AuditPotentialF == null ? "" : AuditPotentialF) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(CMVFleetType == null ? "" : CMVFleetType) + "##";
				// FirstName goes out untrimmed, while the name parts that follow are trimmed.
				tempStr = tempStr + encryptDecrypt.stringEncryption((FirstName == null ? "" : FirstName)) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption((MiddleName == null ? "" : MiddleName.Trim())) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(LastName == null ? "" : LastName.Trim()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption((NameSuffix == null ? "" : NameSuffix.Trim())) + "##";
				// These three dates at positions 66, 68 and 69 are written as empty strings when
				// they equal MinValue.
				tempStr = tempStr + encryptDecrypt.stringEncryption(InsuranceEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(InsuranceEffDt)) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(CashOnlyF == null ? "" : CashOnlyF.Trim()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(PoaEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(PoaEffDt)) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(PoaExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(PoaExpDt)) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(InsuaranceComCode == null ? "" : InsuaranceComCode.Trim()) + "##";

				// MobileIND is trimmed when written, so its default single space goes out as an
				// empty string.
				tempStr = tempStr + encryptDecrypt.stringEncryption(getMobileIND() == null ? "" : getMobileIND().Trim()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(ActualDistanceVerified == null ? "" : ActualDistanceVerified.Trim()) + "##";
				tempStr = tempStr + encryptDecrypt.stringEncryption(getFlRin().ToString()) + "##";
			}
			catch (System.Exception e)
			{
				// The failure is logged at fatal level and the same exception is thrown again, so
				// a caller never receives a partly built string.
				logger.fatal("Exception - FleetHistDto.getString() : " + e.Message, e);
				throw e;
			}

			logger.debug("end - FleetHistDto.getString()");
			return tempStr;
		}
		/// <summary>
		/// Passes the whole string and the expected item count to stringDecryption, then assigns
		/// each returned item by position. Numbers are parsed with Convert, StringUtil or
		/// FromBinary, and strings are assigned as given.
		/// </summary>
		public void setObject(System.String fleetHistString)
		{
			// This must equal the number of items getString appends, which is 74. Items are read
			// by index from 0 to 73.
			int fieldsCount = 74;
			// The array created here is replaced by the one stringDecryption returns.
			string[] items = new string[fieldsCount];
			DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

			logger.debug("start - FleetHistDto.setObject() " + fleetHistString);
			try
			{
				// Every item is read by its index below. If the items were produced in a different
				// order, values would land in the wrong fields or fail to parse.
				items = encryptDecrypt.stringDecryption(fleetHistString, fieldsCount);
				// Convert.ToInt32 throws FormatException on text that is not an integer, such as
				// an empty item. The exception then goes to the catch block below.
				setAccountNumber(System.Convert.ToInt32(items[0]));
				setFleetNumber(System.Convert.ToInt16(items[1]));
				setFltExpYear(System.Convert.ToInt16(items[2]));
				setFltExpMonth(System.Convert.ToInt16(items[3]));
				// Rebuilds the service timestamp from the ToBinary number written at position 4,
				// keeping its DateTimeKind.
				System.DateTime fleetServiseDate = System.DateTime.FromBinary(System.Convert.ToInt64(items[4]));
				setFleetServiseTs(fleetServiseDate);
				setFltExpDay(System.Convert.ToInt16(items[5]));
				// String items are assigned as given. A value that was null when getString wrote
				// it was encoded as an empty string.
				setDba(items[6]);
				setBondHolder(items[7]);
				setNextYearBondF(items[8]);
				setWyIntraStF(items[9]);
				setIftaMileage(items[10]);
				setAllocatedFltF(items[11]);
				setContactPerson(items[12]);
				setPhoneNumber(items[13]);
				setExtension(items[14]);
				setFaxNumber(items[15]);
				setDbaAcronym(items[16]);
				setTinNumber(System.Convert.ToInt32(items[17]));
				setTinType(items[18]);
				setRegistrationName(items[19]);
				setRegAcronym(items[20]);
				setEFillerF(items[21]);
				setEmailAddress(items[22]);
				setComment(items[23]);
				setUsdotNumber(System.Convert.ToInt32(items[24]));
				setFleetType(items[25]);
				setCommodityClass(items[26]);
				setFleetStatus(items[27]);
				setAbrInd(items[28]);
				// An empty item becomes DateTime.MinValue. Any other text is parsed by
				// StringUtil.ConvertToDateTime.
				setFleetEffectiveDate((items[29].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(items[29])));
				setStatusEffectiveDate((items[30].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(items[30])));
				setRenewalRecvD((items[31].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(items[31])));
				setGraceD((items[32].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(items[32])));

				// Reverses the ToBinary encoding used for LastUpdTs at position 33.
				setLastUpdTs(DateTime.FromBinary(System.Convert.ToInt64(items[33])));
				setUserId(items[34]);
				setSrvcProviderId(System.Convert.ToInt32(items[35]));
				setTrailerf(items[36]);
				setPwrOfAttorney(items[37]);
				setInsuranceComName(items[38]);
				setInsurancePolicyNo(items[39]);
				// This is parsed as a 64-bit value to match the long field, while the current
				// account number at position 0 is an int.
				setOldAccountNbr(System.Convert.ToInt64(items[40]));
				setOldFltNbr(System.Convert.ToInt16(items[41]));
				setFirstOperationDate(items[42] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(items[42]));
				setLastAuditDate(items[43] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(items[43]));
				setAuditFlag(items[44]);
				// An empty item becomes 0 here, so a missing NAIC number does not throw.
				setNaicNbr(items[45] == "" ? 0 : System.Convert.ToInt32(items[45]));
				// From this item on, most fields are set through their properties, which write the
				// same backing fields.
				CourierAcctNbr = items[46];
				CourierN = items[47];
				CredLangPref = items[48];
				FlCellNbr = items[49];
				FlCvor = System.Convert.ToInt32(items[50]);
				FlGratisDbaCustId = System.Convert.ToInt32(items[51]);
				IftaAcctNbr = items[52];
				IftaNoAcctF = items[53];

				// This item goes straight to StringUtil.ConvertToDateTime with no empty check
				// here, as do the items at positions 66, 68 and 69.
				InsExpDt = StringUtil.ConvertToDateTime(items[54]);
				OfficeId = items[55];
				SrvcLocation = items[56];
				CustomHarvestF = items[57];
				SalesTaxExemptF = items[58];
				// VehicleCount is parsed with StringUtil.ConvertToInt instead of Convert.ToInt32.
				VehicleCount = StringUtil.ConvertToInt(items[59]);
				AuditPotentialF = items[60];
				CMVFleetType = items[61];
				FirstName = items[62];
				MiddleName = items[63];
				LastName = items[64];
				NameSuffix = items[65];
				InsuranceEffDt = StringUtil.ConvertToDateTime(items[66]);
				CashOnlyF = items[67];
				PoaEffDt = StringUtil.ConvertToDateTime(items[68]);
				PoaExpDt = StringUtil.ConvertToDateTime(items[69]);
				InsuaranceComCode = items[70];

				// The value is stored as decoded. Any trimming happened when getString wrote it.
				setMobileIND(items[71]);
				ActualDistanceVerified = items[72];
				// The last item is at index 73, which is fieldsCount minus one.
				setFlRin(System.Convert.ToInt32(items[73]));

			}
			catch (System.Exception e)
			{
				// Fields assigned before the failing item keep their new values, so after this
				// rethrow the object can be left partly updated.
				logger.fatal("Exception - FleetHistDto.setObject() : " + e.Message, e);
				throw e;
			}

			logger.debug("End - FleetHistDto.setObject()");
		}	
	}
}
