/*
 * Holds the input for merging one customer account into a surviving one: old and new values of
 * account number, legal name, DBA and parent RIN, an old fleet number, an update mode picked from
 * a dropdown list and a client user id. Each editable property carries display and input
 * attributes, with labels resolved from AppResources by resource name, and the class itself holds
 * no logic.
 */
using System.Collections.Generic;
#region USING

using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

#endregion

namespace Utility.Core.Models
{
    public class CustomerMergeVm : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Account numbers are kept as strings so the numeric text filter and the OldNewAccountNo
        /// length and range types act on the raw input; OldAccountNo and NewAccountNo carry the
        /// same attribute set.
        /// </summary>
        [Display(Name = nameof(AppResources.lblOldAccountNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.OldNewAccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.OldNewAccountNo)]

        public string OldAccountNo { get; set; }


        [Display(Name = nameof(AppResources.lblSurvivingAccountNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.OldNewAccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.OldNewAccountNo)]

        public string NewAccountNo { get; set; }

        /// <summary>
        /// AccountUpdateMode holds the chosen value, while AccountUpdateModeList supplies the
        /// SelectListItem options and stays null until a caller assigns it.
        /// </summary>
        public string AccountUpdateMode { get; set; }
        public List<SelectListItem> AccountUpdateModeList { get; set; }

        [Display(Name = nameof(AppResources.lbloldlegalname), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(maxLength: 55)]
        public string OldLegalName { get; set; }

        [Display(Name = nameof(AppResources.lblnewlegalname), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(maxLength: 55)]

        public string NewLegalName { get; set; }

        [Display(Name = nameof(AppResources.lblolddbaname), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(maxLength: 55)]
        public string OldDBA { get; set; }


        [Display(Name = nameof(AppResources.lblnewdbaname), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(maxLength: 55)]
        public string NewDBA { get; set; }

        /// <summary>
        /// Only the old fleet number has a property; no new fleet number is declared.
        /// </summary>
        [Display(Name = nameof(AppResources.lbloldFlNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string oldFlNo { get; set; }

        [Display(Name = nameof(AppResources.lblParentRin), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(maxLength: 9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string OldParentRin { get; set; }

        /// <summary>
        /// Uses the same lblParentRin label as OldParentRin, so both fields show the same label
        /// text; each is capped at 9 numeric characters.
        /// </summary>
        [Display(Name = nameof(AppResources.lblParentRin), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(maxLength: 9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string NewParentRin { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string MergeClientUserId { get; set; }

        #endregion
    }
}
