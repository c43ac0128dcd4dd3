/*
 * Holds the carrier search page's values as plain get/set properties with no logic of its own, so
 * what the controller sets is exactly what the view reads. Dates, codes and numbers such as TIN
 * and ZIP are all strings, so parsing and formatting are left to the code that fills or reads
 * them. isDisplayGrid is the only bool.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Census
{
    /// <summary>
    /// View model of the CarrierSearch page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class CarrierSearchVM : BaseViewModel
    {
        public string CreatedDate { get; set; }
        public string DBA { get; set; }
        public bool isDisplayGrid { get; set; }
        public string Legalname { get; set; }
        public string MCIMSLastUpdateUserId { get; set; }
        public string MCMISLastUpdateDate { get; set; }
        public string McsipDate { get; set; }
        public string McsipStep { get; set; }
        public string PhysicalCity { get; set; }
        public string PhysicalCountyCode { get; set; }
        public string PhysicalStateCode { get; set; }
        public string PhysicalStreet { get; set; }
        public string SafeStateDate { get; set; }
        public string SafeStateInd { get; set; }
        public string TargetHistDate { get; set; }
        public string TargetHistIndId { get; set; }
        /// <summary>
        /// This SelectListItem list is the only collection here. Nothing in this class fills it or
        /// checks TargetHistIndId against its items.
        /// </summary>
        public List<SelectListItem> TargetHistIndList { get; set; }
        public string TIN { get; set; }
        public string TinType { get; set; }
        public string USDOTNo { get; set; }
        public string ZIP { get; set; }
    }
}
