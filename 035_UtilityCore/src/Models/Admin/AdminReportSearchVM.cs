/*
 * Carries the criteria a user enters on the admin report search screens, along with the option
 * lists those screens build their drop-downs from; it has no methods and no logic of its own. One
 * instance serves many different reports, so most properties matter to only some of them, and the
 * nested ShowHideDetails flags are the means shown here for marking which inputs apply. Each
 * drop-down pairs a string for the chosen value with a List<SelectListItem> of options. The caller
 * has to fill those lists before rendering, because nothing here creates them. Display attributes
 * take their captions from AppResources, while the c-prefixed attributes come from
 * Utility.Core.Util.
 */
namespace Utility.Core.Models.Admin
{
    using Microsoft.AspNetCore.Mvc.Rendering;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Utility.Core.Util;
    using Utility.Standard.Resources;

    /// <summary>
    /// Every property is an auto-property with no initializer. Reference-typed members such as the
    /// option lists and ShowHideFieldsDetails therefore start as null, and nullable numeric and
    /// date members start with no value rather than at zero.
    /// </summary>
    public class AdminReportSearchVM : BaseViewModel
    {
        //  IRP Annual Report
        //  Carrier Report
        //  Audit Apportioned Vehicle Listing
        //  Jurisdictional Mileage Fee Listing
        //  Account List Report
        //  Non-renewed Account
        //  Jurisdictional Fees Summary
        //  Year End Vehicle Report
        public class ShowHideDetails
        {
            /// <summary>
            /// Every flag in this nested class is a plain bool with no initializer, so a newly
            /// created ShowHideDetails has all flags false until the caller sets the ones a given
            /// report needs.
            /// </summary>
            public bool IRPAnnualReport { get; set; }
            public bool AuditApportionedVehicleListing { get; set; }
            public bool JurisdictionalMileageFeeListing { get; set; }
            public bool AccountListReport { get; set; }
            public bool NonRenewedAccount { get; set; }
            public bool JurFeesSummary { get; set; }
            public bool YearEndVehicleReport { get; set; }
            public bool DailyUserReport { get; set; }
            public bool SupplementsNotPaid { get; set; }
            public bool SupplementsPaidNotCompleted { get; set; }
            public bool AdministrativeFeeRevenue { get; set; }
            public bool OfficeStatistics { get; set; }
            public bool ChequeNotification { get; set; }
            /// <summary>
            /// ADO through CS keep their abbreviated names as they stand; check how callers and
            /// views use each one before renaming or removing it.
            /// </summary>
            public bool ADO { get; set; }
            public bool DBC { get; set; }
            public bool DLS { get; set; }
            public bool DTL { get; set; }
            public bool PCD { get; set; }
            public bool PDR { get; set; }
            public bool SEU { get; set; }
            public bool SIN { get; set; }
            public bool SIU { get; set; }
            public bool DSR { get; set; }
            public bool DTR { get; set; }
            public bool UPR { get; set; }
            public bool AVR { get; set; }
            public bool CS { get; set; }
            public bool DepositFinancialSummary { get; set; }
            public bool MiscellaneousFeeReport { get; set; }
            public bool BankDepositControl { get; set; }
            public bool TAReport { get; set; }
            public bool IncompleteTempAutho { get; set; }
            public bool SupplementTracking { get; set; }
            public bool EquipmentByUsdot { get; set; }
            public bool VehicleGVWFees { get; set; }
            public bool VehicleStatus { get; set; }
            public bool prismSuspDenial { get; set; }
            public bool ViewTransmittal { get; set; }
            public bool SupplementKeyed { get; set; }
            public bool LargeAccounts { get; set; }
            public bool AccountPaidReport { get; set; }
            public bool GVW_GREATER_THAN54999 { get; set; }
            public bool SupplementReport { get; set; }
            public bool AAVTVehicleReg { get; set; }
            /// <summary>
            /// CARRIERReport and CarrierReport, further down, differ only in letter case; C# treats
            /// them as two separate properties, so setting one leaves the other unchanged.
            /// </summary>
            public bool CARRIERReport { get; set; } 
            public bool InactiveAccountReport { get; set; }
            public bool IRP_VS_IFTA { get; set; }
            public bool AgingReport { get; set; }
            public bool IFTACoverSheet { get; set; }
            public bool AccountAddedReport { get; set; }
            public bool CarrierReport { get; set; }
            public bool AccountReceivableAgingReport { get; set; }
            public bool AccountClosedorRevokedReport { get; set; }
            public bool ActivityReport { get; set; }
            public bool OpenTaxReturnReport { get; set; }
            public bool ZeroTaxDueReport { get; set; }
            public bool DecalRequestReport { get; set; }
            public bool RefundRequestedReport { get; set; }
            public bool OffRoadCarrierReport { get; set; }
        }

