/*
 * Holds the transaction inquiry page's search fields, its two option lists and the grid-visibility
 * flag as plain auto-properties with no logic.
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
    /// View model of the VehicleTransactionInquiry page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class VehicleTransactionInquiryVM : BaseViewModel
    {
        /// <summary>
        /// A nullable int here, unlike the string account numbers of the renewal and selection
        /// models, so no account reads as null and values moved between them need conversion.
        /// </summary>
        public int? AccountNo { get; set; }
        public string cmvFleetType { get; set; }
        public List<SelectListItem> cmvFleetTypeListItems { get; set; }
        public string FleetExpMonth { get; set; }
        public string FleetExpYear { get; set; }
        public string FleetNo { get; set; }
        public string IrpFunction { get; set; }
        /// <summary>
        /// The flag defaults to false, and the option lists beside it are null until assigned.
        /// </summary>
        public bool isDisplayVinTransInquiryGrid { get; set; }
        public string PlateNo { get; set; }
        public string SupplementNo { get; set; }
        public string SupplementType { get; set; }
        public List<SelectListItem> SupplementTypeList { get; set; }
        public string SystemVIN { get; set; }
        public string TitleNo { get; set; }
        public string UnitNo { get; set; }
        public string VIN { get; set; }
        public string WgtGroupNo { get; set; }
    }
}
