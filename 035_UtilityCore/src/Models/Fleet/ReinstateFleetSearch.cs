/*
 * Holds the criteria for a fleet reinstatement search: account number, fleet number and fleet
 * expiry year, plus a grid flag. Lengths are set with literal digit counts rather than enum
 * members.
 */
using Utility.Core.Util;

namespace Utility.Core.Models.Fleet{
	public class ReinstateFleetSearch : BaseViewModel	
{
		/// <summary>
		/// Up to nine digits, 999999999, always fits in an int, whose maximum is 2147483647.
		/// </summary>
		[cTextBoxMaxlengthAttribute(9)]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblAccountNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public int? AccountNO { get; set; }
		
		/// <summary>
		/// A three-digit limit means at most 999, well inside a short.
		/// </summary>
		[cTextBoxMaxlengthAttribute(3)]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFleetNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public short? FleetNo { get; set; }
		
		[cTextBoxMaxlengthAttribute(4)]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFleetExpirationYear", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public short? FleetExpiryYear { get; set; }		
		/// <summary>
		/// Defaults to false.
		/// </summary>
		public bool isDisplayGrid { get; set; }
	}
}
