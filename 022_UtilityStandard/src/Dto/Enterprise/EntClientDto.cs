/*
 * Holds one enterprise client record as a flat set of fields and carries it between layers as a
 * single encrypted text. Most fields can be reached three ways: through a property, a get method
 * and a set method. All three share one backing field, so a write through any of them is seen by
 * the others. getString encrypts 48 of the fields in a fixed order and joins them with "##", and
 * setObject decrypts such a string and assigns the same 48 fields by index, so the two must be
 * changed together. equals compares a chosen subset of those fields.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Util;



namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// A mutable holder with no validation: each setter stores its value as given, and nothing here
    /// checks that a code matches one of the constants below. The address list, the business
    /// client, the NSF check list and several other fields exist only in memory and are not carried
    /// by getString.
    /// </summary>
    public class EntClientDto
    {
        /// <summary>
        /// APP_LIQUOR and STATUS_LOGICALLY_DELETED are both "L", so a code alone does not show
        /// which group it belongs to; compare a value only against the group that matches its
        /// field, such as clientAppType for these.
        /// </summary>
        public static String APP_IRP = "I";
        public static String APP_IFTA = "F";
        public static String APP_OPA = "O";
        public static String APP_LIQUOR = "L";
        public static String APP_ODOW = "W";
        /// <summary>
        /// One-letter status codes of the kind held in clientStatus, which equals compares after
        /// passing both sides through StringUtil.trimToEmpty.
        /// </summary>
        public static String STATUS_ACTIVE = "A";
        public static String STATUS_DISABLED = "D";
        public static String STATUS_SUSPENDED = "S";
        public static String STATUS_LOGICALLY_DELETED = "L";
        /// <summary>
        /// Display words; no code in this class maps the status codes to these texts, and DUPLICATE
        /// has no STATUS_ constant of its own.
        /// </summary>
        public static String ACTIVE = "Active";
        public static String DUPLICATE = "Duplicate";
        public static String SUSPENDED = "Suspended";
        public static String LOGICALLY_DELETED = "Logically Deleted";

        /// <summary>
        /// Backing field for can, Can1, getCan and setCan, so all four read and write the same
        /// number; getString writes it first, at index 0, but equals does not compare it.
        /// </summary>
        private int _can = 0;
        /// <summary>
        /// Written at index 1; like _can it is left out of equals.
        /// </summary>
        private int _uid = 0;
        /// <summary>
        /// Null until set; getString writes a null here as an empty field.
        /// </summary>
        private string _tinType = null;
        private int _tin = 0;
        private string _clientAppType = null;
        private string _clientStatus = null;
        /// <summary>
        /// Compared by equals through object.Equals, which boxes both ints and compares their
        /// values; written at index 6.
        /// </summary>
        private int _dupCan = 0;
        private string _clientType = null;
        private int _usdotNo = 0;
        /// <summary>
        /// Written at index 27 through getIrpLegacyNbr and read back through setIrpLegacyNbr; it is
        /// a separate field from _LegacyIRPNo, so setting LegacyIRPNo does not change what
        /// getString writes.
        /// </summary>
        private int _irpLegacyNbr;

        /// <summary>
        /// DateTime.MinValue stands for no timestamp here: getString writes an empty field for it
        /// and setObject turns an empty field back into MinValue.
        /// </summary>
        private DateTime _lastUpdTs = DateTime.MinValue;
        private string _lastUpdUserId = null;
        /// <summary>
        /// Starts as an empty string while most other text fields start null; getString writes null
        /// and empty alike as an empty field.
        /// </summary>
        private string _comment = "";
        private string _RecordRetentionF;
        /// <summary>
        /// Has no initializer, so it starts as default(DateTime), which equals DateTime.MinValue,
        /// and getString writes an empty field for it until a date is set.
        /// </summary>
        private DateTime _RetentionDate;
        /// <summary>
        /// Null until setAddress or the address property assigns a list; not serialized and not
        /// compared, so readers must allow for null.
        /// </summary>
        private List<EntClientAddressDto> _address = null;
        /// <summary>
        /// Starts as a new BusinessClientDto, so getBussClient returns an object on a fresh
        /// instance, though either setter can replace it with null.
        /// </summary>
        private BusinessClientDto _bussClient = new BusinessClientDto();
        /// <summary>
        /// Set through the NsfCheck property or setNSF; starts null and is not part of the
        /// serialized string.
        /// </summary>
        private List<EntNsfCheckDto> nsfClient = null;
        /// <summary>
        /// Starts as an empty string, is written at index 14 and is compared by equals; it is
        /// separate from the nsfClient list.
        /// </summary>
        private string nsfFlag = "";
        /// <summary>
        /// Empty by default; written at index 32 and read back by direct field assignment.
        /// </summary>
        private string usdotTypeF = "";
        /// <summary>
        /// When unset, getString writes the text of DateTime.MinValue for this date rather than an
        /// empty field, so index 20 holds date text in either case.
        /// </summary>
        private DateTime bankStartDate = DateTime.MinValue;
        private string _ESCROW_ALLOWED_F;
        private string _ContactSupervisorF;
        /// <summary>
        /// Follows the same rule as bankStartDate, at index 21.
        /// </summary>
        private DateTime _BankEndDate = DateTime.MinValue;
        private string _BankRPTCY_F;
        private string _CashOnly_F;
        /// <summary>
        /// Has no initializer, so it starts at DateTime.MinValue. getString writes it with
        /// DateTime.ToString and setObject reads it with Convert.ToDateTime; both use the current
        /// culture, so the writer and the reader should run under the same culture.
        /// </summary>
        private DateTime _BadCheckLastDate;
        private string _Penalty_YR_QTR;
        private string _RefundToEscrow;
        /// <summary>
        /// Reached only through LegacyIRPNo, getLegacyIRPNo and setLegacyIRPNo; unlike
        /// _irpLegacyNbr it is neither serialized nor compared.
        /// </summary>
        private int _LegacyIRPNo;
        /// <summary>
        /// Uses the same ToString and Convert.ToDateTime pairing as _BadCheckLastDate, at index 25.
        /// </summary>
        private DateTime _IR_Last_Date;
        private string _E_filer_Flg;
        /// <summary>
        /// irpJur and iftaJur are exposed only through IRPJur and IFTAJur and are neither
        /// serialized nor compared.
        /// </summary>
        private string irpJur;
        private string iftaJur;
        private string rinCoveInd;
        private string credLangPref;
        private string officeId;
        /// <summary>
        /// 0 by default; written at index 19 and compared by equals.
        /// </summary>
        private int ownerRin = 0;
        private int nyId = 0;
        private string _INFO_FRM_GRATIS_F;
        private int cvor = 0;
        private int parentRin = 0;
        /// <summary>
        /// A long, unlike the other ids, and not serialized, so a client rebuilt by setObject keeps
        /// whatever value the target object already had.
        /// </summary>
        private long gratisCustId = 0;
        private string nscNo;
        private string nscExempCode;
        private string prePaidF;
        private string _carrierType;
        private string _custType;
        private string _regType;
        private string _NameChgCnd;
        /// <summary>
        /// bondF is not serialized, while bond_M, bond_Nbr and bondExpDt are, at indexes 42, 44 and
        /// 45.
        /// </summary>
        private string bondF;
        private string contactTitle;
        private decimal bond_M = 0;
        private string bond_Nbr;
        private DateTime bondExpDt = DateTime.MinValue;
        private decimal minEscrowBalM = 0;
        /// <summary>
        /// Not serialized and not compared by equals.
        /// </summary>
        private string _legalName;

        /// <summary>
        /// False by default; held only in memory through ChkExmpCode.
        /// </summary>
        private bool _chkExmpCode = false;


        public int can
        {
            set
            {
                _can = value;
            }
            get
            {
                return _can;
            }
        }

        public int uid
        {
            set
            {
                _uid = value;
            }
            get
            {
                return _uid;
            }
        }

        public string tinType
        {
            set
            {
                _tinType = value;
            }
            get
            {
                return _tinType;
            }
        }

        public int tin
        {
            set
            {
                _tin = value;
            }
            get
            {
                return _tin;
            }
        }

        public string clientAppType
        {
            set
            {
                _clientAppType = value;
            }
            get
            {
                return _clientAppType;
            }
        }

        public string clientStatus
        {
            set
            {
                _clientStatus = value;
            }
            get
            {
                return _clientStatus;
            }
        }

        public int dupCan
        {
            set
            {
                _dupCan = value;
            }
            get
            {
                return _dupCan;
            }
        }

        public string clientType
        {
            set
            {
                _clientType = value;
            }
            get
            {
                return _clientType;
            }
        }

        public int usdotNo
        {
            set
            {
                _usdotNo = value;
            }
            get
            {
                return _usdotNo;
            }
        }

        public int irpLegacyNbr
        {
            set
            {
                _irpLegacyNbr = value;
            }
            get
            {
                return _irpLegacyNbr;
            }
        }

        public DateTime lastUpdTs
        {
            set
            {
                _lastUpdTs = value;
            }
            get
            {
                return _lastUpdTs;
            }
        }

        public string lastUpdUserId
        {
            set
            {
                _lastUpdUserId = value;
            }
            get
            {
                return _lastUpdUserId;
            }
        }

        public string comment
        {
            set
            {
                _comment = value;
            }
            get
            {
                return _comment;
            }
        }

        /// <summary>
        /// Written at index 12 and compared by equals; RetentionDate below is serialized but not
        /// compared.
        /// </summary>
        public String RecordRetentionF
        {
            set
            {
                _RecordRetentionF = value;
            }
            get
            {
                return _RecordRetentionF;
            }
        }

        public DateTime RetentionDate
        {
            set
            {
                _RetentionDate = value;
            }
            get
            {
                return _RetentionDate;
            }
        }

        public List<EntClientAddressDto> address
        {
            set
            {
                _address = value;
            }
            get
            {
                return _address;
            }
        }

        public BusinessClientDto bussClient
        {
            set
            {
                _bussClient = value;
            }
            get
            {
                return _bussClient;
            }
        }

        /// <summary>
        /// The property name differs from its field and from the setter method setNSF, but all
        /// three refer to the same list.
        /// </summary>
        public List<EntNsfCheckDto> NsfCheck
        {
            set
            {
                this.nsfClient = value;
            }
            get
            {
                return this.nsfClient;
            }
        }

        /// <summary>
        /// Property over bankStartDate; setObject assigns index 20 through this property but
        /// assigns index 21 straight to _BankEndDate, with the same effect.
        /// </summary>
        public DateTime BankRPCT_StartDate
        {
            set
            {
                this.bankStartDate = value;
            }
            get
            {
                return this.bankStartDate;
            }
        }

        public String ESCROW_ALLOWED_F
        {
            set
            {
                _ESCROW_ALLOWED_F = value;
            }
            get
            {
                return _ESCROW_ALLOWED_F;
            }
        }

        /// <summary>
        /// Method pair over the same field as the ESCROW_ALLOWED_F property; getString and equals
        /// read the value through this getter.
        /// </summary>
        public String getESCROW_ALLOWED_F()
        {
            return _ESCROW_ALLOWED_F;
        }

        public void setESCROW_ALLOWED_F(String value)
        {
            _ESCROW_ALLOWED_F = value;
        }

        public String ContactSupervisorF
        {
            set
            {
                _ContactSupervisorF = value;
            }
            get
            {
                return _ContactSupervisorF;
            }
        }

        /// <summary>
        /// Goes through the ContactSupervisorF property rather than the field, so logic added to
        /// that property would also run here. equals reads the value this way, while getString
        /// reads _ContactSupervisorF directly.
        /// </summary>
        public String getContactSupervisorF()
        {
            return this.ContactSupervisorF;
        }

        public void setContactSupervisorF(String value)
        {
            this.ContactSupervisorF = value;
        }


        public DateTime BankEndDate
        {
            set
            {
                this._BankEndDate = value;
            }
            get
            {
                return this._BankEndDate;
            }
        }
        /// <summary>
        /// The method names say BankRPCT_EndDate while the property is BankEndDate; both read and
        /// write _BankEndDate.
        /// </summary>
        public DateTime getBankRPCT_EndDate()
        {
            return this._BankEndDate;
        }

        public void setBankRPCT_EndDate(DateTime value)
        {
            this._BankEndDate = value;
        }

        public String BankRPTCY_F
        {
            set
            {
                this._BankRPTCY_F = value;
            }
            get
            {
                return this._BankRPTCY_F;
            }
        }

        public String CashOnly_F
        {
            set
            {
                this._CashOnly_F = value;
            }
            get
            {
                return this._CashOnly_F;
            }
        }

        /// <summary>
        /// Named Cash_Only_F while the property is CashOnly_F; both use _CashOnly_F.
        /// </summary>
        public String getCash_Only_F()
        {
            return this._CashOnly_F;
        }

        public void setCash_Only_F(String value)
        {
            this._CashOnly_F = value;
        }

        public DateTime BadCheckLastDate
        {
            set
            {
                this._BadCheckLastDate = value;
            }
            get
            {
                return this._BadCheckLastDate;
            }
        }

        public DateTime getBadCheckLastDate()
        {
            return this._BadCheckLastDate;
        }

        public void setBadCheckLastDate(DateTime value)
        {
            this._BadCheckLastDate = value;
        }

        public String Penalty_YR_QTR
        {
            set
            {
                this._Penalty_YR_QTR = value;
            }
            get
            {
                return this._Penalty_YR_QTR;

            }
        }

        public String getPenalty_YR_QTR()
        {
            return this._Penalty_YR_QTR;
        }

        public void setPenalty_YR_QTR(String value)
        {
            this._Penalty_YR_QTR = value;
        }

        public String RefundToEscrow
        {
            set
            {
                this._RefundToEscrow = value;
            }
            get
            {
                return this._RefundToEscrow;
            }
        }

        /// <summary>
        /// The method names add _F where the property does not; both use _RefundToEscrow.
        /// </summary>
        public String getRefundToEscrow_F()
        {
            return this._RefundToEscrow;
        }

        public void setRefundToEscrow_F(String value)
        {
            this._RefundToEscrow = value;
        }


        /// <summary>
        /// Independent of irpLegacyNbr; see _LegacyIRPNo.
        /// </summary>
        public int LegacyIRPNo
        {
            set
            {
                this._LegacyIRPNo = value;
            }

            get
            {
                return this._LegacyIRPNo;
            }
        }

        public int getLegacyIRPNo()
        {
            return this._LegacyIRPNo;
        }

        public void setLegacyIRPNo(int value)
        {
            this._LegacyIRPNo = value;
        }

        public DateTime IR_Last_Date
        {
            set
            {
                this._IR_Last_Date = value;
            }
            get
            {
                return this._IR_Last_Date;
            }
        }

        public DateTime getIR_Last_Date()
        {
            return this._IR_Last_Date;
        }

        public void setIR_Last_Date(DateTime value)
        {
            this._IR_Last_Date = value;
        }

        /// <summary>
        /// Kept only in memory; neither getString nor equals uses it.
        /// </summary>
        public String E_filer_Flg
        {
            set
            {
                this._E_filer_Flg = value;
            }
            get
            {
                return this._E_filer_Flg;
            }
        }

        public String getE_filer_Flg()
        {
            return this._E_filer_Flg;
        }

        public void setE_filer_Flg(String value)
        {
            this._E_filer_Flg = value;
        }


        /// <summary>
        /// A second property over _can, so writing Can1 changes can, getCan and the value getString
        /// writes at index 0.
        /// </summary>
        public int Can1
        {
            set
            {
                this._can = value;
            }
            get
            {
                return this._can;
            }
        }

        public String IRPJur
        {
            set
            {
                this.irpJur = value;
            }
            get
            {
                return this.irpJur;
            }
        }

        public String IFTAJur
        {
            set
            {
                this.iftaJur = value;
            }
            get
            {
                return this.iftaJur;
            }
        }
        /// <summary>
        /// The plain get methods from here on read the same fields as the matching properties;
        /// getString and equals call these methods rather than the properties.
        /// </summary>
        public int getCan()
        {
            return _can;
        }

        public String getClientAppType()
        {
            return _clientAppType;
        }

        public String getClientStatus()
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

        public DateTime getLastUpdTs()
        {
            return _lastUpdTs;
        }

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

        public String getRecordRetentionF()
        {
            return _RecordRetentionF;
        }

        public DateTime getRetentionDate()
        {
            return _RetentionDate;
        }

        /// <summary>
        /// setObject fills index 27 through this setter.
        /// </summary>
        public void setIrpLegacyNbr(int i)
        {
            _irpLegacyNbr = i;
        }

        public void setCan(int i)
        {
            _can = i;
        }

        public void setClientAppType(String value)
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

        public void setRecordRetentionF(String value)
        {
            _RecordRetentionF = value;
        }

        public void setRetentionDate(DateTime retentiondate)
        {
            _RetentionDate = retentiondate;
        }

        /// <summary>
        /// Property over nsfFlag, which starts as an empty string rather than null.
        /// </summary>
        public String NSFFlag
        {
            set
            {
                this.nsfFlag = value;
            }
            get
            {
                return this.nsfFlag;
            }
        }

        public String getNSFFlag()
        {
            return nsfFlag;
        }

        public void setNSFFlag(String nsfflag)
        {
            nsfFlag = nsfflag;
        }

        public String RinCoveInd
        {
            set
            {
                this.rinCoveInd = value;
            }
            get
            {
                return this.rinCoveInd;
            }
        }

        public String getRinCoveInd()
        {
            return rinCoveInd;
        }

        public void setRinCoveInd(String rinCoveInd)
        {
            this.rinCoveInd = rinCoveInd;
        }

        public String CredLangPref
        {
            set
            {
                this.credLangPref = value;
            }
            get
            {
                return this.credLangPref;
            }
        }

        public String OfficeId
        {
            set
            {
                this.officeId = value;
            }
            get
            {
                return this.officeId;
            }
        }

        public int OwnerRin
        {
            set
            {
                this.ownerRin = value;
            }
            get
            {
                return this.ownerRin;
            }
        }

        public int NyId
        {
            set
            {
                this.nyId = value;
            }
            get
            {
                return this.nyId;
            }
        }

        public String INFO_FRM_GRATIS_F
        {
            set
            {
                this._INFO_FRM_GRATIS_F = value;
            }
            get
            {
                return this._INFO_FRM_GRATIS_F;
            }
        }

        public String getINFO_FRM_GRATIS_F()
        {
            return this._INFO_FRM_GRATIS_F;
        }

        public void setINFO_FRM_GRATIS_F(String value)
        {
            this._INFO_FRM_GRATIS_F = value;
        }

        /// <summary>
        /// Auto-property with no explicit field; written at index 46 but not compared by equals.
        /// </summary>
        public String WorkstationId { get; set; }


        /// <summary>
        /// Spelled equals in lower case, so it neither overrides object.Equals nor is used by ==,
        /// Dictionary or HashSet; callers must call it by name. It returns true only when o is
        /// exactly an EntClientDto and all 21 comparisons below hold.
        /// </summary>
        public bool equals(object o)
        {
            Boolean areEqual = false;
            // GetType() == typeof(...) demands the exact type, so an instance of a subclass never
            // matches, and a null argument returns false.
            if (o != null && o.GetType() == typeof(Dto.Enterprise.EntClientDto))
            {
                if (o != null)
                {
                    EntClientDto entityObj = (EntClientDto)o;
                    // Text fields pass through StringUtil.trimToEmpty on both sides before
                    // String.Equals, and int fields go through object.Equals, stopping at the
                    // first mismatch. can, uid, the timestamps, the user id, the dates and the
                    // bond values are not compared, so clients with can 100 and can 200 but the
                    // same compared values count as equal.
                    if (String.Equals(StringUtil.trimToEmpty(getClientAppType()), StringUtil.trimToEmpty(entityObj.getClientAppType())) &&
                            String.Equals(StringUtil.trimToEmpty(getTinType()), StringUtil.trimToEmpty(entityObj.getTinType())) &&
                            object.Equals(getTin(), entityObj.getTin()) &&
                            String.Equals(StringUtil.trimToEmpty(getClientStatus()), StringUtil.trimToEmpty(entityObj.getClientStatus())) &&
                            object.Equals(getDupCan(), entityObj.getDupCan()) &&
                            String.Equals(StringUtil.trimToEmpty(getClientType()), StringUtil.trimToEmpty(entityObj.getClientType())) &&
                            object.Equals(getUsdotNo(), entityObj.getUsdotNo()) &&
                            String.Equals(StringUtil.trimToEmpty(getComment()), StringUtil.trimToEmpty(entityObj.getComment())) &&
                            String.Equals(StringUtil.trimToEmpty(getRecordRetentionF()), StringUtil.trimToEmpty(entityObj.getRecordRetentionF())) &&
                            String.Equals(StringUtil.trimToEmpty(BankRPTCY_F), StringUtil.trimToEmpty(entityObj.BankRPTCY_F)) &&
                            String.Equals(StringUtil.trimToEmpty(getCash_Only_F()), StringUtil.trimToEmpty(entityObj.getCash_Only_F())) &&
                            String.Equals(StringUtil.trimToEmpty(getContactSupervisorF()), StringUtil.trimToEmpty(entityObj.getContactSupervisorF())) &&
                            String.Equals(StringUtil.trimToEmpty(getESCROW_ALLOWED_F()), StringUtil.trimToEmpty(entityObj.getESCROW_ALLOWED_F())) &&
                            String.Equals(StringUtil.trimToEmpty(getRefundToEscrow_F()), StringUtil.trimToEmpty(entityObj.getRefundToEscrow_F())) &&
                            String.Equals(StringUtil.trimToEmpty(getNSFFlag()), StringUtil.trimToEmpty(entityObj.getNSFFlag())) &&
                            object.Equals(getcvor(), entityObj.getcvor()) &&
                            object.Equals(getparentRin(), entityObj.getparentRin()) &&
                            String.Equals(StringUtil.trimToEmpty(credLangPref), StringUtil.trimToEmpty(entityObj.credLangPref)) &&
                            String.Equals(StringUtil.trimToEmpty(officeId), StringUtil.trimToEmpty(entityObj.officeId)) &&
                            object.Equals(ownerRin, entityObj.ownerRin) &&
                            object.Equals(nyId, entityObj.nyId))
                    {
                        areEqual = true;
                    }
                }
            }
            return areEqual;
        }

        public List<EntClientAddressDto> getAddress()
        {
            return _address;
        }

        public BusinessClientDto getBussClient()
        {
            return _bussClient;
        }

        public void setAddress(List<EntClientAddressDto> list)
        {
            _address = list;
        }

        public void setNSF(List<EntNsfCheckDto> list)
        {
            this.nsfClient = list;
        }

        public void setBussClient(BusinessClientDto dto)
        {
            _bussClient = dto;
        }

        /// <summary>
        /// Writes 48 encrypted fields, each followed by "##", so the string always ends in the
        /// delimiter. The field order here must match the index order setObject reads back.
        /// </summary>
        public string getString()
        {
            // Each line below appends one encrypted field and its "##", so a line's position fixes
            // the index that setObject reads it from.
            string str = "";
            // One DtoEncryptDecrypt instance encrypts each field separately rather than encrypting
            // the joined string.
            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();
            try
            {

                // A null tin type, the default because _tinType starts as null, is written as an
                // empty field.
                str = encrypt.stringEncryption(getCan().ToString()) + "##";
                str = str + encrypt.stringEncryption(getUid().ToString()) + "##";
                str = str + encrypt.stringEncryption(getTinType() == null ? "" : getTinType()) + "##";
                str = str + encrypt.stringEncryption(getTin().ToString()) + "##";
                str = str + encrypt.stringEncryption(getClientAppType() == null ? "" : getClientAppType()) + "##";
                str = str + encrypt.stringEncryption(getClientStatus() == null ? "" : getClientStatus()) + "##";
                str = str + encrypt.stringEncryption(getDupCan().ToString()) + "##";
                str = str + encrypt.stringEncryption(getClientType() == null ? "" : getClientType()) + "##";
                str = str + encrypt.stringEncryption(getUsdotNo().ToString()) + "##";
                // MinValue becomes an empty field here and again at index 13; setObject checks for
                // that empty field before converting.
                str = str + encrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                str = str + encrypt.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId()) + "##";
                str = str + encrypt.stringEncryption(getComment() == null ? "" : getComment()) + "##";
                str = str + encrypt.stringEncryption(getRecordRetentionF() == null ? "" : getRecordRetentionF()) + "##";
                str = str + encrypt.stringEncryption(getRetentionDate() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getRetentionDate())) + "##";
                str = str + encrypt.stringEncryption(getNSFFlag() == null ? "" : getNSFFlag()) + "##";
                // cvor and parentRin are read through their lower-case get methods, at indexes 15
                // and 16.
                str = str + encrypt.stringEncryption(getcvor().ToString()) + "##";
                str = str + encrypt.stringEncryption(getparentRin().ToString()) + "##";
                str = str + encrypt.stringEncryption(credLangPref == null ? "" : credLangPref) + "##";
                // Read through the property, which returns officeId, the same field that equals
                // compares.
                str = str + encrypt.stringEncryption(OfficeId == null ? "" : OfficeId) + "##";
                str = str + encrypt.stringEncryption(ownerRin.ToString()) + "##";
                // For an unset date, indexes 20 and 21 write DateTime.MinValue.ToString() instead
                // of an empty field; setObject reads both with StringUtil.ConvertToDateTime and
                // has no empty check.
                str = str + encrypt.stringEncryption(bankStartDate == DateTime.MinValue ? DateTime.MinValue.ToString() : StringUtil.DateTimeToString(bankStartDate)) + "##";
                str = str + encrypt.stringEncryption(_BankEndDate == DateTime.MinValue ? DateTime.MinValue.ToString() : StringUtil.DateTimeToString(_BankEndDate)) + "##";
                str = str + encrypt.stringEncryption(BankRPTCY_F == null ? "" : BankRPTCY_F.ToString()) + "##";
                // Indexes 23 and 25 write the date with DateTime.ToString, MinValue included, and
                // have no empty case.
                str = str + encrypt.stringEncryption(getBadCheckLastDate().ToString()) + "##";
                str = str + encrypt.stringEncryption(getPenalty_YR_QTR() == null ? "" : getPenalty_YR_QTR().ToString()) + "##";
                str = str + encrypt.stringEncryption(getIR_Last_Date().ToString()) + "##";
                str = str + encrypt.stringEncryption(getRefundToEscrow_F() == null ? "" : getRefundToEscrow_F().ToString()) + "##";
                // Index 27 carries _irpLegacyNbr, not _LegacyIRPNo.
                str = str + encrypt.stringEncryption(getIrpLegacyNbr().ToString()) + "##";
                str = str + encrypt.stringEncryption(_ContactSupervisorF == null ? "" : _ContactSupervisorF.ToString()) + "##";
                // NscNo is read through its property, while nscExempCode, rinCoveInd, usdotTypeF
                // and prePaidF are read from their fields.
                str = str + encrypt.stringEncryption(NscNo == null ? "" : NscNo.ToString()) + "##";
                str = str + encrypt.stringEncryption(nscExempCode == null ? "" : nscExempCode.ToString()) + "##";
                str = str + encrypt.stringEncryption(rinCoveInd == null ? "" : rinCoveInd.ToString()) + "##";
                str = str + encrypt.stringEncryption(usdotTypeF == null ? "" : usdotTypeF.ToString()) + "##";
                str = str + encrypt.stringEncryption(prePaidF == null ? "" : prePaidF.ToString()) + "##";
                str = str + encrypt.stringEncryption(getCash_Only_F() == null ? "" : getCash_Only_F().ToString()) + "##";
                str = str + encrypt.stringEncryption(getESCROW_ALLOWED_F() == null ? "" : getESCROW_ALLOWED_F().ToString()) + "##";
                // Indexes 36 to 47, in the order setObject reads them back.
                str = str + encrypt.stringEncryption(_carrierType == null ? "" : _carrierType) + "##";
                str = str + encrypt.stringEncryption(_custType == null ? "" : _custType) + "##";
                str = str + encrypt.stringEncryption(_regType == null ? "" : _regType) + "##";
                str = str + encrypt.stringEncryption(_NameChgCnd == null ? "" : _NameChgCnd) + "##";
                str = str + encrypt.stringEncryption(nyId.ToString()) + "##";
                str = str + encrypt.stringEncryption(_INFO_FRM_GRATIS_F == null ? "" : _INFO_FRM_GRATIS_F) + "##";
                // decimal.ToString writes a default 0 as "0", never as an empty field, which
                // matters because setObject converts it with no empty check.
                str = str + encrypt.stringEncryption(bond_M.ToString()) + "##";
                str = str + encrypt.stringEncryption(contactTitle == null ? "" : contactTitle) + "##";
                str = str + encrypt.stringEncryption(bond_Nbr == null ? "" : bond_Nbr) + "##";
                // Follows the bank-date rule: MinValue is written as its own text.
                str = str + encrypt.stringEncryption(bondExpDt == DateTime.MinValue ? DateTime.MinValue.ToString() : StringUtil.DateTimeToString(bondExpDt)) + "##";
                str = str + encrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId) + "##";
                str = str + encrypt.stringEncryption(minEscrowBalM.ToString()) + "##";

            }
            catch (Exception e)
            {
                // Any exception from encryption or formatting goes to the caller, and no partial
                // string is returned.
                throw e;
            }
            return str;
        }

        /// <summary>
        /// Overwrites the 48 serialized fields from a string produced by getString, converting each
        /// field by its index. Fields outside those 48 keep the values this object already had, so
        /// on a fresh instance they hold their defaults.
        /// </summary>
        public void setObject(string EntClientString)
        {
            // Requests 48 fields from the decrypter, the 48 that getString writes.
            int noOfField = 48;

            // This array is replaced by the one stringDecryption returns.
            string[] array = new string[noOfField];
            DtoEncryptDecrypt decrypt = new DtoEncryptDecrypt();
            try
            {
                // The decrypter receives the whole string and the field count; the code below
                // indexes the returned array up to 47 with no length check.
                array = decrypt.stringDecryption(EntClientString, noOfField);
                // Convert.ToInt32 returns 0 for a null string and throws FormatException for an
                // empty or non-numeric one; getString writes int.ToString text at each integer
                // index.
                setCan(Convert.ToInt32(array[0]));
                setUid(Convert.ToInt32(array[1]));
                setTinType(array[2]);
                setTin(Convert.ToInt32(array[3]));
                setClientAppType(array[4]);
                setClientStatus(array[5]);
                setDupCan(Convert.ToInt32(array[6]));
                setClientType(array[7]);
                setUsdotNo(Convert.ToInt32(array[8]));
                // An empty field becomes DateTime.MinValue, mirroring how getString writes
                // MinValue at indexes 9 and 13; any other text goes to
                // StringUtil.ConvertToDateTime.
                setLastUpdTs(array[9].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(array[9]));
                setLastUpdUserId(array[10]);
                setComment(array[11]);
                setRecordRetentionF(array[12]);
                setRetentionDate(array[13].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(array[13]));
                setNSFFlag(array[14]);
                setcvor(Convert.ToInt32(array[15]));
                setparentRin(Convert.ToInt32(array[16]));
                // From here many fields are assigned directly instead of through setters; because
                // the accessors only store the value, the effect is the same.
                this.credLangPref = array[17];
                this.officeId = array[18];
                this.ownerRin = Convert.ToInt32(array[19]);
                // Indexes 20 and 21 have no empty check; for an unset date, getString writes
                // DateTime.MinValue text there, and that text is what ConvertToDateTime receives.
                this.BankRPCT_StartDate = StringUtil.ConvertToDateTime(array[20]);
                this._BankEndDate = StringUtil.ConvertToDateTime(array[21]);
                this.BankRPTCY_F = array[22];
                // Indexes 23 and 25 use Convert.ToDateTime to match the DateTime.ToString that
                // wrote them; both depend on the current culture.
                this.setBadCheckLastDate(Convert.ToDateTime(array[23]));
                this.setPenalty_YR_QTR(array[24]);
                this.setIR_Last_Date(Convert.ToDateTime(array[25]));
                this.setRefundToEscrow_F(array[26]);
                this.setIrpLegacyNbr(Convert.ToInt32(array[27]));
                this._ContactSupervisorF = array[28];
                // Assigned through the NscNo property, the same member that getString reads.
                this.NscNo = array[29];
                this.nscExempCode = array[30];
                this.rinCoveInd = array[31];
                this.usdotTypeF = array[32];
                this.prePaidF = array[33];
                this.setCash_Only_F(array[34]);
                this.setESCROW_ALLOWED_F(array[35]);
                this._carrierType = array[36];
                this._custType = array[37];
                this._regType = array[38];
                this._NameChgCnd = array[39];
                this.nyId = Convert.ToInt32(array[40]);
                this._INFO_FRM_GRATIS_F = array[41];
                // Bond_M is read from index 42.
                this.Bond_M = StringUtil.ConvertToDecimal(array[42]);
                this.ContactTitle = array[43];
                this.Bond_Nbr = array[44];
                // Index 45 is converted like the bank dates, with no empty check.
                this.BondExp_Dt = StringUtil.ConvertToDateTime(array[45]);
                this.WorkstationId = array[46];
                // Index 47 holds the minimum escrow balance.
                this.MinEscrowBalM = StringUtil.ConvertToDecimal(array[47]);
            }
            catch (Exception e)
            {
                // A conversion failure stops the method at that index: fields before it already
                // hold new values, later fields keep their old ones, and the exception goes to the
                // caller.
                throw e;
            }
        }

		
		public int compareTo(object o)
        {
            return 0;
        }


        public void setLastUpdTs(String value)
        {

        }

        public void setBussClient(String value)
        {

        }

        /// <summary>
        /// getcvor, setcvor and the Cvor property share the cvor field; equals and getString use
        /// the method forms.
        /// </summary>
        public int getcvor()
        {
            return this.cvor;
        }

        public void setcvor(int value)
        {
            this.cvor = value;
        }

        public int Cvor
        {
            set
            {
                this.cvor = value;
            }
            get
            {
                return this.cvor;
            }
        }

        /// <summary>
        /// getparentRin, setparentRin and ParentRin share parentRin, which is written at index 16
        /// and compared by equals.
        /// </summary>
        public int getparentRin()
        {
            return this.parentRin;
        }

        public void setparentRin(int value)
        {
            this.parentRin = value;
        }

        public int ParentRin
        {
            set
            {
                this.parentRin = value;
            }
            get
            {
                return this.parentRin;
            }
        }

        /// <summary>
        /// The three accessors over gratisCustId are the only way to reach it; it is neither
        /// serialized nor compared.
        /// </summary>
        public long getGratisCustomerId()
        {
            return this.gratisCustId;
        }

        public void setGratisCustomerId(long value)
        {
            this.gratisCustId = value;
        }

        public long GratisCustomerId
        {
            set
            {
                this.gratisCustId = value;
            }
            get
            {
                return this.gratisCustId;
            }
        }

        /// <summary>
        /// Written at index 29; NscExempCode, at index 30, is read and written by field in
        /// getString and setObject.
        /// </summary>
        public String NscNo
        {
            set
            {
                this.nscNo = value;
            }
            get
            {
                return nscNo;
            }
        }

        public String NscExempCode
        {
            set
            {
                this.nscExempCode = value;
            }
            get
            {
                return nscExempCode;
            }
        }

        public String UsdotTypeF
        {
            set
            {
                this.usdotTypeF = value;
            }
            get
            {
                return this.usdotTypeF;
            }
        }

        public String PrePaidF
        {
            set
            {
                this.prePaidF = value;
            }
            get
            {
                return this.prePaidF;
            }
        }

        /// <summary>
        /// carrierType, custType, regType and nameChangeCondition map to indexes 36 to 39.
        /// </summary>
        public String carrierType
        {
            set
            {
                _carrierType = value;
            }
            get
            {
                return _carrierType;
            }
        }

        public String custType
        {
            set
            {
                _custType = value;
            }
            get
            {
                return _custType;
            }
        }

        public String regType
        {
            set
            {
                _regType = value;
            }
            get
            {
                return _regType;
            }
        }

        /// <summary>
        /// The property name differs from its field, _NameChgCnd.
        /// </summary>
        public String nameChangeCondition
        {
            set
            {
                _NameChgCnd = value;
            }
            get
            {
                return _NameChgCnd;
            }
        }

        /// <summary>
        /// Held only in memory.
        /// </summary>
        public String BondF
        {
            set
            {
                this.bondF = value;
            }
            get
            {
                return this.bondF;
            }
        }

        /// <summary>
        /// Written at index 43 from the field and read back through this property.
        /// </summary>
        public String ContactTitle
        {
            set
            {
                contactTitle = value;
            }
            get
            {
                return this.contactTitle;
            }
        }

        /// <summary>
        /// setObject assigns through this property, while getString reads bond_M directly.
        /// </summary>
        public Decimal Bond_M
        {
            set
            {
                this.bond_M = value;
            }
            get
            {
                return this.bond_M;
            }
        }

        /// <summary>
        /// Written at index 44.
        /// </summary>
        public String Bond_Nbr
        {
            set
            {
                this.bond_Nbr = value;
            }
            get
            {
                return this.bond_Nbr;
            }
        }

        /// <summary>
        /// Written at index 45; DateTime.MinValue when unset.
        /// </summary>
        public DateTime BondExp_Dt
        {
            set
            {
                this.bondExpDt = value;
            }
            get
            {
                return this.bondExpDt;
            }
        }

        public decimal MinEscrowBalM
        {
            set
            {
                this.minEscrowBalM = value;
            }
            get
            {
                return this.minEscrowBalM;
            }
        }

        /// <summary>
        /// Not part of getString, setObject or equals.
        /// </summary>
        public string LegalName
        {
            set
            {
                this._legalName = value;
            }
            get
            {
                return _legalName;
            }
        }

        /// <summary>
        /// Held only in memory; false by default.
        /// </summary>
        public bool ChkExmpCode
        {
            set
            {
                this._chkExmpCode = value;
            }
            get
            {
                return _chkExmpCode;
            }
        }


    }
}