        /// <summary>
        /// Year, ReturnYear, ReportYear, DecalYear, RegistrationYear and the fleet expiration year
        /// fields all reuse the FleetExpirationYear length and range types, so changing what that
        /// type allows changes all of them together.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblYear")]
        public int? Year { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblReturnYear")]
        public int? ReturnYear { get; set; }

        /// <summary>
        /// Month uses the Month length and range types, while FleetExpMonth below uses
        /// FleetExpirationMonth, so the two month inputs can be limited independently.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Month)]
        [cRange(cRangeAttribute.RangeType.Month)]
        [Display(ResourceType = typeof(AppResources), Name = "lblMonth")]
        public int? Month { get; set; }
        /// <summary>
        /// Nothing in this class creates a ShowHideDetails, so code that reads a flag through
        /// ShowHideFieldsDetails must set it first or the access throws a NullReferenceException.
        /// </summary>
        public ShowHideDetails ShowHideFieldsDetails { get; set; }
        public string filePath { get; set; }
        public string ElecDevType { get; set; }
        /// <summary>
        /// ElecDevType holds the chosen value and ElecDevTypeList the options; the same
        /// value-and-list pairing repeats for quarters, years, mode, distance type, printer and the
        /// later drop-downs.
        /// </summary>
        public List<SelectListItem> ElecDevTypeList { get; set; }
        [Display(Name = "lblStartQuarter", ResourceType = typeof(AppResources))]
        public string StartingQtr { get; set; }
        [Display(Name = "lblEndQuarter", ResourceType = typeof(AppResources))]
        public string EndingQtr { get; set; }
        /// <summary>
        /// StartingYear and EndingYear are strings, unlike the int? year fields, so binding applies
        /// no numeric conversion and whatever consumes them has to parse the text itself.
        /// </summary>
        [Display(Name = "lblStartYear", ResourceType = typeof(AppResources))]
        public string StartingYear { get; set; }
        [Display(Name = "lblEndYear", ResourceType = typeof(AppResources))]
        public string EndingYear { get; set; }
        public List<SelectListItem> StartingQtrList { get; set; }
        public List<SelectListItem> EndingQtrList { get; set; }
        public List<SelectListItem> StartingYearList { get; set; }
        public List<SelectListItem> EndingYearList { get; set; }
        public string Mode { get; set; }
        public List<SelectListItem> ModeList { get; set; }
        public string DistanceType { get; set; }
        public List<SelectListItem> DistanceTypeList { get; set; }
        public string Printer { get; set; }
        public List<SelectListItem> PrinterList { get; set; }
        /// <summary>
        /// AccountNO is int?, so an empty field binds to null rather than 0, which lets a search
        /// tell "no account entered" apart from account 0.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNO { get; set; }

        /// <summary>
        /// NumberofVehicles passes a literal 4 instead of a named MaxLengthType and has no cRange
        /// attribute, unlike its neighbours, so its limit is set only here.
        /// </summary>
        [Display(Name = "lblNumberofVehicles", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        public int? NumberofVehicles { get; set; }

        /// <summary>
        /// RegistrationYear, and the fleet year, fleet number and supplement number fields below,
        /// are short?, whose upper bound of 32,767 holds any four-digit year up to 9,999. A
        /// five-digit entry such as 40000 cannot convert, so binding records a model state error
        /// instead of a value.
        /// </summary>
        [Display(Name = "lblRegistrationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? RegistrationYear { get; set; }

        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public short? FleetNo { get; set; }

        [Display(Name = "lblStartFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? startFleetExpYear { get; set; }

        /// <summary>
        /// startFleetExpYear and EndFleetExpYear are each validated on their own by their
        /// attributes; any ordering between start and end is left to whatever consumes them.
        /// </summary>
        [Display(Name = "lblEndFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? EndFleetExpYear { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public short? SupNo { get; set; }

        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? FleetExpYear { get; set; }

        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        public short? FleetExpMonth { get; set; }

        [Display(Name = "lblFleetType", ResourceType = typeof(AppResources))]
        public string FltType { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        public string SuppStatus { get; set; }

        /// <summary>
        /// FromDate carries cIsCurrentOrPastDateValidator and ToDate below does not, so whatever
        /// that attribute enforces applies only to the start of this range.
        /// </summary>
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cIsCurrentOrPastDateValidator]
        public DateTime? FromDate { get; set; }

        /// <summary>
        /// chkForAllVeh, isDisplayGrid and isCSDisplayGrid are plain bools, so a field that is
        /// unchecked or not posted leaves them false.
        /// </summary>
        public bool chkForAllVeh { get; set; }

        public bool isDisplayGrid { get; set; }
        
        public bool isCSDisplayGrid { get; set; }


        /// <summary>
        /// uid is a non-nullable int, so when no value is posted it stays 0 rather than null.
        /// </summary>
        public int uid {get;set;}

        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public DateTime? ToDate { get; set; }

        /// <summary>
        /// FromDt and ToDt reuse the lblFromDate and lblToDate captions of FromDate and ToDate, so
        /// both forms show the same labels. They hold raw strings, however, and binding does not
        /// convert their text to dates.
        /// </summary>
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string? FromDt { get; set; }

        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string? ToDt { get; set; }

        /// <summary>
        /// Date has the mask, length and format attributes but no current-or-past check, so it
        /// matches ToDate rather than FromDate.
        /// </summary>
        [Display(Name = "lblDate", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public DateTime? Date { get; set; }

        /// <summary>
        /// UsdotNo allows 9 characters. The largest 9-digit number, 999,999,999, is below the int
        /// maximum of 2,147,483,647, so any value of that length fits in the int?.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public int? UsdotNo { get; set; }

        /// <summary>
        /// SupplementType, FeeType and CMVFleetType follow the same value-and-options pairing; the
        /// options for CMVFleetType are in the list named CdTblCMVFleetType.
        /// </summary>
        public string SupplementType { get; set; }
        public List<SelectListItem> SupplementTypeList { get; set; }



        public string FeeType { get; set; }
        public List<SelectListItem> FeeTypeList { get; set; }


        public string CMVFleetType { get; set; }
        public List<SelectListItem> CdTblCMVFleetType { get; set; }

        /// <summary>
        /// LastYearFleetOnly is a plain bool, so it is false unless the form posts a true value.
        /// </summary>
        public bool LastYearFleetOnly { get; set; }

        /// <summary>
        /// InventoryDate has a literal length of 10 and a date mask but none of the range,
        /// mask-length, format or current-or-past attributes that the other DateTime? fields carry.
        /// </summary>
        [Display(Name = "lblInventoryDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public DateTime? InventoryDate { get; set; }

        /// <summary>
        /// UserId is free text limited only by the UserId length type; it carries no filter
        /// attribute.
        /// </summary>
        [Display(Name = "lblUserId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string UserId { get; set; }

        /// <summary>
        /// ReportBy, ServiceLocation, ProccessMode, County and ReportType each keep the chosen
        /// value as a string next to their option list. ProccessMode is spelled that way in the
        /// property name, and views and binding must use that exact name.
        /// </summary>
        [Display(Name = "lblReportBy", ResourceType = typeof(AppResources))]
        public string ReportBy { get; set; }
        public List<SelectListItem> ReportBylist { get; set; }

        [Display(Name = "lblServiceLocation", ResourceType = typeof(AppResources))]
        public string ServiceLocation { get; set; }
        public List<SelectListItem> ServiceLocationList { get; set; }

        [Display(Name = "lblProcessMode", ResourceType = typeof(AppResources))]
        public string ProccessMode { get; set; }
        public List<SelectListItem> ProccessModeList { get; set; }

        [Display(Name = "lblCounty", ResourceType = typeof(AppResources))]
        public string County { get; set; }
        public List<SelectListItem> CountyList { get; set; }

        [Display(Name = "lblReportType", ResourceType = typeof(AppResources))]
        public string ReportType { get; set; }
        public List<SelectListItem> ReportTypelist { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblReportYear")]
        public int? ReportYear { get; set; }

        /// <summary>
        /// StartDate, EndDate, CoverSheetDate, RunDate and CurrentDate carry the full set of date
        /// attributes, including the current-or-past check. They are strings, though, so binding
        /// never converts them and code that needs a DateTime has to parse them.
        /// </summary>
        [Display(Name = "lblStartDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cIsCurrentOrPastDateValidator]
        public string StartDate { get; set; }

        [Display(Name = "lblEndDt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cIsCurrentOrPastDateValidator]
        public string EndDate { get; set; }

        [Display(Name = "lblCoverSheetDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cIsCurrentOrPastDateValidator]
        public string CoverSheetDate { get; set; }

        /// <summary>
        /// PackageType and PackageName each pair a chosen value with options, but PackageNameList
        /// is declared further down, next to QtrList.
        /// </summary>
        public string PackageType { get; set; }
        public List<SelectListItem> PackageTypeList { get; set; }

        public string PackageName { get; set; }

        /// <summary>
        /// Qtr takes its caption from lblReturnQtr, not from the lblStartQuarter and lblEndQuarter
        /// keys used by StartingQtr and EndingQtr; QtrList below supplies its options.
        /// </summary>
        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string Qtr { get; set; }

        public List<SelectListItem> QtrList { get; set; }
        public List<SelectListItem> PackageNameList { get; set; }

        /// <summary>
        /// SortOption, CarrierStatus and LicenseStatus each declare their option list before the
        /// value it belongs to, unlike the pairs above.
        /// </summary>
        public List<SelectListItem> SortOptionList { get; set; }

        [Display(Name = "lblSortingOption", ResourceType = typeof(AppResources))]
        public string SortOption { get; set; }

        public List<SelectListItem> CarrierStatusList { get; set; }
        [Display(Name = "lblCarrierStatus", ResourceType = typeof(AppResources))]
        public string CarrierStatus { get; set; }

        public List<SelectListItem> LicenseStatusList { get; set; }
        [Display(Name = "lblLicenseStatus", ResourceType = typeof(AppResources))]
        public string LicenseStatus { get; set; }
        /// <summary>
        /// faxNo sets its caption as the literal "Fax No." instead of an AppResources key, so
        /// unlike the other labelled fields its caption stays the same whatever resources are
        /// loaded.
        /// </summary>
        [cTextBoxMaxlength(12)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "Fax No.")]
        public string? faxNo { get; set; }

        /// <summary>
        /// RunDate and CurrentDate carry exactly the same attributes as StartDate and EndDate, so a
        /// change to that set has to be made on each field.
        /// </summary>
        [Display(Name = "lblRunDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cIsCurrentOrPastDateValidator]
        public string RunDate { get; set; }

        [Display(Name = "lblCurrentDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cIsCurrentOrPastDateValidator]
        public string CurrentDate { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblDecalYear")]
        public int? DecalYear { get; set; }
        /// <summary>
        /// EmailId has no Display attribute, so any label generated for it falls back to the
        /// property name.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string EmailId { get; set; }


        /// <summary>
        /// DepositDate and FromDate are the only DateTime? fields here that carry the
        /// current-or-past check.
        /// </summary>
        [Display(Name = "lblDepoDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cIsCurrentOrPastDateValidator]
        public DateTime? DepositDate { get; set; }

        /// <summary>
        /// CountyDistribution takes its caption from lblCountyCredential, a different key from the
        /// lblCounty used by County above.
        /// </summary>
        [Display(Name = "lblCountyCredential", ResourceType = typeof(AppResources))]
        public string CountyDistribution { get; set; }
        public List<SelectListItem> CountyDistributionList { get; set; }

        /// <summary>
        /// SelectedFleetType shares the lblFleetType caption with FltType, so both show the same
        /// label; Fleettypes holds the options for this one only.
        /// </summary>
        [Display(Name = "lblFleetType", ResourceType = typeof(AppResources))]
        public string SelectedFleetType { get; set; }
        public List<SelectListItem> Fleettypes { get; set; }

        /// <summary>
        /// SelectedApplicationType has no Display attribute, so its label falls back to the
        /// property name; CdTblApplicationTypes holds its options.
        /// </summary>
        public string SelectedApplicationType { get; set; }
        public List<SelectListItem> CdTblApplicationTypes { get; set; }

        /// <summary>
        /// The caption key for LicenseType is spelled lblLiccenseType, so the AppResources entry
        /// must use that exact spelling for the lookup to find it.
        /// </summary>
        [Display(Name = "lblLiccenseType", ResourceType = typeof(AppResources))]
        public string LicenseType { get; set; }
        public List<SelectListItem> LicenseTypeList { get; set; }
    }
}
