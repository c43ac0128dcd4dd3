/*
 * Carries the fields sent to create a customer record: an application type, numeric identifiers,
 * legal and DBA names, customer and registrant types, a contact with email and two phones, and a
 * physical and a mailing address. The two addresses are parallel PHY_ and MAIL_ groups of street,
 * city, county, zip, jurisdiction and country, held as plain settable properties with no
 * validation.
 */
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
    /// <summary>
    /// The class has no DataContract attribute, so DataContractSerializer and Json.NET treat it as
    /// a plain type and pick up its public read/write properties whether or not they carry
    /// DataMember.
    /// </summary>
    public class CRSCreateCustomerRequestDto
    {
        [DataMember]
        public string APP_TYPE { get; set; }
        /// <summary>
        /// CUSTOMER_ID, USDOT and TIN are ints that read 0 when never set, so an explicit 0 cannot
        /// be told apart from an omitted value.
        /// </summary>
        [DataMember]
        public int CUSTOMER_ID { get; set; }
        [DataMember]
        public int USDOT { get; set; }
        [DataMember]
        public int TIN { get; set; }
        [DataMember]
        public string LEGAL_NAME { get; set; }
        [DataMember]
        public string DBA_NAME { get; set; }
        [DataMember]
        public string CUSTOMER_TYPE { get; set; }
        [DataMember]
        public string REGISTRANT_TYPE { get; set; }
        [DataMember]
        public string PRIMARY_CONTACT_NAME { get; set; }
        [DataMember]
        public string EMAIL { get; set; }
        [DataMember]
        public string PRIMARY_PHONE { get; set; }
        [DataMember]
        public string PRIMARY_PHONE_EXT { get; set; }
        [DataMember]
        public string ALTERNATE_PHONE { get; set; }
        [DataMember]
        public string ALTERNATE_PHONE_EXT { get; set; }
        [DataMember]
        public string PHY_STREET_1 { get; set; }
        [DataMember]
        public string PHY_STREET_2 { get; set; }
        [DataMember]
        public string PHY_CITY { get; set; }
        [DataMember]
        public string PHY_COUNTY { get; set; }
        [DataMember]
        public string PHY_ZIP { get; set; }
        [DataMember]
        public string PHY_JUR { get; set; }
        [DataMember]
        public string PHY_COUNTRY { get; set; }
        [DataMember]
        public string MAIL_STREET_1 { get; set; }
        [DataMember]
        public string MAIL_STREET_2 { get; set; }
        [DataMember]
        public string MAIL_CITY { get; set; }
        [DataMember]
        public string MAIL_COUNTY { get; set; }
        [DataMember]
        public string MAIL_ZIP { get; set; }
        [DataMember]
        public string MAIL_JUR { get; set; }
        [DataMember]
        public string MAIL_COUNTRY { get; set; }
    }
}
