/*
 * Customer lookup shapes: a request pairs a search type with a search value, and the response
 * holds an Error and a Customer record, either of which may be null. A Customer carries
 * identifiers, names, a list of Address entries, a list of Contact entries and a list of user ids.
 * The Error class declared here is also used by the credit and insurance response shapes in the
 * same namespace.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.MCE
{
    public class CustomerInfoRequestVo
    {
        /// <summary>
        /// SearchType is an enum, so an unset request holds the enum's zero value rather than null.
        /// </summary>
        public MCECustomerInquirySearchTypes SearchType { get; set; }
        public string SearchValue { get; set; }
    }

    public class CustomerInfoResponseVo
    {
        public Error error { get; set; }
        public Customer customer { get; set; }
    }

    public class Customer
    {
        public string CustomerID { get; set; }
        public string USDOT { get; set; }
        public string LegalName { get; set; }
        public string DBAName { get; set; }
        public string FEIN { get; set; }
        /// <summary>
        /// Address is a list despite its singular name; each entry records its own AddressType.
        /// </summary>
        public List<Address> Address { get; set; }
        public List<Contact> Contacts { get; set; }
        public List<string> UserIds { get; set; }
    }

    public class Address
    {
        public string AddressType { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string Jurisdiction { get; set; }
        public string ZipCode { get; set; }
        public string CountyCode { get; set; }
        public string Country { get; set; }
    }

    public class Contact
    {
        public string ContactType { get; set; }
        public string ContactName { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        public string OtherPhoneNumber { get; set; }
        public string Email { get; set; }
    }

    public class Error
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}
