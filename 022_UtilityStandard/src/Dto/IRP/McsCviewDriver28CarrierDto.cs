/*
 * Holds one T0028 carrier row as plain properties with no logic of its own: account and fleet
 * identity, status text, and mailing and physical addresses as separate string blocks.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// One carrier record of the CVIEW T0028 file.
    /// </summary>
    [Serializable]
    public class McsCviewDriver28CarrierDto
    {
        public int Uid1 { get; set; }

        /// <summary>
        /// AccountStatus, ClientStatus and FleetStatus are free text; nothing here restricts their
        /// values.
        /// </summary>
        public string AccountStatus { get; set; }

        public string ClientStatus { get; set; }

        public DateTime CreateTs { get; set; }

        public string DbaName { get; set; }

        /// <summary>
        /// Only the full expiry date is kept; unlike McsCviewDriver28Dto, this class derives no
        /// year or month from it.
        /// </summary>
        public DateTime FleetExpireDate { get; set; }

        public short FleetNumber { get; set; }

        public string FleetStatus { get; set; }

        public int IrpAccountNumber { get; set; }

        public int IrpCarrierIdNumber { get; set; }

        public string LegalName { get; set; }

        public string MailCity { get; set; }

        public string MailCountry { get; set; }

        public string MailCounty { get; set; }

        public string MailState { get; set; }

        public string MailStreetLine1 { get; set; }

        public string MailStreetLine2 { get; set; }

        public string MailZipCode { get; set; }

        public string PhyCity { get; set; }

        public string PhyCountry { get; set; }

        public string PhyCounty { get; set; }

        public string PhyState { get; set; }

        public string PhyStreetLine1 { get; set; }

        public string PhyStreetLine2 { get; set; }

        public string PhyZipCode { get; set; }

        /// <summary>
        /// Tin is an int, so any leading zeros are lost and a value above 2147483647 cannot be
        /// held.
        /// </summary>
        public int Tin { get; set; }

        public DateTime XmlGenTs { get; set; }
    }
}
