/*
 * Carries one carrier account inquiry record as a data contract: each value sits in a private
 * field marked [DataMember], and a capitalized public property reads and writes that same field
 * with no checks. DataContractSerializer works from the marked fields, so the serialized member
 * names are the lowercase field names, not the property names.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Utility.Standard.Dto.CVIEW
{
    [Serializable]
    [DataContract]
    public class AccountInquiryDto
    {

        [DataMember]
        string motorcarrieraccountnumber;


        [DataMember]
        string irpstatustype;

        [DataMember]
        string registrantname;

        [DataMember]
        string registrantphysicaladdressline1;

        [DataMember]
        string registrantphysicaladdresscity;

        [DataMember]
        string registrantphysicaladdressstatecode;

        [DataMember]
        string registrantphysicaladdresszipcode;

        /// <summary>
        /// The blank line does not detach the attribute; usdotnumber is still a data member.
        /// </summary>
        [DataMember]

        Int32 usdotnumber;

        /// <summary>
        /// Numeric fields default to 0, so an unset value and a real 0 look the same after
        /// serialization.
        /// </summary>
        [DataMember]
        Int32 registrantfein;

        /// <summary>
        /// The properties carry no attribute, so renaming one leaves the wire format alone, while
        /// renaming a field changes it.
        /// </summary>
        public String Motorcarrieraccountnumber { get => motorcarrieraccountnumber; set => motorcarrieraccountnumber = value; }
        public String Irpstatustype { get => irpstatustype; set => irpstatustype = value; }
        public String Registrantname { get => registrantname; set => registrantname = value; }
        public String Registrantphysicaladdressline1 { get => registrantphysicaladdressline1; set => registrantphysicaladdressline1 = value; }
        public String Registrantphysicaladdresscity { get => registrantphysicaladdresscity; set => registrantphysicaladdresscity = value; }
        public String Registrantphysicaladdressstatecode { get => registrantphysicaladdressstatecode; set => registrantphysicaladdressstatecode = value; }
        public String Registrantphysicaladdresszipcode { get => registrantphysicaladdresszipcode; set => registrantphysicaladdresszipcode = value; }
        public int Usdotnumber { get => usdotnumber; set => usdotnumber = value; }
        public int Registrantfein { get => registrantfein; set => registrantfein = value; }


    }



}
