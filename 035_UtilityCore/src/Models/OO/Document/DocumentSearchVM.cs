/*
 * Holds the criteria for searching documents by account, application, permit type, legal name or
 * DBA name, plus a flag for showing the customer grid.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.OO.Document
{
	public class DocumentSearchVM : OOBaseViewModel
	{
		/// <summary>
		/// AccountNo and ApplicationNo are int? here, unlike the string fields in the certificate
		/// models. An empty field binds to null, and text that is not a whole number also leaves
		/// null and adds a model-state error.
		/// </summary>
		[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
		[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cRange(cRangeAttribute.RangeType.AccountNo)]
		[Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
		public int? AccountNo { get; set; }

		[Display(Name = "lblPermitVWAType", ResourceType = typeof(AppResources))]
		public string PermitVCEType { get; set; }
		/// <summary>
		/// Option list for PermitVCEType; the selected option's Value binds into that string.
		/// </summary>
		public List<SelectListItem> PermitVCETypeList { get; set; }

		[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
		[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cRange(cRangeAttribute.RangeType.AccountNo)]
		[Display(Name = "lblApplicationNo", ResourceType = typeof(AppResources))]
		public int? ApplicationNo { get; set; }

		/// <summary>
		/// LegalName and DBAName pass a literal 55 to cTextBoxMaxlength instead of a MaxLengthType
		/// preset.
		/// </summary>
		[cTextBoxMaxlength(55)]
		[Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
		public string LegalName { get; set; }

		[cTextBoxMaxlength(55)]
		[Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
		public string DBAName { get; set; }

		/// <summary>
		/// Defaults to false until code sets it.
		/// </summary>
		public bool isDisplayCustGrid { get; set; }

    }
}
