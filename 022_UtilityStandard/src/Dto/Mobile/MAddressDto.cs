/*
 * Address record nested in other mobile DTOs, such as the AddressDto member of the fleet record.
 * Every field is a string and stays null until set, and Jurisdiction and AddressType are free text
 * with no checked set of values.
 */
using System;

namespace Utility.Standard.Dto.Mobile
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MAddressDto
    {
        [System.Runtime.Serialization.DataMember]
        public string Street1 { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Street2 { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string City { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ZipCode { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Country { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string County { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Jurisdiction { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string AddressType { get; set; }
    }
}
