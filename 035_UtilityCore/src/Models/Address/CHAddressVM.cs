/*
 * Holds an address with the same fields and dropdown lists as AddressVM but shorter length limits,
 * no attention-to line and no conversions to or from AddressVo. Code that maps it to other types
 * has to copy the fields itself.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Utility.Core.Util;

namespace Utility.Core.Models.Address
{
    public class CHAddressVM : BaseViewModel
    {
        /// <summary>
        /// Both lists begin empty so the view can render the dropdowns before options are loaded.
        /// </summary>
        public CHAddressVM()
        {
            JurList = new List<SelectListItem>();
            TownshipList = new List<SelectListItem>();
        }
        public int index { get; set; }
        public string? ParentPropertyName { get; set; }
        public bool ReadOnlyMode { get; set; }
        public bool ViewMode { get; set; }
        public string? AddressType { get; set; }

        /// <summary>
        /// Street lines stop at 35 characters against 50 in AddressVM, so the same text can fail
        /// here while passing there.
        /// </summary>
        [Display(Name = "lblStreet1", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(35)]
        public string? AddrLine1 { get; set; }

        [Display(Name = "lblStreet2", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(35)]
        public string? AddrLine2 { get; set; }

        [Display(Name = "lblNoPhysicalAddress", ResourceType = typeof(AppResources))]
        public bool NoPhyAddr { get; set; }


        /// <summary>
        /// Labelled with lblJur rather than the lblJurisdictionShortF key that AddressVM uses.
        /// </summary>
        [Display(Name = "lblJur", ResourceType = typeof(AppResources))]
        public string? Jur { get; set; }
       

        /// <summary>
        /// City allows only 20 characters, half of the 40 that AddressVM allows.
        /// </summary>
        [Display(Name = "lblCity", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string? City { get; set; }

        [Display(Name = "lblZipCode", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string? Zip { get; set; }

        [Display(Name = "lblCounty", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(35)]
        public string? County { get; set; }
        public string? CountyCode { get; set; }

        [Display(Name = "lblCountry", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        public string? Country { get; set; }
        public List<SelectListItem>? JurList { get; set; }
        public string? ValidAddressInd { get; set; }
        public DateTime? EffDate { get; set; }
        public DateTime? ExpDate { get; set; }
        public string? addressOverridenFlag { get; set; }
        public bool isOverridenAddrFlag { get; set; }

        [Display(Name = "lblNonDeliverableAddr", ResourceType = typeof(AppResources))]
        public bool IsNonDeliverableAddr { get; set; }
        /// <summary>
        /// TownShipId and Township are separate strings; nothing in this class keeps them in step.
        /// </summary>
        public string?  TownShipId { get; set; }
        public List<SelectListItem> TownshipList { get; set; }

        [Display(Name = "lblTownship", ResourceType = typeof(AppResources))]
        public string? Township { get; set; }

        [cTextBoxMaxlength(55)]
        public string? OwnerName { get; set; }
    }
}
