/*
 * Carries the criteria, drop-down lists, grid flag and current page for a web audit search screen.
 * Its members and attributes match HearingAuditSearchVM in the same namespace, so a field added to
 * one is not present on the other. Criteria stay as strings, and the lists stay null until they
 * are filled.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Extensions;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
	public class WebAuditSearchVM : BaseViewModel
	{
		/// <summary>
		/// The audit id reuses the AccountNo length and range types, like AccountNbr.
		/// </summary>
		[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
		[cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
		[Display(Name = "lblAuditId", ResourceType = typeof(AppResources))]
		[cRange(cRangeAttribute.RangeType.AccountNo)]
		public string AuditId { get; set; }

		[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
		[cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
		[Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
		[cRange(cRangeAttribute.RangeType.AccountNo)]
		public string AccountNbr { get; set; }

		[cTextBoxMaxlength(10)]
		[Display(Name = "lblCaseNbr", ResourceType = typeof(AppResources))]
		public string CaseNbr { get; set; }

		[Display(Name = "lblAuditStatus", ResourceType = typeof(AppResources))]
		public string AuditStatus { get; set; }

		[Display(Name = "lblApplicationType", ResourceType = typeof(AppResources))]
		public string ApplicationType { get; set; }

		[Display(Name = "lblAuditor", ResourceType = typeof(AppResources))]
		public string Auditor { get; set; }

		[Display(Name = "lblSupervisor", ResourceType = typeof(AppResources))]
		public string Supervisor { get; set; }
		/// <summary>
		/// False by default, so the grid is flagged off on a new model.
		/// </summary>
		public bool IsDisplayGrid { get; set; }

		/// <summary>
		/// These lists supply the options for ApplicationType, Auditor, Supervisor and AuditStatus,
		/// and each is null until assigned.
		/// </summary>
		public List<SelectListItem> AppTypes { get; set; }
		public List<SelectListItem> Auditors { get; set; }
		public List<SelectListItem> Supervisors { get; set; }
		public List<SelectListItem> AuditStatuses { get; set; }

		public string CurrentPage { get; set; }
	}
}
