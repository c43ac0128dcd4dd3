/*
 * Holds the vehicle search page's inputs and its grid switch as settable properties with no logic
 * of their own. Every value except the list properties and the grid switch, the dates included, is
 * plain text, so parsing and format checks happen outside this class.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.OO.Vehicle
{
    /// <summary>
    /// View model of the VehicleSearch page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class VehicleSearchVM : BaseViewModel
    {
        public string AccountNo { get; set; }
        /// <summary>
        /// A non-nullable bool, so it reads false until something sets it, including when a posted
        /// form leaves it out.
        /// </summary>
        public bool isDisplayGrid { get; set; }
        public string Make { get; set; }
        public string Modelyear { get; set; }
        public string Plate { get; set; }
        public string PrismCarrierFileCreatedDate { get; set; }
        public string PrismVehicleFileCreateDate { get; set; }
        public string RegistrationEffDate { get; set; }
        public string RegistrationExpDate { get; set; }
        public string RegJur { get; set; }
        /// <summary>
        /// SelectListItem options for a drop-down. It starts null, and nothing in this class ties
        /// it to the RegJur string above it.
        /// </summary>
        public List<SelectListItem> RegJurList { get; set; }
        public string TargetHistDate { get; set; }
        public string TargetHistIndId { get; set; }
        public List<SelectListItem> TargetHistIndList { get; set; }
        public string USDOTNo { get; set; }
        public string VIN { get; set; }
    }
}
