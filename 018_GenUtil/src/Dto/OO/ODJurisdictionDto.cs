/*
 * Describes one jurisdiction: its name and code, base and clearing-house flags, a maximum gross
 * weight held as text, country, mailing address, contact details and a service timestamp. Each
 * value has a property and a method pair, and most of the method pairs are spelled with a
 * lower-case field name, such as getjurCity. The DateTime overload of setjurZip writes
 * jurSrvcTimeStamp rather than jurZip, and C# picks between the two setjurZip overloads by the
 * type of the argument.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO
{
    public class ODJurisdictionDto
    {
        private AppLogger logger = new AppLogger(typeof(ODAccountDto));
        private string jurisdiction;
        private string juriCode;
        /// <summary>
        /// baseJuriFlag and clearingHouseFlag are strings, not bools, so any text is stored as
        /// given and callers decide which values count as set.
        /// </summary>
        private string baseJuriFlag;
        /// <summary>
        /// jurisMaxGrossWeight is kept as a string, so no numeric check or conversion happens here.
        /// </summary>
        private string jurisMaxGrossWeight;
        private string countryCode;
        private string addressLine1;
        private string addressLine2;
        private string jurCity;
        private string jurZip;
        /// <summary>
        /// jurSrvcTimeStamp is the only field that is not a string, and it defaults to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime jurSrvcTimeStamp;
        private string jurContactName;
        private string jurFax;
        private string jurPhone;
        private string clearingHouseFlag;

        public string Jurisdiction
        {
            get { return this.jurisdiction; }
            set { this.jurisdiction = value; }
        }
        public string getJurisdiction()
        {
            return this.jurisdiction;
        }
        public void setJurisdiction(string value)
        {
            this.jurisdiction = value;
        }
        public string JuriCode
        {
            get { return this.juriCode; }
            set { this.juriCode = value; }
        }
        public string getJuriCode()
        {
            return this.juriCode;
        }
        public void setJuriCode(string value)
        {
            this.juriCode = value;
        }
        public string BaseJuriFlag
        {
            get { return this.baseJuriFlag; }
            set { this.baseJuriFlag = value; }
        }
        public string getBaseJuriFlag()
        {
            return this.baseJuriFlag;
        }
        public void setBaseJuriFlag(string value)
        {
            this.baseJuriFlag = value;
        }
        public string JurisMaxGrossWeight
        {
            get { return this.jurisMaxGrossWeight; }
            set { this.jurisMaxGrossWeight = value; }
        }
        public string getJurisMaxGrossWeight()
        {
            return this.jurisMaxGrossWeight;
        }
        public void setJurisMaxGrossWeight(string value)
        {
            this.jurisMaxGrossWeight = value;
        }
        public string CountryCode
        {
            get { return this.countryCode; }
            set { this.countryCode = value; }
        }
        public string getCountryCode()
        {
            return this.countryCode;
        }
        public void setCountryCode(string countryCode)
        {
            this.countryCode = countryCode;
        }
        public string AddressLine1
        {
            get { return this.addressLine1; }
            set { this.addressLine1 = value; }
        }
        /// <summary>
        /// The address, city, zip, contact, fax, phone and clearing-house methods use a lower-case
        /// word after get or set (getaddressLine1, setjurCity), while the properties use Pascal
        /// case; both forms reach the same fields.
        /// </summary>
        public string getaddressLine1()
        {
            return this.addressLine1;
        }
        public void setaddressLine1(string addLine1)
        {
            this.addressLine1 = addLine1;
        }
        public string AddressLine2
        {
            get { return this.addressLine2; }
            set { this.addressLine2 = value; }
        }
        public string getaddressLine2()
        {
            return this.addressLine2;
        }
        public void setaddressLine2(string addLine2)
        {
            this.addressLine2 = addLine2;
        }
        public string JurCity
        {
            get { return this.jurCity; }
            set { this.jurCity = value; }
        }
        public string getjurCity()
        {
            return this.jurCity;
        }
        public void setjurCity(string jurCity)
        {
            this.jurCity = jurCity;
        }
        public string JurZip
        {
            get { return this.jurZip; }
            set { this.jurZip = value; }
        }
        public string getjurZip()
        {
            return this.jurZip;
        }
        public void setjurZip(string jurZip)
        {
            this.jurZip = jurZip;
        }
        public DateTime JurSrvcTimeStamp
        {
            get { return this.jurSrvcTimeStamp; }
            set { this.jurSrvcTimeStamp = value; }
        }
        public DateTime getjurSrvcTimeStamp()
        {
            return this.jurSrvcTimeStamp;
        }
        /// <summary>
        /// This overload takes a DateTime and stores it in jurSrvcTimeStamp. A call with a string
        /// argument goes to the other setjurZip and changes jurZip instead.
        /// </summary>
        public void setjurZip(DateTime jurSrvcTimeStamp)
        {
            this.jurSrvcTimeStamp = jurSrvcTimeStamp;
        }
        public string JurContactName
        {
            get { return this.jurContactName; }
            set { this.jurContactName = value; }
        }
        public string getjurContactName()
        {
            return this.jurContactName;
        }
        public void setjurContactName(string jurContactName)
        {
            this.jurContactName = jurContactName;
        }
        public string JurFax
        {
            get { return this.jurFax; }
            set { this.jurFax = value; }
        }
        public string getjurFax()
        {
            return this.jurFax;
        }
        public void setjurFax(string jurFax)
        {
            this.jurFax = jurFax;
        }
        public string JurPhone
        {
            get { return this.jurPhone; }
            set { this.jurPhone = value; }
        }
        public string getjurPhone()
        {
            return this.jurPhone;
        }
        public void setjurPhone(string jurPhone)
        {
            this.jurPhone = jurPhone;
        }
        public string ClearingHouseFlag
        {
            get { return this.clearingHouseFlag; }
            set { this.clearingHouseFlag = value; }
        }
        public string getclearingHouseFlag()
        {
            return this.clearingHouseFlag;
        }
        /// <summary>
        /// setclearingHouseFlag stores the value unchanged, with no check that it is one of the
        /// expected flag values.
        /// </summary>
        public void setclearingHouseFlag(string clearingHouseFlag)
        {
            this.clearingHouseFlag = clearingHouseFlag;
        }
    }
}
