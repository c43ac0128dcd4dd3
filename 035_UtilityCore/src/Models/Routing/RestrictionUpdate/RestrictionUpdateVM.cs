/*
 * Carries the inputs of a restriction search and import screen: an FTP path for import; date,
 * highway, category, reason and name search filters; the drop-down lists that feed them; and a
 * navigation bar model. Filter values are plain strings, and their validation and formatting are
 * declared through attributes rather than in code.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using System.Web;

namespace Utility.Core.Models.Routing.RestrictionUpdate
{
    public class RestrictionUpdateVM : RoutingBaseViewModel
    {
        public bool isDisplayGrid { get; set; }
        public bool OtherOption { get; set; }
        #region Restriction Import Properties

        [Display(Name = "lblFTPPath", ResourceType = typeof(Standard.Resources.AppResources))]
        public string FTPPath { get; set; }

        #endregion

        #region Search Restriction Properties
        /// <summary>
        /// Both search dates are strings that are masked and shown in a 24-hour date-time pattern.
        /// This model does not parse them into dates.
        /// </summary>
        [Display(Name = "BusinessDayStartTs", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime24Hrs)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat24Hrs)]
        public string SearchEffectiveDate { get; set; }

        [Display(Name = "BusinessDayEndTs", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime24Hrs)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat24Hrs)]        
        public string SearchExpiryDate { get; set; }

        [Display(Name = "lblHighwayName", ResourceType = typeof(Standard.Resources.AppResources))]
        public string SearchHighwayName { get; set; }

        [Display(Name = "lblRestrictionCategory", ResourceType = typeof(Standard.Resources.AppResources))]
        public string SearchRestrictionCategory { get; set; }
        /// <summary>
        /// Each drop-down value has its own SelectListItem list, and no constructor fills these
        /// lists, so they stay null until assigned.
        /// </summary>
        public List<SelectListItem> SearchRestrictionCategoryList { get; set; }

        [Display(Name = "lblReason", ResourceType = typeof(Standard.Resources.AppResources))]
        public string SearchRestrictionReason { get; set; }
        public List<SelectListItem> RestrictionReasonList { get; set; }

        [cTextBoxMaxlength(100)]
        [Display(Name = "lblRestrictionName", ResourceType = typeof(Standard.Resources.AppResources))]
        public string SearchRestrictionName { get; set; }

        /// <summary>
        /// RestrictionCategory shares the lblRestrictionCategory label with
        /// SearchRestrictionCategory but has its own list, so the search filter and this value can
        /// hold different selections.
        /// </summary>
        [Display(Name = "lblRestrictionCategory", ResourceType = typeof(Standard.Resources.AppResources))]
        public string RestrictionCategory { get; set; }
        public List<SelectListItem> RestrictionCategoryList { get; set; }

        #endregion

        public NavigationBarVM NavigationBar { get; set; }
    }
}
