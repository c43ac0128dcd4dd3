/*
 * Holds the criteria for an error correction search: account number, fleet number, fleet expiry
 * year and month, and supplement number, plus a flag that shows the results grid. Each numeric
 * field carries a range attribute, a max-length attribute and a numbers-only filter, each selected
 * by an enum member with a matching name, and a Display label from AppResources.
 */
using Utility.Core.Util;

namespace Utility.Core.Models.ErrorCorr{
	public class ErrorCorrectionSearchVM : BaseViewModel	
{
		/// <summary>
		/// Nullable, so an empty field binds to null and the search can leave the account out. It
		/// is an int because the other fields use short, whose maximum of 32767 allows only five
		/// digits.
		/// </summary>
		[cRange(cRangeAttribute.RangeType.AccountNo)]
		[cTextBoxMaxlengthAttribute(Util.cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblAccountNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public int? AccountNO { get; set; }
		
		/// <summary>
		/// A nullable short, so it holds values from -32768 to 32767 or null when the field is left
		/// blank.
		/// </summary>
		[cRange(cRangeAttribute.RangeType.FleetNo)]
		[cTextBoxMaxlengthAttribute(Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFleetNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public short? FleetNo { get; set; }
		
		/// <summary>
		/// The expiry year and expiry month are separate nullable shorts, so a four-digit year like
		/// 2030 and a month like 12 each fit easily.
		/// </summary>
		[cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
		[cTextBoxMaxlengthAttribute(Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFleetExpirationYear", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public short? FleetExpiryYear { get; set; }

		[cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
		[cTextBoxMaxlengthAttribute(Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public short? FleetExpiryMonth { get; set; }

		/// <summary>
		/// The supplement number follows the same nullable short pattern and gets its limits from
		/// the SupplementNo range and max-length types.
		/// </summary>
		[cRange(cRangeAttribute.RangeType.SupplementNo)]
		[cTextBoxMaxlengthAttribute(Util.cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblSupplementNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public short? SupplementNo { get; set; }

		/// <summary>
		/// Defaults to false, so the grid stays hidden until a search sets it.
		/// </summary>
		public bool isDisplayGrid { get; set; }
	}
}
