/*
 * Holds the search form and result grid for picking audit samples. Filter inputs sit at the top
 * level, each result row is an AuditSelectionVM, and SelectListItem lists feed the application
 * type, auditor and operation type drop-downs. Display attributes name AppResources keys, so
 * labels come from that resource class rather than from the property names. None of the lists has
 * an initializer, so each stays null until a caller fills it.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Resources;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.AuditTracking
{
    public class ManageAuditVM : BaseViewModel
    {
        /// <summary>
        /// A nullable int, so an empty box binds to null rather than zero; the attributes ask for
        /// at most 9 characters and a numbers-only filter.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? AccountNo { get; set; }
        [Display(Name = "lblSampleName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string SampleName { get; set; }
        /// <summary>
        /// Held as a string rather than a DateTime, with mask, length, range and format attributes
        /// stacked on it, so a badly typed date still binds and can be reported instead of failing
        /// to bind.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(Name = "lblAuditSelectionDt", ResourceType = typeof(AppResources))]
        public string AuditSelectionDate { get; set; }
        [Display(Name = "lblApplicationType", ResourceType = typeof(AppResources))]
        public string ApplicationType { get; set; }
        [cTextBoxMaxlength(55)]
        [Display(Name = "lblAuditGoal", ResourceType = typeof(AppResources))]
        public string AuditGoal { get; set; }
        [Display(Name = "lblAuditorName", ResourceType = typeof(AppResources))]
        public string Auditor { get; set; }
        [Display(Name = "lblOperationTypes", ResourceType = typeof(AppResources))]
        public string OperationType { get; set; }
        public bool IsDisplayGrid { get; set; }

        /// <summary>
        /// Every column is a string, including the account number, expiration year and month, and
        /// mileage. SelectFlag is the only member without a Display attribute, so it has no
        /// resource label.
        /// </summary>
        public class AuditSelectionVM
        {
            public string SelectFlag { get; set; }
            [Display(Name = "lblAccountNumber", ResourceType = typeof(AppResources))]
            public string AccountNbr { get; set; }
            [Display(Name = "lblAccountName", ResourceType = typeof(AppResources))]
            public string AccountName { get; set; }
            [Display(Name = "lblFleetNumber", ResourceType = typeof(AppResources))]
            public string FleetNbr { get; set; }
            [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
            public string FleetExpYear { get; set; }
            [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
            public string FleetExpMonth { get; set; }
            [Display(Name = "lblCountyCode", ResourceType = typeof(AppResources))]
            public string CountyCode { get; set; }
            [Display(Name = "lblSampleName", ResourceType = typeof(AppResources))]
            public string SampleName { get; set; }
            [Display(Name = "lblAuditSelectionDt", ResourceType = typeof(AppResources))]
            public string AuditSelectionDt { get; set; }
            [Display(Name = "lblAccountType", ResourceType = typeof(AppResources))]
            public string AccountType { get; set; }
            [Display(Name = "lblMileage", ResourceType = typeof(AppResources))]
            public string Mileage { get; set; }
            [Display(Name = "lblSampleID", ResourceType = typeof(AppResources))]
            public string SampleId { get; set; }
        }

        /// <summary>
        /// Two separate lists of the same row type; nothing here links them, so each must be filled
        /// on its own.
        /// </summary>
        public List<AuditSelectionVM> AuditSelectionVMList { get; set; }
        public List<AuditSelectionVM> AuditSelectionVMListForView { get; set; }

        public List<SelectListItem> AppTypes { get; set; }

        public List<SelectListItem> Auditors { get; set; }

        public List<SelectListItem> OperationTypes { get; set; }

        public string CurrentPage { get; set; }
    }
}
