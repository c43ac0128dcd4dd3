/*
 * Carries one flat record of account, fleet, client, supplement, vehicle, title, plate and
 * tax-document values as simple get/set pairs with no logic. Most properties wrap an explicit
 * private field on a single line. The members from SuppEffDate onward are auto-properties with no
 * named field. Unset members keep their defaults: null strings, 0 for integers, 0m for decimals
 * and DateTime.MinValue for dates. Nothing is validated, trimmed or converted on the way in or
 * out, so any rules about which values belong together are up to the code that fills the object.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// There is no constructor and there are no initialisers, so a fresh instance has every member
    /// at its default. Callers must set each value they rely on before reading it back.
    /// </summary>
    public class CViewXMLDailyDto
    {
        /** PERREG */
        private String carrierAccountNumber;
        /** ACCT_STATUS */
        private String irpAccountStatus;
        /// <summary>
        /// Dates here, like all DateTime members of the class, read DateTime.MinValue until
        /// assigned. There is no separate flag for a missing date.
        /// </summary>
        private DateTime irpAccountStatusDate;
        private DateTime irpAccLastUpdatdDate;
        private int accountUsDotNumber;
        private String accountName;
        /// <summary>
        /// The fleet number and expiry parts are shorts, so values above 32767 cannot be stored.
        /// CViewXMLBaseLineDto holds its fleet number as an int, so copying from that record needs
        /// a narrowing conversion.
        /// </summary>
        private short fleetNumber;
        /// <summary>
        /// The year, month and day of the expiry are independent shorts. Nothing checks that
        /// together they form a real date; month 13 or day 0 is stored as given.
        /// </summary>
        private short fleetExpireYear;
        private short fleetExpireMonth;
        private short fleetExpireDay;
        private String fleetDBAName;
        /// <summary>
        /// Exposed as CAN. It holds 0 until set.
        /// </summary>
        private int can;
        /** FLEET_STATUS */
        private String fleetStatus;
        private DateTime fleetStatusDate;
        private DateTime fleetUpdateDate;
        private DateTime fleetEffDate;
        private String clientStatus;
        private DateTime registrationStartDate;
        private DateTime invoiceDate;
        private DateTime paymentDate;
        private DateTime clientLastUpdTs;
        private DateTime vehDelDate;
        private DateTime accountStatusEffDate;
        private DateTime regEffDt;
        /** PERREG */
        private int irpAccountNumber;
        /** IRPCARRERID */
        private String irpCarrierIdNumber;
        private int suppNbr;
        /** SUPP_TYPE */
        private string suppTypeInd;
        private DateTime supCreateTs;
        private int vehId;
        /// <summary>
        /// Exposed as VehServiceTS, whose spelling differs from the field name.
        /// </summary>
        private DateTime vehSerivceTs;
        /** SERVICE_TYPE */
        private String serviceTypeInd;
        /// <summary>
        /// An int here, while CViewXMLBaseLineDto keeps its WgtGrpNo as a short. Moving values from
        /// this record into that property needs a narrowing conversion.
        /// </summary>
        private int wgtgroupNo;
        /** TITLE_NO */
        private String titleNo;
        /** PLATE_NO */
        private String plateNbr;
        /** DELETE_REASON */
        private string deleteReasonInd;
        private String unitNbr;
        /** LESSOR_NM */
        private String lessorNm;
        /** USDOT */
        private int usdotNo;
        /** JURISDICTION_CD */
        private String titleJur;
        /// <summary>
        /// Weight as an int. GrossWgtKGs further down is a separate auto-property and is not
        /// computed from this field.
        /// </summary>
        private int grossWgtQ;
        /** REG_STATUS */
        private String regStautsCd;
        /** MODEL_YEAR */
        private String modelyear;
        /** MODEL_MAKE */
        private string modelMakeInd;
        /** MODEL_FUEL_TYPE *//** MODELFUELTYPE */
        private string modelFuelTypeInd;
        /** BODY_STYEL */
        private String bodyStyleInd;
        private String vin;
        /** AXLE_COUNT */
        private short axles;
        /** COMBINED_AXLE_COUNT */
        private short combinedAxles;
        /** SEAT_COUNT */
        private short seats;
        /** UNLADEN_WT */
        private int unladenWgt;
        /** FLVEHSTATUS */
        private String flvehStatus;
        private DateTime lastUpdTs;
        private int safetycarrier;
        /** VEH_CODE */
        private String vehCode;
        /** FILE_CD */
        private String fileCode;
        /// <summary>
        /// Exposed as BasePlateexpDate.
        /// </summary>
        private DateTime basePlateExpDate;
        /// <summary>
        /// Held as an int and exposed through DupCabcard. The class attaches no meaning to
        /// particular values.
        /// </summary>
        private int dupCabCard;
        /** TEAR_NO */
        private String tearNbr;
        /** TEAR_ISS_DT */
        private DateTime tearIssueDt;
        /** TEAR_EFFECT_DT */
        private DateTime tearEffectiveDt;
        /// <summary>
        /// Starts at DateTime.MinValue like the other tear dates. Nothing enforces an order between
        /// issue, effective and expiry dates.
        /// </summary>
        private DateTime tearExpiryDt;
        /** CABCARD_ISS_DT */
        private DateTime cabCardIssueDt;
        /** SUPP_STATUS_IND */
        private String supStatusInd;
        private String tin;
        /// <summary>
        /// Exposed under the property name RegSttusDt, which differs in spelling from the field.
        /// </summary>
        private DateTime regStatusDt;
        /** CLIENT FIELDS */
        /**
         * APPFLEETTYPE
         */
        private string fleetTYpe;
        /// <summary>
        /// A separate value from fleetDBAName. The class never copies one into the other.
        /// </summary>
        private string dbaName;
        /**
         *  APP INFO TABLE
         */
        private int transactionId;
        
        /// <summary>
        /// Each one-line property below reads or overwrites its single field with no trimming or
        /// validation. The String and string keywords used in the signatures name the same type.
        /// </summary>
        public String CarrierAccountNumber{get{return carrierAccountNumber;}set{carrierAccountNumber=value;}}
        public string IrpAccountStatus{get{return irpAccountStatus;}set{irpAccountStatus=value;}}			 
        public DateTime IrpAccountStatusDate{get{return irpAccountStatusDate;}set{irpAccountStatusDate=value;}}		 
        public DateTime IrpAccLastUpdatdDate{get{return irpAccLastUpdatdDate;}set{irpAccLastUpdatdDate=value;}}	 
        public int AccountUsDotNumber{get{return accountUsDotNumber;}set{accountUsDotNumber=value;}}		 
        public String AccountName{get{return accountName;}set{accountName=value;}}				 
        public short FleetNumber{get{return fleetNumber;}set{fleetNumber=value;}}				 
        public short FleetExpireYear{get{return fleetExpireYear;}set{fleetExpireYear=value;}}		 
        public short FleetExpireMonth{get{return fleetExpireMonth;}set{fleetExpireMonth=value;}}		 
        public short FleetExpireDay{get{return fleetExpireDay;}set{fleetExpireDay=value;}}			 
        public String FleetDBAName{get{return fleetDBAName;}set{fleetDBAName=value;}}			 
        /// <summary>
        /// Reads and writes the field can.
        /// </summary>
        public int CAN{get{return can;}set{can=value;}}	
        public String FleetStatus{get{return fleetStatus;}set{fleetStatus=value;}}				 
        public DateTime FleetStatusDate{get{return fleetStatusDate;}set{fleetStatusDate=value;}}		 
        public DateTime FleetUpdateDate{get{return fleetUpdateDate;}set{fleetUpdateDate=value;}}		 
        public DateTime FleetEffDate{get{return fleetEffDate;}set{fleetEffDate=value;}}			 
        public String ClientStatus{get{return clientStatus;}set{clientStatus=value;}}			 
        public DateTime RegistrationStartDate{get{return registrationStartDate;}set{registrationStartDate=value;}}
        public DateTime InvoiceDate{get{return invoiceDate;}set{invoiceDate=value;}}			 
        public DateTime PaymentDate{get{return paymentDate;}set{paymentDate=value;}}			 
        public DateTime ClientLastUpdts{get{return clientLastUpdTs;}set{clientLastUpdTs=value;}}		 
        public DateTime VehDeleteDate{get{return vehDelDate;}set{vehDelDate=value;}}		 
        public DateTime AccountStatusEffDate{get{return accountStatusEffDate;}set{accountStatusEffDate=value;}}
        public DateTime RegEffDt{get{return regEffDt;}set{regEffDt=value;}}				 
        public int IrpAccountNumber{get{return irpAccountNumber;}set{irpAccountNumber=value;}}			 
        public String IrpCarrierIDNumber{get{return irpCarrierIdNumber;}set{irpCarrierIdNumber=value;}}		 
        public int SuppNbr{get{return suppNbr;}set{suppNbr=value;}}					 
        public string SuppTypeInd{get{return suppTypeInd;}set{suppTypeInd=value;}}			 
        public DateTime SupCreateTs{get{return supCreateTs;}set{supCreateTs=value;}}			 
        public int VehId{get{return vehId;}set{vehId=value;}}					 
        /// <summary>
        /// Reads and writes the field vehSerivceTs.
        /// </summary>
        public DateTime VehServiceTS{get{return vehSerivceTs;}set{vehSerivceTs=value;}}			 
        public String ServiceTypeInd{get{return serviceTypeInd;}set{serviceTypeInd=value;}}		 
        public int WgtgroupNo{get{return wgtgroupNo;}set{wgtgroupNo=value;}}				 
        public String TitleNo{get{return titleNo;}set{titleNo=value;}}					 
        public String PlateNbr{get{return plateNbr;}set{plateNbr=value;}}			 
        public string DeleteReasonInd{get{return deleteReasonInd;}set{deleteReasonInd=value;}}		 
        public String UnitNbr{get{return unitNbr;}set{unitNbr=value;}}					 
        public String LessorNm{get{return lessorNm;}set{lessorNm=value;}}				 
        /// <summary>
        /// Reads and writes usdotNo. It is independent of AccountUsDotNumber.
        /// </summary>
        public int USDOTNo{get{return usdotNo;}set{usdotNo=value;}}					 
        public String TitleJur{get{return titleJur;}set{titleJur=value;}}					 
        public int GrossWgtQ{get{return grossWgtQ;}set{grossWgtQ=value;}}				 
        public String RegStautsCd{get{return regStautsCd;}set{regStautsCd=value;}}				 
        public String ModelYear{get{return modelyear;}set{modelyear=value;}}				 
        public string ModelMakeInd{get{return modelMakeInd;}set{modelMakeInd=value;}}			 
        public string ModelFuelTypeInd{get{return modelFuelTypeInd;}set{modelFuelTypeInd=value;}}		 
        public String BodyStyleInd{get{return bodyStyleInd;}set{bodyStyleInd=value;}}			 
        public String VIN{get{return vin;}set{vin=value;}}						 
        public short Axles{get{return axles;}set{axles=value;}}				 
        public short CombinedAxles{get{return combinedAxles;}set{combinedAxles=value;}}		 
        public short Seats{get{return seats;}set{seats=value;}}					 
        public int UnladenWgt{get{return unladenWgt;}set{unladenWgt=value;}}				 
        public String FlvehStatus{get{return flvehStatus;}set{flvehStatus=value;}}				 
        public DateTime LastUpdTs{get{return lastUpdTs;}set{lastUpdTs=value;}}			 
        public int SafetyCarrier{get{return safetycarrier;}set{safetycarrier=value;}}			 
        /// <summary>
        /// The property name starts with a lowercase letter, so callers must write vehicleCode
        /// exactly.
        /// </summary>
        public String vehicleCode{get{return vehCode;}set{vehCode=value;}}				 
        public String FileCode{get{return fileCode;}set{fileCode=value;}}				 
        public DateTime BasePlateexpDate{get{return basePlateExpDate;}set{basePlateExpDate=value;}}		 
        public int DupCabcard{get{return dupCabCard;}set{dupCabCard=value;}}				 
        public String TearNbr{get{return tearNbr;}set{tearNbr=value;}}					 
        public DateTime TearIssueDt{get{return tearIssueDt;}set{tearIssueDt=value;}}			 
        public DateTime TearEffectiveDt{get{return tearEffectiveDt;}set{tearEffectiveDt=value;}}		 
        public DateTime TearExpiryDt{get{return tearExpiryDt;}set{tearExpiryDt=value;}}			 
        public DateTime CabCardIssueDt{get{return cabCardIssueDt;}set{cabCardIssueDt=value;}}			 
        public String SupStatusInd{get{return supStatusInd;}set{supStatusInd=value;}}		 
        public String TIN{get{return tin;}set{tin=value;}}				 
        /// <summary>
        /// Reads and writes regStatusDt, a separate value from RegEffDt.
        /// </summary>
        public DateTime RegSttusDt{get{return regStatusDt;}set{regStatusDt=value;}}			 
