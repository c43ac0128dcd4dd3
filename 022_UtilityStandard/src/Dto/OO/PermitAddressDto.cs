/*
 * Holds one address record for a permit account. Most fields have both a property and a get/set
 * method pair over the same private field. getString writes 18 values as separately encrypted
 * entries, each followed by "##", and setObject reads them back by position, so the two methods
 * must keep the same order and count. Country, state and county description are not in that
 * string, so setObject leaves them as they already were on the receiving object. equals compares
 * only the address text, through sameText.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.OO
{
    public class PermitAddressDto : IftaBaseDto
    {
        private Int32 accountNbr;
        private String appInd;
        /// <summary>
        /// A private field despite the capital letter; it is reached through AddTypeInd and through
        /// getTypeInd/setTypeInd.
        /// </summary>
        private String AddtypeInd;
        /// <summary>
        /// The only time that getString writes in binary form as well as text, which lets setObject
        /// restore its exact ticks and DateTimeKind.
        /// </summary>
        private DateTime serviceTs;
        private Int16 fltExpYear;
        private Int16 fltExpMnth;
        private String lineOne;
        private String lineTwo;
        /// <summary>
        /// A private field despite the capital letter; it is reached through CityCd and through
        /// getCityCd/setCityCd.
        /// </summary>
        private String CityCode;
        private String cityDesc;
        private String juris;
        private String zip;
        private Int16 fltNbr;
        private String countyCode;
        private String countyDesc;
        /// <summary>
        /// DateTime.MinValue marks unset: getString writes it as an empty entry and setObject reads
        /// an empty entry back as MinValue.
        /// </summary>
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string state;
        private string country;
        private string validAddInd;
        private string officeId;

        public string getCountry()
        {
            return country;
        }

        public void setCountry(string country)
        {
            this.country = country;
        }

        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        public string getCityDesc()
        {
            return cityDesc;
        }

        public void setCityDesc(String value)
        {
            cityDesc = value;
        }

        public string CityDesc
        {
            get { return cityDesc; }
            set { cityDesc = value; }
        }


        public string getLineOne()
        {

            return lineOne;
        }

        public void setLineOne(String value)
        {
            lineOne = value;
        }

        /// <summary>
        /// Several property names differ from their get/set names (Line1, Line2, ZIP, JUR,
        /// FltExpMonth, AddTypeInd), but each property reaches the same field as its method pair.
        /// </summary>
        public string Line1
        {
            get { return lineOne; }
            set { lineOne = value; }
        }

        public string getLineTwo()
        {

            return lineTwo;
        }

        public void setLineTwo(String value)
        {
            lineTwo = value;
        }

        public string Line2
        {
            get { return lineTwo; }
            set { lineTwo = value; }
        }

        public string getState()
        {
            return state;
        }

        public void setState(String value)
        {
            state = value;
        }

        public string State
        {
            get { return state; }
            set { state = value; }
        }

        public string getZip()
        {
            return zip;
        }

        public void setZip(String value)
        {
            zip = value;
        }

        public string ZIP
        {
            get { return zip; }
            set { zip = value; }
        }


        public Int32 getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(Int32 value)
        {
            accountNbr = value;
        }

        public Int32 AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public string getAppInd()
        {
            return appInd;
        }

        public void setAppInd(String value)
        {
            appInd = value;
        }

        public string AppInd
        {
            get { return appInd; }
            set { appInd = value; }
        }

        public string getCityCd()
        {
            return CityCode;
        }

        public void setCityCd(String value)
        {
            CityCode = value;
        }

        public string CityCd
        {
            get { return CityCode; }
            set { CityCode = value; }
        }

        public string getCountyCode()
        {
            return countyCode;
        }

        public void setCountyCode(String value)
        {
            countyCode = value;
        }

        public string CountyCode
        {
            get { return countyCode; }
            set { countyCode = value; }
        }

        public string getCountyDesc()
        {
            return countyDesc;
        }

        public void setCountyDesc(String CountyDesc)
        {
            this.countyDesc = CountyDesc;
        }

        public string CountyDesc
        {
            get { return countyDesc; }
            set { countyDesc = value; }
        }

        public Int16 getFltExpMnth()
        {
            return fltExpMnth;
        }

        public void setFltExpMnth(Int16 value)
        {
            fltExpMnth = value;
        }

        public Int16 FltExpMonth
        {
            get { return fltExpMnth; }
            set { fltExpMnth = value; }
        }

        public Int16 getFltExpYear()
        {
            return fltExpYear;
        }

        public void setFltExpYear(Int16 value)
        {
            fltExpYear = value;
        }

        public Int16 FltExpYear
        {
            get { return fltExpYear; }
            set { fltExpYear = value; }
        }


        public Int16 getFltNbr()
        {
            return fltNbr;
        }

        public void setFltNbr(Int16 value)
        {
            fltNbr = value;
        }

        public Int16 FltNbr
        {
            get { return fltNbr; }
            set { fltNbr = value; }
        }

        public string getJuris()
        {
            return juris;
        }

        public void setJuris(String value)
        {
            juris = value;
        }

        public string JUR
        {
            get { return juris; }
            set { juris = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime date)
        {
            lastUpdTs = date;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(String value)
        {
            lastUpdUserId = value;
        }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public DateTime getServiceTs()
        {
            return serviceTs;
        }

        public void setServiceTs(DateTime date)
        {
            serviceTs = date;
        }

        public DateTime ServiceTs
        {
            get { return serviceTs; }
            set { serviceTs = value; }
        }

        public string getTypeInd()
        {
            return AddtypeInd;
        }

        public void setTypeInd(String value)
        {
            AddtypeInd = value;
        }

        public string AddTypeInd
        {
            get { return AddtypeInd; }
            set { AddtypeInd = value; }
        }

        /// <summary>
        /// ValidAddInd and OfficeId have only properties. setObject stores their entries as read,
        /// so an empty value stays "" instead of becoming null as the other string fields do.
        /// </summary>
        public string ValidAddInd
        {
            get { return validAddInd; }
            set { validAddInd = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        /// <summary>
        /// Concatenates the 18 encrypted entries in a fixed order, and every entry, the last
        /// included, is followed by "##". Strings are trimmed and null becomes "", and numbers go
        /// through Convert.ToString. LastUpdTs uses an empty entry for MinValue. ServiceTs has no
        /// such case: it is written as its text, then "~", then its DateTime.ToBinary number, so
        /// even an unset ServiceTs yields a non-empty entry.
        /// </summary>
        public String getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncrypterDecrypter = new DtoEncryptDecrypt();
            try
            {
                tempString = dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getAccountNbr())) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getAppInd() == null ? "" : this.getAppInd().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getTypeInd() == null ? "" : this.getTypeInd().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getServiceTs().ToString() + "~" + this.getServiceTs().ToBinary().ToString()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getFltExpYear())) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getFltExpMnth())) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getLineOne() == null ? "" : this.getLineOne().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getLineTwo() == null ? "" : this.getLineTwo().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getCityCd() == null ? "" : this.getCityCd().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getCityDesc() == null ? "" : this.getCityDesc().ToString().Trim()) + "##";
                // Writes the first two characters of the untrimmed value, and only when the
                // trimmed value has at least two: "TXA" gives "TX", while "T" or null gives "".
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption((this.getJuris() != null && this.getJuris().Trim().Length >= 2) ? this.getJuris().Substring(0, 2) : "") + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getZip() == null ? "" : this.getZip().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getFltNbr())) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getCountyCode() == null ? "" : this.getCountyCode().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption((this.getLastUpdTs() == DateTime.MinValue) ? "" : this.getLastUpdTs().ToString()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(ValidAddInd == null ? "" : ValidAddInd.ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(OfficeId == null ? "" : OfficeId.ToString().Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Reverses getString: stringDecryption gets the expected count of 18 and cnt walks the
        /// entries in the same order. String fields other than ValidAddInd and OfficeId turn an
        /// empty entry into null. Int32.Parse and Convert.ToInt16 throw FormatException on an empty
        /// entry. A year, month or FltNbr outside the 16-bit range throws OverflowException.
        /// </summary>
        public void setObject(String addString)
        {
            int tempLenfth = 18;
            string[] addstring = new string[tempLenfth];
            int cnt = 0;
            DtoEncryptDecrypt dtoEncrypterDecrypter = new DtoEncryptDecrypt();
            try
            {
                addstring = dtoEncrypterDecrypter.stringDecryption(addString, tempLenfth);
                this.setAccountNbr(Int32.Parse(addstring[cnt++]));
                this.setAppInd(addstring[cnt].Equals("") ? null : addstring[cnt]);
                cnt++;
                this.setTypeInd(addstring[cnt].Equals("") ? null : addstring[cnt]);
                cnt++;
                // A blank or whitespace-only entry gives MinValue. An entry that splits on "~"
                // into exactly two parts is restored from its binary half with
                // DateTime.FromBinary, keeping ticks and kind. Any other entry is parsed whole by
                // Convert.ToDateTime under the current culture. Index 3 and cnt are the same
                // position here, so moving this field means changing both.
                if (addstring[cnt].Trim() != "")
                {
                    if (addstring[3].Split('~').Length == 2)
                    {
                        this.setServiceTs(DateTime.FromBinary(Convert.ToInt64(addstring[cnt].Split('~')[1])));
                    }
                    else
                    {
                        this.setServiceTs(Convert.ToDateTime(addstring[cnt]));
                    }
                }
                else
                {
                    this.setServiceTs(DateTime.MinValue);
                }
                cnt++;
                this.setFltExpYear(Convert.ToInt16(addstring[cnt++]));
                this.setFltExpMnth(Convert.ToInt16(addstring[cnt++]));
                this.setLineOne(addstring[cnt].Equals("") ? null : addstring[cnt]);
                cnt++;
                this.setLineTwo(addstring[cnt].Equals("") ? null : addstring[cnt]);
                cnt++;
                this.setCityCd(addstring[cnt].Equals("") ? null : addstring[cnt]);
                cnt++;
                this.setCityDesc(addstring[cnt].Equals("") ? null : addstring[cnt]);
                cnt++;
                this.setJuris(addstring[cnt].Equals("") ? null : addstring[cnt]);
                cnt++;
                this.setZip(addstring[cnt].Equals("") ? null : addstring[cnt]);
                cnt++;
                this.setFltNbr(Convert.ToInt16(addstring[cnt++]));
                this.setCountyCode(addstring[cnt].Equals("") ? null : addstring[cnt]);
                cnt++;
                // Only an exactly empty entry maps to MinValue; a whitespace-only entry goes to
                // Convert.ToDateTime, which throws FormatException.
                this.setLastUpdTs(addstring[cnt].Equals("") ? DateTime.MinValue : Convert.ToDateTime(addstring[cnt]));
                cnt++;
                this.setLastUpdUserId(addstring[cnt].Equals("") ? null : addstring[cnt]);
                cnt++;
                // Stored without the empty-to-null mapping; the increment inside the index moves
                // cnt on to OfficeId, the last of the 18 entries.
                ValidAddInd = addstring[cnt++];
                OfficeId = addstring[cnt++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Compares only the address text fields: lines, city, county code, jurisdiction and zip.
        /// Account, type, dates and user are ignored. The argument's type must be exactly
        /// PermitAddressDto, so subclasses never match. Every compared field is trimmed, and a null
        /// field is compared as an empty string. This method is not an override of
        /// Object.Equals, so collections and == do not use it.
        /// </summary>
        public Boolean equals(object o)
        {
            Boolean b = false;
            if(o != null && o.GetType() == typeof(PermitAddressDto))
            {
                PermitAddressDto pad = (PermitAddressDto)o;
                if (sameText(this.getLineOne(), pad.getLineOne()) && sameText(this.getLineTwo(), pad.getLineTwo())
                && sameText(this.getCityCd(), pad.getCityCd()) && sameText(this.getCityDesc(), pad.getCityDesc())
                && sameText(this.getCountyCode(), pad.getCountyCode()) && sameText(this.getJuris(), pad.getJuris())
                && sameText(this.getZip(), pad.getZip()))
                {
                    b = true;
                }
            }
            return b;
        }

        /// <summary>
        /// Because both sides are trimmed, "12 Main St " matches "12 Main St", and null matches ""
        /// or "   ". String.Equals is ordinal and case-sensitive, so "main st" and "Main St"
        /// differ.
        /// </summary>
        private static bool sameText(string a, string b)
        {
            return (a == null ? "" : a.Trim()).Equals(b == null ? "" : b.Trim());
        }
    }
}
