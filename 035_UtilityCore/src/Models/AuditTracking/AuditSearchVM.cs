/*
 * Holds the search filters and dropdown option lists for an audit search page. These are the same
 * filter properties as the notification model, without the audit ID and delivery fields. Each
 * SelectListItem list supplies options, and the matching string property receives the chosen
 * value. The view has to pair each list with its property.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Util;
using R = Utility.Standard.Resources.AppResources;

namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// Represents the view model for searching audits, containing filtering options and related data.
    /// </summary>
    public class AuditSearchVM : BaseViewModel
    {
        /// <summary>
        /// The account number stays a string under the numeric-filter attributes, so an empty box
        /// binds to null instead of failing int conversion.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(R))]
        public string? AccountNbr { get; set; }

        [cTextBoxMaxlength(10)]
        [Display(Name = "lblCaseNbr", ResourceType = typeof(R))]
        public string? CaseNbr { get; set; }

        [Display(Name = "lblAuditStatus", ResourceType = typeof(R))]
        public string? AuditStatus { get; set; }

        [Display(Name = "lblApplicationType", ResourceType = typeof(R))]
        public string? ApplicationType { get; set; }

        [Display(Name = "lblAuditor", ResourceType = typeof(R))]
        public string? Auditor { get; set; }

        [Display(Name = "lblSupervisor", ResourceType = typeof(R))]
        public string? Supervisor { get; set; }

        /// <summary>
        /// Defaults to false, so no grid renders until code sets it.
        /// </summary>
        public bool IsDisplayGrid { get; set; } = false;

        public List<SelectListItem>? AppTypes { get; set; }

        public List<SelectListItem>? Auditors { get; set; }

        public List<SelectListItem>? Supervisors { get; set; }

        public List<SelectListItem>? AuditStatuses { get; set; }

        public string? CurrentPage { get; set; }

        /// <summary>
        /// This nested type declares no members, so its instances carry no data; outside code
        /// refers to it as AuditSearchVM.AuditSearchItemVM.
        /// </summary>
        public class AuditSearchItemVM
        {
        }
    }
}