/** CLIENT FIELDS */
        public String FleetType{get{return fleetTYpe;}set{fleetTYpe=value;}}	 
        public String DBAName{get{return dbaName;}set{dbaName=value;}}	 
        public int TransactionID{get{return transactionId;}set{transactionId=value;}}
        /// <summary>
        /// The auto-properties from here to the end have no named field. They default like the
        /// rest: MinValue for dates, 0m for decimals, 0 for ints and null for strings.
        /// </summary>
        public DateTime SuppEffDate
        {
            get;
            set;
        }
        public DateTime PurchaseDate
        {
            get;
            set;
        }
        /// <summary>
        /// The Decimal members keep exact base-10 values, so amounts such as 0.10 are stored
        /// without binary rounding.
        /// </summary>
        public Decimal PurchaseMUsd
        {
            get;
            set;
        }
        public Decimal MsrpM
        {
            get;
            set;
        }
        public Decimal FactoryPrice
        {
            get;
            set;
        }
        public String RegistrantName
        {
            get;
            set;
        }
        public String FlContactName
        {
            get;
            set;
        }
        public String FlPhoneNo
        {
            get;
            set;
        }
        public String FlFAXNo
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as text, so a year placed here is neither parsed nor checked.
        /// </summary>
        public String PlateCCYY
        {
            get;
            set;
        }
        public String VehColor
        {
            get;
            set;
        }
        public String VehModel
        {
            get;
            set;
        }
        /// <summary>
        /// An int independent of GrossWgtQ. Nothing converts between the two weights.
        /// </summary>
        public int GrossWgtKGs
        {
            get;
            set;
        }
    }
}
