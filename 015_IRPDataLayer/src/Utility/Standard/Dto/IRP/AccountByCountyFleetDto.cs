using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// One fleet row of the accounts-by-county report (FleetDaoSql.accountByCountyReport): the fleet
    /// key, its county, registrant, address and status.
    /// </summary>
    public class AccountByCountyFleetDto
    {
        private int accountNbr;
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }

        private short fleetNbr;
        public short FleetNbr
        {
            get { return fleetNbr; }
            set { fleetNbr = value; }
        }
        public void setFleetNbr(short value)
        {
            fleetNbr = value;
        }

        private short fltExpYear;
        public short FltExpYear
        {
            get { return fltExpYear; }
            set { fltExpYear = value; }
        }
        public void setFltExpYear(short value)
        {
            fltExpYear = value;
        }

        private short fltExpMonth;
        public short FltExpMonth
        {
            get { return fltExpMonth; }
            set { fltExpMonth = value; }
        }
        public void setFltExpMonth(short value)
        {
            fltExpMonth = value;
        }

        private short fltExpDay;
        public short FltExpDay
        {
            get { return fltExpDay; }
            set { fltExpDay = value; }
        }
        public void setFltExpDay(short value)
        {
            fltExpDay = value;
        }

        private string countyCode;
        public string CountyCode
        {
            get { return countyCode; }
            set { countyCode = value; }
        }
        public void setCountyCode(string value)
        {
            countyCode = value;
        }

        private string dba;
        public string Dba
        {
            get { return dba; }
            set { dba = value; }
        }
        public void setDba(string value)
        {
            dba = value;
        }

        private string dbaAcronym;
        public string DbaAcronym
        {
            get { return dbaAcronym; }
            set { dbaAcronym = value; }
        }
        public void setDbaAcronym(string value)
        {
            dbaAcronym = value;
        }

        private string registrationName;
        public string RegistrationName
        {
            get { return registrationName; }
            set { registrationName = value; }
        }
        public void setRegistrationName(string value)
        {
            registrationName = value;
        }

        private string lineOne;
        public string LineOne
        {
            get { return lineOne; }
            set { lineOne = value; }
        }
        public void setLineOne(string value)
        {
            lineOne = value;
        }

        private string lineTwo;
        public string LineTwo
        {
            get { return lineTwo; }
            set { lineTwo = value; }
        }
        public void setLineTwo(string value)
        {
            lineTwo = value;
        }

        private string phNbr;
        public string PhNbr
        {
            get { return phNbr; }
            set { phNbr = value; }
        }
        public void setPhNbr(string value)
        {
            phNbr = value;
        }

        private string contactPerson;
        public string ContactPerson
        {
            get { return contactPerson; }
            set { contactPerson = value; }
        }
        public void setContactPerson(string value)
        {
            contactPerson = value;
        }

        private int tinNbr;
        public int TinNbr
        {
            get { return tinNbr; }
            set { tinNbr = value; }
        }
        public void setTinNbr(int value)
        {
            tinNbr = value;
        }

        private int usdotNbr;
        public int UsdotNbr
        {
            get { return usdotNbr; }
            set { usdotNbr = value; }
        }
        public void setUsdotNbr(int value)
        {
            usdotNbr = value;
        }

        private DateTime lastAuditDate;
        public DateTime LastAuditDate
        {
            get { return lastAuditDate; }
            set { lastAuditDate = value; }
        }
        public void setLastAuditDate(DateTime value)
        {
            lastAuditDate = value;
        }

        private DateTime fltEffDate;
        public DateTime FltEffDate
        {
            get { return fltEffDate; }
            set { fltEffDate = value; }
        }
        public void setFltEffDate(DateTime value)
        {
            fltEffDate = value;
        }

        private DateTime firstOperationDate;
        public DateTime FirstOperationDate
        {
            get { return firstOperationDate; }
            set { firstOperationDate = value; }
        }
        public void setFirstOperationDate(DateTime value)
        {
            firstOperationDate = value;
        }

        private DateTime fltStEffDate;
        public DateTime FltStEffDate
        {
            get { return fltStEffDate; }
            set { fltStEffDate = value; }
        }
        public void setFltStEffDate(DateTime value)
        {
            fltStEffDate = value;
        }

        private string fltStatus;
        public string FltStatus
        {
            get { return fltStatus; }
            set { fltStatus = value; }
        }
        public void setFltStatus(string value)
        {
            fltStatus = value;
        }
    }
}
