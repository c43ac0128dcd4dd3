/*
 * Holds the criteria for a fleet search: account number, fleet number, expiration year, TIN, legal
 * name and DBA name. It also holds the result rows as a DataTable, a flag for showing the customer
 * grid, and a fleet-type string. The constructor presets FleetNo in single-fleet mode, as
 * IFTAFleetVM does.
 */
using System.ComponentModel.DataAnnotations;
using System.Data;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.IFTAFleet;

public class UpdateFleetSearchVM : BaseViewModel
{
	/// <summary>
	/// FleetNo is a short? here, so the preset is the number 1. If ONE_IFTA_FLEET_ONLY is anything
	/// other than exactly "Y", it stays null.
	/// </summary>
	public UpdateFleetSearchVM()
	{
		if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
		{
			FleetNo = 1;
		}
	}

	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[cRange(cRangeAttribute.RangeType.AccountNo)]
	[Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
	public int? AccountNO { get; set; }

	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[cRange(cRangeAttribute.RangeType.IfFleetNo)]
	[Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
	public short? FleetNo { get; set; }

	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
	[Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
	public short? FleetExpYear { get; set; }

	[cTextBoxMaxlength(9)]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[Display(Name = "lblTin", ResourceType = typeof(AppResources))]
	[cRange(cRangeAttribute.RangeType.TIN)]
	public string Tin { get; set; }

	[Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
	public string CustomerName { get; set; }

	[Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
	public string DBAName { get; set; }

	/// <summary>
	/// Rows are held as an untyped DataTable, so views read columns by name, and a renamed column
	/// shows up only at run time.
	/// </summary>
	public DataTable Result { get; set; }
	public bool isDisplayCustGrid { get; set; }

	public string cmvFleetType { get; set; }
}
