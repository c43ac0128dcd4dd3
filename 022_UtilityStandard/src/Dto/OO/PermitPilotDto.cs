/*
 * Holds one permit pilot record of 17 values and converts it to and from a single delimited
 * string. Every value is reachable both through a C# property and through a get/set method pair
 * over the same private field, so the two styles can be mixed freely. getString passes each value,
 * as text, through DtoEncryptDecrypt.stringEncryption and appends "##" after each result.
 * setObject hands such a string to stringDecryption with a count of 17 and assigns the returned
 * tokens back by position. getString, setObject and the copy constructor must list the fields in
 * the same order, and a new field has to be added to all three and to the count.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class PermitPilotDto
    {
        /// <summary>
        /// The field order here matches the token order used by getString and setObject: accountNbr
        /// is token 0 and years is token 16.
        /// </summary>
        private int accountNbr;
        private String cdlF;
        private String cdlNo;
        private String ddcF;
        private String ddcNo;
        private int driverId;
        private String driverName;
        private String driverStatus;
        private int driverUid;
        /// <summary>
        /// DateTime fields start at DateTime.MinValue. getString writes that value as an empty
        /// segment and setObject turns an empty token back into MinValue, so in the string form
        /// MinValue stands for no date.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private DateTime licenseEffDt;
        private DateTime licenseExpDt;
        private String licenseNo;
        private String licenseState;
        private String otherDetails;
        private int years;

        /// <summary>
        /// Leaves ints at 0, strings null and dates at DateTime.MinValue until they are set.
        /// </summary>
        public PermitPilotDto()
        { }

        /// <summary>
        /// Copies all 17 fields through the source's getters, and a null argument throws
        /// NullReferenceException on the first call. Strings are immutable, so sharing them does
        /// not tie the two objects together.
        /// </summary>
        public PermitPilotDto(PermitPilotDto mcsPermitPilot)
        {
            accountNbr = mcsPermitPilot.getAccountNbr();
            cdlF = mcsPermitPilot.getCdlF();
            cdlNo = mcsPermitPilot.getCdlNo();
            ddcF = mcsPermitPilot.getDdcF();
            ddcNo = mcsPermitPilot.getDdcNo();
            driverId = mcsPermitPilot.getDriverId();
            driverName = mcsPermitPilot.getDriverName();
            driverStatus = mcsPermitPilot.getDriverStatus();
            driverUid = mcsPermitPilot.getDriverUid();
            lastUpdTs = mcsPermitPilot.getLastUpdTs();
            lastUpdUserid = mcsPermitPilot.getLastUpdUserid();
            licenseEffDt = mcsPermitPilot.getLicenseEffDt();
            licenseExpDt = mcsPermitPilot.getLicenseExpDt();
            licenseNo = mcsPermitPilot.getLicenseNo();
            licenseState = mcsPermitPilot.getLicenseState();
            otherDetails = mcsPermitPilot.getOtherDetails();
            years = mcsPermitPilot.getYears();
        }

        /// <summary>
        /// Each property and its get/set pair read and write the same field, so a value set one way
        /// is seen the other way.
        /// </summary>
        public int AccountNbr { get => accountNbr; set => accountNbr = value; }
        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        public String CdlF { get => cdlF; set => cdlF = value; }
        public String getCdlF()
        {
            return this.cdlF;
        }

        public void setCdlF(String value)
        {
            this.cdlF = value;
        }

        public String CdlNo { get => cdlNo; set => cdlNo = value; }

        public String getCdlNo()
        {
            return this.cdlNo;
        }

        public void setCdlNo(String value)
        {
            this.cdlNo = value;
        }

        public String DdcF { get => ddcF; set => ddcF = value; }
        public String getDdcF()
        {
            return this.ddcF;
        }

        public void setDdcF(String value)
        {
            this.ddcF = value;
        }

        public String DdcNo { get => ddcNo; set => ddcNo = value; }

        public String getDdcNo()
        {
            return this.ddcNo;
        }

        public void setDdcNo(String value)
        {
            this.ddcNo = value;
        }

        public int DriverId { get => driverId; set => driverId = value; }
        public int getDriverId()
        {
            return this.driverId;
        }

        public void setDriverId(int value)
        {
            this.driverId = value;
        }

        public String DriverName { get => driverName; set => driverName = value; }
        public String getDriverName()
        {
            return this.driverName;
        }

        public void setDriverName(String value)
        {
            this.driverName = value;
        }

        public String DriverStatus { get => driverStatus; set => driverStatus = value; }

        public String getDriverStatus()
        {
            return this.driverStatus;
        }

        public void setDriverStatus(String value)
        {
            this.driverStatus = value;
        }

        public int DriverUid { get => driverUid; set => driverUid = value; }
        public int getDriverUid()
        {
            return this.driverUid;
        }

        public void setDriverUid(int value)
        {
            this.driverUid = value;
        }

        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public String LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }

        public String getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        public void setLastUpdUserid(String value)
        {
            this.lastUpdUserid = value;
        }

        public DateTime LicenseEffDt { get => licenseEffDt; set => licenseEffDt = value; }
        public DateTime getLicenseEffDt()
        {
            return this.licenseEffDt;
        }

        public void setLicenseEffDt(DateTime value)
        {
            this.licenseEffDt = value;
        }

        public DateTime LicenseExpDt { get => licenseExpDt; set => licenseExpDt = value; }

        public DateTime getLicenseExpDt()
        {
            return this.licenseExpDt;
        }

        public void setLicenseExpDt(DateTime value)
        {
            this.licenseExpDt = value;
        }

        public String LicenseNo { get => licenseNo; set => licenseNo = value; }

        public String getLicenseNo()
        {
            return this.licenseNo;
        }

        public void setLicenseNo(String value)
        {
            this.licenseNo = value;
        }

        public String LicenseState { get => licenseState; set => licenseState = value; }

        public String getLicenseState()
        {
            return this.licenseState;
        }

        public void setLicenseState(String value)
        {
            this.licenseState = value;
        }

        public String OtherDetails { get => otherDetails; set => otherDetails = value; }

        public String getOtherDetails()
        {
            return this.otherDetails;
        }

        public void setOtherDetails(String value)
        {
            this.otherDetails = value;
        }

        public int Years { get => years; set => years = value; }
        public int getYears()
        {
            return this.years;
        }

        public void setYears(int value)
        {
            this.years = value;
        }

        /// <summary>
        /// Builds the delimited form one segment at a time. Ints go through Convert.ToString,
        /// strings are trimmed with null written as empty, and dates are written with ToString()
        /// unless they are MinValue. Every segment, the last one included, is followed by "##", so
        /// the result ends with the delimiter. The catch only rethrows, so any exception from the
        /// encryption helper reaches the caller and no partial string is returned.
        /// </summary>
        public String getString()
        {
            String tempStr = "";
            DtoEncryptDecrypt dtoEDS = new DtoEncryptDecrypt();

            try
            {
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                // Null and surrounding spaces are not kept: a cdlF of null or "  Y " comes back
                // from setObject as "" or "Y".
                tempStr = tempStr + dtoEDS.stringEncryption(getCdlF() == null ? "" : getCdlF().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getCdlNo() == null ? "" : getCdlNo().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getDdcF() == null ? "" : getDdcF().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getDdcNo() == null ? "" : getDdcNo().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getDriverId())) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getDriverName() == null ? "" : getDriverName().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getDriverStatus() == null ? "" : getDriverStatus().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getDriverUid())) + "##";
                // ToString() without a format uses the current culture, and setObject reads the
                // text back with Convert.ToDateTime, which also depends on the culture. Both ends
                // must therefore run under the same culture for the timestamp to round-trip.
                tempStr = tempStr + dtoEDS.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getLicenseEffDt() == DateTime.MinValue ? "" : getLicenseEffDt().ToString()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getLicenseExpDt() == DateTime.MinValue ? "" : getLicenseExpDt().ToString()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getLicenseNo() == null ? "" : getLicenseNo().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getLicenseState() == null ? "" : getLicenseState().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getOtherDetails() == null ? "" : getOtherDetails().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getYears())) + "##";
            }
            catch (Exception e) {
                throw e;
            }
            return tempStr;
        }

        /// <summary>
        /// Reverses getString. stringDecryption receives the whole string and the expected count of
        /// 17 and returns the tokens in field order. They are assigned by position, with i
        /// advancing after each read.
        /// </summary>
        public void setObject(String tempString)
        {
            int totalNumberOfVariables = 17;
            // This array is replaced by the one stringDecryption returns, so its size here does
            // not limit the result.
            String[] FromToken = new String[totalNumberOfVariables];

            //decrypt
            DtoEncryptDecrypt dtoEDS = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                FromToken = dtoEDS.stringDecryption(tempString, totalNumberOfVariables);
                // Convert.ToInt32 returns 0 for a null token and throws FormatException for an
                // empty or non-numeric one, so the numeric tokens must hold digits.
                setAccountNbr(Convert.ToInt32(FromToken[i++]));
                setCdlF(FromToken[i++]);
                setCdlNo(FromToken[i++]);
                setDdcF(FromToken[i++]);
                setDdcNo(FromToken[i++]);
                setDriverId(Convert.ToInt32(FromToken[i++]));
                setDriverName(FromToken[i++]);
                setDriverStatus(FromToken[i++]);
                setDriverUid(Convert.ToInt32(FromToken[i++]));
                // The i++ inside the test moves past the token first, so FromToken[i - 1] is the
                // token just tested. On entry i is 9: token 9 is compared with "", i becomes 10,
                // and token 9 is parsed. An empty token gives DateTime.MinValue, which matches
                // what getString writes.
                setLastUpdTs(FromToken[i++] != "" ? Convert.ToDateTime(FromToken[i - 1]) : DateTime.MinValue);
                setLastUpdUserid(FromToken[i++]);
                setLicenseEffDt(FromToken[i++] != "" ? Convert.ToDateTime(FromToken[i - 1]) : DateTime.MinValue);
                setLicenseExpDt(FromToken[i++] != "" ? Convert.ToDateTime(FromToken[i - 1]) : DateTime.MinValue);
                setLicenseNo(FromToken[i++]);
                setLicenseState(FromToken[i++]);
                setOtherDetails(FromToken[i++]);
                // Years is token 16, the last one, and reading it leaves i at 17.
                setYears(Convert.ToInt32(FromToken[i++]));

            }
            catch (Exception e)
            {
                throw e;
            }

        }
    }
}
