/*
 * Holds the entry page for uploading a tax-return file. It has an optional third-party account
 * number parsed as int?, a return year and quarter chosen from dropdown lists, the upload path and
 * file name as strings, and an Activities map of string pairs. Year, quarter and path carry only
 * Display labels; the account number is the only field with input rules.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.TaxReturn
{
    public class TaxReturnUploadEntryPageVM : BaseViewModel
    {
        [Display(Name = "lblThirdPartyAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? ThirdPartyAccountNo { get; set; }

        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        public string ReturnYear { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> ReturnYearList { get; set; }

        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string Qtr { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> QtrList { get; set; }

        [Display(Name = "lblIftaFileUpload", ResourceType = typeof(AppResources))]
        public string UploadFilePath { get; set; }

        public string FileName { get; set; }
        /// <summary>
        /// Activities is null until it is assigned. As a Dictionary it allows one value per key, so
        /// calling Add with a key that is already present throws.
        /// </summary>
        public Dictionary<string, string> Activities { get; set; }
    }// TaxReturnUploadEntryPageVM
}// Models.TaxReturn name space
