/*
 * Carries the screen state for replacing vehicle plates on a fleet supplement. The header fields
 * identify the account, fleet and supplement. ReplaceTagVMList holds one ReplaceTagGridRowVM per
 * vehicle shown in the grid, and ViewType records which step of the screen is rendered. Labels
 * come from AppResources through the Display attributes, while the c-prefixed attributes attach
 * length, character-filter, range and format settings to the inputs. Nothing is initialized, so
 * every list, nested model and string starts null and must be filled by the caller before a view
 * enumerates it.
 */
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models.Vehicle
{
    public class ReplaceTagVM : BaseViewModel
    {
        [Display(Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string AccountNo { get; set; }

        /// <summary>
        /// FleetNo carries both a length category and a numbers-only filter, unlike AccountNo,
        /// which has a length category but no filter.
        /// </summary>
        [Display(Name = nameof(AppResources.lblFleetNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string FleetNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblUSDotNo), ResourceType = typeof(AppResources))]
        public string UsdotNbr { get; set; }


        /// <summary>
        /// The 000 pattern zero-pads a number to three digits, so 7 is shown as 007. The value
        /// itself is still held as a string.
        /// </summary>
        [Display(Name = nameof(AppResources.lblSupplementNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public string SupplementNo { get; set; }

        /// <summary>
        /// RegistrantName is labelled with the account-name resource but limited by the legal-name
        /// length category.
        /// </summary>
        [Display(Name = nameof(AppResources.lblAccountName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string RegistrantName { get; set; }

        [Display(Name = nameof(AppResources.lblDbaName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DbaName { get; set; }

        [Display(Name = nameof(AppResources.lblSupplementDesc), ResourceType = typeof(AppResources))]
        public string SupplementDesc { get; set; }

        /// <summary>
        /// FltExpYear, FltExpMonth and FltExpMonthYear all use the same month-year label, so a form
        /// showing more than one of them displays identical captions.
        /// </summary>
        [Display(Name = nameof(AppResources.lblExpirationMonthYear), ResourceType = typeof(AppResources))]
        public string FltExpYear { get; set; }

        [Display(Name = nameof(AppResources.lblExpirationMonthYear), ResourceType = typeof(AppResources))]
        public string FltExpMonth { get; set; }

        [Display(Name = nameof(AppResources.lblExpirationMonthYear), ResourceType = typeof(AppResources))]
        public string FltExpMonthYear { get; set; }

        [Display(Name = nameof(AppResources.lblVehicleProcessed), ResourceType = typeof(AppResources))]
        public int VehiclesProcessed { get; set; }

        [Display(Name = nameof(AppResources.lblFleetType), ResourceType = typeof(AppResources))]
        public string CMVFleetType { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        [Display(Name = nameof(AppResources.lblUnitNo), ResourceType = typeof(AppResources))]
        public string UnitNbr { get; set; }

        /// <summary>
        /// The VIN filter accepts ASCII letters of either case, digits and a slash. The plate
        /// fields below use the same set with a hyphen in place of the slash.
        /// </summary>
        [Display(Name = nameof(AppResources.lblVin), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789/")]
        public string Vin { get; set; }

        [Display(Name = nameof(AppResources.lblPlateNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        public string PlateNbr { get; set; }


        /// <summary>
        /// Shares the plate-number length category and character set with PlateNbr.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        [Display(Name = nameof(AppResources.lblVanityPlateNo), ResourceType = typeof(AppResources))]
        public string VanityPlateNbr { get; set; }

        public bool IsDisplayGrid { get; set; }
        public string CurrentPage { get; set; }
        /// <summary>
        /// These option lists for drop-downs are null until the caller populates them, and each
        /// must be filled before a view renders it.
        /// </summary>
        public List<SelectListItem> ReplacePlateReasonList { get; set; }
        public List<SelectListItem> ExistingPlateList { get; set; }
        public string scanDocumentNowOrLater { get; set; }
        /// <summary>
        /// Each of the three supporting documents is described by the same trio of strings: the
        /// document value itself, a DocNbr and a DocRefNbr.
        /// </summary>
        public string PoliceReport { get; set; }
        public string PoliceReportDocNbr { get; set; }
        public string PoliceReportDocRefNbr { get; set; }
        public string OriginalOwnerShip { get; set; }
        public string OriginalOwnerShipDocNbr { get; set; }
        public string OriginalOwnerShipDocRefNbr { get; set; }
        public string Srlv6 { get; set; }
        public string Srlv6DocNbr { get; set; }
        public string Srlv6DocRefNbr { get; set; }

        public List<SelectListItem> CdTblDocumentStatus { get; set; }

        public bool isPermanentTrlFlt { get; set; }

        /// <summary>
        /// The nested models for the comment panel and the supplement are both null until assigned.
        /// </summary>
        public CommentsVM CommentsVM1 { get; set; }

        public ReplaceTagVM.ViewTypes ViewType { get; set; }

        /// <summary>
        /// Each row carries its own RegId and VehId, so the selection and options posted back are
        /// tied to specific records rather than to row position.
        /// </summary>
        public List<ReplaceTagGridRowVM> ReplaceTagVMList { get; set; }
        public SupplementVM supplementVM { get; set; }

        /// <summary>
        /// Tin is nullable, so an absent value stays null. SupplementEffDate is a non-nullable
        /// DateTime and reads as DateTime.MinValue until set.
        /// </summary>
        [Display(Name = nameof(AppResources.lblTin), ResourceType = typeof(AppResources))]
        public int? Tin { get; set; }
        [Display(Name = nameof(AppResources.lblEffectiveDate), ResourceType = typeof(AppResources))]
        public DateTime SupplementEffDate { get; set; }
        [Display(Name = nameof(AppResources.lblSupplementType), ResourceType = typeof(AppResources))]
        public string SupplementType { get; set; }
        public List<SelectListItem> SupplementTypeList { get; set; }

        /// <summary>
        /// Vehiclecount is text with a literal 4-character limit, a numbers filter and its own
        /// range category. The two flags below it are separate booleans, so showing the field and
        /// requiring it are set independently.
        /// </summary>
        [cTextBoxMaxlength(4)]
        [Display(Name = nameof(AppResources.lblNoOfVehicles), ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.Vehiclecount)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string Vehiclecount { get; set; }
        public bool isVehicleCountDisplay { get; set; }
        public bool isVehicleCountRequired { get; set; }


        /// <summary>
        /// Leaves every member at its default: null references, false flags, 0 for
        /// VehiclesProcessed, DateTime.MinValue for SupplementEffDate and CommonEntry for ViewType.
        /// </summary>
        public ReplaceTagVM()
        {
        }

        /// <summary>
        /// Represents one grid row. RegId and VehId are the ints identifying that row's records,
        /// the booleans are per-row choices such as fee overrides and plate options, and the
        /// strings carry what the user typed or picked for that vehicle.
        /// </summary>
        public class ReplaceTagGridRowVM
        {
            /// <summary>
            /// Defaults to false, so a newly built row starts unselected.
            /// </summary>
            public bool SelectFlag { get; set; }

            [Display(Name = nameof(AppResources.lblUnitNo), ResourceType = typeof(AppResources))]
            public string UnitNbr { get; set; }

            [Display(Name = nameof(AppResources.lblVin), ResourceType = typeof(AppResources))]
            public string Vin { get; set; }

            [Display(Name = nameof(AppResources.lblPlateNo), ResourceType = typeof(AppResources))]
            public string PlateNbr { get; set; }

            [Display(Name = nameof(AppResources.lblReason), ResourceType = typeof(AppResources))]
            public string Reason { get; set; }

            [Display(Name = nameof(AppResources.lblUseExistingPlate), ResourceType = typeof(AppResources))]
            public string UseExistingPlate { get; set; }


            /// <summary>
            /// ExistingPlate uses the same plate length category and character set as the top-level
            /// PlateNbr.
            /// </summary>
            [Display(Name = nameof(AppResources.lblExistingPlate), ResourceType = typeof(AppResources))]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
            public string ExistingPlate { get; set; }



            [Display(Name = nameof(AppResources.lblPoliceReport), ResourceType = typeof(AppResources))]
            public string PoliceVeryfication { get; set; }

            /// <summary>
            /// FeeOverride and the other override flags below are independent booleans. Nothing in
            /// this class ties them together, so any combination can be posted.
            /// </summary>
            [Display(Name = nameof(AppResources.lblFeeOverride), ResourceType = typeof(AppResources))]
            public bool FeeOverride { get; set; }

            [Display(Name = nameof(AppResources.lblOvrStkrFee), ResourceType = typeof(AppResources))]
            public bool StkrFeeOverride { get; set; }

            [Display(Name = nameof(AppResources.lblOverTAFee), ResourceType = typeof(AppResources))]
            public bool TAFeeOverride { get; set; }

            [Display(Name = nameof(AppResources.lbloveridecabcard), ResourceType = typeof(AppResources))]
            public bool CabCardFeeOverride { get; set; }

            [Display(Name = nameof(AppResources.lblPlate), ResourceType = typeof(AppResources))]
            public bool Plate { get; set; }

            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo )]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, customFilter: "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
            [Display(Name = nameof(AppResources.lblVanityPlateNo), ResourceType = typeof(AppResources))]
            public string VanityPlateNbr { get; set; }

            [Display(Name = nameof(AppResources.lblOverrideReplacementPlateFee), ResourceType = typeof(AppResources))]
            public bool ReplacementPlateFeeOverride { get; set; }

            [Display(Name = nameof(AppResources.lblOverrideSecondPlateFee), ResourceType = typeof(AppResources))]
            public bool SecondPlateFeeOverride { get; set; }

            /// <summary>
            /// SecondPlate and IsSecondPlateEnabled are separate flags, and nothing here forces
            /// SecondPlate to false when the other is false.
            /// </summary>
            [Display(Name = nameof(AppResources.lblSecondPlate), ResourceType = typeof(AppResources))]
            public bool SecondPlate { get; set; }
            public bool IsSecondPlateEnabled { get; set; }


            public bool Sticker { get; set; }

            public int RegId { get; set; }

            public int VehId { get; set; }

            public bool Ta { get; set; }

            /// <summary>
            /// The comment is capped by a literal 512 rather than by a length category.
            /// </summary>
            [cTextBoxMaxlength(512)]
            public string Comment { get; set; }
            public string plateExpNbr { get; set; }

            public bool remanufacture { get; set; }

            /// <summary>
            /// Because the date is nullable, an empty input stays null. It carries date length,
            /// mask, mask-length, date-format and date-range attributes.
            /// </summary>
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaskLengthValidator]
            [cIsDateInFormatValidator]
            [cRange(cRangeAttribute.RangeType.Date)]
            [Display(Name = nameof(AppResources.lblVehicleVerificationDate), ResourceType = typeof(AppResources))]
            public System.DateTime? VehicleVerificationDate { get; set; }
            public string PlateType { get; set; }
            public string VehicleType { get; set; }

            /// <summary>
            /// This row-level IsPermanentTrlFlt is a separate property from the model's
            /// isPermanentTrlFlt. The names differ only in case, so views must reference the
            /// intended one.
            /// </summary>
            public bool IsPermanentTrlFlt { get; set; }

            public bool WarningMessageForBlueSkyTrailerFleetFlag { get; set; }
        }

        /// <summary>
        /// Reasons a plate is replaced, as stored in the vehicle supplement's delete reason.
        /// </summary>
        public static class ReasonCodes
        {
            /// <summary>
            /// This is the only code declared in the class, and its value is the same four
            /// characters as the constant's name.
            /// </summary>
            public const string LILW = "LILW";
        }

        /// <summary>
        /// The enum has seventeen values numbered 0 to 16 in declaration order. Inserting one in
        /// the middle renumbers all that follow, which changes any value posted or stored as a
        /// number.
        /// </summary>
        public enum ViewTypes
        {
            CommonEntry,
            SelectionEntry,
            UpdateEntry,
            View,
            Main,
            NORMAL,
            Find,
            Selected,
            UnSelected,
            SelectVehicle,
            Edit,
            Editor,
            PanelPage,
            Confirm,
            ConfirmPage,
            Result,
            RedirectedBasicRegistrationPage
        }
    }

}
