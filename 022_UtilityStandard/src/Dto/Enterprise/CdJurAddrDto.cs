/*
 * Holds one jurisdiction address record of fifteen fields and converts it to and from a
 * "##"-separated string of individually encrypted values. Every field except AppType can be
 * reached both through a property and through a get/set method pair over the same backing field.
 * getString writes the fields in a fixed order, and setObject decrypts a string into fifteen
 * values and restores them by index, so the order in both methods has to stay identical. Unset
 * dates are written as empty text and read back as DateTime.MinValue.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdJurAddrDto
    {
        private string jur;
        private string addrType;
        private DateTime addrSrvcTs;
        private string addrLine1;
        private string addrLine2;
        private string cityCd;
        private string city;
        private string addrJur;
        private string zip;
        private string cntyCd;
        private string country;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string cnty;
        private string appType;

        /// <summary>
        /// The property and the getJur/setJur pair read and write the same field, so either form
        /// sees changes made through the other. The same pattern repeats for every field below
        /// except AppType. getString and setObject mostly use the method forms.
        /// </summary>
        public string Jur
        {
            get { return jur; }
            set { jur = value; }
        }

        public string getJur()
        {
            return jur;
        }

        public void setJur(string jur)
        {
            this.jur = jur;
        }
        public string AddrType
        {
            get { return addrType; }
            set { addrType = value; }
        }

        public string getAddrType()
        {
            return addrType;
        }

        public void setAddrType(string addrType)
        {
            this.addrType = addrType;
        }
        /// <summary>
        /// AddrSrvcTs is the only timestamp here that is serialized through DateTime.ToBinary. Its
        /// ticks and Kind therefore survive the round trip, unlike LastUpdTs, which travels as
        /// formatted text.
        /// </summary>
        public DateTime AddrSrvcTs
        {
            get { return addrSrvcTs; }
            set { addrSrvcTs = value; }
        }

        public DateTime getAddrSrvcTs()
        {
            return addrSrvcTs;
        }

        public void setAddrSrvcTs(DateTime addrSrvcTs)
        {
            this.addrSrvcTs = addrSrvcTs;
        }
        public string AddrLine1
        {
            get { return addrLine1; }
            set { addrLine1 = value; }
        }

        public string getAddrLine1()
        {
            return addrLine1;
        }

        public void setAddrLine1(string addrLine1)
        {
            this.addrLine1 = addrLine1;
        }
        public string AddrLine2
        {
            get { return addrLine2; }
            set { addrLine2 = value; }
        }

        public string getAddrLine2()
        {
            return addrLine2;
        }

        public void setAddrLine2(string addrLine2)
        {
            this.addrLine2 = addrLine2;
        }
        public string CityCd
        {
            get { return cityCd; }
            set { cityCd = value; }
        }

        public string getCityCd()
        {
            return cityCd;
        }

        public void setCityCd(string cityCd)
        {
            this.cityCd = cityCd;
        }
        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public string getCity()
        {
            return city;
        }

        public void setCity(string city)
        {
            this.city = city;
        }
        public string AddrJur
        {
            get { return addrJur; }
            set { addrJur = value; }
        }

        public string getAddrJur()
        {
            return addrJur;
        }

        public void setAddrJur(string addrJur)
        {
            this.addrJur = addrJur;
        }
        public string Zip
        {
            get { return zip; }
            set { zip = value; }
        }

        public string getZip()
        {
            return zip;
        }

        public void setZip(string zip)
        {
            this.zip = zip;
        }
        public string CntyCd
        {
            get { return cntyCd; }
            set { cntyCd = value; }
        }

        public string getCntyCd()
        {
            return cntyCd;
        }

        public void setCntyCd(string cntyCd)
        {
            this.cntyCd = cntyCd;
        }
        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        public string getCountry()
        {
            return country;
        }

        public void setCountry(string country)
        {
            this.country = country;
        }
        /// <summary>
        /// Travels as DateTime.ToString text. Fractional seconds and Kind are not carried, and
        /// parsing depends on the reading side using a compatible culture.
        /// </summary>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime lastUpdTs)
        {
            this.lastUpdTs = lastUpdTs;
        }
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string lastUpdUserId)
        {
            this.lastUpdUserId = lastUpdUserId;
        }
        public string Cnty
        {
            get { return cnty; }
            set { cnty = value; }
        }

        public string getCnty()
        {
            return cnty;
        }

        public void setCnty(string cnty)
        {
            this.cnty = cnty;
        }
        /// <summary>
        /// AppType has only the property form; there is no getAppType or setAppType method.
        /// </summary>
        public string AppType
        {
            get { return appType; }
            set { appType = value; }
        }

        /// <summary>
        /// Builds the transport string by encrypting each of the fifteen values separately and
        /// ending each piece with "##". Null strings are written as empty and other strings are
        /// trimmed, so a round trip returns "" for null and loses surrounding spaces.
        /// </summary>
        public string getString()
        {
            String tempString = "";
            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();

            try
            {
                // This first field assigns rather than appends. The result is the same because
                // tempString starts empty.
                tempString = enc.stringEncryption(getJur() == null ? "" : getJur().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(getAddrType() == null ? "" : getAddrType().Trim()) + "##";
                // MinValue stands for "unset" and is written empty. Any other value becomes the
                // decimal text of its 64-bit ToBinary form. For example, 1 Jan 2000 with Kind
                // Unspecified gives its Ticks, 630822816000000000.
                tempString = tempString + enc.stringEncryption(getAddrSrvcTs() == DateTime.MinValue ? "" : getAddrSrvcTs().ToBinary().ToString()) + "##";
                tempString = tempString + enc.stringEncryption(getAddrLine1() == null ? "" : getAddrLine1().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(getAddrLine2() == null ? "" : getAddrLine2().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(getCityCd() == null ? "" : getCityCd().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(getCity() == null ? "" : getCity().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(getAddrJur() == null ? "" : getAddrJur().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(getZip() == null ? "" : getZip().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(getCntyCd() == null ? "" : getCntyCd().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(getCountry() == null ? "" : getCountry().Trim()) + "##";
                // Unlike AddrSrvcTs, this date is sent as culture-formatted text and read back in
                // setObject with Convert.ToDateTime.
                tempString = tempString + enc.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                tempString = tempString + enc.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(getCnty() == null ? "" : getCnty().Trim()) + "##";
                // AppType is written last, at index 14, and also gets a trailing "##", so the
                // string always ends with the separator.
                tempString = tempString + enc.stringEncryption(AppType == null ? "" : AppType.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Restores all fifteen fields from a string produced by getString. The fleetVehicleString
        /// argument is decrypted into values that are assigned purely by position.
        /// </summary>
        public void setObject(String fleetVehicleString)
        {
            // Must match the fifteen pieces getString writes, because the decryption call is told
            // to return this many values.
            int numberOfFields = 15;
            String[] st = new String[numberOfFields];
            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();

            try
            {
                st = enc.stringDecryption(fleetVehicleString, numberOfFields);
                setJur(st[0]);
                setAddrType(st[1]);
                // Empty text maps back to MinValue, mirroring getString. Any other text must be a
                // valid long, or Convert.ToInt64 throws FormatException. For example,
                // "630822816000000000" restores 1 Jan 2000 with Kind Unspecified.
                setAddrSrvcTs(st[2] == "" ? DateTime.MinValue : DateTime.FromBinary(Convert.ToInt64(st[2])));
                setAddrLine1(st[3]);
                setAddrLine2(st[4]);
                setCityCd(st[5]);
                setCity(st[6]);
                setAddrJur(st[7]);
                setZip(st[8]);
                setCntyCd(st[9]);
                setCountry(st[10]);
                // Convert.ToDateTime parses with the current culture, so a string formatted under
                // a different culture can fail here with FormatException. Properties assigned
                // before a failure keep their new values.
                setLastUpdTs(st[11] == "" ? DateTime.MinValue : Convert.ToDateTime(st[11]));
                setLastUpdUserId(st[12]);
                setCnty(st[13]);
                // Index 14 is the last slot and matches the last value getString writes.
                AppType = st[14];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
