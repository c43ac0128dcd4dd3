/*
 * Holds twenty-one values and converts them to and from one encrypted string. These are mostly
 * trimmed strings, plus two timestamps and one integer id. getString encrypts the values in a
 * fixed order and puts "##" after each one. setObject requests twenty-one values from
 * DtoEncryptDecrypt.stringDecryption and assigns them back in that same order. The copy
 * constructor duplicates every value of another instance, including the auto-property
 * SupportUserId.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.License
{
    /// <summary>
    /// CdLicInsuranceCompanyDto
    /// </summary>
    public class CdLicInsuranceCompanyDto
    {
        private string addressLine1;
        private string addressLine2;
        private string city;
        private string companyDba;
        private string companyName;
        private string companyRegNo;
        private System.DateTime createTs;
        private string createUserid;
        private string email;
        private string fax;
        /// <summary>
        /// The only integer value. It is written with Convert.ToString and read back with
        /// Convert.ToInt32, so an unset id travels as "0" and comes back as 0.
        /// </summary>
        private int insuranceCompanyId;
        private string naicCode;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string phone;
        private string state;
       
        private string website;
        private string workstationId;
        private string zip;

        public CdLicInsuranceCompanyDto()
        {
        }

        /// <summary>
        /// Copies every value from the source. DateTime and int are value types and strings are
        /// immutable, so the copy does not change when the source is edited later. A null argument
        /// throws NullReferenceException on the first read.
        /// </summary>
        public CdLicInsuranceCompanyDto(CdLicInsuranceCompanyDto cdLicInsuranceCompany)
        {
            addressLine1 = cdLicInsuranceCompany.AddressLine1;
            addressLine2 = cdLicInsuranceCompany.AddressLine2;
            city = cdLicInsuranceCompany.City;
            companyDba = cdLicInsuranceCompany.CompanyDba;
            companyName = cdLicInsuranceCompany.CompanyName;
            companyRegNo = cdLicInsuranceCompany.CompanyRegNo;
            createTs = cdLicInsuranceCompany.CreateTs;
            createUserid = cdLicInsuranceCompany.CreateUserid;
            email = cdLicInsuranceCompany.Email;
            fax = cdLicInsuranceCompany.Fax;
            insuranceCompanyId = cdLicInsuranceCompany.InsuranceCompanyId;
            lastUpdTs = cdLicInsuranceCompany.LastUpdTs;
            lastUpdUserid = cdLicInsuranceCompany.LastUpdUserid;
            naicCode = cdLicInsuranceCompany.NaicCode;
            officeId = cdLicInsuranceCompany.OfficeId;
            phone = cdLicInsuranceCompany.Phone;
            state = cdLicInsuranceCompany.State;
            website = cdLicInsuranceCompany.Website;
            workstationId = cdLicInsuranceCompany.WorkstationId;
            zip = cdLicInsuranceCompany.Zip;
            // SupportUserId has no backing field, so it is copied through the property, unlike the
            // other twenty values.
            SupportUserId = cdLicInsuranceCompany.SupportUserId;
        }

        public string AddressLine1
        {
            get { return addressLine1; }
            set { addressLine1 = value; }
        }

        public string AddressLine2
        {
            get { return addressLine2; }
            set { addressLine2 = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public string CompanyDba
        {
            get { return companyDba; }
            set { companyDba = value; }
        }

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        public string CompanyRegNo
        {
            get { return companyRegNo; }
            set { companyRegNo = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        public int InsuranceCompanyId
        {
            get { return insuranceCompanyId; }
            set { insuranceCompanyId = value; }
        }

        public string NaicCode
        {
            get { return naicCode; }
            set { naicCode = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        public string State
        {
            get { return state; }
            set { state = value; }
        }

       

        public string Website
        {
            get { return website; }
            set { website = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string Zip
        {
            get { return zip; }
            set { zip = value; }
        }

        /// <summary>
        /// Declared as an auto-property. It is still the twenty-first and last value in the encoded
        /// string, so it must stay last in both getString and setObject.
        /// </summary>
        public string SupportUserId { get; set; }

        /// <summary>
        /// this method is to convert this object into one single string with field seperator.
        /// </summary>
        /// <returns></returns>
        public string getString()
        {
            // Built by appending one encrypted value plus "##" at a time. The order of the appends
            // below is the format that setObject relies on.
            string retVal = string.Empty;
            DtoEncryptDecrypt Encryptor = new DtoEncryptDecrypt();
            try
            {
                // Null strings become empty and the rest are trimmed before encryption. For
                // example, " Main St " is stored as "Main St", and a null address comes back from
                // setObject as "".
                retVal += Encryptor.stringEncryption(this.AddressLine1 == null ? string.Empty : this.AddressLine1.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.AddressLine2 == null ? string.Empty : this.AddressLine2.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.City == null ? string.Empty : this.City.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.CompanyDba == null ? string.Empty : this.CompanyDba.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.CompanyName == null ? string.Empty : this.CompanyName.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.CompanyRegNo == null ? string.Empty : this.CompanyRegNo.Trim()) + "##";
                // An unset CreateTs, equal to DateTime.MinValue, is encoded as an empty string.
                // Any other value goes through the DateTimeToString extension from
                // Utility.Standard.Util.
                retVal += Encryptor.stringEncryption(this.CreateTs == DateTime.MinValue ? string.Empty : this.CreateTs.DateTimeToString()) + "##";
                retVal += Encryptor.stringEncryption(this.CreateUserid == null ? string.Empty : this.CreateUserid.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.Email == null ? string.Empty : this.Email.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.Fax == null ? string.Empty : this.Fax.Trim()) + "##";
                // Convert.ToString of an int cannot return null, so this value is encoded even
                // when it is 0.
                retVal += Encryptor.stringEncryption(Convert.ToString(this.InsuranceCompanyId)) + "##";
                retVal += Encryptor.stringEncryption(this.LastUpdTs == DateTime.MinValue ? string.Empty : this.LastUpdTs.DateTimeToString()) + "##";
                retVal += Encryptor.stringEncryption(this.LastUpdUserid == null ? string.Empty : this.LastUpdUserid.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.NaicCode == null ? string.Empty : this.NaicCode.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.OfficeId == null ? string.Empty : this.OfficeId.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.Phone == null ? string.Empty : this.Phone.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.State == null ? string.Empty : this.State.Trim()) + "##";               
                retVal += Encryptor.stringEncryption(this.Website == null ? string.Empty : this.Website.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.WorkstationId == null ? string.Empty : this.WorkstationId.Trim()) + "##";
                retVal += Encryptor.stringEncryption(this.Zip == null ? string.Empty : this.Zip.Trim()) + "##";
                // The last value also gets a trailing "##", so the string ends with a separator.
                retVal += Encryptor.stringEncryption(this.SupportUserId == null ? string.Empty : this.SupportUserId.Trim()) + "##";
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return retVal;
        }

        /// <summary>
        /// This method is to repopulate the object from the single string which is created
        /// from the getString() method.
        /// </summary>
        /// <param name="tempString">string type</param>
        public void setObject(string tempString)
        {
            // Twenty-one matches what getString writes: twenty backing fields plus SupportUserId.
            int noOfFields = 21;
            string[] tempArray = new string[noOfFields];
            DtoEncryptDecrypt Encryptor = new DtoEncryptDecrypt();

            try
            {
                int index = 0;
                // Values are consumed by position through index, so position 10 is
                // InsuranceCompanyId and position 20 is SupportUserId, exactly as getString wrote
                // them.
                tempArray = Encryptor.stringDecryption(tempString, noOfFields);

                AddressLine1 = tempArray[index++];
                AddressLine2 = tempArray[index++];
                City = tempArray[index++];
                CompanyDba = tempArray[index++];
                CompanyName = tempArray[index++];
                CompanyRegNo = tempArray[index++];
                // Dates are parsed with the ConvertToDateTime extension, which pairs with the
                // DateTimeToString formatting used when writing.
                CreateTs = tempArray[index++].ConvertToDateTime();
                CreateUserid = tempArray[index++];
                Email = tempArray[index++];
                Fax = tempArray[index++];
                // Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException for values outside the int range. The catch passes either one
                // on to the caller, leaving the values assigned before it already changed.
                InsuranceCompanyId = Convert.ToInt32(tempArray[index++]);
                LastUpdTs = tempArray[index++].ConvertToDateTime();
                LastUpdUserid = tempArray[index++];
                NaicCode = tempArray[index++];
                OfficeId = tempArray[index++];
                Phone = tempArray[index++];
                State = tempArray[index++];
                Website = tempArray[index++];
                WorkstationId = tempArray[index++];
                Zip = tempArray[index++];
                SupportUserId = tempArray[index++];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

    }
}
