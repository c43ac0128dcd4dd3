/*
 * Holds one record of seventeen values (account, driver, licence and last-update details) and
 * converts it to and from a single encoded string. Each value is reachable through a property and
 * through a get/set method pair that share one backing field, so either style sees the other's
 * writes. getString writes the values in a fixed order, passing each through
 * DtoEncryptDecrypt.stringEncryption and following it with "##". setObject asks stringDecryption
 * for 17 parts and assigns them back by position in that same order. The order and the count of 17
 * bind the two methods together: adding, removing or moving a field means changing both methods
 * and the count.
 */
using System;
using GenUtil.Util;
using log4net;

  public  class PermitPilotDto {
        private int accountNbr;
        private string cdlF;
        private string cdlNo;
        private string ddcF;
        private string ddcNo;
        private int driverId;
        private string driverName;
        private string driverStatus;
        private int driverUid;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private DateTime licenseEffDt;
        private DateTime licenseExpDt;
        private string licenseNo;
        private string licenseState;
        private string otherDetails;
        private int years;

        /// <summary>
        /// Leaves strings null, ints 0 and dates at DateTime.MinValue, which getString encodes as
        /// "", "0" and "".
        /// </summary>
        public PermitPilotDto()
        {

        }
        /// <summary>
        /// Copies all seventeen values from another instance through its get methods; a null
        /// argument throws NullReferenceException on the first call. Strings are immutable and
        /// DateTime is a value type, so the copy shares nothing that either side can change.
        /// </summary>
        public PermitPilotDto(PermitPilotDto branelorPermitPilot)
        {
    accountNbr=branelorPermitPilot.getAccountNbr();
    cdlF=branelorPermitPilot.getCdlF();
    cdlNo=branelorPermitPilot.getCdlNo();
    ddcF=branelorPermitPilot.getDdcF();
    ddcNo=branelorPermitPilot.getDdcNo();
    driverId=branelorPermitPilot.getDriverId();
    driverName=branelorPermitPilot.getDriverName();
    driverStatus=branelorPermitPilot.getDriverStatus();
    driverUid=branelorPermitPilot.getDriverUid();
    lastUpdTs=branelorPermitPilot.getLastUpdTs();
    lastUpdUserid=branelorPermitPilot.getLastUpdUserid();
    licenseEffDt=branelorPermitPilot.getLicenseEffDt();
    licenseExpDt=branelorPermitPilot.getLicenseExpDt();
    licenseNo=branelorPermitPilot.getLicenseNo();
    licenseState=branelorPermitPilot.getLicenseState();
    otherDetails=branelorPermitPilot.getOtherDetails();
    years=branelorPermitPilot.getYears();
        }

        /// <summary>
        /// The property and getAccountNbr/setAccountNbr read and write the same field; the same
        /// holds for every value below.
        /// </summary>
        public int AccountNbr
        {
            get { return accountNbr; }
            set { this.accountNbr = value; }
        }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }
        public string CdlF
        {
            get { return cdlF; }
            set { this.cdlF = value; }
        }

        public string getCdlF()
        {
            return cdlF;
        }

        public void setCdlF(string value)
        {
            cdlF = value;
        }
        public string CdlNo
        {
            get { return cdlNo; }
            set { this.cdlNo = value; }
        }

        public string getCdlNo()
        {
            return cdlNo;
        }

        public void setCdlNo(string value)
        {
            cdlNo = value;
        }
        public string DdcF
        {
            get { return ddcF; }
            set { this.ddcF = value; }
        }

        public string getDdcF()
        {
            return ddcF;
        }

        public void setDdcF(string value)
        {
            ddcF = value;
        }
        public string DdcNo
        {
            get { return ddcNo; }
            set { this.ddcNo = value; }
        }

        public string getDdcNo()
        {
            return ddcNo;
        }

        public void setDdcNo(string value)
        {
            ddcNo = value;
        }
        public int DriverId
        {
            get { return driverId; }
            set { this.driverId = value; }
        }

        public int getDriverId()
        {
            return driverId;
        }

        public void setDriverId(int value)
        {
            driverId = value;
        }
        public string DriverName
        {
            get { return driverName; }
            set { this.driverName = value; }
        }

        public string getDriverName()
        {
            return driverName;
        }

        public void setDriverName(string value)
        {
            driverName = value;
        }
        public string DriverStatus
        {
            get { return driverStatus; }
            set { this.driverStatus = value; }
        }

        public string getDriverStatus()
        {
            return driverStatus;
        }

        public void setDriverStatus(string value)
        {
            driverStatus = value;
        }
        public int DriverUid
        {
            get { return driverUid; }
            set { this.driverUid = value; }
        }

        public int getDriverUid()
        {
            return driverUid;
        }

        public void setDriverUid(int value)
        {
            driverUid = value;
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }

        public string getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(string value)
        {
            lastUpdUserid = value;
        }
        public DateTime LicenseEffDt
        {
            get { return licenseEffDt; }
            set { this.licenseEffDt = value; }
        }

        public DateTime getLicenseEffDt()
        {
            return licenseEffDt;
        }

        public void setLicenseEffDt(DateTime value)
        {
            licenseEffDt = value;
        }
        public DateTime LicenseExpDt
        {
            get { return licenseExpDt; }
            set { this.licenseExpDt = value; }
        }

        public DateTime getLicenseExpDt()
        {
            return licenseExpDt;
        }

        public void setLicenseExpDt(DateTime value)
        {
            licenseExpDt = value;
        }
        public string LicenseNo
        {
            get { return licenseNo; }
            set { this.licenseNo = value; }
        }

        public string getLicenseNo()
        {
            return licenseNo;
        }

        public void setLicenseNo(string value)
        {
            licenseNo = value;
        }
        public string LicenseState
        {
            get { return licenseState; }
            set { this.licenseState = value; }
        }

        public string getLicenseState()
        {
            return licenseState;
        }

        public void setLicenseState(string value)
        {
            licenseState = value;
        }
        public string OtherDetails
        {
            get { return otherDetails; }
            set { this.otherDetails = value; }
        }

        public string getOtherDetails()
        {
            return otherDetails;
        }

        public void setOtherDetails(string value)
        {
            otherDetails = value;
        }
        public int Years
        {
            get { return years; }
            set { this.years = value; }
        }

        public int getYears()
        {
            return years;
        }

        public void setYears(int value)
        {
            years = value;
        }

