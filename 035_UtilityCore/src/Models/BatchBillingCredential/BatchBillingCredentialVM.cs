/*
 * Carries the inputs and result rows of a batch billing credential screen between controller and
 * view. The inputs are four nullable numeric fields for account, fleet, fleet expiration year and
 * supplement. Two option lists each sit beside a string for one chosen value, and the model also
 * holds grid flags, file and log paths, and grid rows of the nested BatchBillCredGridVM. It has no
 * behaviour of its own: outside code sets and reads every value, and input rules and display
 * formats are declared only through attributes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;

using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.BatchBillingCredential
{
    /// <summary>
    /// Adds only properties to BaseViewModel, and its parameterless constructor does nothing beyond
    /// chaining to the base one.
    /// </summary>
    public class BatchBillingCredentialVM : BaseViewModel
    {
        #region "Constructor"

        public BatchBillingCredentialVM() : base()
        {
        }

        #endregion "Constructor"

        #region "Properties"

        /// <summary>
        /// Nullable, so a blank field binds as null instead of failing conversion; the label text
        /// is looked up under the lblAccountNo key in AppResources.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// The {0:000} format string pads to three digits, so a FleetNo of 7 is shown as 007 while
        /// the stored value stays 7.
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public short? FleetNo { get; set; }

        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? FleetExpiryYear { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public short? SuppNo { get; set; }

        /// <summary>
        /// Each option list sits beside a string property for one chosen value, and nothing in this
        /// class connects a list to its string except the names.
        /// </summary>
        public string BillingQueueStatusSelected { get; set; }
        public List<SelectListItem> BillingQueueStatus { get; set; }
        public string SupplementStatusSelected { get; set; }
        public List<SelectListItem> SupplementStatus { get; set; }
        /// <summary>
        /// Plain flags with no logic here; like every bool in this class they stay false until
        /// outside code sets them.
        /// </summary>
        public bool isAccountGridDisplayed { get; set; }
        public bool allCheckBoxAccGrid { get; set; }
        public bool allCheckBoxReportGrid { get; set; }
        /// <summary>
        /// The path strings are nullable and nothing here gives them a value, so every reader must
        /// handle null.
        /// </summary>
        public string? mergeFilePath { get; set; }
        public string? mergeShipingDocPath { get; set; }
        public string? mainPDFMergeFilePath { get; set; }
        public string? logPath { get; set; }
        public string BatchIds { get; set; }

        /// <summary>
        /// Not created by the constructor, so it is null until assigned and must be checked before
        /// enumerating.
        /// </summary>
        public List<BatchBillCredGridVM>? BatchBillCredGridRows { get; set; }

        #endregion "Properties"

        #region "inners class"

        /// <summary>
        /// One grid row. Account, fleet and supplement repeat the outer fields, fleet expiry is
        /// split into year and month here while the outer model has only a year, and FleetNo and
        /// SuppNo use the same three-digit padding.
        /// </summary>
        public class BatchBillCredGridVM
        {
            public string? BatchId { get; set; }
            public string? UniqueKey { get; set; }
            public bool allCheckBox { get; set; }
            public int? AccountNo { get; set; }

            [cDisplayFormat(DataFormatString = "{0:000}")]
            public short? FleetNo { get; set; }

            public short? FltExpYear { get; set; }
            public short? FltExpMonth { get; set; }

            [cDisplayFormat(DataFormatString = "{0:000}")]
            public short? SuppNo { get; set; }

            public string? BillingType { get; set; }
            public string? ApplicationType { get; set; }
            public string? SuppStatus { get; set; }
            public bool Restartable { get; set; }
            public string? Priority { get; set; }

            /// <summary>
            /// NoOfVehicle is text rather than a number, so any arithmetic on it needs parsing
            /// first.
            /// </summary>
            public string? NoOfVehicle { get; set; }
            public string? electronicDeliveryType { get; set; }
            public string? printerName { get; set; }
        }

        #endregion "inners class"
    }
}
