/*
 * Defines a response whose outer type repeats the four properties of CollectIRPRequest with the
 * same names and types, adds an Items count and holds result rows as a list of per-vehicle
 * records. Each record groups vehicle, title, registration, registrant and mailing-address values
 * in one flat object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Utility.Standard.Interface;


namespace Utility.Standard.Dto.UIC
{
    public class CollectIRPResponse : ResponseDto
    {
        /// <summary>
        /// As the only declared constructor, it removes the implicit parameterless one, so any code
        /// that creates this type has to pass an IAppUtil argument.
        /// </summary>
        public CollectIRPResponse(IAppUtil appUtil) { }

        [DataMember]
        public DateTime RequestDateTime { get; set; }

        [DataMember]
        public string OrganizationORIID { get; set; }

        [DataMember]
        public string RequestKey { get; set; }

        [DataMember]
        public string RequestValue { get; set; }

        /// <summary>
        /// Items is a separate property; nothing in this type ties it to the number of entries in
        /// responseData.
        /// </summary>
        [DataMember]
        public int Items { get; set; }

        /// <summary>
        /// Stays null until assigned, so readers should check it before iterating.
        /// </summary>
        [DataMember]
        public List<CollectIRPResponseDTO> responseData { get; set; }
    }

    /// <summary>
    /// Value-typed fields fall back to defaults when unset: ModelYear, GrossCombinedWeight and
    /// UnladenWeight to 0, and the two registration dates to DateTime.MinValue.
    /// </summary>
    public class CollectIRPResponseDTO
    {
        [DataMember]
        public string VIN { get; set; }

        [DataMember]
        public int ModelYear { get; set; }

        [DataMember]
        public string VehicleMake { get; set; }

        [DataMember]
        public string Model { get; set; }

        [DataMember]
        public string OwnerName { get; set; }

        [DataMember]
        public string PlateNumber { get; set; }

        [DataMember]
        public string VehicleType { get; set; }

        [DataMember]
        public int GrossCombinedWeight { get; set; }

        [DataMember]
        public int UnladenWeight { get; set; }

        [DataMember]
        public string TitleNumber { get; set; }

        [DataMember]
        public string TitleState { get; set; }

        [DataMember]
        public DateTime RegistrationEffectiveDate { get; set; }

        [DataMember]
        public string RegistrationStatus { get; set; }

        [DataMember]
        public string RegistrationUsageType { get; set; }

        [DataMember]
        public DateTime RegistrationExpirationDate { get; set; }

        [DataMember]
        public string VehicleOwnerName { get; set; }

        [DataMember]
        public string Gender { get; set; }

        [DataMember]
        public string RegistrantAddress1 { get; set; }

        [DataMember]
        public string RegistrantCity { get; set; }


        [DataMember]
        public string RegistrantState { get; set; }

        [DataMember]
        public string RegistrantZip { get; set; }

        [DataMember]
        public string MailingAddressLine1 { get; set; }

        [DataMember]
        public string MailingCity { get; set; }

        [DataMember]
        public string MailingState { get; set; }

        [DataMember]
        public string MailingZipcode { get; set; }
    }
}
