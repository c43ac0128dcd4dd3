/*
 * Holds an enterprise client record, with its flags, dates and bond data and its linked address,
 * business and NSF check objects, and converts its scalar values to and from one string. getString
 * writes 48 values, each encrypted by DtoEncryptDecrypt.stringEncryption and followed by "##".
 * setObject decrypts the string into 48 parts and assigns them by index, so a field added or moved
 * in one method must be added or moved at the same position in the other. Most values can be
 * reached both through a property and through get/set methods that share one backing field. equals
 * compares a chosen subset of the fields.
 */
using System;
using System.Collections.Generic;

namespace GenUtil.Dto.Enterprise
{
	public class EntClientDto
	{
		/// <summary>
		/// Backs can, Can1, getCan and setCan, so writing through any one of them changes the value
		/// seen by all of them.
		/// </summary>
		private int _can;
		private int _uid;
		private string _tinType;
		private int _tin;
		private string _clientAppType;
		private string _clientStatus;
		private int _dupCan;
		private string _clientType;
		private int _usdotNo;
		private int _irpLegacyNbr;
		private DateTime _lastUpdTs;
		private string _lastUpdUserId;
		/// <summary>
		/// Starts as an empty string rather than null, as nsfFlag and usdotTypeF do, so their
		/// getters return "" until another value is set.
		/// </summary>
		private string _comment = "";
		private string _RecordRetentionF;
		private DateTime _RetentionDate;
		/// <summary>
		/// address, bussClient and NsfCheck are not part of getString, so setObject leaves them as
		/// they were.
		/// </summary>
		private List<EntClientAddressDto> _address;
		/// <summary>
		/// Created at construction, so getBussClient returns an object rather than null unless
		/// setBussClient(BusinessClientDto) is given null.
		/// </summary>
		private BusinessClientDto _bussClient = new BusinessClientDto();
		private string nsfFlag = "";
		private List<EntNsfCheckDto> nsfClient;
		private DateTime bankStartDate;
		private string _ESCROW_ALLOWED_F;
		private string _ContactSupervisorF;
		private DateTime _BankEndDate;
		private string _BankRPTCY_F;
		private string _CashOnly_F;
		private DateTime _BadCheckLastDate;
		private string _Penalty_YR_QTR;
		private string _RefundToEscrow;
		/// <summary>
		/// Separate from _irpLegacyNbr. LegacyIRPNo and getLegacyIRPNo use this field, while
		/// getString and setObject carry only _irpLegacyNbr, at position 27.
		/// </summary>
		private int _LegacyIRPNo;
		private DateTime _IR_Last_Date;
		private string _E_filer_Flg;
		private string irpJur;
		/// <summary>
		/// irpJur and iftaJur, exposed as IRPJur and IFTAJur, are neither serialized nor compared
		/// in equals.
		/// </summary>
		private string iftaJur;
		private string rinCoveInd;
		private string usdotTypeF = "";
		private string credLangPref;
		private string officeId;
		private int ownerRin;
		/// <summary>
		/// Written at position 40 of the string and compared directly by field in equals.
		/// </summary>
		private int nyId;
		private string _INFO_FRM_GRATIS_F;
		private int cvor;
		private int parentRin;
		/// <summary>
		/// The only 64-bit identifier here. It is not written by getString.
		/// </summary>
		private Int64 gratisCustId;
		private String nscNo;
		private String nscExempCode;
		private String prePaidF;
		private string _carrierType;
		private string _custType;
		private string _regType;
		private string _NameChgCnd;
		private String bondF;
		private String contactTitle;
		private Decimal bond_M;
		private String bond_Nbr;
		private DateTime bondExpDt;
		private Decimal minEscrowBalM;
		private string _legalName;
		private bool _chkExmpCode;
		/// <summary>
		/// Each of these lower-case properties wraps one underscore field, and the matching get/set
		/// methods further down use the same fields.
		/// </summary>
		public int can { get { return this._can; } set { this._can = value; } }
		public int uid { get { return this._uid; } set { this._uid = value; } }
		public string tinType { get { return this._tinType; } set { this._tinType = value; } }
		public int tin { get { return this._tin; } set { this._tin = value; } }
		public string clientAppType { get { return this._clientAppType; } set { this._clientAppType = value; } }
		public string clientStatus { get { return this._clientStatus; } set { this._clientStatus = value; } }
		public int dupCan { get { return this._dupCan; } set { this._dupCan = value; } }
		public string clientType { get { return this._clientType; } set { this._clientType = value; } }
		public int usdotNo { get { return this._usdotNo; } set { this._usdotNo = value; } }
		public int irpLegacyNbr { get { return this._irpLegacyNbr; } set { this._irpLegacyNbr = value; } }
		public DateTime lastUpdTs { get { return this._lastUpdTs; } set { this._lastUpdTs = value; } }
		public string lastUpdUserId { get { return this._lastUpdUserId; } set { this._lastUpdUserId = value; } }
		public string comment { get { return this._comment; } set { this._comment = value; } }
		public string RecordRetentionF { get { return this._RecordRetentionF; } set { this._RecordRetentionF = value; } }
		public DateTime RetentionDate { get { return this._RetentionDate; } set { this._RetentionDate = value; } }
		public List<EntClientAddressDto> address { get { return this._address; } set { this._address = value; } }
		public BusinessClientDto bussClient { get { return this._bussClient; } set { this._bussClient = value; } }
		/// <summary>
		/// Both this setter and setNSF replace nsfClient. There is no get method apart from this
		/// property.
		/// </summary>
		public List<EntNsfCheckDto> NsfCheck { get { return this.nsfClient; } set { this.nsfClient = value; } }

