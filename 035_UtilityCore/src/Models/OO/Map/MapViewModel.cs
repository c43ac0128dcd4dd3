/*
 * Defines three map view models. MapDetailsPageVM covers one map record with its status and type
 * dropdowns. MapSearchPageVM covers the search form and its grid flag. MapVM is a plain row with
 * name, description and position. The first two derive from RoutingBaseViewModel, while MapVM has
 * no base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Routing;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OO.Map
{
    public class MapDetailsPageVM : RoutingBaseViewModel
    {
        public int MapUid { get; set; }

        public int SeqNbr { get; set; }

        public string BaseJur { get; set; }

        [Display(Name = "lblStatus", ResourceType = typeof(AppResources))]
        public string Status { get; set; }

        public List<SelectListItem> StatusList { get; set; }

        /// <summary>
        /// Only this MapName carries the AlphaNumericUnderscoreDash filter. The search form's
        /// MapName has the same length type but no filter, so search text is not held to this
        /// character set here.
        /// </summary>
        [Display(Name = "lblMapName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.MapName)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumericUnderscoreDash)]
        public string MapName { get; set; }

        [Display(Name = "lblDescription", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.MapDescription)]
        public string Description { get; set; }

        /// <summary>
        /// Three file name fields exist, and MapFileNameTemp is the only one with a label.
        /// MapFileNameDB and MapFileName have none, and this class sets no link between the three.
        /// </summary>
        [Display(Name = "lblMapFileName", ResourceType = typeof(AppResources))]
        public string MapFileNameTemp { get; set; }

        public string MapFileNameDB { get; set; }

        [Display(Name = "lblType", ResourceType = typeof(AppResources))]
        public string MapType { get; set; }

        public List<SelectListItem> MapTypeList { get; set; }

        /// <summary>
        /// Nullable, so null stands for no segment id, as distinct from 0.
        /// </summary>
        public int? GisSegmentId { get; set; }

        public string MapFileName { get; set; }

        public bool isUpdateRecord { get; set; }

        public bool hasViewSelected { get; set; }

        public string functionData { get; set; }

        /// <summary>
        /// The last-update time is a string here but a DateTime (LastUpdTs) in the search model, so
        /// moving it between the two needs a conversion.
        /// </summary>
        public string LastUpdatedTimeStamp { get; set; }

        public String LastUpdatedUserID { get; set; }

        public String OfficeID { get; set; }
    }
    public class MapSearchPageVM : RoutingBaseViewModel
    {
        public int MapUid { get; set; }

        public int SeqNbr { get; set; }

        public bool IsDisplayGrid { get; set; }

        [Display(Name = "lblStatus", ResourceType = typeof(AppResources))]
        public string Status { get; set; }
        public List<SelectListItem> StatusList { get; set; }

        [Display(Name = "lblMapName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.MapName)]
        public string MapName { get; set; }

        [Display(Name = "lblDescription", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.MapDescription)]
        public string Description { get; set; }

        /// <summary>
        /// DateTime is a value type, so an unset LastUpdTs reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        [Display(Name = "lblLastUpdatedTS", ResourceType = typeof(AppResources))]
        public DateTime LastUpdTs { get; set; }

        [Display(Name = "lblType", ResourceType = typeof(AppResources))]
        public string MapType { get; set; }

        public List<SelectListItem> MapTypeList { get; set; }

    }
    public class MapVM
    {
        public int MapUid { get; set; }

        public int SeqNbr { get; set; }

        [Display(Name = "lblMapName", ResourceType = typeof(AppResources))]
        public string MapName { get; set; }

        public string MapDescription { get; set; }

        /// <summary>
        /// A plain int, 0 on a new row; no range is set here.
        /// </summary>
        public int MapPosition { get; set; }

    }
}
