/*
 * Describes the suspension-process screen: a return year and quarter picked from dropdown lists,
 * an optional run date, and a list of files the user can tick, each one a SuspensionProcessFile.
 * OperationType, SuspensionProcessId and PrevButton are unannotated strings that travel with the
 * criteria.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.SuspensionProcess
{
    public class SuspensionProcessVM : BaseViewModel
    {
        // Criteria  
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblReturnYear")]
        public int ReturnYear { get; set; }
        /// <summary>
        /// ReturnYear above is a non-nullable int, so a missing value binds as 0 and ASP.NET Core
        /// treats it as implicitly required. RunDate is nullable and can stay empty.
        /// </summary>
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> ReturnYearsList { get; set; }

        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string Qtr { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> QtrList { get; set; }

        public string OperationType { get; set; }

        public bool isDisplayFlGrid { get; set; }
        public string PrevButton { get; set; }

        public string SuspensionProcessId { get; set; }
        public List<SuspensionProcessFile> SuspensionProcessFileList { get; set; }
        
        /// <summary>
        /// RunDate adds the mask-length and date-format validators on top of the date mask and
        /// range; no other property in this file has them.
        /// </summary>
        [Display(ResourceType = typeof(AppResources), Name = "lblSelectRunDate")]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public DateTime? RunDate { get; set; }
    }

    /// <summary>
    /// One selectable file row. Name and FullName are strings filled by the caller, and isSelect
    /// records the user's tick. creteTime is a non-nullable DateTime, so it reads as
    /// DateTime.MinValue until it is set.
    /// </summary>
    public class SuspensionProcessFile
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        public bool isSelect { get; set; }
        public DateTime creteTime { get; set; }
    }
}