        /// <summary>
        /// Shares bankStartDate with getBankRPCT_StartDate and setBankRPCT_StartDate. It is carried
        /// at position 20.
        /// </summary>
        public DateTime BankRPCT_StartDate
		{
			 set { this.bankStartDate = value; }
			 get { return bankStartDate;}
		}
        //for J4N compatibility
        public DateTime getBankRPCT_StartDate()
		{
			return this.bankStartDate;
		}
        public void setBankRPCT_StartDate(DateTime value)
		{
			this.bankStartDate = value;
        } 
		public string ESCROW_ALLOWED_F { set { this._ESCROW_ALLOWED_F = value; } get { return this._ESCROW_ALLOWED_F; } }
		//for J4N compatibility
		public string getESCROW_ALLOWED_F()
		{
			return _ESCROW_ALLOWED_F;
		}
		public void setESCROW_ALLOWED_F(string value)
		{
			this._ESCROW_ALLOWED_F = value;
		}
		public string ContactSupervisorF { 
			get { return _ContactSupervisorF; }
			set { _ContactSupervisorF = value; }
		}
		//for J4N compatibility
		public string getContactSupervisorF()
		{
			// Goes through the ContactSupervisorF property rather than the field. Both paths read
			// and write _ContactSupervisorF.
			return ContactSupervisorF;
		}
		public void setContactSupervisorF(string value)
		{
			ContactSupervisorF = value;
		}
		/// <summary>
		/// The property name lacks the RPCT part, but it uses the same _BankEndDate field as
		/// getBankRPCT_EndDate and setBankRPCT_EndDate.
		/// </summary>
		public DateTime BankEndDate
		{
			set { this._BankEndDate = value; }
			get { return this._BankEndDate; }
		}
		//for J4N compatibility
		public DateTime getBankRPCT_EndDate()
		{
			return this._BankEndDate;
		}
		public void setBankRPCT_EndDate(DateTime value)
		{
			this._BankEndDate = value;
		}
		public string BankRPTCY_F { set { this._BankRPTCY_F = value; }
			get { return this._BankRPTCY_F; } }
		//for J4N compatibility
		public string getBankRPCT_F()
		{
			return this._BankRPTCY_F;
		}
		public void setBankRPCT_F(string value)
		{
			this._BankRPTCY_F = value;
		}
		public string CashOnly_F
		{
			set { this._CashOnly_F = value; }
			get { return this._CashOnly_F; }
		}
		//for J4N compatibility
		public string getCash_Only_F()
		{
			return this._CashOnly_F;
		}
		public void setCash_Only_F(string value)
		{
			this._CashOnly_F = value;
		}
		public DateTime BadCheckLastDate {
			get { return _BadCheckLastDate; }
			set { this._BadCheckLastDate = value; }
		}
		//for J4N compatibility
		public DateTime getBadCheckLastDate()
		{
			return _BadCheckLastDate;
		}
		public void setBadCheckLastDate(DateTime value)
		{
			this._BadCheckLastDate = value;
		}
		public string Penalty_YR_QTR {
			get { return _Penalty_YR_QTR; }
			set { this._Penalty_YR_QTR = value; }
		}
		//for J4N compatibility
		public string getPenalty_YR_QTR()
		{
			return this._Penalty_YR_QTR;
		}
		public void setPenalty_YR_QTR(string value)
		{
			this._Penalty_YR_QTR = value;
		}
		public string RefundToEscrow
		{
			set { this._RefundToEscrow = value; }
			get { return this._RefundToEscrow; }
		}
		//for J4N compatibility
		public string getRefundToEscrow_F()
		{
			return this._RefundToEscrow;
		}
		public void setRefundToEscrow_F(string value)
		{
			this._RefundToEscrow = value;
		}
		public int LegacyIRPNo {
			get { return _LegacyIRPNo; }
			set { this._LegacyIRPNo = value; }
		}
		//for J4N compatibility
		public int getLegacyIRPNo()
		{
			return this._LegacyIRPNo;
		}
		public void setLegacyIRPNo(int value)
		{
			this._LegacyIRPNo = value;
		}
		public DateTime IR_Last_Date {
			get { return _IR_Last_Date; }
			set { this._IR_Last_Date = value; }
		}
		//for J4N compatibility
		public DateTime getIR_Last_Date()
		{
			return this._IR_Last_Date;
		}
		public void setIR_Last_Date(DateTime value)
		{
			this._IR_Last_Date = value;
		}
		public string E_filer_Flg
		{
			set { this._E_filer_Flg = value; }
			get { return this._E_filer_Flg; }
		}
		//for J4N compatibility
		public string getE_filer_Flg()
		{
			return this._E_filer_Flg;
		}
		public void setE_filer_Flg(string value)
		{
			this._E_filer_Flg = value;
		}
		/// <summary>
		/// A second name for _can that always returns the same value as the can property.
		/// </summary>
		public int Can1 { get { return this._can; } set { this._can = value; } }
		public string IRPJur { get { return this.irpJur; } set { this.irpJur = value; } }
		public string IFTAJur { get { return this.iftaJur; } set { this.iftaJur = value; } }
		/// <summary>
		/// Single-letter application codes. "L" appears both here (APP_LIQUOR) and among the status
		/// codes (STATUS_LOGICALLY_DELETED), so a letter alone doesn't show which set it comes
		/// from.
		/// </summary>
		public static string APP_IRP = "I";
		public static string APP_IFTA = "F";
		public static string APP_OPA = "O";
		public static string APP_LIQUOR = "L";
		public static string APP_ODOW = "W";
		public static string STATUS_ACTIVE = "A" ;
		public static string STATUS_DISABLED = "D";
		public static string STATUS_SUSPENDED = "S";
		public static string STATUS_LOGICALLY_DELETED = "L";
		//For jsp pages

