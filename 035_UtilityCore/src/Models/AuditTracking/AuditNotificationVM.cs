/*
 * Holds the filters, dropdown options and delivery fields for an audit notification page. The
 * string filter properties hold single chosen values and the SelectListItem lists hold dropdown
 * options. Nothing in this class links a list to its value, so the view has to pair them, for
 * example AppTypes with ApplicationType. Each Display attribute takes its label text from an
 * AppResources key.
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
    /// Represents the view model for audit notifications, containing relevant details and filtering options.
    /// </summary>
    public class AuditNotificationVM : BaseViewModel
    {
        /// <summary>
        /// AuditId is a string even though its attributes apply the numbers filter and the
        /// account-number length and range types, so leading zeros are kept and empty input binds
        /// without a conversion error.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [Display(Name = "lblAuditId", ResourceType = typeof(R))]
        public string? AuditId { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(R))]
        public string? AccountNbr { get; set; }

        /// <summary>
        /// The case number limit is the literal 10 rather than a MaxLengthType, so changing the
        /// shared account-number limits does not affect it.
        /// </summary>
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
        /// Starts as false, so a new model shows no result grid until code sets the flag.
        /// </summary>
        public bool IsDisplayGrid { get; set; } = false;

        public List<SelectListItem>? AppTypes { get; set; }

        public List<SelectListItem>? Auditors { get; set; }

        public List<SelectListItem>? Supervisors { get; set; }

        public List<SelectListItem>? AuditStatuses { get; set; }

        /// <summary>
        /// The page is held as a string, and nothing here parses it or checks its range.
        /// </summary>
        public string? CurrentPage { get; set; }

        public List<SelectListItem>? ElectronicDeliveryTypes { get; set; }

        public List<SelectListItem>? NotificationTypes { get; set; }

        public string? ElecDelType { get; set; }

        public string? NotificationType { get; set; }

        /// <summary>
        /// Fax and Email have no Display or length attributes, so this class gives them no resource
        /// label and no attribute-based limit.
        /// </summary>
        public string? Fax { get; set; }

        public string? Email { get; set; }
    }
}
