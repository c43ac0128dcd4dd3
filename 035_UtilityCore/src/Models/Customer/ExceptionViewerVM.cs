/*
 * Carries the filters and toggles for a page that lists exception-log and report data: date
 * ranges, user and log identifiers, sort and carrier-status dropdowns, and grid display flags. A
 * nested ShowHideDetails class gathers one boolean per report or section, so the view can decide
 * what to show from a single object. Dates come in two forms, the DateTime? FromDate and the
 * string pair FromDt and ToDt, each with mask, length, range and format attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;
namespace Utility.Core.Models.Customer
{
    public class ExceptionViewerVM : BaseViewModel
    {

        /// <summary>
        /// The class does not initialize it, so it stays null until something assigns a
        /// ShowHideDetails. Reading its flags before that throws a NullReferenceException.
        /// </summary>
        public ShowHideDetails ShowHideFieldsDetails { get; set; }

        /// <summary>
        /// A plain bag of flags, all false on construction. Each property stands for one report or
        /// section by name, so adding a report means adding a property here.
        /// </summary>
        public class ShowHideDetails
        {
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

            public bool ADO { get; set; }

            public bool DBC { get; set; }

            public bool DLS { get; set; }

            public bool DTL { get; set; }

            public bool PCD { get; set; }

            public bool SEU { get; set; }

            public bool SIN { get; set; }

            public bool SIU { get; set; }

            public bool DSR { get; set; }

            public bool DTR { get; set; }

            public bool UPR { get; set; }

            public bool AVR { get; set; }

            public bool CS { get; set; }

            public bool DepositFinancialSummary { get; set; }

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
        /// Typed DateTime? while FromDt and ToDt are strings, so this value is parsed during
        /// binding and stays null when the field is blank. It also carries
        /// cIsCurrentOrPastDateValidator.
        /// </summary>
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cIsDateInFormatValidator()]
        [cIsCurrentOrPastDateValidator()]
        public DateTime? FromDate { get; set; }

        /// <summary>
        /// A plain bool, so the box starts unchecked unless a caller or the binder sets it.
        /// </summary>
        public bool chkForAllVeh { get; set; }

        public bool isDisplayGrid { get; set; }

        public bool isCSDisplayGrid { get; set; }

        public int uid { get; set; }//for exception log id in case of cs and de

        /// <summary>
        /// Shares the lblFromDate label key with FromDate, so both render the same label text. They
        /// are separate properties, and nothing copies one into the other.
        /// </summary>
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        public string FromDt { get; set; }


        /// <summary>
        /// Besides the date-format attributes it shares with FromDt, ToDt carries
        /// cIsCurrentOrPastDateValidator.
        /// </summary>
        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cIsCurrentOrPastDateValidator()]
        public string ToDt { get; set; }

        [Display(Name="lblUserId",ResourceType=typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string UserId { get; set; }

        #region Exceptionlog
        /// <summary>
        /// A string rather than a number, so leading zeros in a nine-character id are kept.
        /// </summary>
        [Display(Name = "lblLogId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ExceptionLogId { get; set; }

        [Display(Name = "lblExceptionLogDetail", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CommentTxt)]
        public string ExceptionLogDetial { get; set; } 
        #endregion


        /// <summary>
        /// Option lists for the dropdowns. The chosen values land in SortOption and CarrierStatus,
        /// which are strings.
        /// </summary>
        public List<SelectListItem> PackageNameList { get; set; }
        public List<SelectListItem> SortOptionList { get; set; }

        [Display(Name = "lblSortingOption", ResourceType = typeof(AppResources))]
        public string SortOption { get; set; }

        /// <summary>
        /// Null until assigned, like the other lists here, so a view that enumerates it needs it
        /// filled first.
        /// </summary>
        public List<SelectListItem> CarrierStatusList { get; set; }

        [Display(Name = "lblCarrierStatus", ResourceType = typeof(AppResources))]
        public string CarrierStatus { get; set; }
    }
}
