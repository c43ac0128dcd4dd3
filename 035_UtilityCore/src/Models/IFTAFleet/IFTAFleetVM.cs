/*
 * Holds every field of an IFTA fleet record for display and edit: account and identity numbers,
 * contact details, several dates, status, two parallel sets of fifteen fuel flags, vehicle
 * classification flags, and nested address, reporting-service, power-of-attorney, comments and
 * supplement models. Labels are resource keys looked up on AppResources through the Display
 * attribute. Most input fields also carry c-prefixed attributes configured by enum values or
 * literal lengths. The only logic is the constructor, which presets the fleet number when
 * single-fleet mode is configured.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Models.PwrOfAttorney;
using Utility.Core.Models.ReportingService;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.IFTAFleet;

public class IFTAFleetVM : BaseViewModel
{
	/// <summary>
	/// Model binding calls this constructor before it assigns posted values. When
	/// Constants.ONE_IFTA_FLEET_ONLY is exactly "Y" (a case-sensitive match, so "y" fails), FleetNo
	/// starts as "1" and keeps that value if the request carries no FleetNo. With any other setting
	/// it stays null.
	/// </summary>
	public IFTAFleetVM()
	{
		if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
		{
			// The preset is the string "1" because FleetNo is a string in this model, whereas
			// UpdateFleetSearchVM presets its FleetNo as the number 1.
			FleetNo = "1";
		}
	}

	/// <summary>
	/// The property is nullable, so an empty account box binds to null rather than 0. It is
	/// numeric, while USDOTNo and TIN below are strings carrying the same Numbers filter.
	/// </summary>
	[Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
	[cRange(cRangeAttribute.RangeType.AccountNo)]
	public int? AccountNo { get; set; }

	[Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
	public string CustomerName { get; set; }

	[Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[cRange(cRangeAttribute.RangeType.IfFleetNo)]
	public string FleetNo { get; set; }

	[Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[cRange(cRangeAttribute.RangeType.UsdotNo)]
	public string USDOTNo { get; set; }

	[Display(Name = "lblTin", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[cRange(cRangeAttribute.RangeType.TIN)]
	public string TIN { get; set; }

	/// <summary>
	/// Uses a literal limit of 55 rather than a MaxLengthType value, the same limit given to
	/// ConatactName and the first, middle and last name fields further down.
	/// </summary>
	[Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(55)]
	[cIsAlphaNumericSpaceValidator]
	public string DBA { get; set; }

	[Display(Name = "lblContactName", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(55)]
	public string ConatactName { get; set; }

	/// <summary>
	/// FleetStatus holds the value bound from the form. FleetStatusDesc is a separate, unattributed
	/// string, so setting one does not change the other.
	/// </summary>
	[Display(Name = "lblLicenseStatus", ResourceType = typeof(AppResources))]
	public string FleetStatus { get; set; }
	public string FleetStatusDesc { get; set; }

	/// <summary>
	/// A dropdown posts back only its selected value, so this option list is null after binding and
	/// must be rebuilt before the view is shown again. OverrideReasonList behaves the same way.
	/// </summary>
	public List<SelectListItem> FleetStatusList { get; set; }
	/// <summary>
	/// Holds a second status value beside FleetStatus, as OldStatusEffectiveDate does for
	/// StatusEffectiveDate. Nothing in this class compares either pair, so any comparison happens
	/// where they are read.
	/// </summary>
	public string OldFleetStatus { get; set; }

	/// <summary>
	/// FleetEffDate, FleetExpDate, StatusEffectiveDate, LiabilityDate and LastAuditDate are all
	/// strings with the same five attributes: max length, mask and range keyed to Date, plus the
	/// mask-length and date-format validators. Changing the date rules means editing each copy.
	/// </summary>
	[Display(Name = "lblLicenseEffectiveDate", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
	[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
	[cTextBoxMaskLengthValidator]
	[cIsDateInFormatValidator]
	[cRange(cRangeAttribute.RangeType.Date)]
	public string FleetEffDate { get; set; }

	[Display(Name = "lblIFTAFleetExpDt", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
	[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
	[cTextBoxMaskLengthValidator]
	[cIsDateInFormatValidator]
	[cRange(cRangeAttribute.RangeType.Date)]
	public string FleetExpDate { get; set; }

	[Display(Name = "lblStatusEffDate", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
	[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
	[cTextBoxMaskLengthValidator]
	[cIsDateInFormatValidator]
	[cRange(cRangeAttribute.RangeType.Date)]
	public string StatusEffectiveDate { get; set; }
	public string OldStatusEffectiveDate { get; set; }


	/// <summary>
	/// PrimaryPhone has a max length of 12 with a Phone mask, and its extension is held separately
	/// in PrimaryPhoneExt. AlternatePhone and FaxNo share the mask and length but carry no Numbers
	/// filter.
	/// </summary>
	[Display(Name = "lblBusinessPhone", ResourceType = typeof(AppResources))]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
	[cTextBoxMaxlength(12)]
	[cTextBoxMaskLengthValidator]
	public string PrimaryPhone { get; set; }


	[Display(Name = "lblCellNo", ResourceType = typeof(AppResources))]
	[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
	[cTextBoxMaxlength(12)]
	[cTextBoxMaskLengthValidator]
	public string AlternatePhone { get; set; }


	/// <summary>
	/// There is no Display attribute here, so label helpers fall back to the property name
	/// PrimaryPhoneExt.
	/// </summary>
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[cTextBoxMaxlength(5)]
	public string PrimaryPhoneExt { get; set; }

	[Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
	[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
	[cTextBoxMaxlength(12)]
	[cTextBoxMaskLengthValidator]
	public string FaxNo { get; set; }


	[Display(Name = "chkElectornicFiler", ResourceType = typeof(AppResources))]
	public bool ElectronicFiler_F { get; set; }

	/// <summary>
	/// Binding fills this string from the selected dropdown value, while OverrideReasonList
	/// supplies the options.
	/// </summary>
	[Display(Name = "lblOverrideReason", ResourceType = typeof(AppResources))]
	public string selectedOverrideReason { get; set; }

	public List<SelectListItem> OverrideReasonList { get; set; }

	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
	[Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
	public string EmailAddress { get; set; }

	[Display(Name = "chkApplicationSigned", ResourceType = typeof(AppResources))]
	public bool ApplicationSigned_F { get; set; }

	[Display(Name = "lblCarrierType", ResourceType = typeof(AppResources))]
	public string CarrierType { get; set; }


	/// <summary>
	/// The nested models bind only when posted field names use matching prefixes such as
	/// Addressess[0] or pwrOfAttorney. All of them start null because the constructor creates none.
	/// </summary>
	public List<AddressVM> Addressess { get; set; }
	public ReportingServiceVM reportingServices { get; set; }
	public PwrOfAttorneyVM pwrOfAttorney { get; set; }

	/// <summary>
	/// This is the first of fifteen fuel flags. IsAnnualFuelDiesel begins a second set covering the
	/// same fifteen fuels in the same order, so a new fuel needs a property and a resource label in
	/// both sets.
	/// </summary>
	[Display(Name = "lblFuelDiesel", ResourceType = typeof(AppResources))]
	public bool FuelDiesel { get; set; }

	[Display(Name = "lblFuelPropane", ResourceType = typeof(AppResources))]
	public bool FuelPropane { get; set; }

	[Display(Name = "lblFuelA55", ResourceType = typeof(AppResources))]
	public bool FuelA55 { get; set; }

	[Display(Name = "lblFuelLPG", ResourceType = typeof(AppResources))]
	public bool FuelLPG { get; set; }

	[Display(Name = "lblFuelCNG", ResourceType = typeof(AppResources))]
	public bool FuelCNG { get; set; }

	[Display(Name = "lblFuelMethanol", ResourceType = typeof(AppResources))]
	public bool FuelMethanol { get; set; }

	[Display(Name = "lblFuelGasohol", ResourceType = typeof(AppResources))]
	public bool FuelGasohol { get; set; }

	[Display(Name = "lblFuelM85", ResourceType = typeof(AppResources))]
	public bool FuelM85 { get; set; }

	[Display(Name = "lblFuelLNG", ResourceType = typeof(AppResources))]
	public bool FuelLNG { get; set; }

	[Display(Name = "lblFuelE85", ResourceType = typeof(AppResources))]
	public bool FuelE85 { get; set; }

	[Display(Name = "lblFuelBioDiesel", ResourceType = typeof(AppResources))]
	public bool FuelBioDiesel { get; set; }

	[Display(Name = "lblFuelGasoline", ResourceType = typeof(AppResources))]
	public bool FuelGasoline { get; set; }

	[Display(Name = "lblFuelEthanol", ResourceType = typeof(AppResources))]
	public bool FuelEthanol { get; set; }

	[Display(Name = "lblFuelElectricity", ResourceType = typeof(AppResources))]
	public bool FuelElectricity { get; set; }

	[Display(Name = "lblFuelHydrogen", ResourceType = typeof(AppResources))]
	public bool FuelHydrogen { get; set; }

	/// <summary>
	/// These mirror the Fuel flags above one for one, with lblAnnualFuel resource keys. All of them
	/// default to false.
	/// </summary>
	[Display(Name = "lblAnnualFuelDiesel", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelDiesel { get; set; }

	[Display(Name = "lblAnnualFuelPropane", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelPropane { get; set; }

	[Display(Name = "lblAnnualFuelA55", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelA55 { get; set; }

	[Display(Name = "lblAnnualFuelLPG", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelLPG { get; set; }

	[Display(Name = "lblAnnualFuelCNG", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelCNG { get; set; }

	[Display(Name = "lblAnnualFuelMethanol", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelMethanol { get; set; }

	[Display(Name = "lblAnnualFuelGasohol", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelGasohol { get; set; }

	[Display(Name = "lblAnnualFuelM85", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelM85 { get; set; }

	[Display(Name = "lblAnnualFuelLNG", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelLNG { get; set; }

	[Display(Name = "lblAnnualFuelE85", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelE85 { get; set; }

	[Display(Name = "lblAnnualFuelBioDiesel", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelBioDiesel { get; set; }

	[Display(Name = "lblAnnualFuelGasoline", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelGasoline { get; set; }

	[Display(Name = "lblAnnualFuelEthanol", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelEthanol { get; set; }

	[Display(Name = "lblAnnualFuelElectricity", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelElectricity { get; set; }

	[Display(Name = "lblAnnualFuelHydrogen", ResourceType = typeof(AppResources))]
	public bool IsAnnualFuelHydrogen { get; set; }

	/// <summary>
	/// Six independent classification flags that default to false. Nothing in this class stops
	/// several of them from being true together.
	/// </summary>
	[Display(Name = "lblApportioned", ResourceType = typeof(AppResources))]
	public bool IsApportioned { get; set; }

	[Display(Name = "lblBeyondLocal", ResourceType = typeof(AppResources))]
	public bool IsBeyondLocal { get; set; }

	[Display(Name = "lblDealer", ResourceType = typeof(AppResources))]
	public bool IsDealer { get; set; }

	[Display(Name = "lblFarm", ResourceType = typeof(AppResources))]
	public bool IsFarm { get; set; }

	[Display(Name = "lblLeased", ResourceType = typeof(AppResources))]
	public bool IsLeased { get; set; }

	[Display(Name = "lblLocal", ResourceType = typeof(AppResources))]
	public bool IsLocal { get; set; }

	/// <summary>
	/// FuelOther is free text with no length or filter attribute, unlike the bool fuel flags around
	/// it.
	/// </summary>
	[Display(Name = "lblOther", ResourceType = typeof(AppResources))]
	public string FuelOther { get; set; }


	/// <summary>
	/// NoOfIFTADecal and NoOfIFTAVeh are strings with a Numbers filter and a max length of 4. For
	/// example, "9999" fits but "10000" exceeds the limit. Any conversion to a number happens where
	/// they are used.
	/// </summary>
	[Display(Name = "lblNoofIFTADecal", ResourceType = typeof(AppResources))]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[cTextBoxMaxlength(4)]
	public string NoOfIFTADecal { get; set; }


	[Display(Name = "lblNoOfIftaVeh", ResourceType = typeof(AppResources))]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[cTextBoxMaxlength(4)]
	public string NoOfIFTAVeh { get; set; }

	[Display(Name = "lblLiabilityDt", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
	[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
	[cTextBoxMaskLengthValidator]
	[cIsDateInFormatValidator]
	[cRange(cRangeAttribute.RangeType.Date)]
	public string LiabilityDate { get; set; }

	/// <summary>
	/// Audit_F is a separate bool, and setting it does not fill LastAuditDate, which has its own
	/// date attributes.
	/// </summary>
	[Display(Name = "lblAuditFlag", ResourceType = typeof(AppResources))]
	public bool Audit_F { get; set; }

	[Display(Name = "lblLastAuditDate", ResourceType = typeof(AppResources))]
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
	[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
	[cTextBoxMaskLengthValidator]
	[cIsDateInFormatValidator]
	[cRange(cRangeAttribute.RangeType.Date)]
	public string LastAuditDate { get; set; }

	/// <summary>
	/// FleetExpYear is nullable and starts null, while FleetExpMonth below is a non-nullable short
	/// that starts at 0 and has a literal max length of 2.
	/// </summary>
	[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	[cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
	[Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
	public short? FleetExpYear { get; set; }

	[cTextBoxMaxlength(2)]
	[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
	public short FleetExpMonth { get; set; }

	/// <summary>
	/// LastUpdUserId and LastUpdTs have no Display attribute. LastUpdTs carries a DateTime mask but
	/// is stored as text, so code that needs a timestamp must parse it.
	/// </summary>
	public string LastUpdUserId { get; set; }

	[cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime)]
	public string LastUpdTs { get; set; }


	[Display(Name = "lblOfficeId", ResourceType = typeof(AppResources))]
	public string OfficeId { get; set; }


	//Added for One customer contact screen changes
	public bool IsInquiry { get; set; }
	/// <summary>
	/// The name parts allow 55 characters each for first, middle and last name, and only 3 for
	/// NameSuffix. None has a Display attribute.
	/// </summary>
	[cTextBoxMaxlength(55)]
	public string FirstName { get; set; }
	[cTextBoxMaxlength(55)]
	public string LastName { get; set; }
	[cTextBoxMaxlength(55)]
	public string MiddleName { get; set; }
	[cTextBoxMaxlength(3)]
	public string NameSuffix { get; set; }
	/// <summary>
	/// These five strings have no attributes and are filled from form fields that share their
	/// names.
	/// </summary>
	public string HdnAddressString { get; set; }
	public string HdnPhyAddValidate { get; set; }
	public string HdnMailAddValidate { get; set; }
	public string HdnShpAddValidate { get; set; }
	public string HdnLocAddValidate { get; set; }
	//End

	//Added For One Customer Contacts Tab IRP information Show #15028
	public CommentsVM commentsVM1 { get; set; }
	public bool IsCVIEWWarning { get; set; }
	/// <summary>
	/// The two int components of each tuple are unnamed Item2 and Item3, so their meaning is fixed
	/// only by the code that fills the list.
	/// </summary>
	public List<Tuple<FleetDto, int, int>> IRPFleetDtos { get; set; }
	public IFTASupplementVM iftasupplementVM { get; set; }

	//Added to insert WEB update record
	public bool IsWebSubmitRequest { get; set; }

}
