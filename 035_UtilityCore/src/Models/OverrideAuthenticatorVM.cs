/*
 * View model for an override sign-in form, holding the user ID, password, reason choices, display
 * and authentication flags, and errors whose field names feed OverrideUserActivityCode.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models
{
    public class OverrideAuthenticatorVM : BaseViewModel
	{
		private AppErrors errors;
		private bool isDisplay = false;

		[Display(Name = nameof(AppResources.lblUserId), ResourceType = typeof(AppResources))]
		public string OUserName { get; set; }

		[Display(Name = nameof(AppResources.lblPassword), ResourceType = typeof(AppResources))]
		public string Password { get; set; }
		public string ErrorMsg { get; set; }
		public bool IsDisplay { get { return isDisplay; } set { isDisplay = value; } }
		public bool IsAuthenticated { get; set; }
		public string OverrideUserActivityCode { get; set; }
		public string selectedOverrideReason { get; set; }
		public List<SelectListItem> OverrideReasonList { get; set; }
		/// <summary>
		/// Getter creates an empty AppErrors on first read; setter appends each error's non-null
		/// field name to OverrideUserActivityCode, comma-separated, without clearing it first, so a
		/// blank code plus fields A and B gives "A,B", while assigning null leaves the code
		/// unchanged.
		/// </summary>
		public AppErrors Errors { get { if (errors == null) { errors = new AppErrors(); } return errors; } set { errors = value; if (errors != null) { foreach (AppError error in errors.getIrpError()) { if (error.getFieldName() != null) { if (StringUtil.isBlank(OverrideUserActivityCode)) OverrideUserActivityCode = error.getFieldName(); else OverrideUserActivityCode = OverrideUserActivityCode + "," + error.getFieldName(); } } } } }
    }
}
