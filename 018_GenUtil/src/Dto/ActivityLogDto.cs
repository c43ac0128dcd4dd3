using GenUtil.Util;
using System;

namespace GenUtil.Dto
{
    /// <summary>
    /// Serializable carrier for one user activity log entry. The same type also holds report
    /// totals, a date range and permit and payment details. Getter and setter methods and
    /// properties share the same backing fields.
    /// </summary>
    [Serializable]
    public class ActivityLogDto
    {
        /// <summary>
        /// Not referenced by any member of this class.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ActivityLogDto));

        /// <summary>
        /// A long, unlike the int identifiers below it.
        /// </summary>
        private long userActivityUid;

        private string userId;

        /// <summary>
        /// An unset DateTime here is DateTime.MinValue, the default for the type.
        /// </summary>
        private DateTime userTimeStamp;

        private string ipAddress;

        private string activityCode;

        /// <summary>
        /// Stored as an int here and as a short in BaseVehFeesDto. Copying into that class needs a
        /// narrowing cast.
        /// </summary>
        private int fltExpCcYy;

        private int fltExpMm;

        private string vin;

        private int vehId;

        /// <summary>
        /// An int here, exposed as AccountNo and through getAccountNbr/setAccountNbr. All of them
        /// reach this one field. AccountHistDto holds the account number as a string.
        /// </summary>
        private int accountNbr;

        private int fltNbr;

        /// <summary>
        /// Exposed as SuppNo and through getSuppNbr/setSuppNbr, which share this field.
        /// </summary>
        private int suppNbr;

        /// <summary>
        /// A char, so an unset value is '\0', not a space or null.
        /// </summary>
        private char logMode;

        private int vehicleNbr;

        private string fuelType;

        private string appType;

        /// <summary>
        /// Starts as a single space, not null or empty. Code testing for null or "" will not treat
        /// a fresh instance as having no web user.
        /// </summary>
        private string webUser = " ";

        private DateTime lastUpdTs;

        private string lastUpdUserId;

        /// <summary>
        /// fromDate and toDate default to DateTime.MinValue when not set. Nothing in this class
        /// checks that fromDate comes before toDate.
        /// </summary>
        private DateTime fromDate;

        private DateTime toDate;

        /// <summary>
        /// The totals start at zero. Each is a plain field with no summing logic here; callers fill
        /// them in.
        /// </summary>
        private int totActivities = 0;

        /// <summary>
        /// The field is totUser, while the accessors are TotUsers, getTotUsers and setTotUsers.
        /// They are all the same value.
        /// </summary>
        private int totUser = 0;

        private int totAccounts = 0;

        private int totFleets = 0;

        private int totVehicles = 0;

        private int totSupplements = 0;

        /// <summary>
        /// Reached as TotalTaxReturns and through getTotalTaxReturns/setTotalTaxReturns.
        /// </summary>
        private int totTaxReturns = 0;

        private int totAmendments = 0;

        /// <summary>
        /// A double, while the payment amounts below are decimal. Moving a value between them needs
        /// an explicit conversion, and a double can carry binary rounding into a decimal figure.
        /// </summary>
        private double totAmounts = 0.0;

        private string officeId;

        private string workStationId;

        /// <summary>
        /// Separate decimal amounts are kept for USD and CAD. Neither is derived from the other in
        /// this class.
        /// </summary>
        private Decimal finPayAmtUSD;

        private Decimal finPayAmtCAD;

        private string permitCode;

        /// <summary>
        /// A short, as is permitMm. Assigning an int needs an explicit cast.
        /// </summary>
        private short permitYear;

        private int sequenceNbr;

        private int permitSequenceNbr;

        private int applicationNbr;

        private string permitNbr;

        /// <summary>
        /// The name is used as it stands in the PermitCatagery property. Renaming either would
        /// change the public member name.
        /// </summary>
        private string permitCatagery;

        private string activityDetails;

        private int finTransId;

        private int payRefId;

        private short permitMm;

        private string keyName;

        private string keyIndex;

        /// <summary>
        /// 
        /// 
        /// @return the userActivityUid
        /// 
        /// </summary>
        public long UserActivityUid { get => userActivityUid; set => userActivityUid = value; }

        /// <summary>
        /// 
        /// 
        /// @return the userId
        /// 
        /// </summary>
        public string UserId { get => userId; set => userId = value; }

        public string getUserId()
        {
            return userId;
        }

