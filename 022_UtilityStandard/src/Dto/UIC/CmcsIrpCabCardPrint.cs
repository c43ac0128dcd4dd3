/*
 * Describes one cab card to print: vehicle, plate, carrier and mailing details plus a list of
 * per-state registered weights. It is the element type of
 * ZENNEVANPayConfirmResponseDto.ZENNEVANCabCardPrint.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC
{
    public class CmcsIrpCabCardPrint
    {
        public int IRPVehicleID { get; set; }
        /// <summary>
        /// DateTime is a value type, so an issue or expiration date that is never set reads as
        /// DateTime.MinValue, not null.
        /// </summary>
        public DateTime CabcardIssueDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string CarrierNumber { get; set; }
        public string VIN { get; set; }
        public string VehicleYear { get; set; }
        public string VehicleMake { get; set; }
        public int Seats { get; set; }
        public string VehicleType { get; set; }
        public string PlateNumber { get; set; }
        public string UnitNumber { get; set; }
        /// <summary>
        /// DecalYear is an int while VehicleYear is a string, so the two need a conversion before
        /// they can be compared.
        /// </summary>
        public int DecalYear { get; set; }
        public string DecalIndicator { get; set; }
        public string Axles { get; set; }
        public string UnladenWeight { get; set; }
        public string CombinedGVW { get; set; }
        public string Fuel { get; set; }
        public string SafetyCarrier { get; set; }
        public string SafetyCarrierAddress { get; set; }
        public string SafetyCarrierCity { get; set; }
        public string SafetyCarrierState { get; set; }
        public string SafetyCarrierPostalCode { get; set; }
        public string MailingAddress1 { get; set; }
        public string MailingCity { get; set; }
        public string MailingState { get; set; }
        public string MailingPostalCode { get; set; }
        public string USDOTNumber { get; set; }
        public string Registrant { get; set; }
        public string RestrictedType { get; set; }
        /// <summary>
        /// Null until set; each entry pairs a state with a weight.
        /// </summary>
        public List<CmcsIrpRegisteredWeight> ZENNEVANRegisteredWeight { get; set; }
    }
}
