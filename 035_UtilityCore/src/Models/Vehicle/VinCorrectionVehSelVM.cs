/*
 * Holds the VIN correction vehicle selection page's values as plain auto-properties with no logic.
 * It repeats the fleet expiry, USDOT and supplement description fields under several names, and
 * each name is stored separately.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Vehicle
{
    /// <summary>
    /// View model of the VinCorrectionVehSel page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class VinCorrectionVehSelVM : BaseViewModel
    {
        /// <summary>
        /// Not nullable: an unset account reads as 0, not null, unlike the nullable AccountNo of
        /// VinCorrectionSuppSearchVM.
        /// </summary>
        public int AccountNo { get; set; }
        public string CMVFleetType { get; set; }
        public string CmvFlType { get; set; }
        public string Cvor { get; set; }
        public string DBA { get; set; }
        public string DbaName { get; set; }
        public string ExpirationMonth { get; set; }
        public string ExpirationYear { get; set; }
        public string FleetExpirationMonth { get; set; }
        public string FleetExpirationYear { get; set; }
        /// <summary>
        /// Expiry month and year are shorts here, while FleetExpirationMonth/Year and
        /// FltExpMonth/Year are strings; an unset short reads 0.
        /// </summary>
        public short FleetExpiryMonth { get; set; }
        public short FleetExpiryYear { get; set; }
        public string FleetNo { get; set; }
        public string FleetToNo { get; set; }
        public string FleetType { get; set; }
        public string FltExpMonth { get; set; }
        public string FltExpYear { get; set; }
        public string FltType { get; set; }
        public bool isDisplayCancelVehicleGrid { get; set; }
        public bool isDisplayGrid { get; set; }
        public bool isDisplayVinCorrectionGrid { get; set; }
        public string LegalName { get; set; }
        /// <summary>
        /// An int count that reads 0 when unset, where the search model holds the same name as a
        /// string.
        /// </summary>
        public int NoOfVehicles { get; set; }
        public string RegistrantName { get; set; }
        public string SuppDesc { get; set; }
        public string SuppEffectiveDate { get; set; }
        public string SupplementDesc { get; set; }
        public string SupplementDescription { get; set; }
        /// <summary>
        /// Not nullable, so unset reads as DateTime.MinValue; SuppEffectiveDate is a separate
        /// string.
        /// </summary>
        public DateTime SupplementEffDate { get; set; }
        public string SupplementNo { get; set; }
        public SupplementVM supplementVM { get; set; }
        /// <summary>
        /// Nullable, so a missing TIN is null.
        /// </summary>
        public int? Tin { get; set; }
        public string USDOT { get; set; }
        public string UsdotNbr { get; set; }
        public string USDOTNo { get; set; }
        public string UsdotNo { get; set; }
    }
}
