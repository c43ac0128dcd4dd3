/*
 * Holds the data for a fee adjustment screen: header fields that identify an account, fleet and
 * supplement, a list of editable adjustment rows, and the option lists their dropdowns can draw
 * from. Labels resolve through AppResources keys, and the c-prefixed attributes attach length,
 * character-filter and range rules to individual inputs. The parameterless constructor sets
 * nothing, so every list and supplementVM start as null and must be assigned before a view
 * enumerates them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Localization;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Audit
{
    public class AuditFeeAdjustmentVM : BaseViewModel
    {
        #region Properties

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string AccountNo { get; set; }

        /// <summary>
        /// FleetNo is a string that carries a Numbers filter and a range rule, so it must be parsed
        /// before it can be used as a number; AccountNo above has only a length limit.
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string FleetNo { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string SupplementNo { get; set; }

        [Display(Name = "lblAccountName", ResourceType = typeof(AppResources))]
        public string RegistrantName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DbaName { get; set; }

        /// <summary>
        /// Non-nullable, so an unset vehicle count reads as 0 rather than empty.
        /// </summary>
        [Display(Name = "lblNoOfVehicles", ResourceType = typeof(AppResources))]
        public int NoOfVehicles { get; set; }

        /// <summary>
        /// Month and year share the lblExpirationMonthYear label, so both inputs show the same
        /// caption.
        /// </summary>
        [Display(Name = "lblExpirationMonthYear", ResourceType = typeof(AppResources))]
        public string FltExpMonth { get; set; }

        [Display(Name = "lblExpirationMonthYear", ResourceType = typeof(AppResources))]
        public string FltExpYear { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SupplementDesc { get; set; }

        [Display(Name = "lblRegistrantType", ResourceType = typeof(AppResources))]
        public string RegistrantType { get; set; }

        /// <summary>
        /// The USDOT number is capped by a literal nine rather than a named MaxLengthType, and its
        /// filter admits digits only.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public string UsdotNbr { get; set; }

        /// <summary>
        /// One entry per adjustment line; a row's AdjustmentReason and Jurisdiction are plain
        /// strings, while these two lists hold SelectListItem options.
        /// </summary>
        public List<FeeAdjustmentDetailRowVM> FeeAdjustmentDetailsRows { get; set; }
        public List<SelectListItem> AdjustmentReasonList { get; set; }
        public List<SelectListItem> JurisdictionList { get; set; }
        public SupplementVM supplementVM { get; set; }
        public int? Tin { get; set; }
        public string FltType { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an unset effective date is DateTime.MinValue, not null.
        /// </summary>
        public DateTime SupplementEffDate { get; set; }

        #endregion

        #region Parent-only Methods

        public AuditFeeAdjustmentVM()
        {
           
        }

        /// <summary>
        /// One adjustment line whose numeric inputs are all strings with different filters:
        /// DistanceQty takes digits only, DistancePercentage takes decimals within 6 characters,
        /// and FeeDue takes signed decimals, so a negative adjustment such as -125.50 fits within
        /// its 11 characters.
        /// </summary>
        public class FeeAdjustmentDetailRowVM
        {
            /// <summary>
            /// Per-row checkbox flag, false until bound.
            /// </summary>
            public bool SelectFlag { get; set; }

            [Display(ResourceType = typeof(AppResources), Name = "lblAdjustmentReason")]
            public string AdjustmentReason { get; set; }

            [Display(ResourceType = typeof(AppResources), Name = "lblJurisdiction")]
            public string Jurisdiction { get; set; }

            [Display(ResourceType = typeof(AppResources), Name = "lblDistanceQty")]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            [cTextBoxMaxlength(9)]
            public string DistanceQty { get; set; }

            [Display(ResourceType = typeof(AppResources), Name = "lblDistancePercentage")]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cTextBoxMaxlength(6)]
            public string DistancePercentage { get; set; }

            [Display(ResourceType = typeof(AppResources), Name = "lblFeeDue")]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
            [cTextBoxMaxlength(11)]
            public string FeeDue { get; set; }

            /// <summary>
            /// Free-text comment capped at 512 characters with no character filter.
            /// </summary>
            [Display(ResourceType = typeof(AppResources), Name = "lblComment")]
            [cTextBoxMaxlength(512)]
            public string Comment { get; set; }
        }

        #endregion
    }
}
