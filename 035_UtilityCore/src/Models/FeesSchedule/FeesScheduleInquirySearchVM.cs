/*
 * Carries the criteria for a fee schedule search. Each criterion is a selected or typed value, and
 * several are paired with a SelectListItem list for a dropdown: IRPFeeTypes, VehicleTypes,
 * CarrierTypes, CommodityClasses, JurisdictionList and FeesEffMMs. Numeric entries use nullable
 * types, so blank fields bind to null. The effective period is split into month and year, with
 * FeesEffMMYear as a combined form. The isDisplayFeesScheduleGrid flag controls whether results
 * are shown.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;

namespace Utility.Core.Models.FeesSchedule
{
	/// <summary>
	/// None of the option lists is initialized, so each stays null until a controller assigns it.
	/// </summary>
	public class FeesScheduleInquirySearchVM : BaseViewModel
	{
		[System.ComponentModel.DataAnnotations.Display(Name = "lblIrpFeeType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string IRPFeeType { get; set; }

		/// <summary>
		/// Uses the same label key as IRPFeeType, so the dropdown and its value share one caption.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblIrpFeeType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public List<SelectListItem> IRPFeeTypes { get; set; }

		/// <summary>
		/// Limited to two characters, the same as Jurisdiction.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblVehType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cTextBoxMaxlengthAttribute(2)]
		public string VehicleType { get; set; }
		
		/// <summary>
		/// No Display attribute, so any label for this list must come from the view.
		/// </summary>
		public List<SelectListItem> VehicleTypes { get; set; }

		/// <summary>
		/// Numbers-only with four digits, so the largest value, 9999, fits in a short.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblAxlesSeats", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlengthAttribute(4)]
		public short? AxlesSeats { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblCarrierType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string CarrierType { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblCarrierType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public List<SelectListItem> CarrierTypes { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblCommodityClass", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string CommodityClass { get; set; }
	
		[System.ComponentModel.DataAnnotations.Display(Name = "lblCommodityClass", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public List<SelectListItem> CommodityClasses { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblYearInSrvc", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlengthAttribute(4)]
		public short? YearInService { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblJur", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cTextBoxMaxlengthAttribute(2)]
		public string Jurisdiction { get; set; }

		/// <summary>
		/// Option list for Jurisdiction, with no label of its own.
		/// </summary>
		public List<SelectListItem> JurisdictionList { get; set; }

		/// <summary>
		/// Six digits allow up to 999999, which needs an int rather than a short.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblVehWgt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlengthAttribute(6)]
		public int? VehicleWeight { get; set; }

		/// <summary>
		/// The selected month carries only a label. The numbers-only filter and two-character limit
		/// sit on the FeesEffMMs list instead.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeEffMMCCYY", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeesEffMM { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeEffMMCCYY", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlengthAttribute(2)]
		public List<SelectListItem> FeesEffMMs { get; set; }

		/// <summary>
		/// The year reuses the FleetExpirationYear range type for its limits.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeEffMMCCYY", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlengthAttribute(4)]
		[cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
		public string FeesEffYear { get; set; }

		/// <summary>
		/// The combined month and year has no input attributes.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeEffMMCCYY", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeesEffMMYear { get; set; }

		/// <summary>
		/// Starts false, so results stay hidden until a search sets it.
		/// </summary>
		public bool isDisplayFeesScheduleGrid { get; set; } = false;
	}
}
