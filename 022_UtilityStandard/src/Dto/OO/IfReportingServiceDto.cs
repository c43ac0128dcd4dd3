/*
 * Holds a reporting service provider record (id, company, contact, internet address, phone, fax,
 * postal address, jurisdiction, county, country and last-update audit data) and converts it to and
 * from a delimited encrypted string. getString encrypts each field separately through
 * DtoEncryptDecrypt and appends "##" after each, in a fixed order of 16 entries. setObject asks
 * DtoEncryptDecrypt to decrypt such a string into 16 entries and assigns them back by position.
 * The two methods must agree on that order, so adding or moving a field means changing both of
 * them and the length of 16. The equals method compares the provider id with the contact and
 * address strings.
 */
using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.OO
{
    public class IfReportingServiceDto
    {

        /// <summary>
        /// The provider id is the first entry written by getString and is read back with
        /// Int32.Parse.
        /// </summary>
        private int srvcProviderId;

        private String compName;

        private String contactName;

        private String internetAddr;

        private String rspPhone;

        private String rspPhoneExt;

        private String rspFax;

        private String rspAddrLine1;

        private String rspAddrLine2;

        private String rspCity;

        private String rspZip;

        private String rspJur;

        private String rspCounty;

        private String rspCountry;

        /// <summary>
        /// Last-update timestamp; DateTime.MinValue means unset, and getString writes it as an
        /// empty entry.
        /// </summary>
        private DateTime lastUpdTs;

        private String lastUpdUserid;

        public int getSrvcProvId()
        {
            return srvcProviderId;
        }
        public void setSrvcProvId(int srvcProviderId)
        {
            this.srvcProviderId = srvcProviderId;
        }


        /// <summary>
        /// Display text of the form id-company: id 42 with company "ABC" gives "42-ABC", and a null
        /// company gives "42-" because C# concatenation treats null as empty. The setter discards
        /// its value, so assigning this property changes nothing.
        /// </summary>
        public string ProviderDet
        {
            get { return getSrvcProvId().ToString() + "-" + getCompName(); }
            set { }
        }

        /// <summary>
        /// Reaches the same field as getSrvcProvId/setSrvcProvId under a different name.
        /// </summary>
        public int ServProviderId
        {
            get { return srvcProviderId; }
            set { this.srvcProviderId = value; }

        }

        public String CompName
        {
            get { return compName; }
            set { this.compName = value; }

        }

        public String getCompName()
        {
            return compName;
        }
        public void setCompName(String compName)
        {
            this.compName = compName;
        }

        public String ContactName
        {
            get { return contactName; }
            set { this.contactName = value; }
        }

        public String getContactName()
        {
            return contactName;
        }
        public void setContactName(String contactName)
        {
            this.contactName = contactName;
        }

        public String InternetAddr
        {
            get { return internetAddr; }
            set { this.internetAddr = value; }
        }

        public String getInternetAddr()
        {
            return internetAddr;
        }
        public void setInternetAddr(String internetAddr)
        {
            this.internetAddr = internetAddr;
        }

        public DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(DateTime lastUpdTs)
        {
            this.lastUpdTs = lastUpdTs;
        }

        public String LastUpdUserid
        {
            get { return this.lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }

        public String getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }
        public void setLastUpdUserid(String lastUpdUserid)
        {
            this.lastUpdUserid = lastUpdUserid;
        }
        public String RspFax
        {
            get { return rspFax; }
            set { this.rspFax = value; }
        }

        public String getRspFax()
        {
            return rspFax;
        }
        public void setRspFax(String rspFax)
        {
            this.rspFax = rspFax;
        }

        public String RspPhone
        {
            get { return rspPhone; }
            set { this.rspPhone = value; }
        }

        public String getRspPhone()
        {
            return rspPhone;
        }
        public void setRspPhone(String rspPhone)
        {
            this.rspPhone = rspPhone;
        }

        public String RspPhoneExt
        {
            get { return rspPhoneExt; }
            set { this.rspPhoneExt = value; }
        }

        public String getRspPhoneExt()
        {
            return rspPhoneExt;
        }
        public void setRspPhoneExt(String rspPhoneExt)
        {
            this.rspPhoneExt = rspPhoneExt;
        }

        public String RspAddrLine1
        {
            get { return rspAddrLine1; }
            set { this.rspAddrLine1 = value; }
        }

        public String getRspAddrLine1()
        {
            return rspAddrLine1;
        }
        public void setRspAddrLine1(String rspAddrLine1)
        {
            this.rspAddrLine1 = rspAddrLine1;
        }

        public String RspAddrLine2
        {
            get { return rspAddrLine2; }
            set { this.rspAddrLine2 = value; }
        }

        public String getRspAddrLine2()
        {
            return rspAddrLine2;
        }
        public void setRspAddrLine2(String rspAddrLine2)
        {
            this.rspAddrLine2 = rspAddrLine2;
        }

        public String RspCity
        {
            get { return rspCity; }
            set { this.rspCity = value; }
        }

        public String getRspCity()
        {
            return rspCity;
        }
        public void setRspCity(String rspCity)
        {
            this.rspCity = rspCity;
        }


        public String RspJur
        {
            get { return rspJur; }
            set { this.rspJur = value; }
        }

        public String getRspJur()
        {
            return rspJur;
        }
        public void setRspJur(String rspJur)
        {
            this.rspJur = rspJur;
        }

        public String RspZip
        {
            get { return rspZip; }
            set { this.rspZip = value; }
        }

        public String getRspZip()
        {
            return rspZip;
        }
        public void setRspZip(String rspZip)
        {
            this.rspZip = rspZip;
        }

        public String RspCounty
        {
            get { return rspCounty; }
            set { this.rspCounty = value; }
        }

        public String getRspCounty()
        {
            return rspCounty;
        }
        public void setRspCounty(String rspCounty)
        {
            this.rspCounty = rspCounty;
        }

        public String RspCountry
        {
            get { return rspCountry; }
            set { this.rspCountry = value; }
        }

        public String getRspCountry()
        {
            return rspCountry;
        }
        public void setRspCountry(String rspCountry)
        {
            this.rspCountry = rspCountry;
        }

        public String getString()
        {
            // Starts empty and grows by concatenation; each step adds exactly one entry, so
            // positions stay fixed even when a value is missing.
            String str = "";

            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();

            try
            {

                // The int id is converted to text before encryption, so 0 is written as "0", not
                // as an empty entry.
                str = str + enc.stringEncryption(Convert.ToString(getSrvcProvId())) + "##";
                // A null string becomes "" and any other string is trimmed before encryption, so a
                // null value and an all-blank value produce the same entry.
                str = str + enc.stringEncryption((getCompName() == null ? "" : getCompName().Trim())) + "##";
                str = str + enc.stringEncryption((getContactName() == null ? "" : getContactName().Trim())) + "##";
                str = str + enc.stringEncryption((getInternetAddr() == null ? "" : getInternetAddr().Trim())) + "##";

                // Fax is written before phone here, and setObject reads it back from the same
                // position, index 4.
                str = str + enc.stringEncryption((getRspFax() == null ? "" : getRspFax().Trim())) + "##";
                str = str + enc.stringEncryption((getRspPhone() == null ? "" : getRspPhone().Trim())) + "##";
                str = str + enc.stringEncryption((getRspPhoneExt() == null ? "" : getRspPhoneExt().Trim())) + "##";
                str = str + enc.stringEncryption((getRspAddrLine1() == null ? "" : getRspAddrLine1().Trim())) + "##";
                str = str + enc.stringEncryption((getRspAddrLine2() == null ? "" : getRspAddrLine2().Trim())) + "##";
                str = str + enc.stringEncryption((getRspCity() == null ? "" : getRspCity().Trim())) + "##";
                str = str + enc.stringEncryption((getRspZip() == null ? "" : getRspZip().Trim())) + "##";
                str = str + enc.stringEncryption((getRspCountry() == null ? "" : getRspCountry().Trim())) + "##";
                str = str + enc.stringEncryption((getRspJur() == null ? "" : getRspJur().Trim())) + "##";
                str = str + enc.stringEncryption((getRspCounty() == null ? "" : getRspCounty().Trim())) + "##";

                // MinValue is the unset marker and becomes an empty entry; any other time is
                // formatted by StringUtil.DateTimeToString and then encrypted.
                str = str + enc.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                str = str + enc.stringEncryption((getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim())) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
          return str;
        }

        /// <summary>
        /// Restores fields from a string produced by getString. Decoded strings are stored as
        /// returned, so an empty entry becomes "" rather than null, and no trimming is applied
        /// here.
        /// </summary>
        public void setObject(String accString)
        {
            // Must equal the number of entries getString writes; indexes 0 to 15 below assume
            // exactly this many.
            int length = 16;
            String[] tempArray = new String[length];
            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
            try
            {
                // Replaces the array allocated above with the one returned here.
                tempArray = enc.stringDecryption(accString, length);

                // Int32.Parse throws on an empty or non-numeric entry; because this is the first
                // assignment, such a string stops the load before any field is changed.
                this.setSrvcProvId(Int32.Parse(tempArray[0]));
                this.setCompName(tempArray[1]);
                this.setContactName(tempArray[2]);
                this.setInternetAddr(tempArray[3]);
                // The setters are called out of field order, but the indices follow getString's
                // order: fax is index 4, phone 5 and extension 6.
                this.setRspPhone(tempArray[5]);
                this.setRspPhoneExt(tempArray[6]);
                this.setRspFax(tempArray[4]);
                this.setRspAddrLine1(tempArray[7]);
                this.setRspAddrLine2(tempArray[8]);
                this.setRspCity(tempArray[9]);
                this.setRspZip(tempArray[10]);
                this.setRspCountry(tempArray[11]);
                this.setRspJur(tempArray[12]);
                this.setRspCounty(tempArray[13]);


                // An empty entry maps back to DateTime.MinValue, mirroring getString; any other
                // text is parsed by StringUtil.ConvertToDateTime.
                this.setLastUpdTs((tempArray[14].Equals("") ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(tempArray[14])));
                this.setLastUpdUserid(tempArray[15]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Compares the provider id and the 13 contact and address strings after trimming both
        /// sides, so values that differ only by surrounding spaces count as equal; lastUpdTs and
        /// lastUpdUserid are not compared. As a separate method named equals, it does not override
        /// Object.Equals, so collections and == do not use it.
        /// </summary>
        public Boolean equals(IfReportingServiceDto reportSerDto)
        {
            Boolean check = false;
            if (this.srvcProviderId == reportSerDto.getSrvcProvId() &&
                  Utility.Standard.Util.StringUtil.equals(this.compName.Trim(), reportSerDto.getCompName().Trim()) &&
                  Utility.Standard.Util.StringUtil.equals(this.contactName.Trim(), reportSerDto.getContactName().Trim()) &&
                  Utility.Standard.Util.StringUtil.equals(this.internetAddr.Trim(), reportSerDto.getInternetAddr().Trim()) &&
                  Utility.Standard.Util.StringUtil.equals(this.rspPhone.Trim(), reportSerDto.getRspPhone().Trim()) &&
                  Utility.Standard.Util.StringUtil.equals(this.rspPhoneExt.Trim(), reportSerDto.getRspPhoneExt().Trim()) &&
                  Utility.Standard.Util.StringUtil.equals(this.rspFax.Trim(), reportSerDto.getRspFax().Trim()) &&
                  Utility.Standard.Util.StringUtil.equals(this.rspAddrLine1.Trim(), reportSerDto.getRspAddrLine1().Trim()) &&
                  Utility.Standard.Util.StringUtil.equals(this.rspAddrLine2.Trim(), reportSerDto.getRspAddrLine2().Trim()) &&
                  Utility.Standard.Util.StringUtil.equals(this.rspCity.Trim(), reportSerDto.getRspCity().Trim()) &&
                  Utility.Standard.Util.StringUtil.equals(this.rspZip.Trim(), reportSerDto.getRspZip().Trim()) &&
                  Utility.Standard.Util.StringUtil.equals(this.rspCountry.Trim(), reportSerDto.getRspCountry().Trim()) &&
                  Utility.Standard.Util.StringUtil.equals(this.rspJur.Trim(), reportSerDto.getRspJur().Trim()) &&
                  Utility.Standard.Util.StringUtil.equals(this.rspCounty.Trim(), reportSerDto.getRspCounty().Trim()))

                check = true;


            // check stays false unless every listed comparison succeeds; && stops at the first
            // mismatch.
            return check;
        }

    }
}
