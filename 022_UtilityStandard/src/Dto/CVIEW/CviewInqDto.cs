/*
 * Plain inquiry record with auto-properties only and no serialization attributes, so a name-based
 * serializer sees the property names exactly as cased here, including the lowercase ones such as
 * entityType.
 */
using System;

namespace Utility.Standard.Dto.CVIEW
{
    public class CviewInqDto
    {
        public int UID { get; set; }
        public int AccountNbr { get; set; }
        public short FlNbr { get; set; }
        /// <summary>
        /// The fleet expiry is split into a year short and a month short, so comparing two expiries
        /// needs both values.
        /// </summary>
        public short FlExpCCYY { get; set; }
        public short FlExpMM { get; set; }
        public string VIN { get; set; }
        public int USDOT { get; set; }
        public int TIN { get; set; }
        public DateTime EntryDate { get; set; }
        public string MCSPFlag { get; set; }
        public string MCSIPLevel { get; set; }
        public string VehSuspLevel { get; set; }
        /// <summary>
        /// DateTime properties are not nullable; an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime MCSIPLevelDate { get; set; }
        public string OperationType { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }
        public string OfficeId { get; set; }
        public string WorkStationId { get; set; }
        public DateTime ReinstatementDt { get; set; }
        public DateTime SuspensionDt { get; set; }
        public string entityType { get; set; }
        public string carrierInterstate { get; set; }
        public string mcmisStatus { get; set; }
        public string cviewCarrierStatus { get; set; }
        public string IRPCarrierStatus { get; set; }
    }
}
