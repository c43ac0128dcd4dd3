/*
 * Carries a gratis work queue entry and its search filters: report date, VIN and account number
 * inputs, vehicle and owner details, queue id, reasons, a comments model, and status with make,
 * model, fuel and body style option lists. Only the three filter fields carry validation
 * attributes; the others bind as given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Admin
{
    public class GratisWorkQueueVM : BaseViewModel
    {
        /// <summary>
        /// Unlike the report date ranges in the other view models, no current-or-past validator is
        /// applied here.
        /// </summary>
        [Display(Name = "lblReportDt", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public DateTime? ReportDate { get; set; }
        /// <summary>
        /// The valid characters are the ASCII letters, the digits and the hyphen; the length comes
        /// from MaxLengthType.VIN.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        public string VIN { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(Util.cRangeAttribute.RangeType.AccountNo)]
        [Display(ResourceType = typeof(AppResources), Name = "lblAccountNo")]
        public int? AccountNo { get; set; }
        public string TitleNbr { get; set; }
        public string OwnerName { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string ModelYr { get; set; }
        public string Fuel { get; set; }
        public string BodyStyle { get; set; }
        public DateTime? PurchaseDt { get; set; }
        public string CustName { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// QueueId is a non-nullable int, so it reads 0 when no value is bound.
        /// </summary>
        public int QueueId { get; set; }
        public List<string> ReasonList { get; set; }
        /// <summary>
        /// Nests a CommentsVM, so its fields bind under the CommentsVM1 prefix.
        /// </summary>
        public CommentsVM CommentsVM1 { get; set; }
        public string Status { get; set; }
        public List<SelectListItem> StatusList { get; set; }
        public List<SelectListItem> MakeList { get; set; }
        public List<SelectListItem> ModelList { get; set; }
        public List<SelectListItem> FuelTypeList { get; set; }
        public List<SelectListItem> BodyStyleList { get; set; }
        public bool isDisplayGrid { get; set; }
    }
}