/// <summary>
/// Builds the encoded form by turning each value into text, encrypting it on its own and appending
/// "##", so the result has 17 segments and also ends with "##". Strings are trimmed and null
/// becomes "", ints go through Convert.ToString, and a DateTime equal to DateTime.MinValue, the
/// value of a field never set, becomes "". For example, an object with only AccountNbr = 42 gives
/// stringEncryption("42") + "##", then stringEncryption("") + "##" for CdlF, and so on down to
/// stringEncryption("0") + "##" for Years.
/// </summary>
public  String getString(){
        String dtoString        =   "";
        // A new DtoEncryptDecrypt is created on each call, so this class carries no encoder state
        // from one call to the next.
        DtoEncryptDecrypt       swissArmyKnife   =   new DtoEncryptDecrypt();

        // Any exception from the encoder or from a getter goes to the caller, and no partial
        // string is returned.
        try{
            dtoString+=swissArmyKnife.stringEncryption(Convert.ToString(getAccountNbr()))+"##";
            // Because of the trimming and the null-to-empty rule, the string form loses leading
            // and trailing spaces and the difference between null and "", since setObject sets ""
            // back.
            dtoString+=swissArmyKnife.stringEncryption(getCdlF()==null?"":getCdlF().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getCdlNo()==null?"":getCdlNo().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getDdcF()==null?"":getDdcF().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getDdcNo()==null?"":getDdcNo().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(Convert.ToString(getDriverId()))+"##";
            dtoString+=swissArmyKnife.stringEncryption(getDriverName()==null?"":getDriverName().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getDriverStatus()==null?"":getDriverStatus().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(Convert.ToString(getDriverUid()))+"##";
            // DateTime.ToString uses the current culture's format, and setObject reads the value
            // back with Convert.ToDateTime, which also depends on culture, so both ends need the
            // same culture for dates to round-trip.
            dtoString+=swissArmyKnife.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getLastUpdUserid()==null?"":getLastUpdUserid().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getLicenseEffDt() == DateTime.MinValue ? "" : getLicenseEffDt().ToString())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getLicenseExpDt() == DateTime.MinValue ? "" : getLicenseExpDt().ToString())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getLicenseNo()==null?"":getLicenseNo().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getLicenseState()==null?"":getLicenseState().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(getOtherDetails()==null?"":getOtherDetails().Trim())+"##";
            dtoString+=swissArmyKnife.stringEncryption(Convert.ToString(getYears()))+"##";
        }catch( Exception e ){
            throw e;
        }
        return dtoString;
}

/// <summary>
/// Restores every value from a string made by getString. stringDecryption is given the expected
/// count of 17, and its array is read with one index i that steps once per value, so position k
/// must hold the value that getString wrote k-th.
/// </summary>
public  void setObject(String tempString){
        int        count          =   17;
        String[]    tempArray       =   new String[count];
        DtoEncryptDecrypt       swissArmyKnife   =   new DtoEncryptDecrypt();
        try{
            int i                   =   0;
            tempArray               =   swissArmyKnife.stringDecryption(tempString,count);
            // Convert.ToInt32 returns 0 for a null element but throws FormatException for "" or
            // other non-numeric text; getString always writes digits here, so only input from
            // elsewhere would fail.
            setAccountNbr(  Convert.ToInt32(tempArray[i++]));
            setCdlF(tempArray[i++]);
            setCdlNo(tempArray[i++]);
            setDdcF(tempArray[i++]);
            setDdcNo(tempArray[i++]);
            setDriverId(  Convert.ToInt32(tempArray[i++]));
            setDriverName(tempArray[i++]);
            setDriverStatus(tempArray[i++]);
            setDriverUid(  Convert.ToInt32(tempArray[i++]));
            // i++ tests element 9 and moves on, so tempArray[i - 1] reads that same element again;
            // "" becomes DateTime.MinValue, which undoes getString's rule, and any other text is
            // parsed.
            setLastUpdTs(tempArray[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(tempArray[i - 1]));
            setLastUpdUserid(tempArray[i++]);
            setLicenseEffDt(tempArray[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(tempArray[i - 1]));
            setLicenseExpDt(tempArray[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(tempArray[i - 1]));
            setLicenseNo(tempArray[i++]);
            setLicenseState(tempArray[i++]);
            setOtherDetails(tempArray[i++]);
            // Years is position 16, the last of the 17. A failure at any step leaves the earlier
            // setters applied, so the object may be partly updated when an exception escapes.
            setYears(  Convert.ToInt32(tempArray[i++]));
        }catch( Exception e ){
            throw e;
        }
    }

    }
