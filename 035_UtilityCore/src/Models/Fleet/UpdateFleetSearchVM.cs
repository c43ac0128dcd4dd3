/*
 * Holds the criteria and results for an update-fleet search, and converts them into a
 * UpdateFleetSearchVo through ToUpdateFleetSearchVO. That method copies every property declared in
 * this class one by one, so a property added here is only passed on if a matching line is added
 * there. Results travel in a DataTable, and the grid is shown when isDisplayCustGrid is set.
 */
using System.Data;

using Utility.Core.Util;

namespace Utility.Core.Models.Fleet{
	using Vo = Utility.Standard.Vo;
	public class UpdateFleetSearchVM : BaseViewModel
	{
		/// <summary>
		/// Builds a new value object on each call and assigns each field from this model. Result is
		/// a DataTable reference, so the model and the returned object share one table, and a
		/// change through either one shows in both.
		/// </summary>
		public Vo.IRP.UpdateFleetSearchVo ToUpdateFleetSearchVO()
		{
			Vo.IRP.UpdateFleetSearchVo vo = new Vo.IRP.UpdateFleetSearchVo();
			vo.AccountNO = this.AccountNO;
			vo.cmvFleetType =this.cmvFleetType;
			vo.DBAName = this.DBAName;
			vo.FirstName = this.FirstName;
			vo.FleetExpiryYear = this.FleetExpiryYear;
			vo.FleetNo = this.FleetNo;
			vo.isDisplayCustGrid = this.isDisplayCustGrid;
			vo.LastName = this.LastName;
			vo.LegalName = this.LegalName;
			vo.Result = this.Result;
			vo.Tin = this.Tin;
			vo.USDot = this.USDot;
			return vo;
		}
		/// <summary>
		/// Account, fleet and expiry-year inputs each combine a max length, a numbers-only filter
		/// and a range, all picked by their named enum types.
		/// </summary>
		[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
		[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cRange(cRangeAttribute.RangeType.AccountNo)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblAccountNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public int? AccountNO { get; set; }

		[cTextBoxMaxlengthAttribute(Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cRange(cRangeAttribute.RangeType.FleetNo)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFleetNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public short? FleetNo { get; set; }

		[cTextBoxMaxlengthAttribute(Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblFleetExpirationYear", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public short? FleetExpiryYear { get; set; }

		/// <summary>
		/// Declared as a string even though only digits are allowed, with a nine-character limit
		/// and the UsdotNo range type.
		/// </summary>
		[cTextBoxMaxlengthAttribute(9)]
		[cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblUSDotNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cRange(cRangeAttribute.RangeType.UsdotNo)]
		public string USDot { get; set; }

		/// <summary>
		/// The same nine-digit, numbers-only string pattern as USDot, with the TIN range type and
		/// the lblBN label.
		/// </summary>
		[cTextBoxMaxlengthAttribute(9)]
        [cTextboxFilterAttribute(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblBN", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		[cRange(cRangeAttribute.RangeType.TIN)]
		public string Tin { get; set; }

		/// <summary>
		/// Name fields take their maximum lengths from the LegalName and DbaName enum members.
		/// </summary>
		[cTextBoxMaxlengthAttribute(Util.cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblAccountName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string LegalName { get; set; }
		
		[cTextBoxMaxlengthAttribute(Util.cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
		[System.ComponentModel.DataAnnotations.Display(Name = "lblDbaName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
		public string DBAName { get; set; }

		/// <summary>
		/// FirstName and LastName have no attributes, so no length or label rules apply here.
		/// </summary>
		public string FirstName { get; set; }
		public string LastName { get; set; }
		/// <summary>
		/// Holds the search results. It is null until assigned, and ToUpdateFleetSearchVO passes
		/// the same instance along.
		/// </summary>
		public DataTable Result { get; set; }
		public bool isDisplayCustGrid { get; set; }

		/// <summary>
		/// A plain string with no attributes, copied to the value object as it is.
		/// </summary>
		public string cmvFleetType { get; set; }
	}
}
