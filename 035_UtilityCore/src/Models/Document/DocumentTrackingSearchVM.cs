/*
 * Holds the document tracking search page's values. The search inputs carry Display attributes
 * that name a property of AppResources, so label helpers show the resource text for the current
 * culture instead of the property name.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Document
{
    /// <summary>
    /// View model of the DocumentTrackingSearch page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class DocumentTrackingSearchVM : BaseViewModel
    {
        /// <summary>
        /// Because ResourceType is set, Name is the name of a static property on AppResources, not
        /// literal text. Renaming that resource without updating this string makes the label lookup
        /// fail at run time. AccountNo is nullable, so a blank posted field binds to null rather
        /// than 0.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        public int? AccountNo { get; set; }
        /// <summary>
        /// CurrentPage, DisplayGrid, OutstandingF and QueryString have no Display attribute, so any
        /// label shown for them falls back to the property name.
        /// </summary>
        public string CurrentPage { get; set; }
        public bool DisplayGrid { get; set; }
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNo { get; set; }
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public string FltExpMonth { get; set; }
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public string FltExpYear { get; set; }
        public bool OutstandingF { get; set; }
        [Display(Name = "lblPlateNo", ResourceType = typeof(AppResources))]
        public string PlateNbr { get; set; }
        public string QueryString { get; set; }
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        public string SupplementNo { get; set; }
        [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources))]
        public string UnitNbr { get; set; }
        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        public string Vin { get; set; }
    }
}
