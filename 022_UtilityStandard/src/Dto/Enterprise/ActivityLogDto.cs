/*
 * Holds one user-activity record together with a block of counts and money totals as plain mutable
 * state, with no logic of its own. Each value sits in a private field reached through a .NET
 * property and, for most fields, also through a Java-style get/set method pair. Both paths read
 * and write the same field, so a value stored through one is seen through the other. A few
 * properties are auto-implemented and have no named field or method pair. Nothing is computed,
 * checked or cross-linked, so no member depends on another or on the order of calls.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Marks the class for runtime serialization. Every instance field, including the logger and
    /// the compiler-made backing fields of the auto-properties, is part of the serialized state
    /// unless marked NonSerialized, so adding or renaming a field changes that shape.
    /// </summary>
    [Serializable()]
    public class ActivityLogDto
    {
        /// <summary>
        /// Field initializers run on every construction, so each new instance builds its own
        /// AppLogger tagged with this class's type.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ActivityLogDto));

        /// <summary>
        /// Identity of the record: who acted, when, from which address, and under which activity
        /// code. The strings start as null, and userTimeStamp starts as DateTime.MinValue, which a
        /// reader cannot tell apart from a stored minimum value.
        /// </summary>
        private string userId;
        private DateTime userTimeStamp;
        private string ipAddress;
        private string activityCode;

        /// <summary>
        /// Year and month are kept as two separate ints with no range check. A month of 13 or 0 is
        /// stored as given, and nothing combines the two into a date.
        /// </summary>
        private int fltExpCcYy;
        private int fltExpMm;

        private string vin;

        private int vehId;

        private int accountNbr;

        private int fltNbr;

        private int suppNbr;

        /// <summary>
        /// A char that defaults to '\0' until set. The class gives no meaning to any particular
        /// value.
        /// </summary>
        private char logMode;

        private int vehicleNbr;

        private string fuelType;

        private string appType;

        /// <summary>
        /// Unlike every other string here, this one starts as a single space rather than null. A
        /// fresh instance therefore returns " " from WebUser, null checks do not detect it as
        /// unset, and a caller wanting null or empty must assign it.
        /// </summary>
        private string webUser = " ";

        private DateTime lastUpdTs;

        private string lastUpdUserId;

        /// <summary>
        /// fromDate and toDate are independent. Nothing checks that fromDate is not after toDate,
        /// and both default to DateTime.MinValue.
        /// </summary>
        private DateTime fromDate;

        private DateTime toDate;

        /// <summary>
        /// Counters that only ever hold what callers assign; no member adds them up. For example,
        /// setting TotalIrpActivities to 3 and TotalIftaActivities to 2 leaves TotalActivities at 0
        /// until a caller sets it too.
        /// </summary>
        private int totActivities;
        private int totIrpActivities;
        private int totCMVActivities;
        private int totEntPmtActivities;
        private int totIftaActivities;
        private int totFtaxActivities;
        private int totPermitActivities;
        private int totSignons;
        private int totInvoices;
        private int totIrpInvoices;
        private int totcmvInvoices;
        private int totEntPmtInvoices;
        private int totIftaInvoices;
        private int totFtaxInvoices;
        private int totPermitInvoices;

        private int totPayments;

        private int totPaymentsCancel;

        private int totUser;

        private int totAccounts;
        private int totClients;
        private int totIrpAccounts;
        private int totCMVAccounts;
        private int totEntPmtAccounts;
        private int totIftaAccounts;
        private int totFtaxAccounts;
        private int totPermitsAccounts;

        private int totFleets;
        private int totLicenses;
        private int totPermits;
        private int totFtaxLicenses;
        private int totVehicles;
        private int totPermitsVehicles;
        private int totPostPaymnets;
        private int totFtaxPostPaymnets;
        private int totIftaPostPaymnets;
        private int totPermitsPostPaymnets;
        private int totSupplements;
        private int totIrpSupplements;
        private int totIftaSupplements;
        private int totPermitSupplements;
        private int totTaxReturns;
        private int totFtaxTaxReturns;
        private int totAmendments;
        private int totFtaxAmendments;
        private int totCorrections;
        private int totFtaxCorrections;
        private int totAudits;

        /// <summary>
        /// A decimal sum, starting at 0m. It is not derived from any of the counts above.
        /// </summary>
        private decimal totAmounts;

        private string keyName;

        private string keyIndex;

        private string officeId;

        private string workStationId;

        /// <summary>
        /// The CAD and USD amounts are separate fields with no conversion between them. Setting
        /// FinPayAmtCAD leaves FinPayAmtUSD unchanged, and the reverse is also true.
        /// </summary>
        private decimal finPayAmtCAD;

        /// <summary>
        /// Stored as a short, so values above 32767 cannot be held. setPermitYear takes a short,
        /// which means an int argument needs an explicit cast.
        /// </summary>
        private short permitYear;

        private decimal finPayAmtUSD;

        private string permitCode;

        private int payRefId;

        private int webPayUid;

        private int sequenceNbr;

        private int permitSequenceNbr;

        private int applicationNbr;

        private string permitNbr;

        /// <summary>
        /// A long, wider than every other id in the class. Code that copies it into an int field
        /// will need a checked conversion.
        /// </summary>
        private long userActivityUid;

        private string permitCatagery;

        private string activityDetails;

        private int finTransId;

        /// <summary>
        /// A month held as a short with no range check, parallel to permitYear.
        /// </summary>
        private short permitMm;

        /// <summary>
        /// Activity counters with their own fields. They are distinct from the TotalSupplements,
        /// TotalVehicles and TotPayments fields and are never synchronized with them.
        /// </summary>
        private int invId;
        private int totSupAct;
        private int totVehAct;
        private int totPaymentAct;
        private int totPayCancelAct;

        /// <summary>
        /// One pattern repeats through the class: the property and the get/set pair below it all
        /// touch the same field. Changing the field's type means changing all three members.
        /// </summary>
        public string UserId { get { return userId; } set { this.userId = value; } }
        public String getUserId() { return userId; }
        public void setUserId(String value) { this.userId = value; }

        public DateTime UserTimeStamp { get { return userTimeStamp; } set { this.userTimeStamp = value; } }
        public DateTime getUserTimeStamp() { return userTimeStamp; }
        public void setUserTimeStamp(DateTime value) { this.userTimeStamp = value; }

        public String IpAddress { get { return ipAddress; } set { this.ipAddress = value; } }
        public String getIpAddress() { return ipAddress; }
        public void setIpAddress(String value) { this.ipAddress = value; }

        public String ActivityCode { get { return activityCode; } set { this.activityCode = value; } }
        public String getActivityCode() { return activityCode; }
        public void setActivityCode(String value) { this.activityCode = value; }

        /// <summary>
        /// The property name FleetExpCcYy differs from the method names getFltExpCcYy and
        /// setFltExpCcYy, yet all three reach fltExpCcYy.
        /// </summary>
        public int FleetExpCcYy { get { return fltExpCcYy; } set { this.fltExpCcYy = value; } }
        public int getFltExpCcYy() { return fltExpCcYy; }
        public void setFltExpCcYy(int value) { this.fltExpCcYy = value; }

        public int FltExpMm { get { return fltExpMm; } set { this.fltExpMm = value; } }
        public int getFltExpMm() { return fltExpMm; }
        public void setFltExpMm(int value) { this.fltExpMm = value; }

        public String Vin { get { return vin; } set { this.vin = value; } }
        public String getVin() { return vin; }
        public void setVin(String value) { this.vin = value; }

        public int VehId { get { return vehId; } set { this.vehId = value; } }
        public int getVehId() { return vehId; }
        public void setVehId(int value) { this.vehId = value; }

        /// <summary>
        /// The property is AccountNo, but its field and methods use Nbr. Searching for either
        /// spelling finds only part of the access paths.
        /// </summary>
        public int AccountNo { get { return accountNbr; } set { this.accountNbr = value; } }
        public int getAccountNbr() { return accountNbr; }
        public void setAccountNbr(int value) { this.accountNbr = value; }

        public int FltNbr { get { return fltNbr; } set { this.fltNbr = value; } }
        public int getFltNbr() { return fltNbr; }
        public void setFltNbr(int value) { this.fltNbr = value; }

        /// <summary>
        /// SuppNo follows the same split as AccountNo: the property uses No and the field and
        /// methods use Nbr.
        /// </summary>
        public int SuppNo { get { return suppNbr; } set { this.suppNbr = value; } }
        public int getSuppNbr() { return suppNbr; }
        public void setSuppNbr(int value) { this.suppNbr = value; }

        /// <summary>
        /// Read and written as a raw char. Any character, including the default '\0', is accepted.
        /// </summary>
        public char LogMode { get { return logMode; } set { this.logMode = value; } }
        public char getLogMode() { return logMode; }
        public void setLogMode(char value) { this.logMode = value; }

        public int VehicleNbr { get { return vehicleNbr; } set { this.vehicleNbr = value; } }
        public int getVehicleNbr() { return vehicleNbr; }
        public void setVehicleNbr(int value) { this.vehicleNbr = value; }

        public String FuelType { get { return fuelType; } set { this.fuelType = value; } }
        public String getFuelType() { return fuelType; }
        public void setFuelType(String value) { this.fuelType = value; }

        public String AppType { get { return appType; } set { this.appType = value; } }
        public String getAppType() { return appType; }
        public void setAppType(String value) { this.appType = value; }

        /// <summary>
        /// setWebUser accepts null, which replaces the initial single space.
        /// </summary>
        public String WebUser { get { return webUser; } set { this.webUser = value; } }
        public String getWebUser() { return webUser; }
        public void setWebUser(String value) { this.webUser = value; }

        public DateTime LastUpdTs { get { return lastUpdTs; } set { this.lastUpdTs = value; } }
        public DateTime getLastUpdTs() { return lastUpdTs; }
        public void setLastUpdTs(DateTime value) { this.lastUpdTs = value; }

        public String LastUpdUserId { get { return lastUpdUserId; } set { this.lastUpdUserId = value; } }
        public String getLastUpdUserId() { return lastUpdUserId; }
        public void setLastUpdUserId(String value) { this.lastUpdUserId = value; }

        public DateTime FromDate { get { return fromDate; } set { this.fromDate = value; } }
        public DateTime getFromDate() { return fromDate; }
        public void setFromDate(DateTime value) { this.fromDate = value; }

        public DateTime ToDate { get { return toDate; } set { this.toDate = value; } }
        public DateTime getToDate() { return toDate; }
        public void setToDate(DateTime value) { this.toDate = value; }

        /// <summary>
        /// Holds a caller-supplied total. It is not recalculated from the per-program activity
        /// counts that follow.
        /// </summary>
        public int TotalActivities { get { return totActivities; } set { this.totActivities = value; } }
        public int getTotActivities() { return totActivities; }
        public void setTotActivities(int value) { this.totActivities = value; }

        public int TotalIrpActivities { get { return totIrpActivities; } set { this.totIrpActivities = value; } }
        public int getTotIrpActivities() { return totIrpActivities; }
        public void setTotIrpActivities(int value) { this.totIrpActivities = value; }

        /// <summary>
        /// Reached only through this property. There is no get/set method pair, so callers using
        /// the method style cannot read or write it.
        /// </summary>
        public int TotalCMVActivities { get { return totCMVActivities; } set { this.totCMVActivities = value; } }

        public int TotalEntPmtActivities { get { return totEntPmtActivities; } set { this.totEntPmtActivities = value; } }

        public int TotalIftaActivities { get { return totIftaActivities; } set { this.totIftaActivities = value; } }
        public int getTotIftaActivities() { return totIftaActivities; }
        public void setTotIftaActivities(int value) { this.totIftaActivities = value; }

        public int TotalFtaxActivities { get { return totFtaxActivities; } set { this.totFtaxActivities = value; } }
        public int getTotFtaxActivities() { return totFtaxActivities; }
        public void setTotFtaxActivities(int value) { this.totFtaxActivities = value; }

        public int TotalPermitActivities { get { return totPermitActivities; } set { this.totPermitActivities = value; } }
        public int getTotPermitActivities() { return totPermitActivities; }
        public void setTotPermitActivities(int value) { this.totPermitActivities = value; }

        public int TotSignOns { get { return totSignons; } set { this.totSignons = value; } }
        public int getTotSignons() { return totSignons; }
        public void setTotSignons(int value) { this.totSignons = value; }

        public int TotInvoices { get { return totInvoices; } set { this.totInvoices = value; } }
        public int getTotInvoices() { return totInvoices; }
        public void setTotInvoices(int value) { this.totInvoices = value; }

        public int TotIrpInvoices { get { return totIrpInvoices; } set { this.totIrpInvoices = value; } }
        public int getTotIrpInvoices() { return totIrpInvoices; }
        public void setTotIrpInvoices(int value) { this.totIrpInvoices = value; }

        /// <summary>
        /// Backed by totcmvInvoices, whose lowercase spelling differs from the totCMV fields. It is
        /// reached only through this property.
        /// </summary>
        public int TotalCMVInvoices { get { return totcmvInvoices; } set { this.totcmvInvoices = value; } }

        public int TotalEntPmtInvoices { get { return totEntPmtInvoices; } set { this.totEntPmtInvoices = value; } }

        public int TotIftaInvoices { get { return totIftaInvoices; } set { this.totIftaInvoices = value; } }
        public int getTotIftaInvoices() { return totIftaInvoices; }
        public void setTotIftaInvoices(int value) { this.totIftaInvoices = value; }

        public int TotFtaxInvoices { get { return totFtaxInvoices; } set { this.totFtaxInvoices = value; } }
        public int getTotFtaxInvoices() { return totFtaxInvoices; }
        public void setTotFtaxInvoices(int value) { this.totFtaxInvoices = value; }

        public int TotPermitInvoices { get { return totPermitInvoices; } set { this.totPermitInvoices = value; } }
        public int getTotPermitInvoices() { return totPermitInvoices; }
        public void setTotPermitInvoices(int value) { this.totPermitInvoices = value; }

        /// <summary>
        /// The setter for this field is named setToPayments, so a search for setTotPayments finds
        /// nothing.
        /// </summary>
        public int TotPayments { get { return totPayments; } set { this.totPayments = value; } }
        public int getTotPayments() { return totPayments; }
        public void setToPayments(int value) { this.totPayments = value; }

        /// <summary>
        /// The setter here is setToPaymentsCancel, following the same naming as setToPayments.
        /// </summary>
        public int TotPaymentsCancel { get { return totPaymentsCancel; } set { this.totPaymentsCancel = value; } }
        public int getTotPaymentsCancel() { return totPaymentsCancel; }
        public void setToPaymentsCancel(int value) { this.totPaymentsCancel = value; }

        /// <summary>
        /// The property is plural (TotUsers) while its field is totUser. All three members reach
        /// that single field.
        /// </summary>
        public int TotUsers { get { return totUser; } set { this.totUser = value; } }
        public int getTotUsers() { return totUser; }
        public void setTotUsers(int value) { this.totUser = value; }

        public int TotalAccounts { get { return totAccounts; } set { this.totAccounts = value; } }
        public int getTotAccounts() { return totAccounts; }
        public void setTotAccounts(int value) { this.totAccounts = value; }

        public int TotalClients { get { return totClients; } set { this.totClients = value; } }
        public int getTotClients() { return totClients; }
        public void setTotClients(int value) { this.totClients = value; }

        public int TotalIrpAccounts { get { return totIrpAccounts; } set { this.totIrpAccounts = value; } }
        public int getTotIrpAccounts() { return totIrpAccounts; }
        public void setTotIrpAccounts(int value) { this.totIrpAccounts = value; }

        public int TotalCMVAccounts { get { return totCMVAccounts; } set { this.totCMVAccounts = value; } }

        public int TotalEntPmtAccounts { get { return totEntPmtAccounts; } set { this.totEntPmtAccounts = value; } }

        public int TotalIftaAccounts { get { return totIftaAccounts; } set { this.totIftaAccounts = value; } }
        public int getTotIftaAccounts() { return totIftaAccounts; }
        public void setTotIftaAccounts(int value) { this.totIftaAccounts = value; }

        public int TotalFtaxAccounts { get { return totFtaxAccounts; } set { this.totFtaxAccounts = value; } }
        /// <summary>
        /// These methods use the Total prefix, unlike the Tot prefix of the neighbouring IFTA
        /// methods. They still reach totFtaxAccounts.
        /// </summary>
        public int getTotalFtaxAccounts() { return totFtaxAccounts; }
        public void setTotalFtaxAccounts(int value) { this.totFtaxAccounts = value; }

        public int TotalPermitsAccounts { get { return totPermitsAccounts; } set { this.totPermitsAccounts = value; } }

        public int getTotPermitsAccounts() { return totPermitsAccounts; }
        public void setTotPermitsAccounts(int value) { this.totPermitsAccounts = value; }

        public int TotalFleets { get { return totFleets; } set { this.totFleets = value; } }
        public int getTotFleets() { return totFleets; }
        public void setTotFleets(int value) { this.totFleets = value; }

        /// <summary>
        /// An auto-property with a compiler-generated backing field and no method pair. Its value
        /// is independent of totFleets, so setting one leaves the other unchanged.
        /// </summary>
        public int TotalCMVFleets { get; set; }

        public int TotalLicenses { get { return totLicenses; } set { this.totLicenses = value; } }
        public int getTotLicenses() { return totLicenses; }
        public void setTotLicenses(int value) { this.totLicenses = value; }

        public int TotalPermits { get { return totPermits; } set { this.totPermits = value; } }
        public int getTotPermits() { return totPermits; }
        public void setTotPermits(int value) { this.totPermits = value; }

        public int TotalFtaxLicenses { get { return totFtaxLicenses; } set { this.totFtaxLicenses = value; } }
        public int getTotFtaxLicenses() { return totFtaxLicenses; }
        public void setTotFtaxLicenses(int value) { this.totFtaxLicenses = value; }

        public int TotalVehicles { get { return totVehicles; } set { this.totVehicles = value; } }
        public int getTotVehicles() { return totVehicles; }
        public void setTotVehicles(int value) { this.totVehicles = value; }

        /// <summary>
        /// Auto-properties with no named field and no get/set methods. They default to 0 and are
        /// not included in totVehicles.
        /// </summary>
        public int TotalCMVVehicles { get; set; }

        public int TotalEntPmtVehicles { get; set; }

        public int TotalPermitVehicles { get { return totPermitsVehicles; } set { this.totPermitsVehicles = value; } }
        public int getTotPermitVehicles() { return totPermitsVehicles; }
        public void setTotPermitVehicles(int value) { this.totPermitsVehicles = value; }

        /// <summary>
        /// The property keeps the Paymnets spelling of its field, while its methods are spelled
        /// getTotPostPayments and setTotPostPayments.
        /// </summary>
        public int TotPostPaymnets { get { return totPostPaymnets; } set { this.totPostPaymnets = value; } }
        public int getTotPostPayments() { return totPostPaymnets; }
        public void setTotPostPayments(int value) { this.totPostPaymnets = value; }

        /// <summary>
        /// Auto-properties with no method pair. They are not included in TotPostPaymnets.
        /// </summary>
        public int TotalCMVPostPaymnets { get; set; }

        public int TotalEntPmtPostPaymnets { get; set; }

        public int TotFtaxPostPaymnets { get { return totFtaxPostPaymnets; } set { this.totFtaxPostPaymnets = value; } }
        /// <summary>
        /// The getter is named getToFtaxtPostPayments but reads totFtaxPostPaymnets. Its setter
        /// uses the regular setTotFtaxPostPayments name.
        /// </summary>
        public int getToFtaxtPostPayments() { return totFtaxPostPaymnets; }
        public void setTotFtaxPostPayments(int value) { this.totFtaxPostPaymnets = value; }

        public int TotIftaPostPaymnets { get { return totIftaPostPaymnets; } set { this.totIftaPostPaymnets = value; } }
        /// <summary>
        /// getToIftatPostPayments reads totIftaPostPaymnets, following the same naming as the FTAX
        /// getter above.
        /// </summary>
        public int getToIftatPostPayments() { return totIftaPostPaymnets; }
        public void setTotIftaPostPayments(int value) { this.totIftaPostPaymnets = value; }

        public int TotPermitsPostPaymnets { get { return totPermitsPostPaymnets; } set { this.totPermitsPostPaymnets = value; } }
        /// <summary>
        /// getToPermitstPostPayments reads totPermitsPostPaymnets, which is the same field the
        /// property uses.
        /// </summary>
        public int getToPermitstPostPayments() { return totPermitsPostPaymnets; }
        public void setTotPermitsPostPayments(int value) { this.totPermitsPostPaymnets = value; }

        public int TotalSupplements { get { return totSupplements; } set { this.totSupplements = value; } }
        public int getTotSupplements() { return totSupplements; }
        public void setTotSupplements(int value) { this.totSupplements = value; }

        public int TotalIrpSupplements { get { return totIrpSupplements; } set { this.totIrpSupplements = value; } }
        public int getTotIrpSupplements() { return totIrpSupplements; }
        public void setTotIrpSupplements(int value) { this.totIrpSupplements = value; }

        /// <summary>
        /// Auto-properties with no method pair, held apart from totSupplements and
        /// totIrpSupplements.
        /// </summary>
        public int TotalCMVSupplements { get; set; }

        public int TotalEntPmtSupplements { get; set; }

        public int TotalIftaSupplements { get { return totIftaSupplements; } set { this.totIftaSupplements = value; } }
        public int getTotIftaSupplements() { return totIftaSupplements; }
        public void setTotIftaSupplements(int value) { this.totIftaSupplements = value; }

        public int TotalPermitSupplements { get { return totPermitSupplements; } set { this.totPermitSupplements = value; } }
        /// <summary>
        /// The getter is named getTotPemitSupplements while the setter is setTotPermitSupplements.
        /// Both reach totPermitSupplements.
        /// </summary>
        public int getTotPemitSupplements() { return totPermitSupplements; }
        public void setTotPermitSupplements(int value) { this.totPermitSupplements = value; }

        public int TotalTaxReturns { get { return totTaxReturns; } set { this.totTaxReturns = value; } }
        public int getTotalTaxReturns() { return totTaxReturns; }
        public void setTotalTaxReturns(int value) { this.totTaxReturns = value; }

        /// <summary>
        /// The property is named TotaFtaxlTaxReturns, and its methods are getTotalFtaxTaxReturns
        /// and setTotalFtaxTaxReturns. All three read and write totFtaxTaxReturns.
        /// </summary>
        public int TotaFtaxlTaxReturns { get { return totFtaxTaxReturns; } set { this.totFtaxTaxReturns = value; } }
        public int getTotalFtaxTaxReturns() { return totFtaxTaxReturns; }
        public void setTotalFtaxTaxReturns(int value) { this.totFtaxTaxReturns = value; }

        public int TotalAmendments { get { return totAmendments; } set { this.totAmendments = value; } }
        public int getTotalAmendments() { return totAmendments; }
        public void setTotalAmendments(int value) { this.totAmendments = value; }

        public int TotalFtaxAmendments { get { return totFtaxAmendments; } set { this.totFtaxAmendments = value; } }
        public int getTotalFtaxAmendments() { return totFtaxAmendments; }
        public void setTotalFtaxAmendments(int value) { this.totFtaxAmendments = value; }

        public int TotalCorrections { get { return totCorrections; } set { this.totCorrections = value; } }
        public int getTotalCorrections() { return totCorrections; }
        public void setTotalCorrections(int value) { this.totCorrections = value; }

        public int TotalFtaxCorrections { get { return totFtaxCorrections; } set { this.totFtaxCorrections = value; } }
        public int getTotalFtaxCorrections() { return totFtaxCorrections; }
        public void setTotalFtaxCorrections(int value) { this.totFtaxCorrections = value; }

        public int TotalAudits { get { return totAudits; } set { this.totAudits = value; } }
        public int getTotalAudits() { return totAudits; }
        public void setTotalAudits(int value) { this.totAudits = value; }

        /// <summary>
        /// A decimal with no rounding or scale enforced, so it is stored exactly as assigned.
        /// </summary>
        public decimal TotalAmounts { get { return totAmounts; } set { this.totAmounts = value; } }
        public decimal getTotalAmounts() { return totAmounts; }
        public void setTotalAmounts(decimal value) { this.totAmounts = value; }

        /// <summary>
        /// String properties with no method pair. Both start as null.
        /// </summary>
        public String KeyName { get { return keyName; } set { this.keyName = value; } }
        public String KeyIndex { get { return keyIndex; } set { this.keyIndex = value; } }

        public string OfficeId { get { return officeId; } set { officeId = value; } }
        public String getOfficeId() { return officeId; }
        /// <summary>
        /// The parameter shares the field's name, so this. is what makes the assignment reach the
        /// field. Without it the parameter would be assigned to itself, and officeId would stay
        /// null.
        /// </summary>
        public void setOfficeId(String officeId) { this.officeId = officeId; }

        public string WorkStationId { get { return workStationId; } set { workStationId = value; } }
        public String getWorkStationId() { return workStationId; }
        /// <summary>
        /// Same shadowing as setOfficeId: this.workStationId is needed for the field to receive the
        /// value.
        /// </summary>
        public void setWorkStationId(String workStationId) { this.workStationId = workStationId; }

        /// <summary>
        /// Only a property exists for the CAD amount. The USD amount below also has a get/set pair.
        /// </summary>
        public decimal FinPayAmtCAD { get { return finPayAmtCAD; } set { this.finPayAmtCAD = value; } }

        public short PermitYear { get { return permitYear; } set { this.permitYear = value; } }

        /// <summary>
        /// Takes and returns short. An int such as a parsed year must be cast, and a cast of a
        /// value above 32767 does not fit.
        /// </summary>
        public short getPermitYear() { return permitYear; }
        public void setPermitYear(short value) { this.permitYear = value; }

        public decimal FinPayAmtUSD { get { return finPayAmtUSD; } set { this.finPayAmtUSD = value; } }
        public decimal getFinPayAmtUSD() { return finPayAmtUSD; }
        public void setFinPayAmtUSD(decimal value) { this.finPayAmtUSD = value; }

        public string PermitCode { get { return permitCode; } set { this.permitCode = value; } }
        /// <summary>
        /// Lowercase p in getpermitCode and setpermitCode, while the property is PermitCode. All
        /// three share permitCode.
        /// </summary>
        public String getpermitCode() { return permitCode; }
        public void setpermitCode(String value) { this.permitCode = value; }

        public int PayRefId { get { return payRefId; } set { this.payRefId = value; } }
        public int getPayRefId() { return payRefId; }
        public void setPayRefId(int value) { this.payRefId = value; }

        public int WebPayUid { get { return webPayUid; } set { this.webPayUid = value; } }
        public int getWebPayUid() { return webPayUid; }
        public void setWebPayUid(int value) { this.webPayUid = value; }

        /// <summary>
        /// Property-only identifiers with no method pair. The ints default to 0 and PermitNbr
        /// defaults to null.
        /// </summary>
        public int SequenceNbr { get { return sequenceNbr; } set { this.sequenceNbr = value; } }

        public int PermitSequenceNbr { get { return permitSequenceNbr; } set { this.permitSequenceNbr = value; } }

        public int ApplicationNbr { get { return applicationNbr; } set { this.applicationNbr = value; } }

        public string PermitNbr { get { return permitNbr; } set { this.permitNbr = value; } }

        /// <summary>
        /// A long id reached only through this property.
        /// </summary>
        public long UserActivityUid { get { return userActivityUid; } set { this.userActivityUid = value; } }

        public string PermitCatagery { get { return permitCatagery; } set { this.permitCatagery = value; } }

        /// <summary>
        /// Free-form text with no length limit or format check in this class.
        /// </summary>
        public string ActivityDetails { get { return activityDetails; } set { this.activityDetails = value; } }

        public int FinTransId { get { return finTransId; } set { this.finTransId = value; } }

        public short PermitMm { get { return permitMm; } set { this.permitMm = value; } }

        /// <summary>
        /// An int id with both a property and a get/set pair. It starts at 0.
        /// </summary>
        public int InvId { get { return invId; } set { this.invId = value; } }
        public int getInvId() { return invId; }
        public void setInvId(int value) { this.invId = value; }

        /// <summary>
        /// Caller-set counts held apart from TotalSupplements, TotalVehicles, TotPayments and
        /// TotPaymentsCancel. Updating one group does not update the other.
        /// </summary>
        public int TotSupActivity { get { return totSupAct; } set { this.totSupAct = value; } }
        public int getTotSupActivity() { return totSupAct; }
        public void setTotSupActivity(int value) { this.totSupAct = value; }

        public int TotVehActivity { get { return totVehAct; } set { this.totVehAct = value; } }
        public int getTotVehActivity() { return totVehAct; }
        public void setTotVehActivity(int value) { this.totVehAct = value; }

        public int TotPaymentActivity { get { return totPaymentAct; } set { this.totPaymentAct = value; } }
        public int getTotPaymentActivity() { return totPaymentAct; }
        public void setTotPaymentActivity(int value) { this.totPaymentAct = value; }

        /// <summary>
        /// Like the other counters, this field accepts negative values and does no arithmetic of
        /// its own.
        /// </summary>
        public int TotPayCancelActivity { get { return totPayCancelAct; } set { this.totPayCancelAct = value; } }
        public int getTotPayCancelActivity() { return totPayCancelAct; }
        public void setTotPayCancelActivity(int value) { this.totPayCancelAct = value; }
    }
}
