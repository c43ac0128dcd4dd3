/*
 * Describes the reply to a customer inquiry, plus a small request shape.
 * CRSCustomerInquiryResponseDto extends ResponseDto with identity, status, contact, physical and
 * mailing addresses, IRP and IFTA jurisdictions and payment-risk fields, including a list of NSF
 * check entries held as NsfCheckDto items. getCRSCustomerRequest wraps a single customer id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
    /// <summary>
    /// With DataContract on the class, DataContractSerializer writes only the members marked
    /// DataMember, in alphabetical order unless an Order is given.
    /// </summary>
    [DataContract]
    public class CRSCustomerInquiryResponseDto : ResponseDto
    {
        [DataMember]
        public int Customer_Id { get; set; }
        [DataMember]
        public int USDOT { get; set; }
        [DataMember]
        public int TIN { get; set; }
        [DataMember]
        public string Legal_Name { get; set; }
        [DataMember]
        public string DBA_Name { get; set; }
        [DataMember]
        public string Customer_Status { get; set; }

        [DataMember]
        public string Contact_Name { get; set; }
        [DataMember]
        public string EmailId { get; set; }
        [DataMember]
        public string Primary_Phone { get; set; }
        [DataMember]
        public string Primary_Phone_Ext { get; set; }
        [DataMember]
        public string Alternate_Phone { get; set; }
        [DataMember]
        public string Alternate_Phone_Ext { get; set; }


        [DataMember]
        public string Street1 { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string County { get; set; }
        [DataMember]
        public string Zip { get; set; }
        [DataMember]
        public string Jur { get; set; }
        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string Mailing_Street1 { get; set; }
        [DataMember]
        public string Mailing_City { get; set; }
        [DataMember]
        public string Mailing_County { get; set; }
        [DataMember]
        public string Mailing_Zip { get; set; }
        [DataMember]
        public string Mailing_Jur { get; set; }
        [DataMember]
        public string Mailing_Country { get; set; }

        [DataMember]
        public string IRP_Jur { get; set; }
        [DataMember]
        public string IFTA_Jur { get; set; }

        /// <summary>
        /// Stays null until assigned, since nothing here creates an empty list, so readers must
        /// allow for both null and empty.
        /// </summary>
        [DataMember]
        public List<NsfCheckDto> NSF_Checks
        {
            get;
            set;
        }

        /// <summary>
        /// Unset bool flags read false, and the two date fields are plain strings, so no date
        /// format is checked here.
        /// </summary>
        [DataMember]
        public bool Current_NSF { get; set; }
        [DataMember]
        public string Certified_Funds_Last_Date { get; set; }
        [DataMember]
        public bool Bankruptcy { get; set; }
        [DataMember]
        public string Bankruptcy_File_Date { get; set; }
        [DataMember]
        public bool Cash_Only { get; set; }

        /// <summary>
        /// This nested type has no DataContract, so its three public properties are serialized as a
        /// plain type; CheckDate is text, not a DateTime.
        /// </summary>
        public class NsfCheckDto
        {
            public decimal CheckAmt
            {
                get;
                set;
            }
            public string CheckNo
            {
                get;
                set;
            }
            public string CheckDate
            {
                get;
                set;
            }
        }
    }

    /// <summary>
    /// Holds only an int customer id behind a private field, which reads 0 until set.
    /// </summary>
    public class getCRSCustomerRequest
    {
        private int customerId;

        public int CustomerId
        {
            get { return customerId; }
            set { customerId = value; }
        }
    }
}