		public static string ACTIVE = "Active";
		public static string DUPLICATE = "Duplicate";
		public static string SUSPENDED = "Suspended";
		public static string LOGICALLY_DELETED = "Logically Deleted";
		public EntClientDto()
		{
		}
		//for J4N compatibility
		public int getCan()
		{
			return _can;
		}
		public string getClientAppType()
		{
			return _clientAppType;
		}
		public string getClientStatus()
		{
			return _clientStatus;
		}
		public string getClientType()
		{
			return _clientType;
		}
		public string getComment()
		{
			return _comment;
		}
		public int getDupCan()
		{
			return _dupCan;
		}
		//for J4N compatibility
		public DateTime getLastUpdTs()
		{
			return _lastUpdTs;
		}
		//for J4N compatibility
		public string getLastUpdUserId()
		{
			return _lastUpdUserId;
		}
		public int getTin()
		{
			return _tin;
		}
		public string getTinType()
		{
			return _tinType;
		}
		public int getUid()
		{
			return _uid;
		}
		public int getUsdotNo()
		{
			return _usdotNo;
		}
		public int getIrpLegacyNbr()
		{
			return _irpLegacyNbr;
		}
		public string getRecordRetentionF()
		{
			return _RecordRetentionF;
		}
		public DateTime getRetentionDate()
		{
			return _RetentionDate;
		}
		public void setIrpLegacyNbr(int i)
		{
			_irpLegacyNbr = i;
		}
		public void setCan(int i)
		{
			_can = i;
		}
		public void setClientAppType(string value)
		{
			_clientAppType = value;
		}
		public void setClientStatus(string value)
		{
			_clientStatus = value;
		}
		public void setClientType(string value)
		{
			_clientType = value;
		}
		public void setComment(string value)
		{
			_comment = value;
		}
		public void setDupCan(int i)
		{
			_dupCan = i;
		}
		public void setLastUpdTs(DateTime timestamp)
		{
			_lastUpdTs = timestamp;
		}
		public void setLastUpdUserId(string value)
		{
			_lastUpdUserId = value;
		}
		public void setTin(int i)
		{
			_tin = i;
		}
		public void setTinType(string value)
		{
			_tinType = value;
		}
		public void setUid(int i)
		{
			_uid = i;
		}
		public void setUsdotNo(int i)
		{
			_usdotNo = i;
		}
		public void setRecordRetentionF(string value)
		{
			_RecordRetentionF = value;
		}
		public void setRetentionDate(DateTime retentiondate)
		{
			_RetentionDate = retentiondate;
		}
		/// <summary>
		/// Starts as "". It is written at position 14 and compared in equals.
		/// </summary>
		public string NSFFlag
		{
			get { return nsfFlag; }
			set { this.nsfFlag = value; }
		}

