/*
 * Holds one owner address of a registration, tied to an error correction by CorUid, as plain
 * auto-properties. Every one of its 21 properties is written to and read from the trans log text
 * by getString and setObject.
 */
using System;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// The owner address of a registration as kept with an error correction (CorUid).
    /// </summary>
    [Serializable]
    public partial class McsIrCorRegOwnerAddrDto
    {
        public string AddrLine1 { get; set; }

        public string AddrLine2 { get; set; }

        public string AddressType { get; set; }

        public string City { get; set; }

        public string CityCd { get; set; }

        public string Cnty { get; set; }

        public string CntyCd { get; set; }

        public int CorUid { get; set; }

        public string Country { get; set; }

        public string Jur { get; set; }

        public DateTime LastUpdTs { get; set; }

        public string LastUpdUserid { get; set; }

        public string OfficeId { get; set; }

        public int RegId { get; set; }

        public string Zip { get; set; }

        public short ZipDpbc { get; set; }

        public string CityLimitF { get; set; }

        public string WorkStationId { get; set; }

        public string TownShipId { get; set; }

        public string Township { get; set; }

        public string ValidAddressInd { get; set; }

        /// <summary>
        /// Assigns CorUid just as the property setter does; it is the only property with a method
        /// form.
        /// </summary>
        public void setCorUid(int value)
        {
            CorUid = value;
        }
    }
}
