/*
 * Account summary sent to mobile clients, made of identifiers, status, carrier type and business
 * contact details, with slots for error and problem details. The class is a DataContract, so
 * DataContractSerializer writes only members marked DataMember, and every property here carries
 * that mark.
 */
using System;

namespace Utility.Standard.Dto.Mobile
{
     [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MAccountDto
    {
        /// <summary>
        /// AccountNo, TIN and USDOT are plain ints, so a value that is never filled in serializes
        /// as 0 rather than being left out.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int AccountNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int TIN { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int USDOT { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Status { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string CarrierType { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string BusinessName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ContactName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PrimaryPhoneNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Both detail objects stay null until a caller assigns them.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public MErrorDto ErrorDetails { get; set; }

        [System.Runtime.Serialization.DataMember]
        public MProblemDtos ProblemDto { get; set; }
    }
}
