/*
 * Holds a single record's values as a plain mutable object, with System imported only for
 * DateTime. Each property reads and writes its own private field, except FlExpDay and
 * FlContactName, which are auto-implemented. No property validates, converts or derives anything,
 * and none depends on another, so any order of assignment gives the same result. Unset members
 * keep the runtime defaults: null for strings, zero for the numeric types and DateTime.MinValue
 * for dates. That means a reader cannot tell an unset date from one set to MinValue, or an unset
 * amount from a real zero.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// The class overrides neither Equals nor GetHashCode, so two instances holding identical
    /// values still compare unequal and hash differently, because comparison is by reference.
    /// Collections or lookups keyed on instances therefore treat each object as distinct.
    /// </summary>
    public class DestinyDto
    {
        #region Fields
        /// <summary>
        /// Every field here is private and is touched only by its matching property below, so
        /// renaming a property never changes which field it stores into. Nothing initialises these
        /// fields explicitly.
        /// </summary>
        private string admFeesInfo;
        /// <summary>
        /// Decimal fields start at zero, so a freshly built instance reports 0 for every fee and
        /// amount until a caller assigns one.
        /// </summary>
        private decimal baseMlgPercent;
        private int batchNbr;
        private string bodyStyleInd;
        private int carrierAcctNbr;
        private string carrierType;
        private string color;
        private short combinedAxles;
        /// <summary>
        /// DateTime fields start at DateTime.MinValue, not null, because DateTime is a value type.
        /// Code that checks for "no date" must compare against MinValue.
        /// </summary>
        private DateTime createTs;
        private string createUserid;
        private string destinyFileErrorMessage;
        private DateTime destinyFileLoadTs;
        private string destinyFileSuccessF;
        private int factoryM;
        private DateTime fileGenTs;
        /// <summary>
        /// The year and month parts are kept in short fields apart from flExpDt, and nothing here
        /// keeps the parts and the full date in step.
        /// </summary>
        private short flExpCcyy;
        private DateTime flExpDt;
        private short flExpMm;
        private short flNbr;
        private string fuelTypeInd;
        private int grossWgtLbs;
        private int horsePower;
        private decimal invoiceAdjAmtUsd;
        private decimal invoiceAmtDueUsd;
        private decimal invoiceAmtPaid;
        private int invoiceNbr;
        private string jurWgtInfo;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string maAddrLine1;
        private string maAddrLine2;
        private string maCity;
        private string maJur;
        private string maZip;
        private string modelCcyy;
        private string modelMakeInd;
        private string officeId;
        private string ownerName;
        private string phyAddrLine1;
        private string phyAddrLine2;
        private string phyCity;
        private string phyJur;
        private string phyZip;
        private string plateNbr;
        private DateTime purchDt;
        private decimal purchMUsd;
        private string recType1;
        /// <summary>
        /// regCcyy is an int while flExpCcyy is a short. Copying a year such as 2024 from RegCcyy
        /// into FlExpCcyy needs an explicit (short) cast, and in an unchecked context a value above
        /// 32767 would wrap to a negative number.
        /// </summary>
        private int regCcyy;
        private int regDffMm;
        private DateTime regEffDt;
        private DateTime regExpDt;
        private decimal regFees;
        private int regId;
        private string registrantName;
        private short seats;
        private string stkrNbr;
        private short supNbr;
        private string supUserid;
        private string titleNbr;
        private decimal totVehFees;
        private string transCode;
        private DateTime transDate;
        private int uid1;
        private string unitNbr;
        private int unladenWgt;
        private int vehId;
        private string vehStatusInd;
        private string flvehStatus;
        private DateTime cabCardIssueDt;
        private string vinId;
        /// <summary>
        /// Backs the public property VehDeleteDate, whose name differs from this field's. Search
        /// for both names when tracing where a vehicle's delete date is set.
        /// </summary>
        private DateTime vehDelDate;
        private DateTime invoiceDate;
        private string supStatusInd;
        private string tin;
        private string serviceTypeInd;
        private string suppTypeInd;
        /// <summary>
        /// There are 26 fields, one for each letter from vriAF to vriZF, all strings. Each has its
        /// own property and there is no indexer or collection over them, so code that treats them
        /// as a set has to name every one.
        /// </summary>
        private string vriAF;
        private string vriBF;
        private string vriCF;
        private string vriDF;
        private string vriEF;
        private string vriFF;
        private string vriGF;
        private string vriHF;
        private string vriIF;
        private string vriJF;
        private string vriKF;
        private string vriLF;
        private string vriMF;
        private string vriNF;
        private string vriOF;
        private string vriPF;
        private string vriQF;
        private string vriRF;
        private string vriSF;
        private string vriTF;
        private string vriUF;
        private string vriVF;
        private string vriWF;
        private string vriXF;
        private string vriYF;
        private string vriZF;
        private short wgtGroupNbr;
        private string workstationId;
        #endregion

        #region Properties

        /// <summary>
        /// Any string, including null or empty, is stored as given, and the getter returns exactly
        /// what was last set.
        /// </summary>
        public string AdmFeesInfo
        {
            get
            {
                return this.admFeesInfo;
            }

            set
            {
                this.admFeesInfo = value;
            }
        }
        /// <summary>
        /// No range or scale is enforced, so 150, -5 or 0.125 are all kept unchanged. Nothing here
        /// fixes whether a value is a fraction or a whole-number percentage; callers decide that.
        /// </summary>
        public decimal BaseMlgPercent
        {
            get
            {
                return this.baseMlgPercent;
            }

            set
            {
                this.baseMlgPercent = value;
            }
        }
        public int BatchNbr
        {
            get
            {
                return this.batchNbr;
            }

            set
            {
                this.batchNbr = value;
            }
        }
        public string BodyStyleInd
        {
            get
            {
                return this.bodyStyleInd;
            }

            set
            {
                this.bodyStyleInd = value;
            }
        }
        public int CarrierAcctNbr
        {
            get
            {
                return this.carrierAcctNbr;
            }

            set
            {
                this.carrierAcctNbr = value;
            }
        }
        public string CarrierType
        {
            get
            {
                return this.carrierType;
            }

            set
            {
                this.carrierType = value;
            }
        }
        public string Color
        {
            get
            {
                return this.color;
            }

            set
            {
                this.color = value;
            }
        }
        public short CombinedAxles
        {
            get
            {
                return this.combinedAxles;
            }

            set
            {
                this.combinedAxles = value;
            }
        }
        /// <summary>
        /// The DateTime is stored as assigned, keeping its Kind (Local, Utc or Unspecified). No
        /// time-zone conversion happens on set or get.
        /// </summary>
        public DateTime CreateTs
        {
            get
            {
                return this.createTs;
            }

            set
            {
                this.createTs = value;
            }
        }
        public string CreateUserid
        {
            get
            {
                return this.createUserid;
            }

            set
            {
                this.createUserid = value;
            }
        }
        /// <summary>
        /// Stored independently of DestinyFileSuccessF and DestinyFileLoadTs. Setting an error
        /// message does not change the success flag or the timestamp, so callers must keep the
        /// three consistent themselves.
        /// </summary>
        public string DestinyFileErrorMessage
        {
            get
            {
                return this.destinyFileErrorMessage;
            }

            set
            {
                this.destinyFileErrorMessage = value;
            }
        }
        public DateTime DestinyFileLoadTs
        {
            get
            {
                return this.destinyFileLoadTs;
            }

            set
            {
                this.destinyFileLoadTs = value;
            }
        }
        public string DestinyFileSuccessF
        {
            get
            {
                return this.destinyFileSuccessF;
            }

            set
            {
                this.destinyFileSuccessF = value;
            }
        }
        public int FactoryM
        {
            get
            {
                return this.factoryM;
            }

            set
            {
                this.factoryM = value;
            }
        }
        public DateTime FileGenTs
        {
            get
            {
                return this.fileGenTs;
            }

            set
            {
                this.fileGenTs = value;
            }
        }
        /// <summary>
        /// The year is held as a short with no range check. A two-digit value like 24 and a
        /// four-digit value like 2024 are both accepted as given.
        /// </summary>
        public short FlExpCcyy
        {
            get
            {
                return this.flExpCcyy;
            }

            set
            {
                this.flExpCcyy = value;
            }
        }
        /// <summary>
        /// Unlike most of its neighbours, this property is auto-implemented and has no named field
        /// in the Fields region. Code that reads the declared private fields by name will find no
        /// flExpDay.
        /// </summary>
        public short FlExpDay { get; set; }
        /// <summary>
        /// Not kept in step with FlExpCcyy, FlExpMm or FlExpDay. Assigning 31 March of some year
        /// here leaves those three properties holding whatever they held before, and the reverse is
        /// also true.
        /// </summary>
        public DateTime FlExpDt
        {
            get
            {
                return this.flExpDt;
            }

            set
            {
                this.flExpDt = value;
            }
        }
        /// <summary>
        /// No month range is enforced, so 0 or 13 are stored as they are. Any check that the value
        /// is between 1 and 12 has to happen in the code that fills the object.
        /// </summary>
        public short FlExpMm
        {
            get
            {
                return this.flExpMm;
            }

            set
            {
                this.flExpMm = value;
            }
        }
        public short FlNbr
        {
            get
            {
                return this.flNbr;
            }

            set
            {
                this.flNbr = value;
            }
        }
        public string FuelTypeInd
        {
            get
            {
                return this.fuelTypeInd;
            }

            set
            {
                this.fuelTypeInd = value;
            }
        }
        /// <summary>
        /// GrossWgtLbs and UnladenWgt are separate ints with no relation enforced. A gross weight
        /// lower than the unladen weight is accepted without complaint.
        /// </summary>
        public int GrossWgtLbs
        {
            get
            {
                return this.grossWgtLbs;
            }

            set
            {
                this.grossWgtLbs = value;
            }
        }
        public int HorsePower
        {
            get
            {
                return this.horsePower;
            }

            set
            {
                this.horsePower = value;
            }
        }
        /// <summary>
        /// Adjustment, amount due and amount paid are three independent decimals. Setting
        /// InvoiceAmtPaid to 100 leaves InvoiceAmtDueUsd at its previous value, because no balance
        /// is recalculated here.
        /// </summary>
        public decimal InvoiceAdjAmtUsd
        {
            get
            {
                return this.invoiceAdjAmtUsd;
            }

            set
            {
                this.invoiceAdjAmtUsd = value;
            }
        }
        public decimal InvoiceAmtDueUsd
        {
            get
            {
                return this.invoiceAmtDueUsd;
            }

            set
            {
                this.invoiceAmtDueUsd = value;
            }
        }
        public decimal InvoiceAmtPaid
        {
            get
            {
                return this.invoiceAmtPaid;
            }

            set
            {
                this.invoiceAmtPaid = value;
            }
        }
        /// <summary>
        /// InvoiceNbr defaults to zero, so an instance that never had an invoice assigned reads as
        /// invoice 0 rather than as missing.
        /// </summary>
        public int InvoiceNbr
        {
            get
            {
                return this.invoiceNbr;
            }

            set
            {
                this.invoiceNbr = value;
            }
        }
        public string JurWgtInfo
        {
            get
            {
                return this.jurWgtInfo;
            }

            set
            {
                this.jurWgtInfo = value;
            }
        }
        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }

            set
            {
                this.lastUpdTs = value;
            }
        }
        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }

            set
            {
                this.lastUpdUserid = value;
            }
        }
        public string MaAddrLine1
        {
            get
            {
                return this.maAddrLine1;
            }

            set
            {
                this.maAddrLine1 = value;
            }
        }
        public string MaAddrLine2
        {
            get
            {
                return this.maAddrLine2;
            }

            set
            {
                this.maAddrLine2 = value;
            }
        }
        public string MaCity
        {
            get
            {
                return this.maCity;
            }

            set
            {
                this.maCity = value;
            }
        }
        public string MaJur
        {
            get
            {
                return this.maJur;
            }

            set
            {
                this.maJur = value;
            }
        }
        public string MaZip
        {
            get
            {
                return this.maZip;
            }

            set
            {
                this.maZip = value;
            }
        }
        public string ModelCcyy
        {
            get
            {
                return this.modelCcyy;
            }

            set
            {
                this.modelCcyy = value;
            }
        }
        public string ModelMakeInd
        {
            get
            {
                return this.modelMakeInd;
            }

            set
            {
                this.modelMakeInd = value;
            }
        }
        public string OfficeId
        {
            get
            {
                return this.officeId;
            }

            set
            {
                this.officeId = value;
            }
        }
        public string OwnerName
        {
            get
            {
                return this.ownerName;
            }

            set
            {
                this.ownerName = value;
            }
        }
        public string PhyAddrLine1
        {
            get
            {
                return this.phyAddrLine1;
            }

            set
            {
                this.phyAddrLine1 = value;
            }
        }
        public string PhyAddrLine2
        {
            get
            {
                return this.phyAddrLine2;
            }

            set
            {
                this.phyAddrLine2 = value;
            }
        }
        public string PhyCity
        {
            get
            {
                return this.phyCity;
            }

            set
            {
                this.phyCity = value;
            }
        }
        public string PhyJur
        {
            get
            {
                return this.phyJur;
            }

            set
            {
                this.phyJur = value;
            }
        }
        public string PhyZip
        {
            get
            {
                return this.phyZip;
            }

            set
            {
                this.phyZip = value;
            }
        }
        public string PlateNbr
        {
            get
            {
                return this.plateNbr;
            }

            set
            {
                this.plateNbr = value;
            }
        }
        public DateTime PurchDt
        {
            get
            {
                return this.purchDt;
            }

            set
            {
                this.purchDt = value;
            }
        }
        public decimal PurchMUsd
        {
            get
            {
                return this.purchMUsd;
            }

            set
            {
                this.purchMUsd = value;
            }
        }
        public string RecType1
        {
            get
            {
                return this.recType1;
            }

            set
            {
                this.recType1 = value;
            }
        }
        /// <summary>
        /// The registration year is an int while RegEffDt and RegExpDt are full dates. Nothing
        /// derives one from the other, so RegCcyy can disagree with the year of RegEffDt.
        /// </summary>
        public int RegCcyy
        {
            get
            {
                return this.regCcyy;
            }

            set
            {
                this.regCcyy = value;
            }
        }
        public int RegDffMm
        {
            get
            {
                return this.regDffMm;
            }

            set
            {
                this.regDffMm = value;
            }
        }
        /// <summary>
        /// No ordering between RegEffDt and RegExpDt is checked. An expiry earlier than the
        /// effective date is stored as given.
        /// </summary>
        public DateTime RegEffDt
        {
            get
            {
                return this.regEffDt;
            }

            set
            {
                this.regEffDt = value;
            }
        }
        public DateTime RegExpDt
        {
            get
            {
                return this.regExpDt;
            }

            set
            {
                this.regExpDt = value;
            }
        }
        /// <summary>
        /// RegFees and TotVehFees are stored separately and TotVehFees is not computed from
        /// RegFees. Setting RegFees to 50 leaves TotVehFees unchanged.
        /// </summary>
        public decimal RegFees
        {
            get
            {
                return this.regFees;
            }

            set
            {
                this.regFees = value;
            }
        }
        public int RegId
        {
            get
            {
                return this.regId;
            }

            set
            {
                this.regId = value;
            }
        }
        public string RegistrantName
        {
            get
            {
                return this.registrantName;
            }

            set
            {
                this.registrantName = value;
            }
        }
        /// <summary>
        /// Seats, SupNbr, FlNbr, CombinedAxles and WgtGroupNbr are shorts, so assigning an int into
        /// them needs a cast and values outside -32768 to 32767 cannot be held.
        /// </summary>
        public short Seats
        {
            get
            {
                return this.seats;
            }

            set
            {
                this.seats = value;
            }
        }
        public string StkrNbr
        {
            get
            {
                return this.stkrNbr;
            }

            set
            {
                this.stkrNbr = value;
            }
        }
        public short SupNbr
        {
            get
            {
                return this.supNbr;
            }

            set
            {
                this.supNbr = value;
            }
        }
        public string SupUserid
        {
            get
            {
                return this.supUserid;
            }

            set
            {
                this.supUserid = value;
            }
        }
        public string TitleNbr
        {
            get
            {
                return this.titleNbr;
            }

            set
            {
                this.titleNbr = value;
            }
        }
        public decimal TotVehFees
        {
            get
            {
                return this.totVehFees;
            }

            set
            {
                this.totVehFees = value;
            }
        }
        public string TransCode
        {
            get
            {
                return this.transCode;
            }

            set
            {
                this.transCode = value;
            }
        }
        public DateTime TransDate
        {
            get
            {
                return this.transDate;
            }

            set
            {
                this.transDate = value;
            }
        }
        public int Uid1
        {
            get
            {
                return this.uid1;
            }

            set
            {
                this.uid1 = value;
            }
        }
        public string UnitNbr
        {
            get
            {
                return this.unitNbr;
            }

            set
            {
                this.unitNbr = value;
            }
        }
        public int UnladenWgt
        {
            get
            {
                return this.unladenWgt;
            }

            set
            {
                this.unladenWgt = value;
            }
        }
        public int VehId
        {
            get
            {
                return this.vehId;
            }

            set
            {
                this.vehId = value;
            }
        }
        public string VehStatusInd
        {
            get
            {
                return this.vehStatusInd;
            }

            set
            {
                this.vehStatusInd = value;
            }
        }
        public string FlvehStatus
        {
            get
            {
                return this.flvehStatus;
            }

            set
            {
                this.flvehStatus = value;
            }
        }
        public DateTime CabCardIssueDt
        {
            get
            {
                return this.cabCardIssueDt;
            }

            set
            {
                this.cabCardIssueDt = value;
            }
        }
        public string VinId
        {
            get
            {
                return this.vinId;
            }

            set
            {
                this.vinId = value;
            }
        }
        /// <summary>
        /// The public name here is VehDeleteDate, while its field is vehDelDate. Serialisers that
        /// work from public properties will use VehDeleteDate.
        /// </summary>
        public DateTime VehDeleteDate
        {
            get
            {
                return this.vehDelDate;
            }

            set
            {
                this.vehDelDate = value;
            }
        }
        /// <summary>
        /// InvoiceDate is a separate value from the invoice amounts and number, and like every date
        /// here it reads as DateTime.MinValue until set.
        /// </summary>
        public DateTime InvoiceDate
        {
            get
            {
                return this.invoiceDate;
            }

            set
            {
                this.invoiceDate = value;
            }
        }
        public string SupStatusInd
        {
            get
            {
                return this.supStatusInd;
            }

            set
            {
                this.supStatusInd = value;
            }
        }
        public string TIN
        {
            get
            {
                return this.tin;
            }

            set
            {
                this.tin = value;
            }
        }
        public string ServiceTypeInd
        {
            get
            {
                return this.serviceTypeInd;
            }

            set
            {
                this.serviceTypeInd = value;
            }
        }
        public string SuppTypeInd
        {
            get
            {
                return this.suppTypeInd;
            }

            set
            {
                this.suppTypeInd = value;
            }
        }
        /// <summary>
        /// This is the first of the 26 same-shaped properties VriAF through VriZF. Each stores and
        /// returns one string with no checks, and changing one never affects another.
        /// </summary>
        public string VriAF
        {
            get
            {
                return this.vriAF;
            }

            set
            {
                this.vriAF = value;
            }
        }
        public string VriBF
        {
            get
            {
                return this.vriBF;
            }

            set
            {
                this.vriBF = value;
            }
        }
        public string VriCF
        {
            get
            {
                return this.vriCF;
            }

            set
            {
                this.vriCF = value;
            }
        }
        public string VriDF
        {
            get
            {
                return this.vriDF;
            }

            set
            {
                this.vriDF = value;
            }
        }
        public string VriEF
        {
            get
            {
                return this.vriEF;
            }

            set
            {
                this.vriEF = value;
            }
        }
        public string VriFF
        {
            get
            {
                return this.vriFF;
            }

            set
            {
                this.vriFF = value;
            }
        }
        public string VriGF
        {
            get
            {
                return this.vriGF;
            }

            set
            {
                this.vriGF = value;
            }
        }
        public string VriHF
        {
            get
            {
                return this.vriHF;
            }

            set
            {
                this.vriHF = value;
            }
        }
        public string VriIF
        {
            get
            {
                return this.vriIF;
            }

            set
            {
                this.vriIF = value;
            }
        }
        public string VriJF
        {
            get
            {
                return this.vriJF;
            }

            set
            {
                this.vriJF = value;
            }
        }
        public string VriKF
        {
            get
            {
                return this.vriKF;
            }

            set
            {
                this.vriKF = value;
            }
        }
        public string VriLF
        {
            get
            {
                return this.vriLF;
            }

            set
            {
                this.vriLF = value;
            }
        }
        public string VriMF
        {
            get
            {
                return this.vriMF;
            }

            set
            {
                this.vriMF = value;
            }
        }
        public string VriNF
        {
            get
            {
                return this.vriNF;
            }

            set
            {
                this.vriNF = value;
            }
        }
        public string VriOF
        {
            get
            {
                return this.vriOF;
            }

            set
            {
                this.vriOF = value;
            }
        }
        public string VriPF
        {
            get
            {
                return this.vriPF;
            }

            set
            {
                this.vriPF = value;
            }
        }
        public string VriQF
        {
            get
            {
                return this.vriQF;
            }

            set
            {
                this.vriQF = value;
            }
        }
        public string VriRF
        {
            get
            {
                return this.vriRF;
            }

            set
            {
                this.vriRF = value;
            }
        }
        public string VriSF
        {
            get
            {
                return this.vriSF;
            }

            set
            {
                this.vriSF = value;
            }
        }
        public string VriTF
        {
            get
            {
                return this.vriTF;
            }

            set
            {
                this.vriTF = value;
            }
        }
        public string VriUF
        {
            get
            {
                return this.vriUF;
            }

            set
            {
                this.vriUF = value;
            }
        }
        public string VriVF
        {
            get
            {
                return this.vriVF;
            }

            set
            {
                this.vriVF = value;
            }
        }
        public string VriWF
        {
            get
            {
                return this.vriWF;
            }

            set
            {
                this.vriWF = value;
            }
        }
        public string VriXF
        {
            get
            {
                return this.vriXF;
            }

            set
            {
                this.vriXF = value;
            }
        }
        public string VriYF
        {
            get
            {
                return this.vriYF;
            }

            set
            {
                this.vriYF = value;
            }
        }
        public string VriZF
        {
            get
            {
                return this.vriZF;
            }

            set
            {
                this.vriZF = value;
            }
        }
        /// <summary>
        /// The group number is a short with no range check, and no other property reads it.
        /// </summary>
        public short WgtGroupNbr
        {
            get
            {
                return this.wgtGroupNbr;
            }

            set
            {
                this.wgtGroupNbr = value;
            }
        }
        public string WorkstationId
        {
            get
            {
                return this.workstationId;
            }

            set
            {
                this.workstationId = value;
            }
        }
        /// <summary>
        /// FlContactName is auto-implemented like FlExpDay and sits outside the alphabetical order
        /// of the others. It starts as null until assigned.
        /// </summary>
        public string FlContactName { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// The constructor does nothing beyond default field initialisation. A public parameterless
        /// constructor is what object initialisers and most deserialisers rely on to create an
        /// instance before setting its properties.
        /// </summary>
        public DestinyDto() { }
        #endregion
    }
}
