/*
 * Holds one fleet record as a data contract: each value lives in a private field and is reached
 * through a property, and for many values also through a getX/setX method pair that reads and
 * writes the same field. getString packs 77 of the values, in a fixed order, into one
 * "##"-delimited string, passing each value's text through DtoEncryptDecrypt.stringEncryption.
 * setObject does the reverse: it asks stringDecryption for 77 parts and assigns them by position.
 * The two methods must therefore list the values in the same order. Unset dates travel as empty
 * text and come back as DateTime.MinValue, and null strings travel as empty text. The nested
 * fleetDBColumns class holds column-name string constants.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
	// 
	// DTO file generated using dbCodeMaker.
	// file Name:FleetDto.cs
	// 
	// cmvFleetType was added manually 
	// PMR #63487 - IRP FLEET & IFTAFLEET DB ENTRY/TRANSLATION DIFFERENCES
	[DataContract][Serializable]
	public class FleetDto : IrpDto
	{
	
		//***************************************
		// Private variables are declared here
		//***************************************
		
		private int accountNbr;
		/// <summary>
		/// Six fields are data members that getString does not pack: accountName,
		/// changeVehUsdotTin, changeVehInsComp, flFleetRin, workstationId and invoiceAmtDue.
		/// setObject never assigns them either, so after setObject they keep whatever value the
		/// object already held.
		/// </summary>
		private string accountName;
		private short fleetNbr;
		private DateTime firstOperationDate;
		private DateTime lastAuditDate;
		/// <summary>
		/// auditFlag and the flags below that start as " " default to a single space rather than
		/// null. phNbr, extension, faxNbr, dbaAcronym, regAcronym, e_FillerF, insuaranceComCode,
		/// customerType and withinCityF start as empty strings. Every other string field starts
		/// null.
		/// </summary>
		private string auditFlag = " ";
		private short fltExpYear;
		private short fltExpMonth;
		private short fltExpDay;
		private DateTime fltEffDate;
		private string fltType;
		private string commodityClass;
		private string dba;
		private string fltStatus;
		private string phNbr = "";
		private DateTime fltStEffDate;
		private string bondHolder;
		/// <summary>
		/// nextYearBondF, wyIntraStF, mobileIND, allocatedFltF, trailerFlag and powerOfAttorney are
		/// trimmed by getString. An untouched flag is therefore packed as empty text, and setObject
		/// restores it as "" rather than " ".
		/// </summary>
		private string nextYearBondF = " ";
		private string wyIntraStF = " ";
		private string mobileIND = " ";
		private string iftaMileage;
		private string allocatedFltF = " ";
		private string contactPerson;
		private string extension = "";
		private string faxNbr = "";
		private string dbaAcronym = "";
		/// <summary>
		/// The int, short, long and decimal fields default to 0. getString packs the numeric ones
		/// with ToString, so an unset number travels as the text "0" and parses back to 0.
		/// </summary>
		private int usdotNbr;
		private int tinNbr;
		private string tinType;
		private string registrationName;
		private string regAcronym = "";
		private DateTime renewalRecvDate;
		private string e_FillerF = "";
		private DateTime noQuartPaymentDt;
		private string emailId;
		private string abrInd;
		private string comment;
		private string userId;
		/// <summary>
		/// lastUpdTs is the only date packed as the Int64 from DateTime.ToBinary, which keeps the
		/// full tick count and the DateTimeKind. Every other date is packed as text.
		/// </summary>
		private DateTime lastUpdTs;
		private string changeVehUsdotTin;
		private int srvcProviderId;
		private string trailerFlag = " ";
		private string powerOfAttorney = " ";
		private string insuranceComName;
		private string insurancePolicyNo;
		private DateTime insuranceEffDt; 
		/// <summary>
		/// oldAccountNbr is a long while accountNbr is an int. setObject parses them with
		/// Convert.ToInt64 and Convert.ToInt32, so only the old number can hold a value above
		/// 2,147,483,647.
		/// </summary>
		private long oldAccountNbr;
		private short oldFltNbr;
		private int naicNbr;
		private string changeVehInsComp;
		private string courierAcctNbr;
		private string courierN;
		private string flCellNbr;
		private int flCvor;
		private int flFleetRin;
		private int flGratisDbaCustId;
		private string iftaAcctNbr;
		private string iftaNoAcctF;
		private DateTime insExpDt;
		private string officeId;
		private string srvcLocation;
		private string credLangPref;
		private string ucrInd;
		private string name2;
		private string customHarvestF;
		private string salesTaxExemptF;
		private int vehicleCount;
		private string auditPotentialF;
		private string cmvFleetType;
		private string insuaranceComCode = "";
		private string firstName;
		private string middleName;
		private string lastName;
		private string nameSuffix;
		/// <summary>
		/// customerType is a public field that also has a property without DataMember. The data
		/// contract leaves it out, yet getString and setObject read and write the field directly at
		/// position 72.
		/// </summary>
		public string customerType = ""; 
		private string cashOnlyF;
		private string workstationId;
		private DateTime poaEffDt;
		private DateTime poaExpDt;
		private decimal invoiceAmtDue;
		private string ActualDistanceV;
		private int flRin;
		private string withinCityF = "";

		//***************************************
		// Default Constructor -- File FleetDto.cs  
		//***************************************
		public FleetDto()
		{
			//default constructor
		}

		////***************************************
		//// Getters and Setters -- File FleetDto.cs  
		////***************************************
		[DataMember]
		public int AccountNbr
		{
			get { return accountNbr; }
			set { accountNbr = value; }
		}
		/// <summary>
		/// The Java-style getAccountNbr/setAccountNbr pair and the AccountNbr property reach the
		/// same field, so a value set through one is seen by the other. The same holds for every
		/// pair below. getString and setObject mostly use the method pair where one exists and the
		/// property or field otherwise.
		/// </summary>
		public int getAccountNbr() 
		{ 
			return this.accountNbr; 
		}
		public void setAccountNbr(int value) 
		{ 
			this.accountNbr = value;
		}
		[DataMember]
		public string AccountName
		{
			get { return accountName; }
            set { accountName = value; }
		}
		public string getAccountName() 
		{ 
			return this.accountName; 
		} 
		public void setAccountName(string value) 
		{ 
			this.accountName = value;
		}
		
		[DataMember]
		public short FleetNbr
		{
			get { return fleetNbr; }
            set { fleetNbr = value; }
		}
		/// <summary>
		/// The fleet number is a short, so it tops out at 32,767. setObject parses it with
		/// Convert.ToInt16, which throws OverflowException for larger text such as "40000".
		/// </summary>
		public  void setFleetNbr(short s) 
		{ 
			fleetNbr = s; 
		}
		public  short getFleetNbr() 
		{ 
			return fleetNbr; 
		} 

		[DataMember]
		public DateTime FirstOperationDate
		{
			get { return firstOperationDate; }
            set { firstOperationDate = value; }
		}
		public  void setFirstOperationDate(DateTime d) 
		{ 
			firstOperationDate = d; 
		}
		public  DateTime getFirstOperationDate() 
		{ 
			return firstOperationDate; 
		} 
		[DataMember]
		public DateTime LastAuditDate
		{
			get { return lastAuditDate; }
            set { lastAuditDate = value; }
		}
		public  void setLastAuditDate(DateTime d) 
		{ 
			lastAuditDate = d; 
		}
		public  DateTime getLastAuditDate() 
		{ 
			return lastAuditDate; 
		} 
		
		[DataMember]
		public string AuditFlag
		{
			get { return auditFlag; }
            set { auditFlag = value; }
		}
		public  void setAuditFlag(string auditF) 
		{ 
			auditFlag = auditF; 
		}
		public  string getAuditFlag() 
		{ 
			return auditFlag; 
		} 
		
		/// <summary>
		/// The fleet expiry is held as three separate shorts: year, month and day. Each is packed
		/// at its own position (2, 3 and 4) and parsed back on its own with Convert.ToInt16.
		/// </summary>
		[DataMember]
		public short FltExpYear
		{
			get { return fltExpYear; }
            set { fltExpYear = value; }
		}
		public  void setFltExpYear(short FltExpYear) 
		{ 
			fltExpYear = FltExpYear; 
		}
		public  short getFltExpYear() 
		{ 
			return fltExpYear; 
		} 
		[DataMember]
		public short FltExpMonth
		{
			get { return fltExpMonth; }
            set { fltExpMonth = value; }
		}
		public  void setFltExpMonth(short FltExpMonth) 
		{ 
			fltExpMonth = FltExpMonth; 
		}
		public  short getFltExpMonth() 
		{ 
			return fltExpMonth; 
		} 
		[DataMember]
		public short FltExpDay
		{
			get { return fltExpDay; }
            set { fltExpDay = value; }
		}
		public  void setFltExpDay(short FltExpDay) 
		{ 
			fltExpDay = FltExpDay; 
		}
		public  short getFltExpDay() 
		{ 
			return fltExpDay; 
		} 
		
		/// <summary>
		/// For this and the other DateTime values, DateTime.MinValue, the default of an unset
		/// DateTime field, stands for no date. getString packs it as empty text and setObject turns
		/// empty text back into MinValue.
		/// </summary>
		[DataMember]
		public DateTime FltEffDate
		{
			get { return fltEffDate; }
            set { fltEffDate = value; }
		}
		public  void setFltEffDate(DateTime FltEffDate) 
		{ 
			fltEffDate = FltEffDate; 
		}
		public  DateTime getFltEffDate() 
		{ 
			return fltEffDate; 
		} 
		
		[DataMember]
		public string FltType
		{
			get { return fltType; }
            set { fltType = value; }
		}
		public  void setFltType(string FleetType) 
		{ 
			fltType = FleetType; 
		}
		public  string getFltType() 
		{ 
			return fltType; 
		} 
		
		[DataMember]
		public string CommodityClass
		{
			get { return commodityClass; }
            set { commodityClass = value; }
		}
		public  void setCommodityClass(string CommodityClass) 
		{ 
			commodityClass = CommodityClass; 
		}
		public  string getCommodityClass() 
		{ 
			return commodityClass; 
		} 
		
		[DataMember]
		public string DBA
		{
			get { return dba; }
            set { dba = value; }
		}
		public  void setDba(string Dba) 
		{ 
			dba = Dba; 
		}
		public  string getDba() 
		{ 
			return dba; 
		} 
		
		[DataMember]
		public string FltStatus
		{
			get { return fltStatus; }
            set { fltStatus = value; }
		}
		public  void setFltStatus(string FleetStatus) 
		{ 
			fltStatus = FleetStatus; 
		}
		public  string getFltStatus() 
		{ 
			return fltStatus; 
		} 
		
		/// <summary>
		/// Several properties expose a field under a different name: PhoneNumber (phNbr),
		/// ContactName (contactPerson), ExtensionNumber, FaxNo, RegistrantName, EMailID and
		/// IftaMileageChk. The data contract member takes the property name, while getString and
		/// setObject use the method pairs named after the fields.
		/// </summary>
		[DataMember]
		public string PhoneNumber
		{
			get { return phNbr; }
            set { phNbr = value; }
		}
		public  void setPhNbr(string PhoneNumber) 
		{ 
			phNbr = PhoneNumber; 
		}
		public  string getPhNbr() 
		{ 
			return phNbr; 
		} 
		
		[DataMember]
		public DateTime FltStatusEffDate
		{
			get { return fltStEffDate; }
            set { fltStEffDate = value; }
		}
		public  void setFltStEffDate(DateTime FltStEffDate) 
		{ 
			fltStEffDate = FltStEffDate; 
		}
		public  DateTime getFltStEffDate() 
		{ 
			return fltStEffDate; 
		} 
		
		[DataMember]
		public string BondHolder
		{
			get { return bondHolder; }
            set { bondHolder = value; }
		}
		public  void setBondHolder(string BondHolder) 
		{ 
			bondHolder = BondHolder; 
		}
		public  string getBondHolder() 
		{ 
			return bondHolder; 
		} 
		
		[DataMember]
		public string NextYearBondF
		{
			get { return nextYearBondF; }
            set { nextYearBondF = value; }
		}
		public  void setNextYearBondF(string NextYearBondF) 
		{ 
			nextYearBondF = NextYearBondF; 
		}
		public  string getNextYearBondF() 
		{ 
			return nextYearBondF; 
		} 
		
		[DataMember]
		public string WyIntraStF
		{
			get { return wyIntraStF; }
            set { wyIntraStF = value; }
		}
		public  void setWyIntraStF(string WyIntraStF) 
		{ 
			wyIntraStF = WyIntraStF; 
		}
		public  string getWyIntraStF() 
		{ 
			return wyIntraStF; 
		} 

		[DataMember]
		public string MobileIND
		{
			get { return mobileIND; }
            set { mobileIND = value; }
		}
		public  void setMobileIND(string MobileIND) 
		{ 
			mobileIND = MobileIND; 
		}
		public  string getMobileIND() 
		{ 
			return mobileIND; 
		} 
		
		[DataMember]
		public string IftaMileageChk
		{
			get { return iftaMileage; }
            set { iftaMileage = value; }
		}
		public  void setIftaMileage(string IftaMileage) 
		{ 
			iftaMileage = IftaMileage; 
		}
		public  string getIftaMileage() 
		{ 
			return iftaMileage; 
		} 
		
		[DataMember]
		public string AllocatedFltF
		{
			get { return allocatedFltF; }
            set { allocatedFltF = value; }
		}
		public  void setAllocatedFltF(string AllocatedFltF) 
		{ 
			allocatedFltF = AllocatedFltF; 
		}
		public  string getAllocatedFltF() 
		{ 
			return allocatedFltF; 
		} 
		
		[DataMember]
		public string ContactName
		{
			get { return contactPerson; }
            set { contactPerson = value; }
		}
		public  void setContactPerson(string ContactPerson) 
		{ 
			contactPerson = ContactPerson; 
		}
		public  string getContactPerson() 
		{ 
			return contactPerson; 
		} 
		
		[DataMember]
		public string ExtensionNumber
		{
			get { return extension; }
            set { extension = value; }
		}
		public  void setExtension(string Extension) 
		{ 
			extension = Extension; 
		}
		public  string getExtension() 
		{ 
			return extension; 
		} 
		
		[DataMember]
		public string FaxNo
		{
			get { return faxNbr; }
            set { faxNbr = value; }
		}
		public  void setFaxNbr(string FaxNumber) 
		{ 
			faxNbr = FaxNumber; 
		}
		public  string getFaxNbr() 
		{ 
			return faxNbr; 
		} 
		
		[DataMember]
		public string DbaAcronym
		{
			get { return dbaAcronym; }
            set { dbaAcronym = value; }
		}
		public  void setDbaAcronym(string DbaAcronym) 
		{ 
			dbaAcronym = DbaAcronym; 
		}
		public  string getDbaAcronym() 
		{ 
			return dbaAcronym; 
		} 
		
		[DataMember]
		public int UsdotNbr
		{
			get { return usdotNbr; }
            set { usdotNbr = value; }
		}
		public  void setUsdotNbr(int UsdotNumber) 
		{ 
			usdotNbr = UsdotNumber; 
		}
		public  int getUsdotNbr() 
		{ 
			return usdotNbr; 
		} 
		
		[DataMember]
		public int TinNbr
		{
			get { return tinNbr; }
            set { tinNbr = value; }
		}
		public  void setTinNbr(int TinNumber) 
		{ 
			tinNbr = TinNumber; 
		}
		public  int getTinNbr() 
		{ 
			return tinNbr; 
		} 
		
		[DataMember]
		public string TinType
		{
			get { return tinType; }
            set { tinType = value; }
		}
		public  void setTinType(string TinType) 
		{ 
			tinType = TinType; 
		}
		public  string getTinType() 
		{ 
			return tinType; 
		} 
		
		[DataMember]
		public string RegistrantName
		{
			get { return registrationName; }
            set { registrationName = value; }
		}
		public  void setRegistrationName(string RegistrationName) 
		{ 
			registrationName = RegistrationName; 
		}
		public  string getRegistrationName() 
		{ 
			return registrationName; 
		}
        /// <summary>
        /// RegistrationName is a second property over registrationName and carries no DataMember.
        /// It reads and writes exactly what RegistrantName does but does not form a separate
        /// contract member.
        /// </summary>
        public string RegistrationName
        {
            get { return registrationName; }
            set { registrationName = value; }
        }

        [DataMember]
		public string RegAcronym
		{
			get { return regAcronym; }
            set { regAcronym = value; }
		}
		public  void setRegAcronym(string RegAcronym) 
		{ 
			regAcronym = RegAcronym; 
		}
		public  string getRegAcronym() 
		{ 
			return regAcronym; 
		} 
		
		[DataMember]
		public DateTime RenewalRecvDate
		{
			get { return renewalRecvDate; }
            set { renewalRecvDate = value; }
		}
		public  void setRenewalRecvDate(DateTime RenewalRecvD) 
		{ 
			renewalRecvDate = RenewalRecvD; 
		}
		public  DateTime getRenewalRecvDate() 
		{ 
			return renewalRecvDate; 
		} 
		
		[DataMember]
		public string EFillerF
		{
			get { return e_FillerF; }
            set { e_FillerF = value; }
		}
		public  void setEFillerF(string value) 
		{ 
			e_FillerF = value; 
		}
		public  string getEFillerF() 
		{ 
			return e_FillerF; 
		} 
		
		[DataMember]
		public DateTime NoQuartPaymentDt
		{
			get { return noQuartPaymentDt; }
            set { noQuartPaymentDt = value; }
		}
		public  void setNoQuartPaymentDt(DateTime GraceD) 
		{ 
			noQuartPaymentDt = GraceD; 
		}
		public  DateTime getNoQuartPaymentDt() 
		{ 
			return noQuartPaymentDt; 
		} 
		
		[DataMember]
		public string EMailID
		{
			get { return emailId; }
            set { emailId = value; }
		}
		public  void setEmailId(string EmailAddress) 
		{ 
			emailId = EmailAddress; 
		}
		public  string getEmailId() 
		{ 
			return emailId; 
		} 
		
		[DataMember]
		public string AbrInd
		{
			get { return abrInd; }
            set { abrInd = value; }
		}
		public  void setAbrInd(string AbrInd) 
		{ 
			abrInd = AbrInd; 
		}
		public  string getAbrInd() 
		{ 
			return abrInd; 
		} 
	
		[DataMember]
		public string Comment
		{
			get { return comment; }
            set { comment = value; }
		}
		public  void setComment(string Comment) 
		{ 
			comment = Comment; 
		}
		public  string getComment() 
		{ 
			return comment; 
		} 
		
		[DataMember]
		public string UserId
		{
			get { return userId; }
            set { userId = value; }
		}
		public  void setUserId(string UserId) 
		{ 
			userId = UserId; 
		}
		public  string getUserId() 
		{ 
			return userId; 
		} 
		
		/// <summary>
		/// The getter for this value is spelled getLastUpTs, and getString calls it by that
		/// spelling, so renaming it means changing getString too.
		/// </summary>
		[DataMember]
		public DateTime LastUpdTs
		{
			get { return lastUpdTs; }
            set { lastUpdTs = value; }
		}
		public  void setLastUpdTs(DateTime LastUpdTs) 
		{ 
			lastUpdTs = LastUpdTs; 
		}
		public  DateTime getLastUpTs() 
		{ 
			return lastUpdTs; 
		} 
		
		[DataMember]
		public string ChangeVehUsdotTin
		{
			get { return changeVehUsdotTin; }
            set { changeVehUsdotTin = value; }
		}
		public  string getChangeVehUsdotTin() 
		{ 
			return changeVehUsdotTin; 
		} 
		
		public  void setChangeVehUsdotTin(string changeVehUsdotTin) 
		{ 
			this.changeVehUsdotTin = changeVehUsdotTin; 
		} 

		[DataMember]
		public int SrvcProviderId
		{
			get { return srvcProviderId; }
            set { srvcProviderId = value; }
		}
		public  int getSrvcProviderId() 
		{ 
			return srvcProviderId; 
		} 
		
		public  void setSrvcProviderId(int srvcProviderId) 
		{ 
			this.srvcProviderId = srvcProviderId; 
		} 
		
		[DataMember]
		public string TrailerFlag
		{
			get { return trailerFlag; }
            set { trailerFlag = value; }
		}
		public  string getTrailerFlag() 
		{ 
			return trailerFlag; 
		} 
		
		public  void setTrailerFlag(string trailerFlag) 
		{ 
			this.trailerFlag = trailerFlag; 
		} 
		
		[DataMember]
		public string PowerOfAttorney
		{
			get { return powerOfAttorney; }
            set { powerOfAttorney = value; }
		}
		public  string getPowerOfAttorney() 
		{ 
			return powerOfAttorney; 
		} 
		
		public  void setPowerOfAttorney(string powerOfAttorney) 
		{ 
			this.powerOfAttorney = powerOfAttorney; 
		} 
		
		[DataMember]
		public string InsuranceComName
		{
			get { return insuranceComName; }
            set { insuranceComName = value; }
		}
		public  string getInsuranceComName() 
		{ 
			return insuranceComName; 
		} 
		
		public  void setInsuranceComName(string insuComName) 
		{ 
			insuranceComName = insuComName; 
		} 
		
		[DataMember]
		public string InsurancePolicyNo
		{
			get { return insurancePolicyNo; }
            set { insurancePolicyNo = value; }
		}
		public  string getInsurancePolicyNo() 
		{ 
			return insurancePolicyNo; 
		} 
		public  void setInsurancePolicyNo(string insuPolicyNo) 
		{ 
			insurancePolicyNo = insuPolicyNo; 
		} 
		
		/// <summary>
		/// InsuranceEffDt has a property but no method pair. getString formats it with
		/// StringUtil.DateTimeToString, and setObject reads it back with
		/// StringUtil.ConvertToDateTime; PoaEffDt and PoaExpDt are handled the same way.
		/// </summary>
		[DataMember]
		public DateTime InsuranceEffDt
		{
			get { return insuranceEffDt; }
            set { insuranceEffDt = value; }
		}
		[DataMember]
		public long OldAccountNbr
		{
			get { return oldAccountNbr; }
            set { oldAccountNbr = value; }
		}
		public  long getOldAccountNbr() 
		{ 
			return oldAccountNbr; 
		} 
		
		public  void setOldAccountNbr(long oldAccountNbr) 
		{ 
			this.oldAccountNbr = oldAccountNbr; 
		} 
		
		[DataMember]
		public short OldFltNbr
		{
			get { return oldFltNbr; }
            set { oldFltNbr = value; }
		}
		public  short getOldFltNbr() 
		{ 
			return oldFltNbr; 
		} 
		
		public  void setOldFltNbr(short oldFltNbr) 
		{ 
			this.oldFltNbr = oldFltNbr; 
		} 
		
		[DataMember]
		public int NaicNbr
		{
			get { return naicNbr; }
            set { naicNbr = value; }
		}
		public  int getNaicNbr() 
		{ 
			return naicNbr; 
		} 
		
		public  void setNaicNbr(int naicNbr) 
		{ 
			this.naicNbr = naicNbr; 
		} 
		
		[DataMember]
		public string ChangeVehInsComp
		{
			get { return changeVehInsComp; }
            set { changeVehInsComp = value; }
		}
		public  string getChangeVehInsComp() 
		{ 
			return changeVehInsComp; 
		} 	
		
		public  void setChangeVehInsComp(string changeVehInsComp) 
		{ 
			this.changeVehInsComp = changeVehInsComp; 
		}  
		
		/// <summary>
		/// From here on, most values have only a property. getString and setObject reach them
		/// through that property, or in a few places through the backing field itself.
		/// </summary>
		[DataMember]
		public string CourierAcctNbr
		{
			get { return courierAcctNbr; }
            set { courierAcctNbr = value; }
		}

		[DataMember]
		public string CourierN
		{
			get { return courierN; }
            set { courierN = value; }
		}

		[DataMember]
		public string FlCellNbr
		{
			get { return flCellNbr; }
            set { flCellNbr = value; }
		}

		[DataMember]
		public int FlCvor
		{
			get { return flCvor; }
            set { flCvor = value; }
		}

		[DataMember]
		public int FlFleetRin
		{
			get { return flFleetRin; }
            set { flFleetRin = value; }
		}

		[DataMember]
		public int FlGratisDbaCustId
		{
			get { return flGratisDbaCustId; }
            set { flGratisDbaCustId = value; }
		}

		[DataMember]
		public string IftaAcctNbr
		{
			get { return iftaAcctNbr; }
            set { iftaAcctNbr = value; }
		}

		[DataMember]
		public string IftaNoAcctF
		{
			get { return iftaNoAcctF; }
            set { iftaNoAcctF = value; }
		}

		[DataMember]
		public DateTime InsExpDt
		{
			get { return insExpDt; }
            set { insExpDt = value; }
		}

		[DataMember]
		public string OfficeId
		{
			get { return officeId; }
            set { officeId = value; }
		}

		[DataMember]
		public string SrvcLocation
		{
			get { return srvcLocation; }
            set { srvcLocation = value; }
		}

		[DataMember]
		public string CredLangPref
		{
			get { return credLangPref; }
            set { credLangPref = value; }
		}

		[DataMember]
		public string UCRInd
		{
			get { return ucrInd; }
            set { ucrInd = value; }
		}

		[DataMember]
		public string Name2
		{
			get { return name2; }
            set { name2 = value; }
		}

		[DataMember]
		public string CustomHarvestF
		{
			get { return customHarvestF; }
            set { customHarvestF = value; }
		}

		[DataMember]
		public string SalesTaxExemptF
		{
			get { return salesTaxExemptF; }
            set { salesTaxExemptF = value; }
		}

		/// <summary>
		/// VehicleCount is read back through StringUtil.ConvertToInt rather than Convert.ToInt32.
		/// </summary>
		[DataMember]
		public int VehicleCount
		{
			get { return vehicleCount; }
            set { vehicleCount = value; }
		}

		[DataMember]
		public string AuditPotentialF
		{
			get { return auditPotentialF; }
            set { auditPotentialF = value; }
		}

		[DataMember]
		public string CMVFleetType
		{
			get { return cmvFleetType; }
            set { cmvFleetType = value; }
		}

		[DataMember]
		public string FirstName
		{
			get { return firstName; }
            set { firstName = value; }
		}

		[DataMember]
		public string MiddleName
		{
			get { return middleName; }
            set { middleName = value; }
		}

		[DataMember]
		public string LastName
		{
			get { return lastName; }
            set { lastName = value; }
		}

		[DataMember]
		public string NameSuffix
		{
			get { return nameSuffix; }
            set { nameSuffix = value; }
		}

		[DataMember]
		public string CashOnlyF
		{
			get { return cashOnlyF; }
            set { cashOnlyF = value; }
		}

		[DataMember]
		public string WorkstationId
		{
			get { return workstationId; }
            set { workstationId = value; }
		}

		[DataMember]
		public DateTime PoaEffDt
		{
			get { return poaEffDt; }
            set { poaEffDt = value; }
		}

		[DataMember]
		public DateTime PoaExpDt
		{
			get { return poaExpDt; }
            set { poaExpDt = value; }
		}

		[DataMember]
		public decimal InvoiceAmtDue
		{
			get { return invoiceAmtDue; }
            set { invoiceAmtDue = value; }
		}

		/// <summary>
		/// InsuaranceComCode has no DataMember, so it is not part of the data contract. It still
		/// travels at position 71 of getString and setObject.
		/// </summary>
		public string InsuaranceComCode
		{
			get { return insuaranceComCode; }
            set { insuaranceComCode = value; }
		}

		[DataMember]
		public string ActualDistanceVerified
		{
			get { return ActualDistanceV; }
            set { ActualDistanceV = value; }
		}

		public string CustomerType
		{
			get { return customerType; }
			set { customerType = value; }
		}

		/// <summary>
		/// FlRin has both a property and a method pair. setObject passes position 75 straight to
		/// Convert.ToInt32, so that position must hold number text.
		/// </summary>
		[DataMember]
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
		/// IftaWithinCityF is packed last, at position 76, and read back as temp[76].
		/// </summary>
		[DataMember]
		public string IftaWithinCityF
		{
			get { return withinCityF; }
            set { withinCityF = value; }
		}

		public void setWithinCityF(string WithinCityF) 
		{ 
			withinCityF = WithinCityF; 
		}
		public  string getWithinCityF() 
		{ 
			return withinCityF; 
		} 
		//***********************************************************
		// Public Method : getString() -- File FleetDto.cs   
		//***********************************************************
		 // String For Local Booking
		public string getString()
		{
			// The result is built by concatenation, one segment per value: the encrypted text of
			// the value followed by "##". A separator is written after the last value too, so 77
			// values produce 77 separators.
			string DtoAsStr = "";
			// Each call creates its own DtoEncryptDecrypt. setObject creates another one and
			// relies on stringDecryption undoing what stringEncryption produced here.
			DtoEncryptDecrypt DtoCrypt = new DtoEncryptDecrypt();
			// logger is the static AppLogger declared near the end of the class. Static
			// initialisation finishes before any instance method runs, so it is ready here.
			logger.debug("start - FleetDto.getString()");
			
		try
		{
		
                // Position 0 is the account number as decimal text: AccountNbr 1234 becomes
                // stringEncryption("1234") + "##". Each following line's place is the index
                // setObject reads. Inserting, removing or reordering a line here needs the same
                // change in setObject and in its totFields count.
                DtoAsStr =  DtoCrypt.stringEncryption( getAccountNbr().ToString()) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getFleetNbr() .ToString() ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getFltExpYear() .ToString() ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getFltExpMonth().ToString()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getFltExpDay() .ToString()  ) + "##";
		        // Null strings are packed as empty text, and most strings are trimmed first, so "
		        // ABC " travels as "ABC". After the round trip a null, an empty string and an
		        // all-space string look the same.
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getDba() == null ? "": getDba().Trim()  ) + "##";
		        // PhNbr is packed untrimmed; like its neighbours, a null is packed as empty
		        // text.
		        DtoAsStr = DtoAsStr + DtoCrypt.stringEncryption( getPhNbr() == null ? "" : getPhNbr().ToString() ) + "##";
		        // BondHolder goes through ToString rather than Trim, so any surrounding spaces are
		        // packed as they are.
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getBondHolder() == null ? "":getBondHolder().ToString()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getNextYearBondF() == null ? "" : getNextYearBondF().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getWyIntraStF() == null ? "" : getWyIntraStF().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getIftaMileage() == null ? "" : getIftaMileage().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getAllocatedFltF() == null ? "" : getAllocatedFltF().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getContactPerson() == null ? "" : getContactPerson().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getExtension() == null ? "" : getExtension().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getFaxNbr() == null ? "" : getFaxNbr().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getDbaAcronym() == null ? "" : getDbaAcronym().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getTinNbr().ToString()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getTinType() == null ? "" : getTinType().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getRegistrationName() == null ? "" : getRegistrationName().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getRegAcronym() == null ? "" : getRegAcronym().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getEFillerF() == null ? "" : getEFillerF().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getEmailId() == null ? "" : getEmailId().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getComment() == null ? "" : getComment().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getUsdotNbr().ToString()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getFltType() == null ? "" : getFltType().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getCommodityClass() == null ? "" : getCommodityClass().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getFltStatus() == null ? "" : getFltStatus().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getAbrInd() == null ? "" : getAbrInd().Trim()  ) + "##";
		        // Positions 28 to 31, 41 and 42 use Convert.ToString, which formats with the
		        // current culture's default pattern and drops fractions of a second. setObject
		        // parses with Convert.ToDateTime in the current culture, so both ends need
		        // matching culture settings.
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getFltEffDate() == DateTime.MinValue  ? "": Convert.ToString( getFltEffDate()) ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getFltStEffDate()  == DateTime.MinValue  ? "": Convert.ToString( getFltStEffDate()) ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getRenewalRecvDate()  == DateTime.MinValue  ? "": Convert.ToString( getRenewalRecvDate() )) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getNoQuartPaymentDt() == DateTime.MinValue  ? "": Convert.ToString(getNoQuartPaymentDt()) ) + "##";
		        // LastUpdTs is packed without a MinValue check. An unset value has 0 ticks and
		        // Kind Unspecified, so ToBinary gives 0, it packs as "0", and FromBinary(0) yields
		        // MinValue again.
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getLastUpTs().ToBinary().ToString() ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getUserId() == null ? "" : getUserId().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getSrvcProviderId().ToString()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getTrailerFlag() == null ? "" : getTrailerFlag().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getPowerOfAttorney() == null ? "" : getPowerOfAttorney().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getInsuranceComName() == null ? "" : getInsuranceComName().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getInsurancePolicyNo() == null ? "" : getInsurancePolicyNo().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getOldAccountNbr().ToString()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getOldFltNbr().ToString()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getFirstOperationDate() == DateTime.MinValue  ? "": Convert.ToString(getFirstOperationDate()) ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getLastAuditDate() == DateTime.MinValue  ? "": Convert.ToString(getLastAuditDate() ) ) + "##";
		        // AuditFlag is passed to stringEncryption as is, with no Trim. Its default single
		        // space is therefore packed intact, unlike the trimmed flags.
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getAuditFlag()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getNaicNbr().ToString()  ) + "##";
		        // Positions 45 to 57 read properties or fields directly. The strings among them
		        // are packed untrimmed; from position 58 on, strings are trimmed again.
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( FlCvor.ToString()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( FlCellNbr == null ? "" : FlCellNbr  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( courierAcctNbr == null ? "" : courierAcctNbr  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( CourierN == null ? "" : CourierN  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( FlGratisDbaCustId.ToString()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( SrvcLocation == null ? "" : SrvcLocation  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( IftaAcctNbr == null ? "" : iftaAcctNbr  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( IftaNoAcctF == null ? "" : IftaNoAcctF  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( OfficeId == null ? "" : OfficeId  ) + "##";
		        // InsExpDt is packed with its own ToString even when it is MinValue, so an unset
		        // expiry travels as MinValue's text instead of empty text. setObject then parses
		        // that text back with Convert.ToDateTime.
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( InsExpDt.ToString()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( CredLangPref == null ? "" : CredLangPref  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( UCRInd == null ? "" : UCRInd  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( Name2 == null ? "" : Name2  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( CustomHarvestF == null ? "" : CustomHarvestF.Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( SalesTaxExemptF == null ? "" : SalesTaxExemptF.Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( VehicleCount.ToString()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( AuditPotentialF == null ? "" : AuditPotentialF.Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( CMVFleetType == null ? "" : CMVFleetType.Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( FirstName == null ? "" : FirstName.Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( MiddleName == null ? "" : MiddleName.Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( LastName == null ? "" : LastName.Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( NameSuffix == null ? "" : NameSuffix.Trim()  ) + "##";
		        // Positions 67, 69 and 70 use StringUtil.DateTimeToString instead of
		        // Convert.ToString. They pair with StringUtil.ConvertToDateTime in setObject.
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( InsuranceEffDt == DateTime.MinValue  ? "": StringUtil.DateTimeToString(InsuranceEffDt)) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( CashOnlyF == null ? "" : CashOnlyF.Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( PoaEffDt == DateTime.MinValue  ? "": StringUtil.DateTimeToString(PoaEffDt)) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( PoaExpDt == DateTime.MinValue  ? "": StringUtil.DateTimeToString(PoaExpDt)) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( InsuaranceComCode == null ? "" : InsuaranceComCode.Trim()  ) + "##";
		        // customerType is read from the public field rather than through a property.
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( customerType == null ? "" : customerType.Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getMobileIND() == null ? "" : getMobileIND().Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( ActualDistanceVerified == null ? "" : ActualDistanceVerified.Trim()  ) + "##";
		        DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getFlRin().ToString()  ) + "##";
				DtoAsStr = DtoAsStr +DtoCrypt.stringEncryption( getWithinCityF() == null ? "" : getWithinCityF().Trim()  ) + "##";
			}
			catch (Exception e)
			{
				// Any failure is logged as fatal together with the exception, and the same
				// exception object is thrown again, so the caller never receives a partial string.
				logger.fatal("Exception - FleetDto.getString() : " + e.Message,e);
				throw e;
			}
			logger.debug("end - FleetDto.getString()");
			return DtoAsStr; 
			} // end-of-getString

		//********************************************************************
		// Public Method : setObject(String addString) -- File FleetDto.cs   
		//********************************************************************
		// setObject for encrypted String Local Booking
		public void setObject(string addString)
		{
			// totFields must equal the number of segments getString writes, which is 77.
			// stringDecryption receives it and returns the decrypted values as a string array,
			// indexed in getString's order.
			int totFields = 77;
			// This array is replaced by the one stringDecryption returns, so its own length plays
			// no further part.
			string[] temp = new string[totFields];
			DtoEncryptDecrypt DtoCrypt = new DtoEncryptDecrypt();
			logger.debug("start - FleetDto.setObject()");
			
		try 
		{
		
            temp = DtoCrypt.stringDecryption(addString, totFields); 
		            // Positions 0 to 4, 16, 32, 34, 39, 40 and 75 go straight into
		            // Convert.ToInt16, ToInt32 or ToInt64, so empty or non-numeric text there
		            // throws. Because the setters run in order, a throw at position k leaves
		            // positions 0 to k-1 already written to this object.
		            setAccountNbr(Convert.ToInt32(temp[0]));
		            setFleetNbr(Convert.ToInt16(temp[1]));
		            setFltExpYear(Convert.ToInt16(temp[2]));
		            setFltExpMonth(Convert.ToInt16(temp[3])); 
		            setFltExpDay(Convert.ToInt16(temp[4]));
		            // DBA is the only string whose empty text becomes null again, so a null DBA
		            // survives the round trip.
		            setDba(temp[5] == "" ? null : temp[5]); 
		            // Every other string keeps empty text as "", so a value that was null before
		            // getString returns as an empty string.
		            setPhNbr(temp[6]);
		            setBondHolder(temp[7]);
		            setNextYearBondF(temp[8]); 
		            setWyIntraStF(temp[9]);
		            setIftaMileage(temp[10]); 
		            setAllocatedFltF(temp[11]); 
		            setContactPerson(temp[12]);
		            setExtension(temp[13]);
		            setFaxNbr(temp[14]);
		            setDbaAcronym(temp[15]);
		            setTinNbr(Convert.ToInt32(temp[16])); 
					setTinType(temp[17]); 
		            setRegistrationName(temp[18]);
		            setRegAcronym(temp[19]); 
		            setEFillerF(temp[20]);
		            setEmailId(temp[21]);
		            setComment(temp[22]);
		            // UsdotNbr maps empty text to "0" before parsing. Positions 44, 45 and 49
		            // likewise map empty text to 0.
		            setUsdotNbr(Convert.ToInt32( temp[23] == "" ? "0" : temp[23] )); 
					setFltType(temp[24]); 
		            setCommodityClass(temp[25]);
		            setFltStatus(temp[26]);
		            setAbrInd(temp[27]);
		            // Empty text at the date positions becomes DateTime.MinValue, mirroring
		            // getString. Any other text is parsed with Convert.ToDateTime in the current
		            // culture.
		            setFltEffDate(temp[28] == "" ? DateTime.MinValue : Convert.ToDateTime(temp[28])); 
					setFltStEffDate(temp[29] == "" ? DateTime.MinValue : Convert.ToDateTime(temp[29])); 
					setRenewalRecvDate(temp[30] == "" ? DateTime.MinValue : Convert.ToDateTime(temp[30])); 
					setNoQuartPaymentDt(temp[31] == "" ? DateTime.MinValue : Convert.ToDateTime(temp[31])); 
					// DateTime.FromBinary inverts ToBinary, restoring both the ticks and the Kind
					// packed at position 32.
					setLastUpdTs(DateTime.FromBinary(Convert.ToInt64(temp[32]))); 
		            setUserId(temp[33]);
		            setSrvcProviderId(Convert.ToInt32(temp[34])); 
		            setTrailerFlag(temp[35]);
		            setPowerOfAttorney(temp[36]); 
		            setInsuranceComName(temp[37]);
		            setInsurancePolicyNo(temp[38]); 
		            // OldAccountNbr is parsed as Int64 to match its long field, and OldFltNbr as
		            // Int16.
		            setOldAccountNbr(Convert.ToInt64(temp[39])); 
					setOldFltNbr(Convert.ToInt16(temp[40])); 
					setFirstOperationDate(temp[41] == "" ? DateTime.MinValue : Convert.ToDateTime(temp[41])); 
					setLastAuditDate(temp[42] == "" ? DateTime.MinValue : Convert.ToDateTime(temp[42])); 
		            setAuditFlag(temp[43]);
		            setNaicNbr(temp[44] == "" ? 0 : Convert.ToInt32(temp[44]));
					// FlCvor and the values after it are assigned through their properties rather
					// than method pairs.
					FlCvor = temp[45] == "" ? 0 : Convert.ToInt32(temp[45]);
					FlCellNbr = temp[46];
					CourierAcctNbr = temp[47]; // Change : Added column to task List
					CourierN = temp[48];// Change : Added column to task List
					FlGratisDbaCustId = temp[49] == "" ? 0 : Convert.ToInt32(temp[49]);
					SrvcLocation = temp[50];// Change : Added column to task List
					IftaAcctNbr=temp[51]; // Change : Added column to task List
					IftaNoAcctF=temp[52]; // Change : Added column to task List
					OfficeId = temp[53];// Change : Added column to task List
					// InsExpDt accepts empty text as MinValue, but getString always writes it as
					// date text.
					InsExpDt = temp[54] == "" ? DateTime.MinValue : Convert.ToDateTime(temp[54]);
					CredLangPref = temp[55];// Change : Added column to task List
					UCRInd = temp[56];// Change : Added column to task List
					Name2=temp[57];// Change : Added column to task List
					CustomHarvestF = temp[58];// Change : Added column to task List
					SalesTaxExemptF = temp[59]; // Change : Added column to task List
					// VehicleCount is parsed with StringUtil.ConvertToInt, the counterpart of
					// VehicleCount.ToString in getString.
					VehicleCount = StringUtil.ConvertToInt(temp[60]);  
					AuditPotentialF = temp[61]; // Change : Added column to task List
					CMVFleetType = temp[62];// Change : Added column to task List
					FirstName = temp[63];
					MiddleName = temp[64];
					LastName = temp[65];
					NameSuffix = temp[66];
					// Positions 67, 69 and 70 are parsed with StringUtil.ConvertToDateTime,
					// matching StringUtil.DateTimeToString in getString.
					InsuranceEffDt = StringUtil.ConvertToDateTime(temp[67]);
					CashOnlyF = temp[68];
					PoaEffDt = StringUtil.ConvertToDateTime(temp[69]);
					PoaExpDt = StringUtil.ConvertToDateTime(temp[70]);
					InsuaranceComCode = temp[71];
					// customerType is written straight into the public field.
					customerType = temp[72];
					setMobileIND(temp[73]);
					ActualDistanceVerified=temp[74];
					// Position 75 is parsed with Convert.ToInt32 directly, with no empty-text
					// mapping.
					setFlRin(Convert.ToInt32(temp[75]));
					// Position 76 is the last segment, so totFields above counts 0 through 76.
					setWithinCityF(temp[76]);
          
		 } 
		catch (Exception e)
		{
			// A failure is logged as fatal and rethrown. Values assigned before the failing
			// position stay on the object.
			logger.fatal("Exception - FleetDto.setObject() : " +e.Message,e);
			throw e;
		}
		logger.debug("End - FleetDto.setObject()");
		
			} // end-of-setObject(String  addString)
		
//* ******************************************************************************************** 

		static AppLogger logger = new AppLogger(typeof(FleetDto));

		/// <summary>The MCS_IR_FL column names; the DAO names its parameters after them.</summary>
		public static class fleetDBColumns
		{
			/// <summary>
			/// Each constant's value equals its own name, and the constants are listed
			/// alphabetically, not in getString's order. Being const, their values are copied into
			/// calling code at compile time, so changing one needs the callers rebuilt.
			/// </summary>
			public const string ABR_IND = "ABR_IND";
			public const string ACCOUNT_NBR = "ACCOUNT_NBR";
			public const string ACTUAL_MLG_VERIFIED_F = "ACTUAL_MLG_VERIFIED_F";
			public const string ALLOCATED_FL_F = "ALLOCATED_FL_F";
			public const string AUDIT_FLAG = "AUDIT_FLAG";
			public const string AUDIT_POTENTIAL_F = "AUDIT_POTENTIAL_F";
			public const string BONDHOLDER_F = "BONDHOLDER_F";
			public const string CASH_ONLY_F = "CASH_ONLY_F";
			public const string CMV_FL_TYPE = "CMV_FL_TYPE";
			public const string COMMODITY_CLASS_IND = "COMMODITY_CLASS_IND";
			public const string COURIER_ACCT_NBR = "COURIER_ACCT_NBR";
			public const string COURIER_N = "COURIER_N";
			public const string CRED_LANG_PREF = "CRED_LANG_PREF";
			public const string CUSTOM_HARVEST_F = "CUSTOM_HARVEST_F";
			public const string EMAIL_ADDR = "EMAIL_ADDR";
			public const string E_FILLER_F = "E_FILLER_F";
			public const string FIRST_NAME = "FIRST_NAME";
			public const string FIRST_OPERATION_DT = "FIRST_OPERATION_DT";
			public const string FL_CARRIER_TYPE_IND = "FL_CARRIER_TYPE_IND";
			public const string FL_CELL_NBR = "FL_CELL_NBR";
			public const string FL_CONTACT_NAME = "FL_CONTACT_NAME";
			public const string FL_CVOR = "FL_CVOR";
			public const string FL_DBA_NAME = "FL_DBA_NAME";
			public const string FL_DBA_SHORT_NAME = "FL_DBA_SHORT_NAME";
			public const string FL_EFF_DT = "FL_EFF_DT";
			public const string FL_EXP_CCYY = "FL_EXP_CCYY";
			public const string FL_EXP_DAY = "FL_EXP_DAY";
			public const string FL_EXP_MM = "FL_EXP_MM";
			public const string FL_FAX = "FL_FAX";
			public const string FL_NBR = "FL_NBR";
			public const string FL_PHONE = "FL_PHONE";
			public const string FL_PHONE_EXT = "FL_PHONE_EXT";
			public const string FL_STATUS_EFF_DT = "FL_STATUS_EFF_DT";
			public const string FL_STATUS_IND = "FL_STATUS_IND";
			public const string IFTA_ACCT_NBR = "IFTA_ACCT_NBR";
			public const string IFTA_MLG_F = "IFTA_MLG_F";
			public const string IFTA_NO_ACCT_F = "IFTA_NO_ACCT_F";
			public const string INS_COMPANY_CD = "INS_COMPANY_CD";
			public const string INS_COMPANY_NAME = "INS_COMPANY_NAME";
			public const string INS_EFF_DT = "INS_EFF_DT";
			public const string INS_EXP_DT = "INS_EXP_DT";
			public const string INS_POLICY_NBR = "INS_POLICY_NBR";
			public const string LAST_AUDIT_DT = "LAST_AUDIT_DT";
			public const string LAST_NAME = "LAST_NAME";
			public const string LAST_UPD_TS = "LAST_UPD_TS";
			public const string LAST_UPD_USERID = "LAST_UPD_USERID";
			public const string MCS_COMMENT = "MCS_COMMENT";
			public const string MIDDLE_NAME = "MIDDLE_NAME";
			public const string MOBILE_IND = "MOBILE_IND";
			public const string NAIC_NO = "NAIC_NO";
			public const string NAME_SUFFIX = "NAME_SUFFIX";
			public const string NEXT_YR_BOND_F = "NEXT_YR_BOND_F";
			public const string NO_QUARTERLY_PAYMENT_DT = "NO_QUARTERLY_PAYMENT_DT";
			public const string OFFICE_ID = "OFFICE_ID";
			public const string OLD_ACCOUNT_NBR = "OLD_ACCOUNT_NBR";
			public const string OLD_FL_NBR = "OLD_FL_NBR";
			public const string POA_EFF_DT = "POA_EFF_DT";
			public const string POA_EXP_DT = "POA_EXP_DT";
			public const string PWR_OF_ATTORNEY_F = "PWR_OF_ATTORNEY_F";
			public const string REGISTRANT_NAME = "REGISTRANT_NAME";
			public const string REG_SHORT_NAME = "REG_SHORT_NAME";
			public const string RENEWAL_RCVD_DT = "RENEWAL_RCVD_DT";
			public const string SALES_TAX_EXEMPT_F = "SALES_TAX_EXEMPT_F";
			public const string SRVC_LOCATION = "SRVC_LOCATION";
			public const string SRVC_PRVDR_ID = "SRVC_PRVDR_ID";
			public const string TIN = "TIN";
			public const string TIN_TYPE = "TIN_TYPE";
			public const string TRAILER_F = "TRAILER_F";
			public const string UCR_PAID_IND = "UCR_PAID_IND";
			public const string USDOT_NBR = "USDOT_NBR";
			public const string WITHIN_CITY_F = "WITHIN_CITY_F";
			public const string WORKSTATION_ID = "WORKSTATION_ID";
			public const string WY_INTRA_ST_F = "WY_INTRA_ST_F";
		}
	}     //  end of class FleetDto. EOF. FleetDto.cs
} // namespace Utility.Standard.Dto.IRP
