/*
 * Holds a provider's contact and address details, account number, power of attorney, address type,
 * validation, county and office values and a delete flag, all as plain get/set properties over
 * their own fields. There is no validation or formatting; every string is null until set and
 * isDelete starts false.
 */
namespace GenUtil.Dto.OO.Vo
{
    public class ReportingServiceVo
    {
        private string provider;
        private string email;
        /// <summary>
        /// Phone, extension and fax are strings, so leading zeros and separators are kept as given.
        /// </summary>
        private string phoneNo;
        private string ext;
        private string faxNo;
        /// <summary>
        /// AddLine1, AddLine2 and Address are three separate fields; setting the lines never
        /// updates Address, nor the reverse.
        /// </summary>
        private string addline1;
        private string addline2;
        private string city;
        /// <summary>
        /// Jur, PostZip and Country are not checked against each other.
        /// </summary>
        private string jur;
        private string address;
        private string postZip;
        private string country;
        private string accountNo;
        private string powerofAttorney;
        /// <summary>
        /// AddressType and AddressTypeCode are stored independently, so keeping them consistent is
        /// up to the caller.
        /// </summary>
        private string addressType;
        private string addressTypeCode;
        /// <summary>
        /// Validate is a string, not a bool, and nothing in this class reads or sets it on its own.
        /// </summary>
        private string validate;
        private string countyCode;
        private string officeId;
        /// <summary>
        /// isDelete is the only non-string field and the only one given an explicit default.
        /// </summary>
        private bool isDelete = false;

        public string Provider
        {
            get { return provider; }
            set { provider = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        public string PhoneNo
        {
            get { return phoneNo; }
            set { phoneNo = value; }
        }
        public string Ext
        {
            get { return ext; }
            set { ext = value; }
        }
        public string FaxNo
        {
            get { return faxNo; }
            set { faxNo = value; }
        }
        public string AddLine1
        {
            get { return addline1; }
            set { addline1 = value; }
        }
        public string AddLine2
        {
            get { return addline2; }
            set { addline2 = value; }
        }
        public string City
        {
            get { return city; }
            set { city = value; }
        }
        public string Jur
        {
            get { return jur; }
            set { jur = value; }
        }
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        public string PostZip
        {
            get { return postZip; }
            set { postZip = value; }
        }
        public string Country
        {
            get { return country; }
            set { country = value; }
        }
        public string AccountNo
        {
            get { return accountNo; }
            set { accountNo = value; }
        }
        public string PowerofAttorney
        {
            get { return powerofAttorney; }
            set { powerofAttorney = value; }
        }
        public string AddressType
        {
            get { return addressType; }
            set { addressType = value; }
        }
        public string AddressTypeCode
        {
            get { return addressTypeCode; }
            set { addressTypeCode = value; }
        }
        public string Validate
        {
            get { return validate; }
            set { validate = value; }
        }
        public string CountyCode
        {
            get { return countyCode; }
            set { countyCode = value; }
        }
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        public bool IsDelete
        {
            get { return isDelete; }
            set { isDelete = value; }
        }
    }
}
