/*
 * Holds the whole state of a vehicle details page as one bindable model. It covers the fleet and
 * supplement header, the current vehicle's attributes, parallel field sets for copying, changing
 * and replacing a vehicle, fee and override inputs, document tracking slots, drop-down option
 * lists and section visibility flags. Data enters through FillAccountDetails and
 * FillVehicleDetails, which read fleet, supplement, vehicle, registrant and address DTOs and write
 * text-ready values into the VehicleDetailsVM passed to them, not necessarily the instance they
 * are called on. Most numbers and dates are kept as strings so a field can be blank and the typed
 * text can be checked. Option lists and ShowHideFieldsDetails are never assigned in this class, so
 * a caller must fill them before a view reads them.
 */
#nullable enable
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Vehicle
{
    /// <summary>
    /// Page model for vehicle entry and inquiry, built on BaseViewModel. Every member the two Fill
    /// methods write is declared in this class, so those methods depend on nothing from the base
    /// type except what the class inherits.
    /// </summary>
    public class VehicleDetailsVM : BaseViewModel
    {
        /// <summary>True when the vehicle is being entered for a fleet renewal (posted with the page).</summary>
        public bool IsRenewal { get; set; }

        #region leftPaneldeclaration
        /// <summary>
        /// Free-text reason kept apart from selectedOverrideReason and its option list further
        /// down. Nothing in this class links the two values.
        /// </summary>
        public string OverrideReason { get; set; }
        /// <summary>
        /// The Copy fields form one group of identifiers for a vehicle to copy from. Unit numbers
        /// here use the UnitNo length limit and the vehicle unit number filter, the same pair used
        /// by every unit number field in this class except ToVehicleUnitNo.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.VehicleUnitNbr)]
        public string CopyUnitNo { get; set; }

        /// <summary>
        /// The filter admits upper- and lower-case letters, digits and a slash. No case conversion
        /// happens in this model, so a lower-case VIN reaches the caller exactly as typed.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789/")]
        public string CopyVIN { get; set; }

        /// <summary>
        /// This plate field takes the VIN length limit and the slash character set.
        /// ChangeVehPlateNo and OldVehPlateNo instead use the PlateNo length limit and accept a
        /// hyphen rather than a slash.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789/")]
        public string CopyPlateNo { get; set; }

        /// <summary>
        /// Only a character filter is attached here, with no length limit, unlike the other Copy
        /// fields.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789/")]
        public string CopyPermitno { get; set; }

        /// <summary>
        /// The ChangeVeh fields hold a second set of identifiers, used alongside the Copy and
        /// OldVeh sets.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.VehicleUnitNbr)]
        public string ChangeVehUnitNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789/")]
        public string ChangeVehVIN { get; set; }
        /// <summary>
        /// Plate numbers in this group accept letters, digits and a hyphen, and are bounded by the
        /// PlateNo length type.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        public string ChangeVehPlateNo { get; set; }

        /// <summary>
        /// System VIN is limited by the VIN length type and accepts letters and a hyphen here.
        /// NewSystemVIN and ToVehicleSystemVIN, by contrast, take digits only with a limit of 15.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        public string ChangeVehSystemVin { get; set; }

        /// <summary>
        /// Kept as a string so the box can be empty and keeps any leading zeros. The Numbers filter
        /// restricts input to digits, and the range attribute checks the value against the
        /// AccountNo range type.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }


        /// <summary>
        /// The {0:000} pattern is the .NET custom numeric format for three digits with leading
        /// zeros, so 7 would show as 007. FillAccountDetails does not set FleetNo, so this value
        /// comes from elsewhere.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public string FleetNo { get; set; }

        /// <summary>
        /// Uses the same three-digit display pattern as FleetNo, for example 12 becoming 012.
        /// FillAccountDetails does not write it either.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public string SupplementNo { get; set; }
        /// <summary>
        /// LegalName and DbaName are copied straight from the fleet DTO's RegistrantName and DBA by
        /// FillAccountDetails.
        /// </summary>
        public string LegalName { get; set; }
        public string DbaName { get; set; }
        /// <summary>
        /// Vehicle count held as text. No code in this class sets it.
        /// </summary>
        public string NoOfVehicle { get; set; }


        /// <summary>
        /// FillAccountDetails writes this as two digits by padding the fleet's month on the left
        /// with zeros, for example 3 becoming "03" and 11 staying "11". The Numbers filter and the
        /// month range type apply when the user types it.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public string ExpirationMonth { get; set; }

        /// <summary>
        /// Unlike the month, the year is copied without padding, so it reads as whatever the
        /// fleet's year value turns into as text.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string ExpirationYear { get; set; }
        /// <summary>
        /// This combined month-and-year text is separate from ExpirationMonth and ExpirationYear,
        /// and nothing in this class builds it from them.
        /// </summary>
        public string FltExpMonthYear { get; set; }
        public string SuppEffectiveDate { get; set; }
        public string SupplementDescription { get; set; }
        /// <summary>
        /// FillAccountDetails stores "Y" only when the fleet's CMV fleet type equals the RESTRICTED
        /// constant, and stores "N" for every other value, null included.
        /// </summary>
        public string CMVFleetType { get; set; }
        public string FleetType { get; set; }
        public string RegistrantType { get; set; }
        /// <summary>
        /// This header-level USDOT text is distinct from VehDtlSafetyUsdot, which is the only USDOT
        /// value the Fill methods populate.
        /// </summary>
        public string USDOT { get; set; }
        public string LcsPlateStatus { get; set; }
        public string StkrType { get; set; }

        /// <summary>
        /// The OldVeh fields describe a vehicle in its prior state, next to the current VehDtl
        /// values. None of them is filled by the methods in this class.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.VehicleUnitNbr)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        public string OldVehUnitNo { get; set; }


        /// <summary>
        /// This VIN filter has no slash, unlike the other VIN fields in this model, so a slash
        /// typed here is rejected by the filter.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789")]
        public string OldVehVIN { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        public string OldVehPlateNo { get; set; }

        /// <summary>
        /// The length is given as a literal 8, with no character filter.
        /// </summary>
        [cTextBoxMaxlength(8)]
        public string OldVehCurrentPermitNo { get; set; }
        public string OldVehPlateStatus { get; set; }

        /// <summary>
        /// Only a length limit applies here. The other date text fields add a mask, a mask length
        /// check, a format check and a date range.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        public string OldVehDeletionDate { get; set; }

        /// <summary>
        /// OldVehDeletionResion, OldVehWgtNo, OldVehSeatNo and OldChangeVehSystemVin carry no input
        /// attributes, so any text binds.
        /// </summary>
        public string OldVehDeletionResion { get; set; }
        public string OldVehWgtNo { get; set; }
        public string OldVehSeatNo { get; set; }
        public string OldChangeVehSystemVin { get; set; }

        /// <summary>
        /// FillVehicleDetails copies the vehicle DTO's VIN here unchanged. The slash filter limits
        /// only what the user types, not what is loaded.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789/")]
        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        public string VehDtlVin { get; set; }

        /// <summary>
        /// The model year reuses the four-digit fleet expiration year length and the Numbers
        /// filter, with no range check. It is loaded from the vehicle's ModelCCYY.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblYear", ResourceType = typeof(AppResources))]
        public string VehDtlYear { get; set; }

        /// <summary>
        /// The label resource is lblVehType although the value is a body style.
        /// </summary>
        [Display(Name = "lblVehType", ResourceType = typeof(AppResources))]
        public string VehDtlBodyStyle { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string VehDtlFuleType { get; set; }

        /// <summary>
        /// Loaded from the vehicle's ModelMakeInd. VehDtlMakeCd and VehDtlMakeOther are separate
        /// and are not set by this class.
        /// </summary>
        [Display(Name = "lblMake", ResourceType = typeof(AppResources))]
        public string VehDtlMake { get; set; }

        public string VehDtlMakeCd { get; set; }

        [cTextBoxMaxlength(80)]
        public string VehDtlMakeOther { get; set; }

        /// <summary>
        /// Loaded from ModelModelInd. The 30-character limit applies only to typed input.
        /// </summary>
        [cTextBoxMaxlength(30)]
        [Display(Name = "lblModel", ResourceType = typeof(AppResources))]
        public string VehDtlModel { get; set; }

        /// <summary>
        /// FillVehicleDetails writes the seat count with ToString and no zero check, so a zero
        /// count shows as "0". Axles and unladen weight are blanked instead.
        /// </summary>
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblSeats", ResourceType = typeof(AppResources))]
        public string VehDtlSeats { get; set; }

        /// <summary>
        /// The loader leaves this empty when the stored axle count is 0 or less, rather than
        /// writing "0", which would fall outside the 1 to 10 range. For example, 3 gives "3" and 0
        /// gives an empty string.
        /// </summary>
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(1, 10)]
        [Display(Name = "lblAxles", ResourceType = typeof(AppResources))]
        public string VehDtlAxles { get; set; }
        /// <summary>
        /// This label attribute still applies to VehDtlCombinedAxles, because attributes attach to
        /// the next declaration even across a blank line.
        /// </summary>
        [Display(Name = "lblCombineAxles", ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(1, 15)]
        public string VehDtlCombinedAxles { get; set; }

        /// <summary>
        /// Loaded from the registrant DTO's UnitNo, not from the vehicle DTO.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.VehicleUnitNbr)]
        [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources))]
        public string VehDtlUnitNo { get; set; }


        [Display(Name = "lblVehicleColor", ResourceType = typeof(AppResources))]
        public string VehDtlColor { get; set; }

        /// <summary>
        /// This text twin of VehDtlColor is capped at seven characters and is not set by the Fill
        /// methods.
        /// </summary>
        [cTextBoxMaxlength(7)]
        public string VehDtlColortxt { get; set; }

        /// <summary>
        /// A stored unladen weight of 0 or less loads as an empty string. A positive value, such as
        /// 12000, loads as "12000", within the six-digit limit.
        /// </summary>
        [cTextBoxMaxlength(6)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUnladenWgt", ResourceType = typeof(AppResources))]
        public string VehDtlUnladenWeight { get; set; }

        [Display(Name = "lblTitleJurisdiction", ResourceType = typeof(AppResources))]
        public string VehDtlTitleJurisdiction { get; set; }

        /// <summary>
        /// Title number is loaded from the registrant DTO. Typed input is limited to letters,
        /// digits and a hyphen, up to 30 characters.
        /// </summary>
        [cTextBoxMaxlength(30)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        [Display(Name = "lblTitleNo", ResourceType = typeof(AppResources))]
        public string VehDtlTitleNo { get; set; }

        /// <summary>
        /// Several status strings live in this model: vehstat, vehStatus, LcsVehicleStatus,
        /// hdnVehicleStatus and VehicleStatus. Of these, only VehicleStatus is written by
        /// FillVehicleDetails, taking the vehicle DTO's LcsVehicleStatus. This one takes digits
        /// only.
        /// </summary>
        [cTextBoxMaxlength(30)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblLCSVehStatus", ResourceType = typeof(AppResources))]
        public string vehstat { get; set; }

        /// <summary>
        /// Nine-digit text field. FillVehicleDetails does not set it; the registrant TIN goes to
        /// the nullable Tin property instead.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblSftyTIN", ResourceType = typeof(AppResources))]
        public string VehDtlSafetyTin { get; set; }

        /// <summary>
        /// FillVehicleDetails pads a positive USDOT number to nine digits, for example 12345
        /// becoming "000012345". A value of 0 or less leaves the field empty.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblSftyUSDOT", ResourceType = typeof(AppResources))]
        public string VehDtlSafetyUsdot { get; set; }

        [Display(Name = "lblChangeAddressOnUSDOT", ResourceType = typeof(AppResources))]
        public bool VehDtlIsChangeUsdotAddress { get; set; }

        [Display(Name = "lblWeightGroupNo", ResourceType = typeof(AppResources))]
        public string VehDtlWeightGroupNo { get; set; }

        /// <summary>
        /// The range 1 to 999999 matches the six-digit length limit, so any six-digit input except
        /// 000000 passes the range.
        /// </summary>
        [cRange(1, 999999)]
        [cTextBoxMaxlength(6)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblNYMaxWgt", ResourceType = typeof(AppResources))]
        public string VehDtlMaxDesiredWeight { get; set; }

        public string vehStatus { get; set; }

        public string LcsVehicleStatus { get; set; }

        /// <summary>
        /// Loaded from the supplement's CntyPlateNbr. Typed input allows letters, digits and a
        /// hyphen, up to eight characters.
        /// </summary>
        [cTextBoxMaxlength(8)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        [Display(Name = "lblCountyPlate", ResourceType = typeof(AppResources))]
        public string VehDtlCountyPlate { get; set; }

        [Display(Name = "lblCountyPlateType", ResourceType = typeof(AppResources))]
        public string VehDtlCountyPlateType { get; set; }
        /// <summary>
        /// Options for the county plate type. Like every list in this model, this class never
        /// assigns it.
        /// </summary>
        public List<SelectListItem> VehDtlCountyPlateTypeList { get; set; }

        /// <summary>
        /// Nullable int, so an empty box can bind as null. It is loaded directly from the
        /// supplement's CntyWgt. The range uses the Weight range type.
        /// </summary>
        [cTextBoxMaxlength(6)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.Weight)]
        [Display(Name = "lblCountyWeight", ResourceType = typeof(AppResources))]
        public Int32? VehDtlCountyWeight { get; set; }

        [Display(Name = "lblRestrictedPlateType", ResourceType = typeof(AppResources))]
        public string VehDtlRestrictedPlateType { get; set; }


        /// <summary>
        /// Amount fields here share the CountyAmount length, the DecimalNumbers filter and the
        /// amount check. This one is loaded from the registrant's MsrpM as text.
        /// </summary>
        [Display(Name = "lblMSRPPrice", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CountyAmount)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public string MSRPPrice { get; set; }

        /// <summary>
        /// Checkbox flags for the purchase-date rules. IsFirstVehicle is a plain state flag with no
        /// label.
        /// </summary>
        [Display(Name = "lblSetEffectiveDatePurchaseDate", ResourceType = typeof(AppResources))]
        public bool SetEffectiveDateToPurchaseDate { get; set; }

        [Display(Name = "lblPurchaseDateWithinSupEffMMYY", ResourceType = typeof(AppResources))]
        public bool PurchaseDateWithinSupEffMMYY { get; set; }
        public bool IsFirstVehicle { get; set; }

        /// <summary>
        /// State fee amount entered as text, with the same amount attributes as MSRPPrice.
        /// </summary>
        [Display(Name = "lblCountyStateFeeamount", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CountyAmount)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public string CountyStateFeeAmount { get; set; }


        /// <summary>
        /// The date text fields in this model stack the same five checks: Date length, Date mask,
        /// mask length, format check and Date range. The value stays a string, so it can be blank
        /// or partly typed.
        /// </summary>
        [Display(Name = "lblCountyPlateExpiration", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string CountyPlateExpiration { get; set; }


        [Display(Name = "lblCountyFee", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CountyAmount)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public string CountyFee { get; set; }


        /// <summary>
        /// Three parallel credit permit slots follow, each made of a permit number, a credit
        /// amount, an Actual amount, an issue date and a Permitexit value, suffixed 1, 2 and 3.
        /// </summary>
        [Display(Name = "lblcreditpermitno1", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string PermitNo1 { get; set; }

        [Display(Name = "lblcreditpermitamt1", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CountyAmount)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public string CreditPermitAmount1 { get; set; }
        /// <summary>
        /// The Actual amounts carry no validation attributes and sit beside the entered
        /// CreditPermitAmount of the same slot. Nothing in this class sets either.
        /// </summary>
        public string ActualCreditPermitAmount1 { get; set; }

        [Display(Name = "lblcreditpermitno2", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string PermitNo2 { get; set; }

        [Display(Name = "lblcreditpermitamt2", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CountyAmount)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public string CreditPermitAmount2 { get; set; }
        public string ActualCreditPermitAmount2 { get; set; }


        [Display(Name = "lblcreditpermitno3", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string PermitNo3 { get; set; }

        [Display(Name = "lblcreditpermitamt3", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CountyAmount)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public string CreditPermitAmount3 { get; set; }
        public string ActualCreditPermitAmount3 { get; set; }

        /// <summary>
        /// Issue dates use the same date attribute stack as the other date text fields.
        /// </summary>
        [Display(Name = "lblcreditpermitissuedate1", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string PermitIssueDate1 { get; set; }

        [Display(Name = "lblcreditpermitissuedate2", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string PermitIssueDate2 { get; set; }

        [Display(Name = "lblcreditpermitissuedate3", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string PermitIssueDate3 { get; set; }

        /// <summary>
        /// Permitexit1 to Permitexit3 match the three permit slots by suffix and have no
        /// attributes.
        /// </summary>
        public string Permitexit1 { get; set; }
        public string Permitexit2 { get; set; }
        public string Permitexit3 { get; set; }
        [Display(Name = "lblOverrideAdministrativeFee", ResourceType = typeof(AppResources))]
        public bool OverrideAdministrativeFee { get; set; }
        /// <summary>
        /// Checkbox named BaseJurCreditWaiveF, labelled through lblPellavelCredit.
        /// </summary>
        [Display(Name = "lblPellavelCredit", ResourceType = typeof(AppResources))]
        public bool BaseJurCreditWaiveF { get; set; }

        //Usdot details
        public bool IsShowUsdotAddress { get; set; }
        /// <summary>
        /// Address lists for USDOT change and domicile, used together with IsShowUsdotAddress and
        /// VehDtlIsChangeUsdotAddress. This class never creates these lists.
        /// </summary>
        public List<AddressVM> UsDotChangeAddress { get; set; }
        public List<AddressVM> DomicileAddress { get; set; }
        /// <summary>
        /// AddTownList and TownshipList share the TownshipDto element type. TownShipId and Township
        /// are separate strings, and nothing here keeps them in step.
        /// </summary>
        public List<TownshipDto> AddTownList { get; set; }
        public string TownShipId { get; set; }
        public List<TownshipDto> TownshipList { get; set; }
        [Display(Name = "lblTownship", ResourceType = typeof(AppResources))]
        public string Township { get; set; }
        public string OwnerDtlOwnerID { get; set; }
        /// <summary>
        /// Owner name is limited to 55 characters. OwnerDtlOwnerID has no attributes.
        /// </summary>
        [cTextBoxMaxlength(55)]
        [Display(Name = "lblOwnerName", ResourceType = typeof(AppResources))]
        public string OwnerDtlName { get; set; }
        public string SSCNbr { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an instance that never sets it holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime SSCDt { get; set; }
        public string VICNNbr { get; set; }
        public bool SpecialOverLengthPermit { get; set; }

        /// <summary>
        /// Horsepower is kept as text of up to nine digits.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string HorsePowerBuses { get; set; }

        /// <summary>
        /// Adjustment amount with decimals, up to ten characters.
        /// </summary>
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public string GVWAdjustmentAmount { get; set; }

        /// <summary>
        /// FillVehicleDetails reformats a phone value whose trimmed length is 10 into three groups
        /// joined by hyphens, for example "1234567890" becoming "123-456-7890". A null value, or
        /// one of any other length, is copied unchanged.
        /// </summary>
        [Display(Name = "lblOwnerPhoneNo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        public string OwnerPhoneNo { get; set; }
        /// <summary>
        /// Loaded from the supplement's LuggageF. The options sit in cdTblLuggageList.
        /// </summary>
        public string Luggage { get; set; }

        public bool IsBoldUsdot { get; set; }

        #endregion
        public bool VINOverride { get; set; }

        //left side pan last fields end

        public string LeaseOrOwner { get; set; }

        //right side pan

        public string CabCardNbr { get; set; }
        /// <summary>
        /// Fee override checkboxes, one per fee kind. StkrFeeOverrideString is a separate text twin
        /// of StkrFeeOverride, and this class derives neither from the other.
        /// </summary>
        public bool CabCardFeeOverride { get; set; }
        public bool PlateFeeOverride { get; set; }
        public bool TAFeeOverride { get; set; }
        public bool StkrFeeOverride { get; set; }
        public string StkrFeeOverrideString { get; set; }

        public bool CitationF { get; set; }

        public bool LateFeeOverride { get; set; }

        /// <summary>
        /// hfVINValidated and hfAddrValidated are string flags that this class never sets or reads.
        /// </summary>
        public string hfVINValidated { get; set; }

        public string hfAddrValidated { get; set; }

        /// <summary>
        /// Address override checkbox, separate from the VIN and fee overrides.
        /// </summary>
        public bool AddrOverride { get; set; }
        public string HstRstLabel { get; set; }

        /// <summary>
        /// The chosen override reason, bound to OverrideReasonList. CdTblOverrideReason is a second
        /// list of the same type, and this class relates neither list to the other.
        /// </summary>
        [Display(Name = "lblOverrideReason", ResourceType = typeof(AppResources))]
        public string selectedOverrideReason { get; set; }
        public List<SelectListItem> OverrideReasonList { get; set; }

        public string scanDocumentNowOrLater { get; set; }


        /// <summary>
        /// The four inspection and parking fees share their attributes, including the Weight range
        /// type. Inspection, reinspection and late inspection each also have an Original value and
        /// an Override flag; ParkingFee has neither.
        /// </summary>
        [Display(Name = "lblInspectionFee", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CountyAmount)]
        [cRange(cRangeAttribute.RangeType.Weight)]
        [cIsAmount]
        public string InspectionFee { get; set; }

        [Display(Name = "lblReinspectionFee", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CountyAmount)]
        [cRange(cRangeAttribute.RangeType.Weight)]
        [cIsAmount]
        public string ReinspectionFee { get; set; }

        [Display(Name = "lblLateInspectionFee", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CountyAmount)]
        [cRange(cRangeAttribute.RangeType.Weight)]
        [cIsAmount]
        public string LateInspectionFee { get; set; }

        [Display(Name = "lblParkingFee", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CountyAmount)]
        [cRange(cRangeAttribute.RangeType.Weight)]
        [cIsAmount]
        public string ParkingFee { get; set; }

        /// <summary>
        /// Text copies of three of the fees kept beside the editable ones. This class never fills
        /// them.
        /// </summary>
        public string OriginalInspectionFee { get; set; }
        public string OriginalReinspectionFee { get; set; }
        public string OriginalLateInspectionFee { get; set; }

        /// <summary>
        /// Override flags for the three inspection fees, one for each Original value above.
        /// </summary>
        public bool InspectionFeeOverride { get; set; }

        public bool ReInspectionFeeOverride { get; set; }

        public bool LateInspectionFeeOverride { get; set; }

        public string PmtVIN { get; set; }

        public bool IsLease { get; set; }
        /// <summary>
        /// hdn-prefixed strings carry values between requests. Nothing in this class reads or
        /// writes them.
        /// </summary>
        public string NADAHdnFld { get; set; }
        public string hdnNadaMakeInfo { get; set; }
        public string hdnFuleType { get; set; }
        public string hdnVehicleBrand { get; set; }
        public string hdnVehicleStatus { get; set; }

        public string BodyStyleHField { get; set; }
        public string typeOfParameterWirhValue { get; set; }
        /// <summary>
        /// FillVehicleDetails writes the vehicle DTO's SystemVIN here as text, and writes the
        /// registrant's RegID as text into RegIdHField.
        /// </summary>
        public string PhxVehIdHField { get; set; }
        public string RegIdHField { get; set; }
        public string ownerPhyHiddenValidate { get; set; }
        public string grgValidateHidden { get; set; }
        public string HiddenAddressString { get; set; }
        public bool ForUpdateChk { get; set; }
        public string HLienH1Info { get; set; }
        public string HLienH2Info { get; set; }
        /// <summary>
        /// VehicleIdTxt and SeqNoTxt receive the vehicle DTO's VehicleID and SequenceNo as text.
        /// OldVehicleIdTxt is not set here.
        /// </summary>
        public string VehicleIdTxt { get; set; }
        public string SeqNoTxt { get; set; }
        public string CancelBtnText { get; set; }
        public string OldVehicleIdTxt { get; set; }
        public string DelReasonIndForUndoHField { get; set; }
        public string TransId { get; set; }
        /// <summary>
        /// Panel visibility switches. All default to false because this class does not set them.
        /// </summary>
        public bool VisiblePnlOverride { get; set; }
        public bool VisibleDocumentCollection { get; set; }
        public bool CopyFromThisVehiclePnl { get; set; }
        public bool AmmendVehiclePnl { get; set; }

        public bool OldVehicleDetailsPnl { get; set; }

        public string error4WgtGrp { get; set; }
        public string FltType { get; set; }
        /// <summary>
        /// The prv-prefixed strings and PrevBodystyle are plain text values with no attributes, and
        /// this class never sets them.
        /// </summary>
        public string PrevBodystyle { get; set; }

        public string prvDdlBodyStyle { get; set; }

        public string prvInsDocStatus { get; set; }
        public string prvSaleTaxdocStatus { get; set; }
        public string prvFuleType { get; set; }
        /// <summary>
        /// The remanufacture plate details are all text, displayed under
        /// isDisplayRemanufacturedPlate.
        /// </summary>
        public string remanufactureplateno { get; set; }
        public string remanufactureplaterequestdate { get; set; }
        public string remanufactureplatecurrentstatus { get; set; }
        public string remanufactureplatecreateduserid { get; set; }
        public string remanufactureplatelastupdateddate { get; set; }
        public string remanufactureplatelastupdateduserid { get; set; }
        public bool isDisplayRemanufacturedPlate { get; set; }

        #region documentsfield

        /// <summary>
        /// Document selection inputs. documents holds DocumentsVo entries and DocumentList holds
        /// options, and both start null here.
        /// </summary>
        public string DocuemntName { get; set; }
        public List<DocumentsVo> documents { get; set; }

        public IEnumerable<SelectListItem> DocumentList { get; set; }

        /// <summary>
        /// Most documents below follow one naming pattern: a value property, then a number and a
        /// reference number, though the suffixes vary (Nbr, DocRefNbr, RefNbr, DBDocNbr). The HVUT
        /// set instead splits into a document number, a DB number, a form value and a reference.
        /// </summary>
        public string HVUTDocNumber { get; set; }

        public string HVUTDBDocNbr { get; set; }


        public string HVUTForm2290 { get; set; }

        public string HVUCForm2290DocRefNbr { get; set; }

        public string LESDocNumber { get; set; }

        public string LESDBDocNbr { get; set; }

        public string LeaseContract { get; set; }

        public string LeaseContractDocRefNbr { get; set; }

        /// <summary>
        /// The county registration group orders its members differently from the others: number,
        /// value, then DB number.
        /// </summary>
        public string CountyRegDocNumber { get; set; }

        public string CountyReg { get; set; }

        public string CountyRegDBDocNbr { get; set; }

        public string BillOfSale { get; set; }

        public string BillOfSaleDocRefNbr { get; set; }

        public string BillOfSaleDbDocNbr { get; set; }

        public string TitleDocument { get; set; }
        public string TitleDocumentNbr { get; set; }
        public string TitleDocumentDocRefNbr { get; set; }

        public string InsuranceDocument { get; set; }
        public string InsuranceDocumentNbr { get; set; }
        public string InsuranceDocumentDocRefNbr { get; set; }

        public string PrivilegeTax { get; set; }
        public string PrivilegeTaxNbr { get; set; }
        public string PrivilegeTaxRefNbr { get; set; }

        /// <summary>
        /// Lone string inside the documents region with no matching number or reference properties.
        /// </summary>
        public string SecurityCode { get; set; }

        public string PSCForm4 { get; set; }
        public string PSCForm4Nbr { get; set; }
        public string PSCForm4RefNbr { get; set; }

        public string SalesTaxReceipt { get; set; }
        public string SalesTaxReceiptNbr { get; set; }
        public string SalesTaxReceiptDocRefNbr { get; set; }

        public string SafetyResponsibilityForm { get; set; }
        public string SafetyResponsibilityFormNbr { get; set; }
        public string SafetyResponsibilityFormRefNbr { get; set; }

        public string OwnerPermissionToRegister { get; set; }
        public string OwnerPermissionToRegisterNbr { get; set; }
        public string OwnerPermissionToRegisterRefNbr { get; set; }

        public string InspectionReport { get; set; }
        public string InspectionReportFormNbr { get; set; }
        public string InspectionReportFormRefNbr { get; set; }

        public string InspectionFeeCompliance { get; set; }
        public string InspectionFeeComplianceFormNbr { get; set; }
        public string InspectionFeeComplianceFormRefNbr { get; set; }

        public string ProofOfOwnership { get; set; }
        public string ProofOfOwnershipNbr { get; set; }
        public string ProofOfOwnershipDocRefNbr { get; set; }

        public string VinInspection { get; set; }
        public string VinInspectionNbr { get; set; }
        public string VinInspectionDocRefNbr { get; set; }


        public string LeaseAgreement { get; set; }
        public string LeaseAgreementNbr { get; set; }
        public string LeaseAgreementDocRefNbr { get; set; }

        public string FederalAnnualDOTInspection { get; set; }
        public string FederalAnnualDOTInspectionNbr { get; set; }
        public string FederalAnnualDOTInspectionDocRefNbr { get; set; }

        public string InspectorQualifications { get; set; }
        public string InspectorQualificationsNbr { get; set; }
        public string InspectorQualificationsDocRefNbr { get; set; }

        public string PermitLetterForDumpTrucks { get; set; }
        public string PermitLetterForDumpTrucksNbr { get; set; }
        public string PermitLetterForDumpTrucksDocRefNbr { get; set; }

        public string SalvageInspection { get; set; }
        public string SalvageInspectionNbr { get; set; }
        public string SalvageInspectionDocRefNbr { get; set; }


        public string PlateReturndoc { get; set; }
        public string PlateReturndocNbr { get; set; }
        public string PlateReturndocRefNbr { get; set; }

        public string EstimatedDistanceStatementdoc { get; set; }
        public string EstimatedDistanceStatementdocNbr { get; set; }
        public string EstimatedDistanceStatementdocRefNbr { get; set; }


        public string CurrentbaseStateRegdoc { get; set; }
        public string CurrentbaseStateRegdocNbr { get; set; }
        public string CurrentbaseStateRegdocRefNbr { get; set; }

        /// <summary>
        /// Only the proof-of-sale, proof-of-totaled and terminated-lease documents carry display
        /// labels; each also has a reference number and a DB number.
        /// </summary>
        [Display(Name = "lblProofOfsale", ResourceType = typeof(AppResources))]
        public string ProofOfSale { get; set; }
        public string ProofOfSaleDocRefNbr { get; set; }
        public string ProofOfSaleDbDocNbr { get; set; }

        [Display(Name = "lblProofTotalleddoc", ResourceType = typeof(AppResources))]
        public string ProofOfTotaled { get; set; }
        public string ProofOfTotaledDocRefNbr { get; set; }
        public string ProofOfTotaledDbDocNbr { get; set; }

        [Display(Name = "lblTerminatedLeaseDoc", ResourceType = typeof(AppResources))]
        public string TerminatedLease { get; set; }
        public string TerminatedLeaseDocRefNbr { get; set; }
        public string TerminatedLeaseDbDocNbr { get; set; }

        //Document Section flags:-
        public string CalrarioTrailerFlag { get; set; }
        public string CalrarioDistanceFlag { get; set; }
        public string UTSpecialTruckFlag { get; set; }
        public string NewUsedF { get; set; }

        public string CoSpecialTruck { get; set; }

        #endregion



        /// <summary>
        /// Distance takes up to nine digits and reuses the AccountNo range type for its range
        /// check.
        /// </summary>
        [Display(Name = "lblDistance", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string Distance { get; set; }

        [Display(Name = "lblDistanceType", ResourceType = typeof(AppResources))]
        public string DistanceType { get; set; }

        /// <summary>
        /// Free-text county, capped at 40 characters. The options live in cdCounty.
        /// </summary>
        [Display(Name = "lblCounty", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(40)]
        public string County { get; set; }

        [Display(Name = "lblHighwayDistrict", ResourceType = typeof(AppResources))]
        public string HighwayDistrict { get; set; }

        [Display(Name = "lblOperationType", ResourceType = typeof(AppResources))]
        public string OperationType { get; set; }

        /// <summary>
        /// Loaded from the registrant's PurchaseMUsd through ToString, so the loaded text is not
        /// held to the seven-character limit that applies to typed input.
        /// </summary>
        [cTextBoxMaxlength(7)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string PurchasePrice { get; set; }

        /// <summary>
        /// Loaded through StringUtil.DateTimeToString from the registrant's PurchaseDt, then
        /// subject to the standard date checks when edited.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblPurchaseDate", ResourceType = typeof(AppResources))]
        public string PurchaseDate { get; set; }

        /// <summary>
        /// Checkbox tied by its label family to NoOfDays, whose label is lblTearNoOfDays.
        /// </summary>
        public bool IsTearIndicator { get; set; }

        /// <summary>
        /// Loaded from the registrant's FactoryPrice as text. Typed input is digits only, up to
        /// seven.
        /// </summary>
        [cTextBoxMaxlength(7)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string FactoryPrice { get; set; }

        /// <summary>
        /// FillVehicleDetails sets this true only when the supplement's ExistingPlateF is exactly
        /// "Y"; "y", "N", an empty value or null all give false. IsUseExistingPlateString is not
        /// derived from it here.
        /// </summary>
        public bool IsUseExistingPlate { get; set; }
        public string IsUseExistingPlateString { get; set; }

        /// <summary>
        /// Loaded from the supplement's ExistingPlateNbr. Typed input uses the plate length and
        /// hyphen character set.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        public string ExistingPlate { get; set; }

        /// <summary>
        /// Loaded unchanged from the supplement's SafeF.
        /// </summary>
        public string SaftyChangeDuringYear { get; set; }
        public bool IsNewPlateRequired { get; set; }
        public string IsNewPlateRequiredString { get; set; }
        public string PrimaryDocument { get; set; }

        /// <summary>
        /// PlatNo is a separate seven-character field from PlateNo and ToVehiclePlateNo further
        /// down.
        /// </summary>
        [cTextBoxMaxlength(7)]
        public string PlatNo { get; set; }
        public string PlateSubType { get; set; }
        public bool IsLeaseExpectedToChange { get; set; }
        public string ModelQueryString { get; set; }
        public string PlateExpYear { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblPlateReturnDate", ResourceType = typeof(AppResources))]
        public string plateReturnDate { get; set; }

        /// <summary>
        /// Nullable DateTime, so an empty box can bind as null, though it carries the same text
        /// mask and date checks as the string dates.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblVehicleVerificationDate", ResourceType = typeof(AppResources))]
        public DateTime? VehicleVerificationDate { get; set; }

        #region drop down lists
        /// <summary>
        /// Option lists for the page's drop-downs. This class never assigns any of them, so each is
        /// null until the caller sets it.
        /// </summary>
        public List<SelectListItem> CdTblPrimaryDocument { get; set; }
        public List<SelectListItem> CdTblDocumentStatus { get; set; }
        public List<SelectListItem> CdTblYesNo { get; set; }
        /// <summary>
        /// CdTblBlankYesNo exists beside CdTblYesNo.
        /// </summary>
        public List<SelectListItem> CdTblBlankYesNo { get; set; }

        public List<SelectListItem> CdTblHVUT { get; set; }

        public List<SelectListItem> CdTblSpecialUse { get; set; }

        public List<SelectListItem> CdTblTitleDocumentType { get; set; }


        public List<SelectListItem> CdTblFuelType { get; set; }

        public List<SelectListItem> CdTblBodyStyle { get; set; }

        public List<SelectListItem> CdTblMake { get; set; }

        public List<SelectListItem> CdTblColor { get; set; }

        public List<SelectListItem> CdTblOverrideReason { get; set; }
        public List<SelectListItem> CdTblPlateDeleteReason { get; set; }
        public List<SelectListItem> CdTblPlateStatus { get; set; }

        public List<SelectListItem> CdTblAxles { get; set; }

        public List<SelectListItem> CdTblCmbAxles { get; set; }

        public List<SelectListItem> CdTblVehicleStatus { get; set; }
        public List<SelectListItem> CdTblCMVFleetType { get; set; }
        public List<SelectListItem> CdTblRestrictedPlatType { get; set; }
        public List<SelectListItem> CdTblRegistrantType { get; set; }
        public List<SelectListItem> CdTblVehicleUseType { get; set; }
        /// <summary>
        /// Options for VehDtlTitleJurisdiction, named with a Jur prefix rather than CdTbl.
        /// </summary>
        public List<SelectListItem> JurTblTitleJurisdiction { get; set; }
        public List<SelectListItem> UsdotAddressWeightGroup { get; set; }

        public List<SelectListItem> cdTblLuggageList { get; set; }
        public List<SelectListItem> cdTblLeaseList { get; set; }
        public List<SelectListItem> cdTblDstType { get; set; }
        public List<SelectListItem> cdCounty { get; set; }

        public List<SelectListItem> cdTblOprationtype { get; set; }

        public List<SelectListItem> CdPurchaseLoc { get; set; }
        public List<SelectListItem> CdHstSalTyp { get; set; }
        public List<SelectListItem> HSTExemptionCode { get; set; }
        #endregion

        public List<SelectListItem> highwayDistrictList { get; set; }

        /// <summary>
        /// Nested models and DTO lists for related page sections, all left unset by this class.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }
        public FleetDto fleetSelected { get; set; }
        public bool isDisplayFlGrid { get; set; }
        /// <summary>
        /// These three properties share their names with their element types. C# still resolves the
        /// name as the type where a type is expected, as in the FillVehicleDetails parameter list.
        /// </summary>
        public List<VehicleSupplementDto> VehicleSupplementDto { get; set; }
        public List<RegistrantDto> RegistrantDto { get; set; }
        public List<VehicleDto> VehicleDto { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so it reads DateTime.MinValue unless set.
        /// </summary>
        public DateTime cviewCheckDt { get; set; }

        public string Remanufactured { get; set; }
        public bool IsRemanufactured { get; set; }
        /// <summary>
        /// The backing field is initialized in its declaration, so cviewError is not null on a new
        /// instance. The setter stores any value given, null included.
        /// </summary>
        string _cviewError = "";
        public string cviewError
        {
            get
            {
                return _cviewError;
            }
            set { _cviewError = value; }
        }

        /// <summary>
        /// Tree nodes for a tree view section. This class does not populate them.
        /// </summary>
        public IEnumerable<TreeViewNode> TreeView { get; set; }

        public bool IsDisplayGrid { get; set; }

        /// <summary>
        /// Text flag, not a bool, for showing the deleted-vehicle document area in undo mode.
        /// </summary>
        public string isDisplayDltVehDocumentForUNDO { get; set; }

        public SupplementVM supplementVM { get; set; }

        /// <summary>
        /// Nullable int loaded directly from the registrant's TIN, separate from the
        /// VehDtlSafetyTin text field.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public int? Tin { get; set; }

        #region ShowHide properties
        /// <summary>
        /// The visibility switches for page sections. This class does not create the instance, so
        /// it is null until assigned.
        /// </summary>
        public ShowHideDetails ShowHideFieldsDetails { get; set; }

        /// <summary>
        /// ShowPageHeader and ShowAccountDetails default to true through initialized backing
        /// fields. The remaining thirteen auto-properties default to false, so a new instance shows
        /// the header and account details and hides every other switchable section.
        /// </summary>
        public class ShowHideDetails
        {
            bool showPageHeader = true;
            bool showAccountDetails = true;

            public bool ShowVinCorrectionNewVehicleDetails { get; set; }
            public bool ShowNoOfVehicles { get; set; }
            public bool ShowNewPlateRequired { get; set; }
            public bool ShowChangeAddressOnUSDOT { get; set; }
            public bool ShowIsTheLeaseExpectedToChange { get; set; }
            public bool ShowRegistrationDetailsSection { get; set; }
            public bool ShowDocumentationRequirementsForAdminFeeandFeeCalculationSection { get; set; }
            public bool ShowDocumentTrackingSection { get; set; }
            public bool ShowRegistrationStatusForVehicleMaintenance { get; set; }
            public bool ShowCommentsSection { get; set; }
            public bool ShowToVehicleDetailsSection { get; set; }
            public bool ShowLastUpdatedUserIdTimeStampAndCreateUserIdTimeStamp { get; set; }
            public bool ShowRegistrationStatusCode { get; set; }
            public bool ShowPageHeader
            {
                get { return showPageHeader; }
                set { showPageHeader = value; }
            }
            public bool ShowAccountDetails
            {
                get { return showAccountDetails; }
                set { showAccountDetails = value; }
            }


        }

        #endregion

        /// <summary>
        /// Copies fleet and supplement header values into the target model passed as the third
        /// argument, not necessarily this instance. Both DTOs and the target are dereferenced
        /// without null checks. AccountNo, FleetNo and SupplementNo are not touched. For a fleet
        /// with month 3, the month is written as "03".
        /// </summary>
        public void FillAccountDetails(FleetDto fleetDto, SupplementDto supplementDto, VehicleDetailsVM mdlVehicleInquiryDetails)
        {
            mdlVehicleInquiryDetails.LegalName = fleetDto.RegistrantName;
            mdlVehicleInquiryDetails.DbaName = fleetDto.DBA;
            mdlVehicleInquiryDetails.ExpirationMonth = fleetDto.FltExpMonth.ToString().PadLeft(2, '0');
            mdlVehicleInquiryDetails.ExpirationYear = fleetDto.FltExpYear.ToString();
            // The supplement's SuppTypeInd is stored as the description text without translation.
            mdlVehicleInquiryDetails.SupplementDescription = supplementDto.SuppTypeInd;
            mdlVehicleInquiryDetails.CMVFleetType = fleetDto.CMVFleetType == Constants.CMV_FLEET_TYPES.RESTRICTED ? "Y" : "N";
        }

        /// <summary>
        /// Copies vehicle, registrant and supplement values into the target model, turning numbers
        /// into text and applying several display rules. The two address DTOs may be null and are
        /// checked first. The other inputs are dereferenced directly, so passing null for any of
        /// them throws.
        /// </summary>
        public void FillVehicleDetails(VehicleSupplementDto VehSuppDto, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleDetailsVM mdlVehicleInquiryDetails, McsIrRegOwnerAddrDto phyAddrDto, McsIrRegOwnerAddrDto regownrGrgDto)
        {
            mdlVehicleInquiryDetails.RegIdHField = registrantDto.RegID.ToString();

            mdlVehicleInquiryDetails.PhxVehIdHField = vehicleDto.SystemVIN.ToString();
            mdlVehicleInquiryDetails.VehicleIdTxt = vehicleDto.VehicleID.ToString();
            mdlVehicleInquiryDetails.SeqNoTxt = vehicleDto.SequenceNo.ToString();

            // The MCSIP level comes from the registrant DTO's getMcsipLevel method and is stored
            // as text.
            mdlVehicleInquiryDetails.McsipLevel = registrantDto.getMcsipLevel().ToString();
            mdlVehicleInquiryDetails.VehDtlVin = vehicleDto.VIN;
            mdlVehicleInquiryDetails.VehDtlYear = vehicleDto.ModelCCYY;
            mdlVehicleInquiryDetails.VehDtlModel = vehicleDto.ModelModelInd;
            mdlVehicleInquiryDetails.VehDtlSeats = vehicleDto.Seats.ToString();
            // A value of 0 or less becomes an empty string, so an unknown axle count shows as
            // blank rather than "0".
            mdlVehicleInquiryDetails.VehDtlAxles = vehicleDto.Axles > 0 ? vehicleDto.Axles.ToString() : string.Empty;

            mdlVehicleInquiryDetails.VehDtlCombinedAxles = vehicleDto.CombinedAxles.ToString();
            mdlVehicleInquiryDetails.VehDtlUnitNo = registrantDto.UnitNo;

            mdlVehicleInquiryDetails.VehDtlUnladenWeight = vehicleDto.UnladenWeight > 0 ? vehicleDto.UnladenWeight.ToString() : string.Empty;
            mdlVehicleInquiryDetails.VehDtlTitleNo = registrantDto.TitleNo;

            // Positive values are padded on the left with zeros to nine digits; 0 or less gives an
            // empty string.
            mdlVehicleInquiryDetails.VehDtlSafetyUsdot = registrantDto.UsdotNo > 0 ? registrantDto.UsdotNo.ToString().PadLeft(9, '0') : string.Empty;
            mdlVehicleInquiryDetails.Tin = registrantDto.TIN;

            mdlVehicleInquiryDetails.PurchasePrice = registrantDto.PurchaseMUsd.ToString();
            // The date text conversion is delegated to StringUtil.DateTimeToString, so its format
            // is the one that helper uses.
            mdlVehicleInquiryDetails.PurchaseDate = StringUtil.DateTimeToString(registrantDto.PurchaseDt);
            mdlVehicleInquiryDetails.FactoryPrice = registrantDto.FactoryPrice.ToString();
            mdlVehicleInquiryDetails.MSRPPrice = registrantDto.MsrpM.ToString();

            // Exact, case-sensitive "Y" comparison.
            mdlVehicleInquiryDetails.IsUseExistingPlate = VehSuppDto.ExistingPlateF == "Y" ? true : false;
            mdlVehicleInquiryDetails.ExistingPlate = VehSuppDto.ExistingPlateNbr;
            mdlVehicleInquiryDetails.SaftyChangeDuringYear = VehSuppDto.SafeF;
            mdlVehicleInquiryDetails.VehDtlCountyPlate = VehSuppDto.CntyPlateNbr;
            mdlVehicleInquiryDetails.VehDtlCountyPlateType = VehSuppDto.CntyPlateType;
            // The county weight goes straight into the nullable int property.
            mdlVehicleInquiryDetails.VehDtlCountyWeight = VehSuppDto.CntyWgt;

            // The length test runs on the trimmed value, while the three substrings (positions
            // 0-2, 3-5 and 6 onward) are taken from the value as stored.
            mdlVehicleInquiryDetails.OwnerPhoneNo = (registrantDto.OwnerPhoneNbr == null || registrantDto.OwnerPhoneNbr.Trim().Length != 10) ? registrantDto.OwnerPhoneNbr :
                registrantDto.OwnerPhoneNbr.Substring(0, 3) + '-' + registrantDto.OwnerPhoneNbr.Substring(3, 3) + '-' + registrantDto.OwnerPhoneNbr.Substring(6);
            mdlVehicleInquiryDetails.LeaseOrOwner = VehSuppDto.LEASEType;
            mdlVehicleInquiryDetails.Luggage = VehSuppDto.LuggageF;
            // The physical address is built by appending each non-blank part, with its separator
            // in front of the part itself. With line A, city B, zip Z and jurisdiction J the
            // result is "A, B - Z, J". With a blank line it starts with ", B".
            string PhyAddr = string.Empty;

            // A null physical address DTO leaves OwnerAddress as an empty string.
            if (StringUtil.IsNotNull(phyAddrDto))
            {
                if (StringUtil.isNotBlank(phyAddrDto.AddrLine1))
                    PhyAddr += phyAddrDto.AddrLine1;

                if (StringUtil.isNotBlank(phyAddrDto.City))
                    PhyAddr += ", " + phyAddrDto.City;
                if (StringUtil.isNotBlank(phyAddrDto.Zip))
                    PhyAddr += " - " + phyAddrDto.Zip;
                if (StringUtil.isNotBlank(phyAddrDto.Jur))
                    PhyAddr += ", " + phyAddrDto.Jur;
            }
            mdlVehicleInquiryDetails.OwnerAddress = PhyAddr;//Right Pan

            // The garage or mailing address is built the same way, but tests each part with
            // isEmptyTrim and adds a country. With A, B, Z, J and country C it yields "A, B - Z,
            // J, C". A null DTO gives an empty string.
            string ownerGrgAddr = string.Empty;
            if (StringUtil.IsNotNull(regownrGrgDto))
            {
                if (!StringUtil.isEmptyTrim(regownrGrgDto.AddrLine1))
                    ownerGrgAddr += regownrGrgDto.AddrLine1;
                if (!StringUtil.isEmptyTrim(regownrGrgDto.City))
                    ownerGrgAddr += ", " + regownrGrgDto.City;
                if (!StringUtil.isEmptyTrim(regownrGrgDto.Zip))
                    ownerGrgAddr += " - " + regownrGrgDto.Zip;
                if (!StringUtil.isEmptyTrim(regownrGrgDto.Jur))
                    ownerGrgAddr += ", " + regownrGrgDto.Jur;
                if (!StringUtil.isEmptyTrim(regownrGrgDto.Country))
                    ownerGrgAddr += ", " + regownrGrgDto.Country;
            }
            mdlVehicleInquiryDetails.OwnerMailAddress = ownerGrgAddr;
            // The LCS brand, body type and status strings are copied unchanged, and the cylinder
            // count is copied as a number.
            mdlVehicleInquiryDetails.VehicleBrand = vehicleDto.LcsVehicleBrand;
            mdlVehicleInquiryDetails.LcsBodyType = vehicleDto.LcsBodyType;
            mdlVehicleInquiryDetails.VehicleStatus = vehicleDto.LcsVehicleStatus;
            mdlVehicleInquiryDetails.Cylinders = vehicleDto.CylindersN;

            mdlVehicleInquiryDetails.LesseeCustNo = VehSuppDto.LesseeCustNo;
            mdlVehicleInquiryDetails.IftaAcctNbr = registrantDto.IftaAcctNbr;
            mdlVehicleInquiryDetails.InsuranceExpiryDate = StringUtil.DateTimeToString(registrantDto.InsuranceExpiryDate);
            mdlVehicleInquiryDetails.InsuranceComName = registrantDto.InsuranceComName;
            mdlVehicleInquiryDetails.InsurancePolicyNo = registrantDto.InsurancePolicyNo;
            mdlVehicleInquiryDetails.PurchLocation = VehSuppDto.PurchLoc;
            mdlVehicleInquiryDetails.VehDtlMake = vehicleDto.ModelMakeInd;
            // The tax amount and the HST numbers are turned into text with ToString and copied
            // with no blanking, so any zero values appear as "0".
            mdlVehicleInquiryDetails.TaxableM = VehSuppDto.TaxableM.ToString();
            mdlVehicleInquiryDetails.HstSalTyp = VehSuppDto.HstSalesTypeInd;
            mdlVehicleInquiryDetails.HstNbr = VehSuppDto.HstNbr.ToString();
            mdlVehicleInquiryDetails.HstSellDealerNbr = VehSuppDto.HstSellDealerNbr.ToString();
            mdlVehicleInquiryDetails.HstSellDealerOvrNbr = VehSuppDto.HstSellDealerOvrNbr.ToString();
            mdlVehicleInquiryDetails.HstBuyerDealerNbr = VehSuppDto.HstBuyerDealerNbr.ToString();
            mdlVehicleInquiryDetails.HstBuyerDealerOvrNbr = VehSuppDto.HstBuyerDealerOvrNbr.ToString();
            mdlVehicleInquiryDetails.HstExemptionCd = VehSuppDto.HstExemptionCd;
            // Like the existing-plate flag, this becomes true only for an exact "Y".
            mdlVehicleInquiryDetails.ChargeReplaceVehiclePermitF = VehSuppDto.ChargeReplaceVehiclePermitF == "Y";
        }
        #region private properties

        /// <summary>
        /// Despite the region name, these members are public and bind like the rest of the model.
        /// </summary>
        public int Cvor { get; set; }
        public List<SelectListItem> CdPlateDisposition { get; set; }

        //Update Vin Number
        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789/")]
        public string NewVIN { get; set; }

        /// <summary>
        /// System VIN for the update, digits only, up to 15 characters.
        /// </summary>
        [Display(Name = "lblSystemVin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(15)]
        public string NewSystemVIN { get; set; }

        /// <summary>
        /// NewVehDtlMake and NewVehDtlYear have labels but no length or filter attributes.
        /// </summary>
        [Display(Name = "lblMake", ResourceType = typeof(AppResources))]
        public string NewVehDtlMake { get; set; }

        [Display(Name = "lblYear", ResourceType = typeof(AppResources))]
        public string NewVehDtlYear { get; set; }

        [Display(Name = "lblActualDistConfirmation", ResourceType = typeof(AppResources))]
        public bool ActualDistConfirmation { get; set; }

        /// <summary>
        /// A single-member enumeration.
        /// </summary>
        public enum ViewTypes
        {
            View,
        };

        public string InquiryPageHraderRightSide { get; set; }

        public bool IsIntrastate { get; set; }

        public string McsipLevel { get; set; }

        public string VehSuspLevel { get; set; }

        public string ServiceType { get; set; }

        public string ServiceTypeCd { get; set; }

        public string ServiceTransID { get; set; }

        public string LastUpdatedUserID { get; set; }

        public string LastUpdatedTimeStamp { get; set; }

        public string CreateUserId { get; set; }

        public string CreateTimeStamp { get; set; }

        public string RegistrationIssueDate { get; set; }

        public string RegistrationEffDate { get; set; }

        public string RegistrationExpDate { get; set; }

        public string RegTitleNo { get; set; }

        public string RegTitleIssueDate { get; set; }

        public string PlateYear { get; set; }

        public string PlateType { get; set; }

        public string CabCardIssueDate { get; set; }

        public string RegistrationStatus { get; set; }

        public string RegStatus { get; set; }

        /// <summary>
        /// This flag is independent of ShowHideDetails.ShowRegistrationStatusCode. Setting one does
        /// not change the other.
        /// </summary>
        public bool ShowRegistrationStatusCode { get; set; }

        public string RegistrationLastUpdatedUserId { get; set; }

        public string RegistrationLastUpdatedTimeTs { get; set; }

        public string TransferableRegistration { get; set; }

        public string OfficeId { get; set; }

        public string GRATISTransId { get; set; }

        public string TAIssueDate { get; set; }

        public string TAEffDate { get; set; }

        public string TAExpDate { get; set; }

        public string TANo { get; set; }

        public string DecalIssueDate { get; set; }

        public string DecalYear { get; set; }

        public string DecalNo { get; set; }
        /// <summary>
        /// Credit amounts labelled through the StateFeeCredit and CountyFeeCredit resources, both
        /// checked as amounts, with no length or filter attributes.
        /// </summary>
        [Display(Name = "StateFeeCredit", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public string AdvaloremCredit { get; set; }

        [Display(Name = "CountyFeeCredit", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public string RegistrationCredit { get; set; }

        [Display(Name = "lblCreditedVIN", ResourceType = typeof(AppResources))]
        public string CreditedVIN { get; set; }

        /// <summary>
        /// Number of days, up to two digits.
        /// </summary>
        [Display(Name = "lblTearNoOfDays", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string NoOfDays { get; set; }

        /// <summary>
        /// Content for the VIN decoder popup, which is shown when IsShowVinDecoderModalPopup is
        /// true. The VIN picked there goes to DecodedSelectedVin.
        /// </summary>
        public string VinDecoderModalPopupContent { get; set; }

        //VIN Correction

        [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        public string ToVehicleUnitNo { get; set; }

        /// <summary>
        /// The target VIN length is a literal 17 with no character filter, unlike the other VIN
        /// fields that use the VIN length type.
        /// </summary>
        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(17)]
        public string ToVehicleVIN { get; set; }

        /// <summary>
        /// PlateNo carries only a label. ToVehiclePlateNo carries only a ten-character limit.
        /// </summary>
        [Display(Name = "lblPlateNo", ResourceType = typeof(AppResources))]
        public string PlateNo { get; set; }

        [cTextBoxMaxlength(10)]
        public string ToVehiclePlateNo { get; set; }

        [Display(Name = "lblSystemVin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(15)]
        public string ToVehicleSystemVIN { get; set; }

        public bool IsShowVinDecoderModalPopup { get; set; }
        public string DecodedSelectedVin { get; set; }

        public List<SelectListItem> CdTblRegistrationStatus { get; set; }
        public List<SelectListItem> CdTblMcsIpLevel { get; set; }
        public List<SelectListItem> CdTblVehSuspLevel { get; set; }
        public bool DisplayConfirmCancel { get; set; }

        public bool IsDelVehSelPage { get; set; }

        public string Personlized_F { get; set; }

        public bool IsVenityPlate { get; set; }
        public bool SecondPlateF { get; set; }
        public bool SecondPlateFeeOverrideF { get; set; }
        public string McoF { get; set; }

        /// <summary>
        /// Receives the joined physical address built in FillVehicleDetails.
        /// </summary>
        public string OwnerAddress { get; set; }

        public int OwnerRin { get; set; }

        /// <summary>
        /// Receives the joined mailing or garage address, the one that includes the country.
        /// </summary>
        public string OwnerMailAddress { get; set; }

        public string VehicleBrand { get; set; }

        public string LcsBodyType { get; set; }

        /// <summary>
        /// Code twin of LcsBodyType. Only the text form is loaded by FillVehicleDetails.
        /// </summary>
        public string LcsBodyTypeCd { get; set; }

        public string VehicleStatus { get; set; }

        /// <summary>
        /// Copied as a number from the vehicle's CylindersN, so it reads 0 when not loaded.
        /// </summary>
        public short Cylinders { get; set; }

        [Display(Name = "lblFinancialLessee", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string LesseeCustNo { get; set; }

        /// <summary>
        /// IFTA account, up to 11 characters, using the alphanumeric-underscore-dash-slash filter,
        /// like the insurance name and policy fields.
        /// </summary>
        [Display(Name = "lblIFTAAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(11)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumericUnderscoreDashSlash)]
        public string IftaAcctNbr { get; set; }

        /// <summary>
        /// Loaded through StringUtil.DateTimeToString from the registrant's insurance expiry date,
        /// then checked like the other date text fields.
        /// </summary>
        [Display(Name = "lblInsuranceExpiryDate1", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string InsuranceExpiryDate { get; set; }

        [Display(Name = "lblInsuranceCompanyName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumericUnderscoreDashSlash)]
        public string InsuranceComName { get; set; }

        [Display(Name = "lblPolicyNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(30)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumericUnderscoreDashSlash)]
        public string InsurancePolicyNo { get; set; }

        /// <summary>
        /// Loaded from the supplement's PurchLoc. The options are in CdPurchaseLoc.
        /// </summary>
        public string PurchLocation { get; set; }

        /// <summary>
        /// Taxable amount loaded from the supplement with ToString. Typed input is limited to ten
        /// decimal characters.
        /// </summary>
        [Display(Name = "lblOntTaxablePrice", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string TaxableM { get; set; }

        [Display(Name = "lblHstSalesType", ResourceType = typeof(AppResources))]
        public string HstSalTyp { get; set; }

        /// <summary>
        /// HST numbers are loaded as text from the supplement. Typed input uses the decimal filter,
        /// up to 9 characters here and 7 for the dealer numbers below.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string HstNbr { get; set; }

        [cTextBoxMaxlength(7)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string HstSellDealerNbr { get; set; }

        [cTextBoxMaxlength(7)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string HstSellDealerOvrNbr { get; set; }

        [cTextBoxMaxlength(7)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string HstBuyerDealerNbr { get; set; }

        [cTextBoxMaxlength(7)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string HstBuyerDealerOvrNbr { get; set; }
        /// <summary>
        /// Exemption code copied unchanged. The options are in HSTExemptionCode.
        /// </summary>
        public string HstExemptionCd { get; set; }

        public bool ChargeReplaceVehiclePermitF { get; set; }

        /// <summary>
        /// Text twin of ChargeReplaceVehiclePermitF. FillVehicleDetails sets only the bool.
        /// </summary>
        public string ChargeReplaceVehiclePermitFString { get; set; }

        public string MV1 { get; set; }

        public string MV2 { get; set; }

        /// <summary>
        /// MVIssueDt is a non-nullable DateTime and TaxAmt a decimal, so both hold default values
        /// until set, while TaxRate stays text.
        /// </summary>
        public DateTime MVIssueDt { get; set; }

        public decimal TaxAmt { get; set; }

        public string TaxRate { get; set; }

        /// <summary>
        /// The chosen plate disposition. The options are in CdPlateDisposition.
        /// </summary>
        [Display(Name = "lblPlateDisp", ResourceType = typeof(AppResources))]
        public string PlateDisposition { get; set; }

        public bool IsEmissionTestRequired { get; set; }

        /// <summary>
        /// LCS plate details kept as a whole DTO rather than copied into text fields.
        /// </summary>
        public LcsPlateDto lcsPlateInfo { get; set; }

        public string cc_permanent { get; set; }
        /// <summary>
        /// Registration timestamps kept as text.
        /// </summary>
        public string LastRegAddedTS { get; set; }
        public string LastRegUpdateTS { get; set; }
        #endregion
    }
}
