/*
 * Single fleet record for mobile clients, holding identifiers, dates, type and status, registrant
 * and contact details, insurance data, vehicle and supplement counts, and a nested address.
 * MFleetListDto carries a list of these records. Every member is a DataMember, so
 * DataContractSerializer writes each one.
 */
using System;

namespace Utility.Standard.Dto.Mobile
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MFleetDto
    {
        /// <summary>
        /// AccountNo and FleetNo are ints, so an unset value reads as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int AccountNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int FleetNo { get; set; }

        /// <summary>
        /// The effective and expiry dates are strings; whoever fills them sets the format, and
        /// nothing here checks it.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string FlExpDate { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string FlEffDate { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string FleetType { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string FleetStatus { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string RegistrantName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ContactName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PrimaryPhoneNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Email { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PreferredOffice { get; set; }

        [System.Runtime.Serialization.DataMember]
        public MErrorDto ErrorDetails { get; set; }

        [System.Runtime.Serialization.DataMember]
        public MProblemDtos ProblemDto { get; set; }

        /// <summary>
        /// The insurance fields are strings, the expiry date included. InsCompnayName keeps its
        /// spelling, and that spelling is also its serialized member name.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string InsCompnayName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string InsPolicyNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string InsExpiryDate { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string FirstOperated { get; set; }

        /// <summary>
        /// The five counts are ints that default to 0 when not filled, so a 0 cannot tell an empty
        /// fleet from a missing count.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int SuspendedVehicles { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int AllVehicles { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int OutstandingSupps { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int OpenSupplements { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int AllSupplements { get; set; }

        /// <summary>
        /// AddressDto is null unless it is set.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public MAddressDto AddressDto { get; set; }
    }
}