		//for J4N compatibility
		public string getNSFFlag()
		{
			 return nsfFlag;
		}
		public void setNSFFlag(string nsfflag)
		{
			 this.nsfFlag = nsfflag;
		}
		public string RinCoveInd
		{
			get { return rinCoveInd; }
			set { this.rinCoveInd = value; }
		}

		//for J4N compatibility
		public string getRinCoveInd()
		{
			return rinCoveInd;
		}
		public void setRinCoveInd(string rinCoveInd)
		{
			this.rinCoveInd = rinCoveInd;
		}
		public string CredLangPref
		{
			set { this.credLangPref = value; }
			get { return this.credLangPref; }
		}
		public string OfficeId
		{
			get { return officeId; }
			set { this.officeId = value; }
		}
		public int OwnerRin
		{
			get { return ownerRin; }
			set { this.ownerRin = value; }
		}
		public int NyId
		{
			get { return nyId; }
			set { this.nyId = value; }
		}
		public string INFO_FRM_GRATIS_F
		{
			set { this._INFO_FRM_GRATIS_F = value; }
			get { return this._INFO_FRM_GRATIS_F; }
		}
		//for J4N compatibility
		public string getINFO_FRM_GRATIS_F()
		{
			return this._INFO_FRM_GRATIS_F;
		}
		public void setINFO_FRM_GRATIS_F(string value)
		{
			this._INFO_FRM_GRATIS_F = value;
		}
		/// <summary>
		/// An auto-property with no get/set method pair. It is written at position 46 and read back
		/// by setObject.
		/// </summary>
		public string WorkstationId { get; set; }
		/// <summary>
		/// Returns true only when o is exactly EntClientDto, so a subclass never matches, and every
		/// listed field agrees. This is a separate method, not an override of Object.Equals, so
		/// collections and == do not use it.
		/// </summary>
		public bool equals(object o) {
			bool returnValue = false;
			// check to make sure they are the same type
			if (o != null && o.GetType() == typeof(EntClientDto))
			{
				EntClientDto other = (EntClientDto)o;
				// String fields are compared after StringUtil.trimToEmpty on both sides, and int
				// fields with Equals. can, uid, the timestamps and other dates, lastUpdUserId, the
				// bond data, address and bussClient take no part, so two records with different
				// can values can still compare equal.
				if (GenUtil.Util.StringUtil.trimToEmpty(getClientAppType()).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.getClientAppType())) && GenUtil.Util.StringUtil.trimToEmpty(getTinType()).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.getTinType())) && getTin().Equals(other.getTin()) && GenUtil.Util.StringUtil.trimToEmpty(getClientStatus()).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.getClientStatus())) && getDupCan().Equals(other.getDupCan()) && GenUtil.Util.StringUtil.trimToEmpty(getClientType()).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.getClientType())) && getUsdotNo().Equals(other.getUsdotNo()) && GenUtil.Util.StringUtil.trimToEmpty(getComment()).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.getComment())) && GenUtil.Util.StringUtil.trimToEmpty(getRecordRetentionF()).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.getRecordRetentionF())) && GenUtil.Util.StringUtil.trimToEmpty(BankRPTCY_F).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.BankRPTCY_F)) && GenUtil.Util.StringUtil.trimToEmpty(getCash_Only_F()).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.getCash_Only_F())) && GenUtil.Util.StringUtil.trimToEmpty(getContactSupervisorF()).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.getContactSupervisorF())) && GenUtil.Util.StringUtil.trimToEmpty(getESCROW_ALLOWED_F()).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.getESCROW_ALLOWED_F())) && GenUtil.Util.StringUtil.trimToEmpty(getRefundToEscrow_F()).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.getRefundToEscrow_F())) && GenUtil.Util.StringUtil.trimToEmpty(getNSFFlag()).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.getNSFFlag())) && getcvor().Equals(other.getcvor()) && getparentRin().Equals(other.getparentRin()) && GenUtil.Util.StringUtil.trimToEmpty(credLangPref).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.credLangPref)) && GenUtil.Util.StringUtil.trimToEmpty(officeId).Equals(GenUtil.Util.StringUtil.trimToEmpty(other.officeId)) && ownerRin.Equals(other.ownerRin) && nyId.Equals(other.nyId))
				{
					// Returns true if all attributes match
					returnValue = true;
				}
			}
			return returnValue;
		}
		//for J4N compatibility
		public List<EntClientAddressDto> getAddress()
		{
			return _address;
		}
		//for J4N compatibility
		public BusinessClientDto getBussClient()
		{
			return _bussClient;
		}
		/// <summary>
		/// Stores the list reference as given, so later changes to the caller's list show through
		/// address and getAddress.
		/// </summary>
		public void setAddress(List<EntClientAddressDto> list) {
			_address = list;
		}
		public void setNSF(List<EntNsfCheckDto> list)
		{
			nsfClient = list;
		}
		public void setBussClient(BusinessClientDto dto) {
			_bussClient = dto;
		}
		/// <summary>
		/// Encrypts each value separately and appends "##" after each one, the last included, and
		/// writes null strings as empty fields. For example, can 1001 and uid 7 begin the string
		/// with the encrypted "1001", "##", the encrypted "7", "##".
		/// </summary>
		public string getString() {

			string entClientString = "";
			GenUtil.Util.DtoEncryptDecrypt entDENC = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
				entClientString = entDENC.stringEncryption(getCan().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getUid().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getTinType() == null ? "" : getTinType().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getTin().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getClientAppType() == null ? "" : getClientAppType()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getClientStatus() == null ? "" : getClientStatus()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getDupCan().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getClientType() == null ? "" : getClientType()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getUsdotNo().ToString()) + "##";
				// Here and for the retention date at position 13, DateTime.MinValue is written as
				// an empty field, and setObject turns an empty part back into MinValue.
				entClientString = entClientString + entDENC.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(getLastUpdTs()))) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getComment() == null ? "" : getComment()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getRecordRetentionF() == null ? "" : getRecordRetentionF()) + "##";
				entClientString = entClientString + entDENC.stringEncryption((getRetentionDate() == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(getRetentionDate()))) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getNSFFlag() == null ? "" : getNSFFlag()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getcvor().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getparentRin().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(credLangPref == null ? "" : credLangPref) + "##";
				entClientString = entClientString + entDENC.stringEncryption(OfficeId == null ? "" : OfficeId) + "##";
				entClientString = entClientString + entDENC.stringEncryption(ownerRin.ToString()) + "##";
				// For the two bank dates and the bond expiry date, DateTime.MinValue is written as
				// the text of DateTime.MinValue.ToString() rather than as an empty field.
				// setObject therefore always finds a date string to hand to ConvertToDateTime.
				entClientString = entClientString + entDENC.stringEncryption((bankStartDate == DateTime.MinValue ? DateTime.MinValue.ToString() : GenUtil.Util.StringUtil.DateTimeToString(bankStartDate))) + "##";             //for Bug# 41530
				entClientString = entClientString + entDENC.stringEncryption((_BankEndDate == DateTime.MinValue ? DateTime.MinValue.ToString() : GenUtil.Util.StringUtil.DateTimeToString(_BankEndDate))) + "##";   //for Bug# 41530
				entClientString = entClientString + entDENC.stringEncryption(BankRPTCY_F == null ? "" : BankRPTCY_F.ToString()) + "##";
				// The bad-check and IR dates use DateTime.ToString() with the current culture and
				// are read back with Convert.ToDateTime, also under the current culture, so both
				// ends must format dates the same way.
				entClientString = entClientString + entDENC.stringEncryption(getBadCheckLastDate().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getPenalty_YR_QTR() == null ? "" : getPenalty_YR_QTR().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getIR_Last_Date().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getRefundToEscrow_F() == null ? "" : getRefundToEscrow_F().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getIrpLegacyNbr().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(_ContactSupervisorF == null ? "" : _ContactSupervisorF.ToString()) + "##";    //added for Bug#56618
				entClientString = entClientString + entDENC.stringEncryption((NscNo == null ? "" : NscNo.ToString())) + "##";
				entClientString = entClientString + entDENC.stringEncryption((nscExempCode == null ? "" : nscExempCode.ToString())) + "##";
				entClientString = entClientString + entDENC.stringEncryption((rinCoveInd == null ? "" : rinCoveInd.ToString())) + "##";                 //added for Bug#61021
				entClientString = entClientString + entDENC.stringEncryption((usdotTypeF == null ? "" : usdotTypeF.ToString())) + "##";
				entClientString = entClientString + entDENC.stringEncryption((prePaidF == null ? "" : prePaidF.ToString())) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getCash_Only_F() == null ? "" : getCash_Only_F().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(getESCROW_ALLOWED_F() == null ? "" : getESCROW_ALLOWED_F().ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(_carrierType == null ? "" : _carrierType) + "##";
				entClientString = entClientString + entDENC.stringEncryption(_custType == null ? "" : _custType) + "##";
				entClientString = entClientString + entDENC.stringEncryption(_regType == null ? "" : _regType) + "##";
				entClientString = entClientString + entDENC.stringEncryption(_NameChgCnd == null ? "" : _NameChgCnd) + "##";
				entClientString = entClientString + entDENC.stringEncryption(nyId.ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(_INFO_FRM_GRATIS_F == null ? "" : _INFO_FRM_GRATIS_F) + "##";
				// bond_M is written here at position 42 and again as the last value, at position
				// 47. setObject reads both, and the value assigned from position 47 is the one
				// that remains.
				entClientString = entClientString + entDENC.stringEncryption(bond_M.ToString()) + "##";
				entClientString = entClientString + entDENC.stringEncryption(contactTitle == null ? "" : contactTitle) + "##";
				entClientString = entClientString + entDENC.stringEncryption(bond_Nbr == null ? "" : bond_Nbr) + "##";
				entClientString = entClientString + entDENC.stringEncryption((bondExpDt == DateTime.MinValue ? DateTime.MinValue.ToString() : GenUtil.Util.StringUtil.DateTimeToString(bondExpDt))) + "##";
				entClientString = entClientString + entDENC.stringEncryption(WorkstationId == null ? "" : WorkstationId) + "##";
				entClientString = entClientString + entDENC.stringEncryption(bond_M.ToString()) + "##";
			} catch (Exception er)
			{
				throw er;
			}
			return entClientString;
		}
		/// <summary>
		/// Expects exactly the 48-part layout that getString produces, and the indexes below follow
		/// the same order. Integers go through Convert.ToInt32, which throws FormatException on an
		/// empty or non-numeric part.
		/// </summary>
		public void setObject(string EntClientString) {
			int arrayLength = 48;
			string[] entClientStrArr = new string[arrayLength];
			GenUtil.Util.DtoEncryptDecrypt entDENC = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
				entClientStrArr = entDENC.stringDecryption(EntClientString, arrayLength);
				setCan(Convert.ToInt32(entClientStrArr[0]));
				setUid(Convert.ToInt32(entClientStrArr[1]));
				// String parts are stored as read, so a null that getString wrote as an empty
				// field comes back as an empty string, not as null.
				setTinType(entClientStrArr[2]);
				setTin(Convert.ToInt32(entClientStrArr[3]));
				setClientAppType(entClientStrArr[4]);
				setClientStatus(entClientStrArr[5]);
				setDupCan(Convert.ToInt32(entClientStrArr[6]));
				setClientType(entClientStrArr[7]);
				setUsdotNo(Convert.ToInt32(entClientStrArr[8]));
				// Only this date and the retention date treat an empty part as DateTime.MinValue.
				// The other dates are always parsed.
				setLastUpdTs(entClientStrArr[9].Equals("") ? DateTime.MinValue : GenUtil.Util.StringUtil.ConvertToDateTime(entClientStrArr[9]));
				setLastUpdUserId(entClientStrArr[10]);
				setComment(entClientStrArr[11]);
				setRecordRetentionF(entClientStrArr[12]);
				setRetentionDate(entClientStrArr[13].Equals("") ? DateTime.MinValue : GenUtil.Util.StringUtil.ConvertToDateTime(entClientStrArr[13]));
				setNSFFlag(entClientStrArr[14]);
				setcvor(Convert.ToInt32(entClientStrArr[15]));
				setparentRin(Convert.ToInt32(entClientStrArr[16]));
				credLangPref = entClientStrArr[17];
				officeId = entClientStrArr[18];
				ownerRin = Convert.ToInt32(entClientStrArr[19]);
				// Assigned through the property, while the end date on the next line is assigned
				// to its field. Both have the same effect.
				BankRPCT_StartDate = GenUtil.Util.StringUtil.ConvertToDateTime(entClientStrArr[20]);
				_BankEndDate = GenUtil.Util.StringUtil.ConvertToDateTime(entClientStrArr[21]);
				BankRPTCY_F = entClientStrArr[22];
				setBadCheckLastDate(Convert.ToDateTime(entClientStrArr[23]));
				setPenalty_YR_QTR(entClientStrArr[24]);
				setIR_Last_Date(Convert.ToDateTime(entClientStrArr[25]));
				setRefundToEscrow_F(entClientStrArr[26]);
				setIrpLegacyNbr(Convert.ToInt32(entClientStrArr[27]));
				_ContactSupervisorF = entClientStrArr[28];
				NscNo = entClientStrArr[29];
				nscExempCode = entClientStrArr[30];
				rinCoveInd = entClientStrArr[31];
				usdotTypeF = entClientStrArr[32];
				prePaidF = entClientStrArr[33];
				setCash_Only_F(entClientStrArr[34]);
				setESCROW_ALLOWED_F(entClientStrArr[35]);
				_carrierType = entClientStrArr[36];
				_custType = entClientStrArr[37];
				_regType = entClientStrArr[38];
				_NameChgCnd = entClientStrArr[39];
				nyId = Convert.ToInt32(entClientStrArr[40]);
				_INFO_FRM_GRATIS_F = entClientStrArr[41];
				// This value is overwritten from position 47 at the end of the method.
				Bond_M = GenUtil.Util.StringUtil.ConvertToDecimal(entClientStrArr[42]);
				ContactTitle = entClientStrArr[43];
				Bond_Nbr = entClientStrArr[44];
				BondExp_Dt  = GenUtil.Util.StringUtil.ConvertToDateTime(entClientStrArr[45]);
				WorkstationId = entClientStrArr[46];
				Bond_M = GenUtil.Util.StringUtil.ConvertToDecimal(entClientStrArr[47]);
			} catch (Exception ex)
			{
				throw ex;
			}
		}
		public int compareTo(object o) {
			// Does not define an ordering
			return 0;
		}
		public void setLastUpdTs(string value) {
		}
		public void setBussClient(string value) {
		}
		//for J4N compatibility
		public int getcvor()
		{
			return cvor;
		}
		//for J4N compatibility
		public void setcvor(int value)
		{
			cvor = value;
		}
		/// <summary>
		/// Uses the same field as getcvor and setcvor. It is carried at position 15 and compared in
		/// equals.
		/// </summary>
		public int Cvor
		{
			get { return cvor; }
			set { this.cvor = value; }
		}
		//for J4N compatibility
		public int getparentRin()
		{
			return parentRin;
		}
		//for J4N compatibility
		public void setparentRin(int value)
		{
			parentRin = value;
		}
		public int ParentRin
		{
			get { return parentRin; }
			set { this.parentRin = value; }
		}
		//for J4N compatibility
		public long getGratisCustomerId()
		{
			return gratisCustId;
		}
		//for J4N compatibility
		public void setGratisCustomerId(long value)
		{
			this.gratisCustId = value;
		}
		/// <summary>
		/// Uses the same field as getGratisCustomerId and setGratisCustomerId, and is not
		/// serialized.
		/// </summary>
		public long GratisCustomerId
		{
			get { return gratisCustId; }
			set { this.gratisCustId = value; }
		}
		public string NscNo {
			get { return this.nscNo; }
			set { this.nscNo = value; }
		}
		public string NscExempCode {
			get { return this.nscExempCode; }
			set { this.nscExempCode = value; }
		}
		public string UsdotTypeF {
			get { return this.usdotTypeF; }
			set { this.usdotTypeF = value; }
		}
		public string PrePaidF {
			get { return this.prePaidF; }
			set { this.prePaidF = value; }
		}

		public string carrierType {
			get { return this._carrierType; }
			set { this._carrierType = value; }
		}
		public string custType {
			get { return this._custType; }
			set { this._custType = value; }
		}
		public string regType {
			get { return this._regType; }
			set { this._regType = value; }
		}
		public string nameChangeCondition {
			get { return this._NameChgCnd; }
			set { this._NameChgCnd = value; }
		}
		/// <summary>
		/// BondF, MinEscrowBalM, LegalName and ChkExmpCode have no get/set methods. They are
		/// neither written by getString nor read by setObject, so they keep their values across
		/// setObject.
		/// </summary>
		public String BondF {
			get { return bondF; }
			set { bondF = value; }
		}
		public String ContactTitle {
			get { return contactTitle; }
			set { contactTitle = value; }
		}
		public Decimal Bond_M {
			set { this.bond_M = value; }
			get { return this.bond_M; }
		}
		public String Bond_Nbr {
			set { this.bond_Nbr = value; }
			get { return this.bond_Nbr; }
		}
		public DateTime BondExp_Dt {
			set { this.bondExpDt = value; }
			get { return this.bondExpDt; }
		}
		public Decimal MinEscrowBalM {
			set { this.minEscrowBalM = value; }
			get { return this.minEscrowBalM; }
		}
		public string LegalName
		{
			get { return this._legalName; }
			set { this._legalName = value; }
		}
		public bool ChkExmpCode
		{
			get { return this._chkExmpCode; }
			set { this._chkExmpCode = value; }
		}
	}
}
