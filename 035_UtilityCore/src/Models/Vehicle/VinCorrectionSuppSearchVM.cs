/*
 * Holds the VIN correction supplement search page's values and three grid-visibility flags as
 * plain auto-properties with no logic.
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
    /// View model of the VinCorrectionSuppSearch page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class VinCorrectionSuppSearchVM : BaseViewModel
    {
        /// <summary>
        /// Nullable int, while Tin, NoOfVehicles and SupplementEffDate are strings here, unlike the
        /// same names in VinCorrectionVehSelVM, so values copied between the two models need
        /// conversion.
        /// </summary>
        public int? AccountNo { get; set; }
        public List<SelectListItem> CdTblFuelType { get; set; }
        public List<SelectListItem> CdTblVehicleStatus { get; set; }
        public string CmvFlType { get; set; }
        public string DBA { get; set; }
        public string ExpirationYear { get; set; }
        public string FleetExpiryMonth { get; set; }
        public string FleetExpiryYear { get; set; }
        public string FleetNo { get; set; }
        /// <summary>
        /// The three display flags are independent of one another and all read false until set.
        /// </summary>
        public bool isDisplayCancelVehicleGrid { get; set; }
        public bool isDisplayGrid { get; set; }
        public bool isDisplayVinCorrectionGrid { get; set; }
        public string NoOfVehicles { get; set; }
        public string RegistrantName { get; set; }
        public string SupplementDesc { get; set; }
        public string SupplementEffDate { get; set; }
        public string SupplementNo { get; set; }
        public string Tin { get; set; }
        public string USDOTNo { get; set; }
    }
}
