/*
 * Holds one flat record of account, fleet, vehicle, title, registration and status values as
 * private fields, each exposed through a get/set property that reads or overwrites its field with
 * no checks or conversion. Nothing in the class fills or reads its own data, so any ordering,
 * validation or defaulting is up to the callers that set and read the properties. Unset members
 * keep their language defaults: 0 for numbers, DateTime.MinValue for dates and null for strings. A
 * reader therefore cannot tell an unset date from one explicitly set to MinValue. Two public
 * address fields sit beside the properties and start out null.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// There is no constructor or field initialiser, so every new instance begins with all members
    /// at their defaults. An object only carries meaning once the caller has assigned the
    /// properties it needs.
    /// </summary>
    public class CViewXMLBaseLineDto
    {
        /// <summary>
        /// Backing store for IrpAccountNumber. It is 0 until set, and since 0 is also a legal int,
        /// the class cannot signal an absent account number.
        /// </summary>
        private int irpAccountNumber;
        private string tin;
        /// <summary>
        /// The expiry is kept as three independent shorts rather than one DateTime. Nothing
        /// combines or checks them, so a combination such as year 2023, month 2, day 30 is stored
        /// exactly as given.
        /// </summary>
        private short fleetExpCCYY;
        private short fleetExpMM;
        private short fleetExpDay;
        /// <summary>
        /// Held as an int here, while CViewXMLDailyDto keeps its FleetNumber as a short. Copying a
        /// value from this record into that one needs a narrowing conversion, which fails or wraps
        /// for values above 32767 depending on how it is converted.
        /// </summary>
        private int fleetNumber;
        /// <summary>
        /// DateTime fields such as this one start at DateTime.MinValue. That default is the only
        /// sign this class gives that a date was never assigned.
        /// </summary>
        private DateTime fleetEffDate;
        private string irpCarrierIDNumber;
        private int suppNbr;
        private string suppTypeI;
        private DateTime supCreateTs;
        private int vehId;
        private DateTime vehServiceTs;
        private string serviceTypeI;
        /// <summary>
        /// weightGroupNbr (int, exposed as WeightGroupNbr) and wgtGrpno (short, exposed as
        /// WgtGrpNo) are separate fields. Setting one never changes the other.
        /// </summary>
        private int weightGroupNbr;
        private string deleteReasonI;
        private int safetyCarrier;
        private string plateNbr;
        private string unitNo;
        private string lessorNm;
        private int usdot;
        /** JURISDICTION_CD */
        private string titleNo;
        /** TITLE_JUSRSIDICTION*/
        private string titleJur;
        /// <summary>
        /// Exposed as WgtGrpNo. Being a short, it cannot hold values above 32767, unlike the int
        /// weightGroupNbr above.
        /// </summary>
        private short wgtGrpno;
        private int grossWgtQ;
        private DateTime lastUpdTs;
        private string regStatusCode;
        private DateTime regEffDt;
        private string irpAccountStatus;
        /** ACCOUNT_STATYS_CD */
        private string fleetStatus;
        /** FLEET STATUS_CD */
        private string clientStatus;
        private string vin;
        /// <summary>
        /// Kept as a string, unlike the short expiry parts above, so any text, including an empty
        /// string, is accepted without parsing.
        /// </summary>
        private string modelCCYY;
        private string modelMakeInd;
        private string model;
        private string bodyStyle;
        /** AXIL_COUNT */
        private int unladenWeight;
        /// <summary>
        /// Exposed through the plural property Axles. combinedAxles is a separate short, and
        /// nothing here relates the two counts or checks one against the other.
        /// </summary>
        private short axle;
        /** COMBINED_AXLE_COUNT */
        private short combinedAxles;
        private int noOfSeats;
        private string fleetVehStatus;
        /** REGISTARTION_DATE */
        private DateTime registrartionDate;
        private DateTime paymentDate;
        /** LAST_UPDATE_DATE CLIENT*/
        private DateTime clientlastUpdTS;
        private DateTime accountStatusEffDt;
        private DateTime fleetStatusEffDt;
        private DateTime vehDeletedDate;
        private DateTime irpAccountLastUpdDate;
        private int accountUsdotNo;
        private string accountName;
        private string fleetDba;
        /// <summary>
        /// Reachable only through the property CAN, whose name is not the field name, so code
        /// outside must use CAN.
        /// </summary>
        private int cna;
        private DateTime fleetUpdateDate;
        private string carrierAccountNo;
        private DateTime invoiceDate;
        private string tearNo;
        private DateTime taIssueDt;
        /// <summary>
        /// Unlike its neighbours, this field's name starts with capitals. Its public property is
        /// TAEffectivedate, which is the only way outside code reaches it.
        /// </summary>
        private DateTime TAEffDt;
        private DateTime taExpireDate;
        private DateTime cabCardIssueDt;
        private string fuelTypeInd;
        /** IFTA FLAG*/
        private string iftstatusCode;
        private DateTime iftIssueDate;
        private int iftLicenseNo;
        private string supStatusInd;
        /// <summary>
        /// Exposed as FleetType. It is a separate value from the fleet status and fleet vehicle
        /// status strings.
        /// </summary>
        private string fleetTYpe;
        private string dbaName;
        private int transactionId;
        /// <summary>
        /// Each property below is a direct pass-through to one field: the getter returns it and the
        /// setter overwrites it with no trimming, null check or range check. Assigning null to a
        /// string property or MinValue to a date property is accepted as is.
        /// </summary>
        public int IrpAccountNumber
        {
            get { return irpAccountNumber; }
            set { irpAccountNumber = value; }
        }

        public string TIN
        {
            get { return tin; }
            set { tin = value; }
        }

        public short FleetExpCCYY
        {
            get { return fleetExpCCYY; }
            set { fleetExpCCYY = value; }
        }

        public short FleetExpMM
        {
            get { return fleetExpMM; }
            set { fleetExpMM = value; }
        }

        public short FleetExpDay
        {
            get { return fleetExpDay; }
            set { fleetExpDay = value; }
        }

        public int FleetNumber
        {
            get { return fleetNumber; }
            set { fleetNumber = value; }
        }

        public DateTime FleetEffDate
        {
            get { return fleetEffDate; }
            set { fleetEffDate = value; }
        }

        public string IrpCarrierIDNumber
        {
            get { return irpCarrierIDNumber; }
            set { irpCarrierIDNumber = value; }
        }

        public int SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }

        public string SuppTypeI
        {
            get { return suppTypeI; }
            set { suppTypeI = value; }
        }

        public DateTime SupCreateTs
        {
            get { return supCreateTs; }
            set { supCreateTs = value; }
        }

        public int VehId
        {
            get { return vehId; }
            set { vehId = value; }
        }

        public DateTime VehServiceTs
        {
            get { return vehServiceTs; }
            set { vehServiceTs = value; }
        }

        public string ServiceTypeI
        {
            get { return serviceTypeI; }
            set { serviceTypeI = value; }
        }

        public int WeightGroupNbr
        {
            get { return weightGroupNbr; }
            set { weightGroupNbr = value; }
        }

        public string DeleteReasonI
        {
            get { return deleteReasonI; }
            set { deleteReasonI = value; }
        }

        public int SafetyCarrier
        {
            get { return safetyCarrier; }
            set { safetyCarrier = value; }
        }

        public string PlateNbr
        {
            get { return plateNbr; }
            set { plateNbr = value; }
        }

        public string UnitNo
        {
            get { return unitNo; }
            set { unitNo = value; }
        }

        public string LessorNm
        {
            get { return lessorNm; }
            set { lessorNm = value; }
        }

        public int Usdot
        {
            get { return usdot; }
            set { usdot = value; }
        }

        public string TitleNo
        {
            get { return titleNo; }
            set { titleNo = value; }
        }

        public string TitleJur
        {
            get { return titleJur; }
            set { titleJur = value; }
        }

        /// <summary>
        /// The property name differs in capitalisation from its field wgtGrpno, so searches on one
        /// spelling will not find the other.
        /// </summary>
        public short WgtGrpNo
        {
            get { return wgtGrpno; }
            set { wgtGrpno = value; }
        }

        public int GrossWgtQ
        {
            get { return grossWgtQ; }
            set { grossWgtQ = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string RegStatusCode
        {
            get { return regStatusCode; }
            set { regStatusCode = value; }
        }

        public DateTime RegEffDt
        {
            get { return regEffDt; }
            set { regEffDt = value; }
        }

        public string IrpAccountStatus
        {
            get { return irpAccountStatus; }
            set { irpAccountStatus = value; }
        }

        public string FleetStatus
        {
            get { return fleetStatus; }
            set { fleetStatus = value; }
        }

        public string ClientStatus
        {
            get { return clientStatus; }
            set { clientStatus = value; }
        }

        public string VIN
        {
            get { return vin; }
            set { vin = value; }
        }

        public string ModelCCYY
        {
            get { return modelCCYY; }
            set { modelCCYY = value; }
        }

        public string ModelmakeInd
        {
            get { return modelMakeInd; }
            set { modelMakeInd = value; }
        }

        public string Model
        {
            get { return model; }
            set { model = value; }
        }

        public string BodyStyle
        {
            get { return bodyStyle; }
            set { bodyStyle = value; }
        }

        public int UnladenWeight
        {
            get { return unladenWeight; }
            set { unladenWeight = value; }
        }

        /// <summary>
        /// The plural property reads and writes the singular field axle.
        /// </summary>
        public short Axles
        {
            get { return axle; }
            set { axle = value; }
        }

        public short CombinedAxles
        {
            get { return combinedAxles; }
            set { combinedAxles = value; }
        }

        public int NoOfSeats
        {
            get { return noOfSeats; }
            set { noOfSeats = value; }
        }

        /// <summary>
        /// Maps to the field fleetVehStatus.
        /// </summary>
        public string FleetVehicleStatus
        {
            get { return fleetVehStatus; }
            set { fleetVehStatus = value; }
        }

        /// <summary>
        /// This property is the only way to reach the field registrartionDate, whose spelling
        /// differs from the property name.
        /// </summary>
        public DateTime RegistrationDate
        {
            get { return registrartionDate; }
            set { registrartionDate = value; }
        }

        public DateTime PaymentDate
        {
            get { return paymentDate; }
            set { paymentDate = value; }
        }

        /// <summary>
        /// Reads and writes clientlastUpdTS, a separate timestamp from LastUpdTs,
        /// IrpAccountLastUpdDate and FleetUpdateDate. Setting one of them never updates the others.
        /// </summary>
        public DateTime ClientLastUpdts
        {
            get { return clientlastUpdTS; }
            set { clientlastUpdTS = value; }
        }

        public DateTime AccountStatusEffDt
        {
            get { return accountStatusEffDt; }
            set { accountStatusEffDt = value; }
        }

        public DateTime FleetStatusEffDt
        {
            get { return fleetStatusEffDt; }
            set { fleetStatusEffDt = value; }
        }

        public DateTime VehDeletedDate
        {
            get { return vehDeletedDate; }
            set { vehDeletedDate = value; }
        }

        public DateTime IrpAccountLastUpdDate
        {
            get { return irpAccountLastUpdDate; }
            set { irpAccountLastUpdDate = value; }
        }

        public int AccountUsdotNo
        {
            get { return accountUsdotNo; }
            set { accountUsdotNo = value; }
        }

        public string AccountName
        {
            get { return accountName; }
            set { accountName = value; }
        }

        public string FleetDBA
        {
            get { return fleetDba; }
            set { fleetDba = value; }
        }

        /// <summary>
        /// Reads and writes the field cna.
        /// </summary>
        public int CAN
        {
            get { return cna; }
            set { cna = value; }
        }

        public DateTime FleetUpdateDate
        {
            get { return fleetUpdateDate; }
            set { fleetUpdateDate = value; }
        }

        public string CarrierAccountNo
        {
            get { return carrierAccountNo; }
            set { carrierAccountNo = value; }
        }

        public DateTime Invoicedate
        {
            get { return invoiceDate; }
            set { invoiceDate = value; }
        }

        public string TearNo
        {
            get { return tearNo; }
            set { tearNo = value; }
        }

        public DateTime TAIssueDt
        {
            get { return taIssueDt; }
            set { taIssueDt = value; }
        }

        /// <summary>
        /// Reads and writes the field TAEffDt. Its neighbours TAIssueDt and TAExpiredate are
        /// independent dates with no ordering enforced among the three.
        /// </summary>
        public DateTime TAEffectivedate
        {
            get { return TAEffDt; }
            set { TAEffDt = value; }
        }

        public DateTime TAExpiredate
        {
            get { return taExpireDate; }
            set { taExpireDate = value; }
        }

        public DateTime CabCardIssueDt
        {
            get { return cabCardIssueDt; }
            set { cabCardIssueDt = value; }
        }

        public string FuelTypeInd
        {
            get { return fuelTypeInd; }
            set { fuelTypeInd = value; }
        }

        public string IFTAStatusCode
        {
            get { return iftstatusCode; }
            set { iftstatusCode = value; }
        }

        public DateTime IFTAIssueDate
        {
            get { return iftIssueDate; }
            set { iftIssueDate = value; }
        }

        public int IFTALicenseNo
        {
            get { return iftLicenseNo; }
            set { iftLicenseNo = value; }
        }

        public string SupStatusInd
        {
            get { return supStatusInd; }
            set { supStatusInd = value; }
        }

        public string FleetType
        {
            get { return fleetTYpe; }
            set { fleetTYpe = value; }
        }

        public string DBAName
        {
            get { return dbaName; }
            set { dbaName = value; }
        }

        public int TransactionID
        {
            get { return transactionId; }
            set { transactionId = value; }
        }
        /// <summary>
        /// A public field rather than a property, starting null. Nothing in this class assigns it,
        /// so readers must check for null before dereferencing.
        /// </summary>
        public AddressDto AddressDto = null;
        /// <summary>
        /// A second, independent address field that also starts null. Assigning AddressDto leaves
        /// this one untouched and vice versa.
        /// </summary>
        public  AddressDto mAddressDto = null;

    }
}