        /// <summary>
        /// 
        /// 
        /// @param userId
        /// the userId to set
        /// 
        /// </summary>
        public void setUserId(string value)
        {
            this.userId = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the userTimeStamp
        /// 
        /// </summary>
        public DateTime UserTimeStamp { get => userTimeStamp; set => userTimeStamp = value; }

        public DateTime getUserTimeStamp()
        {
            return userTimeStamp;
        }

        /// <summary>
        /// 
        /// 
        /// @param userTimeStamp
        /// the userTimeStamp to set
        /// 
        /// </summary>
        public void setUserTimeStamp(DateTime value)
        {
            this.userTimeStamp = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the ipAddress
        /// 
        /// </summary>
        public string IpAddress { get => ipAddress; set => ipAddress = value; }

        public string getIpAddress()
        {
            return ipAddress;
        }

        /// <summary>
        /// 
        /// 
        /// @param ipAddress
        /// the ipAddress to set
        /// 
        /// </summary>
        public void setIpAddress(string value)
        {
            this.ipAddress = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the activityCode
        /// 
        /// </summary>
        public string ActivityCode { get => activityCode; set => activityCode = value; }

        public string getActivityCode()
        {
            return activityCode;
        }

        /// <summary>
        /// 
        /// 
        /// @param activityCode
        /// the activityCode to set
        /// 
        /// </summary>
        public void setActivityCode(string value)
        {
            this.activityCode = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the fltExpCcYy
        /// 
        /// </summary>
        public int FleetExpCcYy { get => fltExpCcYy; set => fltExpCcYy = value; }

        /// <summary>
        /// getFltExpCcYy and the FleetExpCcYy property read the same field.
        /// </summary>
        public int getFltExpCcYy()
        {
            return fltExpCcYy;
        }

        /// <summary>
        /// 
        /// 
        /// @param fltExpCcYy
        /// the fltExpCcYy to set
        /// 
        /// </summary>
        public void setFltExpCcYy(int value)
        {
            this.fltExpCcYy = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the fltExpMm
        /// 
        /// </summary>
        public int FltExpMm { get => fltExpMm; set => fltExpMm = value; }

        public int getFltExpMm()
        {
            return fltExpMm;
        }

        /// <summary>
        /// 
        /// 
        /// @param fltExpMm
        /// the fltExpMm to set
        /// 
        /// </summary>
        public void setFltExpMm(int value)
        {
            this.fltExpMm = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the vin
        /// 
        /// </summary>
        public string Vin { get => vin; set => vin = value; }

        public string getVin()
        {
            return vin;
        }

        /// <summary>
        /// 
        /// 
        /// @param vin
        /// the vin to set
        /// 
        /// </summary>
        public void setVin(string value)
        {
            this.vin = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the vehId
        /// 
        /// </summary>
        public int VehId { get => vehId; set => vehId = value; }

        public int getVehId()
        {
            return vehId;
        }

        /// <summary>
        /// 
        /// 
        /// @param vehId
        /// the vehId to set
        /// 
        /// </summary>
        public void setVehId(int value)
        {
            this.vehId = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the accountNbr
        /// 
        /// </summary>
        public int AccountNo { get => accountNbr; set => accountNbr = value; }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        /// <summary>
        /// 
        /// 
        /// @param accountNbr
        /// the accountNbr to set
        /// 
        /// </summary>
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the fltNbr
        /// 
        /// </summary>
        public int FltNbr { get => fltNbr; set => fltNbr = value; }

        public int getFltNbr()
        {
            return fltNbr;
        }

        /// <summary>
        /// 
        /// 
        /// @param fltNbr
        /// the fltNbr to set
        /// 
        /// </summary>
        public void setFltNbr(int value)
        {
            this.fltNbr = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the suppNbr
        /// 
        /// </summary>
        public int SuppNo { get => suppNbr; set => suppNbr = value; }

        public int getSuppNbr()
        {
            return suppNbr;
        }

        /// <summary>
        /// 
        /// 
        /// @param suppNbr
        /// the suppNbr to set
        /// 
        /// </summary>
        public void setSuppNbr(int value)
        {
            this.suppNbr = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the logMode
        /// 
        /// </summary>
        public char LogMode { get => logMode; set => logMode = value; }

        public char getLogMode()
        {
            return logMode;
        }

        /// <summary>
        /// 
        /// 
        /// @param logMode
        /// the logMode to set
        /// 
        /// </summary>
        public void setLogMode(char value)
        {
            this.logMode = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the vehicleNbr
        /// 
        /// </summary>
        public int VehicleNbr { get => vehicleNbr; set => vehicleNbr = value; }

        public int getVehicleNbr()
        {
            return vehicleNbr;
        }

        /// <summary>
        /// 
        /// 
        /// @param vehicleNbr
        /// the vehicleNbr to set
        /// 
        /// </summary>
        public void setVehicleNbr(int value)
        {
            this.vehicleNbr = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the fuelType
        /// 
        /// </summary>
        public string FuelType { get => fuelType; set => fuelType = value; }

        public string getFuelType()
        {
            return fuelType;
        }

        /// <summary>
        /// 
        /// 
        /// @param fuelType
        /// the fuelType to set
        /// 
        /// </summary>
        public void setFuelType(string value)
        {
            this.fuelType = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the appType
        /// 
        /// </summary>
        public string AppType { get => appType; set => appType = value; }

        public string getAppType()
        {
            return appType;
        }

        /// <summary>
        /// 
        /// 
        /// @param appType
        /// the appType to set
        /// 
        /// </summary>
        public void setAppType(string value)
        {
            this.appType = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the webUser
        /// 
        /// </summary>
        public string WebUser { get => webUser; set => webUser = value; }

        public string getWebUser()
        {
            return webUser;
        }

        /// <summary>
        /// 
        /// 
        /// @param webUser
        /// the webUser to set
        /// 
        /// </summary>
        public void setWebUser(string value)
        {
            this.webUser = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the lastUpdTs
        /// 
        /// </summary>
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        /// <summary>
        /// 
        /// 
        /// @param lastUpdTs
        /// the lastUpdTs to set
        /// 
        /// </summary>
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the lastUpdUserId
        /// 
        /// </summary>
        public string LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        /// <summary>
        /// 
        /// 
        /// @param lastUpdUserId
        /// the lastUpdUserId to set
        /// 
        /// </summary>
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the fromDate
        /// 
        /// </summary>
        public DateTime FromDate { get => fromDate; set => fromDate = value; }

        public DateTime getFromDate()
        {
            return fromDate;
        }

        /// <summary>
        /// 
        /// 
        /// @param fromDate
        /// the fromDate to set
        /// 
        /// </summary>
        public void setFromDate(DateTime value)
        {
            this.fromDate = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the toDate
        /// 
        /// </summary>
        public DateTime ToDate { get => toDate; set => toDate = value; }

        public DateTime getToDate()
        {
            return toDate;
        }

        /// <summary>
        /// 
        /// 
        /// @param toDate
        /// the toDate to set
        /// 
        /// </summary>
        public void setToDate(DateTime value)
        {
            this.toDate = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the totActivities
        /// 
        /// </summary>
        public int TotalActivities { get => totActivities; set => totActivities = value; }

        /// <summary>
        /// getTotActivities and the TotalActivities property share the totActivities field.
        /// </summary>
        public int getTotActivities()
        {
            return totActivities;
        }

        /// <summary>
        /// 
        /// 
        /// @param totActivities
        /// the totActivities to set
        /// 
        /// </summary>
        public void setTotActivities(int value)
        {
            this.totActivities = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the totUser
        /// 
        /// </summary>
        public int TotUsers { get => totUser; set => totUser = value; }

        public int getTotUsers()
        {
            return totUser;
        }

        /// <summary>
        /// 
        /// 
        /// @param totUser
        /// the totUser to set
        /// 
        /// </summary>
        public void setTotUsers(int value)
        {
            this.totUser = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the totAccounts
        /// 
        /// </summary>
        public int TotalAccounts { get => totAccounts; set => totAccounts = value; }

        public int getTotAccounts()
        {
            return totAccounts;
        }

        /// <summary>
        /// 
        /// 
        /// @param totAccounts
        /// the totAccounts to set
        /// 
        /// </summary>
        public void setTotAccounts(int value)
        {
            this.totAccounts = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the totFleets
        /// 
        /// </summary>
        public int TotalFleets { get => totFleets; set => totFleets = value; }

        public int getTotFleets()
        {
            return totFleets;
        }

        /// <summary>
        /// 
        /// 
        /// @param totFleets
        /// the totFleets to set
        /// 
        /// </summary>
        public void setTotFleets(int value)
        {
            this.totFleets = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the totVehicles
        /// 
        /// </summary>
        public int TotalVehicles { get => totVehicles; set => totVehicles = value; }

        public int getTotVehicles()
        {
            return totVehicles;
        }

        /// <summary>
        /// 
        /// 
        /// @param totVehicles
        /// the totVehicles to set
        /// 
        /// </summary>
        public void setTotVehicles(int value)
        {
            this.totVehicles = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the totSupplements
        /// 
        /// </summary>
        public int TotalSupplements { get => totSupplements; set => totSupplements = value; }

        public int getTotSupplements()
        {
            return totSupplements;
        }

        /// <summary>
        /// 
        /// 
        /// @param totSupplements
        /// the totSupplements to set
        /// 
        /// </summary>
        public void setTotSupplements(int value)
        {
            this.totSupplements = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the totTaxReturns
        /// 
        /// </summary>
        public int TotalTaxReturns { get => totTaxReturns; set => totTaxReturns = value; }

        public int getTotalTaxReturns()
        {
            return totTaxReturns;
        }

        /// <summary>
        /// 
        /// 
        /// @param totTaxReturns
        /// the totTaxReturns to set
        /// 
        /// </summary>
        public void setTotalTaxReturns(int value)
        {
            this.totTaxReturns = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the totAmendments
        /// 
        /// </summary>
        public int TotalAmendments { get => totAmendments; set => totAmendments = value; }

        public int getTotalAmendments()
        {
            return totAmendments;
        }

        /// <summary>
        /// 
        /// 
        /// @param totAmendments
        /// the totAmendments to set
        /// 
        /// </summary>
        public void setTotalAmendments(int value)
        {
            this.totAmendments = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the totAmounts
        /// 
        /// </summary>
        public double TotalAmounts { get => totAmounts; set => totAmounts = value; }

        public double getTotalAmounts()
        {
            return totAmounts;
        }

        /// <summary>
        /// 
        /// 
        /// @param totAmounts
        /// the totAmounts to set
        /// 
        /// </summary>
        public void setTotalAmounts(double value)
        {
            this.totAmounts = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the officeId
        /// 
        /// </summary>
        public string OfficeId { get => officeId; set => officeId = value; }

        public string getOfficeId()
        {
            return officeId;
        }

        /// <summary>
        /// 
        /// 
        /// @param officeId
        /// the officeId to set
        /// 
        /// </summary>
        public void setOfficeId(String officeId)
        {
            this.officeId = officeId;
        }

        /// <summary>
        /// 
        /// 
        /// @return the workStationId
        /// 
        /// </summary>
        public string WorkStationId { get => workStationId; set => workStationId = value; }

        public string getWorkStationId()
        {
            return workStationId;
        }

        /// <summary>
        /// 
        /// 
        /// @param workStationId
        /// the workStationId to set
        /// 
        /// </summary>
        public void setWorkStationId(String workStationId)
        {
            this.workStationId = workStationId;
        }

        /// <summary>
        /// Gets finPayAmtUSD.
        /// 
        /// @return the finPayAmtUSD
        /// 
        /// </summary>
        public decimal FinPayAmtUSD { get => finPayAmtUSD; set => finPayAmtUSD = value; }

        /// <summary>
        /// Gets finPayAmtCAD.
        /// 
        /// @return the finPayAmtCAD
        /// 
        /// </summary>
        public decimal FinPayAmtCAD { get => finPayAmtCAD; set => finPayAmtCAD = value; }

        /// <summary>
        /// Gets permitCode.
        /// 
        /// @return the permitCode
        /// 
        /// </summary>
        public string PermitCode { get => permitCode; set => permitCode = value; }

        /// <summary>
        /// Gets permitYear.
        /// 
        /// @return the permitYear
        /// 
        /// </summary>
        public short PermitYear { get => permitYear; set => permitYear = value; }

        /// <summary>
        /// Gets sequenceNbr.
        /// 
        /// @return the sequenceNbr
        /// 
        /// </summary>
        public int SequenceNbr { get => sequenceNbr; set => sequenceNbr = value; }

        /// <summary>
        /// Gets permitSequenceNbr.
        /// 
        /// @return the permitSequenceNbr
        /// 
        /// </summary>
        public int PermitSequenceNbr { get => permitSequenceNbr; set => permitSequenceNbr = value; }

        /// <summary>
        /// Gets applicationNbr.
        /// 
        /// @return the applicationNbr
        /// 
        /// </summary>
        public int ApplicationNbr { get => applicationNbr; set => applicationNbr = value; }

        /// <summary>
        /// Gets permitNbr.
        /// 
        /// @return the permitNbr
        /// 
        /// </summary>
        public string PermitNbr { get => permitNbr; set => permitNbr = value; }

        /// <summary>
        /// Gets permitCatagery.
        /// 
        /// @return the permitCatagery
        /// 
        /// </summary>
        public string PermitCatagery { get => permitCatagery; set => permitCatagery = value; }

        /// <summary>
        /// Gets activityDetails.
        /// 
        /// @return the activityDetails
        /// 
        /// </summary>
        public string ActivityDetails { get => activityDetails; set => activityDetails = value; }

        /// <summary>
        /// Gets finTransId.
        /// 
        /// @return the finTransId
        /// 
        /// </summary>
        public int FinTransId { get => finTransId; set => finTransId = value; }

        /// <summary>
        /// Gets payRefId.
        /// 
        /// @return the payRefId
        /// 
        /// </summary>
        public int PayRefId { get => payRefId; set => payRefId = value; }

        /// <summary>
        /// Gets permitMm.
        /// 
        /// @return the permitMm
        /// 
        /// </summary>
        public short PermitMm { get => permitMm; set => permitMm = value; }

        /// <summary>
        /// Gets keyName.
        /// 
        /// @return the keyName
        /// 
        /// </summary>
        public string KeyName { get => keyName; set => keyName = value; }

        /// <summary>
        /// Gets keyIndex.
        /// 
        /// @return the keyIndex
        /// 
        /// </summary>
        public string KeyIndex { get => keyIndex; set => keyIndex = value; }
    }
}
