/*
 * Search-and-results view model for pending items: filter inputs such as account, fleet,
 * supplement, office, status, date range, legal name and license type bind from a form, while the
 * SelectListItem lists supply dropdown choices. Five of the dropdown lists are exposed through
 * properties backed by public fields that start as empty lists, so a view can enumerate them
 * before any choices are loaded. Result rows go in PendingVMs as further PendingVM instances, each
 * with its own isSelected flag.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.WebProcessing
{
    public class PendingVM : BaseViewModel
    {
        /// <summary>
        /// Each field is public as well as its wrapping property, so code can reach the same list
        /// object through either name.
        /// </summary>
        public List<SelectListItem> cmvFleetTypeList = new List<SelectListItem>();
        public List<SelectListItem> officeLocList = new List<SelectListItem>();
        public List<SelectListItem> statusList = new List<SelectListItem>();
        public List<SelectListItem> supplementTypeList = new List<SelectListItem>();
        public List<SelectListItem> supplementStatusListItems = new List<SelectListItem>();
        /// <summary>
        /// ReassignOfficeLocList is a public field with no wrapping property, and ASP.NET Core
        /// model binding fills properties, not fields, so a posted form never sets it.
        /// </summary>
        public List<SelectListItem> ReassignOfficeLocList = new List<SelectListItem>();

        /// <summary>
        /// Nullable, so an empty filter box binds to null instead of producing a conversion error.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(Util.cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        public string FleetNbr { get; set; }

        /// <summary>
        /// The expiry year, month and supplement number are nullable Int16 values: blank input
        /// gives null, and text outside -32768 to 32767 fails binding.
        /// </summary>
        public Int16? FltExpYear { get; set; }

        public Int16? FltExpMm {get;set; }

        public Int16? SupplementNo { get; set; }

        public string SupplementStatus { get; set; }

        public string PaymentStatus { get; set; }

        public string CMVFleetType { get; set; }

        public List<SelectListItem> CmvFleetTypeList {
            get { return cmvFleetTypeList; }
            set { cmvFleetTypeList = value; }
        }

        public string OfficeLoc { get; set; }

        public List<SelectListItem> OfficeLocList {
            get { return officeLocList; }
            set { officeLocList = value; }
        }

        public string Status { get; set; }

        public List<SelectListItem> StatusList {
            get { return statusList; }
            set { statusList = value; }
        }

        public string supplementType { get; set; }

        public List<SelectListItem> SupplementTypeList {
            get { return supplementTypeList; }
            set { supplementTypeList = value; }
        }

        public List<SelectListItem> SupplementStatusListItems
        {
            get { return supplementStatusListItems; }
            set { supplementStatusListItems = value; }
        }

        /// <summary>
        /// The date range is held as strings, not DateTime, so the attributes on it decide which
        /// text is accepted, and code comparing dates has to parse them first.
        /// </summary>
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        public string FrmDate { get; set; }

        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        public string ToDate { get; set; }

        public string SubmitDate { get; set; }

        public string UploadFile{ get; set; }

        public string Comments { get; set; }

        public bool isDisplayGrid { get; set; }

        public List<string> PendingList { get; set; }

        public string WIP { get; set; }
        
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        public string LegalName { get; set; }

        [Display(Name = "lblLicenseType", ResourceType = typeof(AppResources))]
        public string LicenseType { get; set; }

        /// <summary>
        /// Unlike the initialized lists above, LicenseTypeList and PendingList have no initializer
        /// and are null until assigned.
        /// </summary>
        public List<SelectListItem> LicenseTypeList { get; set; }

        public bool IsExcludeClosed { get; set; }

        public bool IsAssignedToMe { get; set; }

        public string DisplayAddress { get; set; }

        public bool isDisplayReassignModal { get; set; }
        public string ReassignOfficeLoc { get; set; }  

        /// <summary>
        /// Rows reuse the same type, so constructing each row also allocates its own six empty
        /// lists and carries every filter property.
        /// </summary>
        public List<PendingVM> PendingVMs { get; set; }

        public bool isSelected { get; set; }
    }
}
