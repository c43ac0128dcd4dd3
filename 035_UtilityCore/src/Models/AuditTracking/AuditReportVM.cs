using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Util;
using R = Utility.Standard.Resources.AppResources;

namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// Represents the view model for audit reports, containing filters and relevant data.
    /// </summary>
    public class AuditReportVM : BaseViewModel
    {
        /// <summary>
        /// Gets or sets the name of the selected auditor.
        /// </summary>
        [Display(Name = "lblAuditorName", ResourceType = typeof(R))]
        public string Auditor { get; set; }

        /// <summary>
        /// Gets or sets the list of available auditors as select list items for the dropdown.
        /// </summary>
        public List<SelectListItem> Auditors { get; set; }

        /// <summary>
        /// Gets or sets the name of the selected supervisor.
        /// </summary>
        [Display(Name = "lblSupervisorName", ResourceType = typeof(R))]
        public string Supervisor { get; set; }

        /// <summary>
        /// Gets or sets the list of available supervisors as select list items for the dropdown.
        /// </summary>
        public List<SelectListItem> Supervisors { get; set; }

        /// <summary>
        /// Gets or sets the starting date for the report filter.
        /// </summary>
        [Display(Name = "lblFromDate", ResourceType = typeof(R))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cIsCurrentOrPastDateValidator]
        public DateTime? FromDate { get; set; }

        /// <summary>
        /// Gets or sets the ending date for the report filter.
        /// </summary>
        [Display(Name = "lblToDate", ResourceType = typeof(R))]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cIsCurrentOrPastDateValidator]
        public DateTime? ToDate { get; set; }

        /// <summary>
        /// Gets or sets the list of select list items for the type filter.
        /// </summary>
        public List<SelectListItem> ElecDevTypeList { get; set; }

        /// <summary>
        /// Gets or sets the selected type for the report filter.
        /// </summary>
        [Display(Name = "lblElecDevType", ResourceType = typeof(R))]
        public string ElecDevType { get; set; }

        /// <summary>
        /// Gets or sets the account number for the audit report filter.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(R))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Gets or sets the audit ID for the audit report filter.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblAuditId", ResourceType = typeof(R))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string? AuditId { get; set; }
    }
}
