/*
 * Holds one fee schedule record for display and editing. It covers the keys that identify the fee
 * (jurisdiction, fee type, vehicle and carrier type, axles or seats, commodity class, year in
 * service, weight), twelve per-month fee rates, and audit fields. The effective period appears
 * twice: once combined in FeesEffMMYear and once split into FeesEffMM and FeesEffYear, and all
 * three share the lblFeeEffMMCCYY label. Numeric inputs carry a numbers-only filter and an
 * explicit max-length count. The text fields have only Display labels.
 */
using Utility.Core.Util;

namespace Utility.Core.Models.FeesSchedule
{
    /// <summary>
    /// The base type supplies any common view-model members, and this class adds only fee schedule
    /// fields.
    /// </summary>
    public class FeesScheduleDetailsVM : BaseViewModel
    {
		[System.ComponentModel.DataAnnotations.Display(Name = "lblJur", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string Jurisdiction { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblIrpFeeType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string IRPFeeType { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblVehType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string VehicleType { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblCarrierType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string CarrierType { get; set; }

		/// <summary>
		/// Max length is given as a literal 4 here, not as an enum member. A four-digit value, up
		/// to 9999, fits in a short.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblAxlesSeats", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlengthAttribute(4)]
		public short? AxlesSeats { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblCommodityClass", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string CommodityClass { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblYearInSrvc", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlengthAttribute(4)]
		public short? YearInService { get; set; }

		/// <summary>
		/// The combined month and year value has no input attributes, so it is set by code rather
		/// than typed directly.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeEffMMCCYY", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeesEffMMYear { get; set; }

		/// <summary>
		/// Allows six digits, up to 999999, which is more than a short's 32767, so the type is a
		/// nullable int.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblVehWgt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlengthAttribute(6)]
		public int? VehicleWeight { get; set; }

		/// <summary>
		/// The rates FeeRate1M through FeeRate12M are plain strings with only a label. Any numeric
		/// parsing or formatting happens wherever they are filled or read.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeRate1M", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeRate1M { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeRate2M", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeRate2M { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeRate3M", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeRate3M { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeRate4M", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeRate4M { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeRate5M", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeRate5M { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeRate6M", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeRate6M { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeRate7M", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeRate7M { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeRate8M", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeRate8M { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeRate9M", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeRate9M { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeRate10M", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeRate10M { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeRate11M", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeRate11M { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeRate12M", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeRate12M { get; set; }

		/// <summary>
		/// The added and last-updated timestamps are strings, so their display format is fixed by
		/// whoever assigns them.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeAddedTs", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string FeeAddedTs { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string LastUpdatedUserID { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "lblLastUpdatedTimeStamp", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string LastUpdatedTimeStamp { get; set; }

		/// <summary>
		/// The office id is text with only a label attached.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblOfficeId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string OfficeId { get; set; }

		/// <summary>
		/// A two-character numbers-only month, for example 07. It is a string, so a leading zero is
		/// kept.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeEffMMCCYY", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlengthAttribute(2)]
		public string FeesEffMM { get; set; }

		/// <summary>
		/// A four-digit year string that pairs with FeesEffMM to make up the effective period.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFeeEffMMCCYY", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlengthAttribute(4)]
		public string FeesEffYear { get; set; }

		/// <summary>
		/// Starts false, so the grid appears only after a controller turns it on.
		/// </summary>
		public bool isDisplayGrid { get; set; } = false;
	}
}
