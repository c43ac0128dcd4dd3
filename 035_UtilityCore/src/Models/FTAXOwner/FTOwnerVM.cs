/*
 * Carries one owner entry of a fuel tax account: title, name, driver license number, contact
 * details, address, jurisdiction choices and several display and address flags. Unlike the other
 * models, it does not derive from BaseViewModel. Every length limit comes from a literal in the
 * attributes, such as 50 for the street lines, 22 for the city and 9 for the zip. The constructor
 * creates only JurList, so DL_JurList stays null until a caller sets it.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.FTAXOwner
{
    public class FTOwnerVM
    {

        public int index { get; set; }

        public string ParentPropertyName { get; set; }

        public string VALID_ADDRESS_IND_IN { get; set; }
        /// <summary>
        /// Starting JurList empty lets a view enumerate it without a null check even when no
        /// jurisdictions were loaded.
        /// </summary>
        public FTOwnerVM()
        {
            JurList = new List<SelectListItem>();
        }
        public int ownerid { get; set; }

        public bool ReadOnlyMode { get; set; }
        public bool ViewMode { get; set; }
        [Display(Name = "lblTitle", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        public string Title { get; set; }

        public string OwnerType { get; set; }

        public string OwnerTypeDesc { get; set; }

        [Display(Name = "lblDriverLicenseNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string DL_NBR { get; set; }
        [Display(Name = "lblName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string Name { get; set; }
        [Display(Name = "lblStreet1", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string AddrLine1 { get; set; }
        [Display(Name = "lblStreet2", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string AddrLine2 { get; set; }
        /// <summary>
        /// PrimaryPhone and PrimaryPhoneExt both use the lblBusinessPhone label, so the two fields
        /// show the same caption text.
        /// </summary>
        [Display(Name = "lblBusinessPhone", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaxlength(12)]
        [cTextBoxMaskLengthValidator]

        public string PrimaryPhone { get; set; }
        [Display(Name = "lblBusinessPhone", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(5)]
        public string PrimaryPhoneExt { get; set; }

        [cTextBoxMaxlength(120)]
        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string EmailAddress { get; set; }

        [Display(Name = "lblCountry", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        public string Country { get; set; }

        [Display(Name = "lblJur", ResourceType = typeof(AppResources))]
        public string Jur { get; set; }
        public List<SelectListItem> JurList { get; set; }

        [Display(Name = "lblCounty", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(40)]
        public string County { get; set; }

        [Display(Name = "lblCity", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(22)]
        public string City { get; set; }

        /// <summary>
        /// Zip allows letters and digits up to 9 characters; for example 123456789 fits, but
        /// 12345-6789, at 10 characters, does not.
        /// </summary>
        [Display(Name = "lblZipCode", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string Zip { get; set; }

        [Display(Name = "lblDLJurisdiction", ResourceType = typeof(AppResources))]
        public string DL_Jur { get; set; }
        public List<SelectListItem> DL_JurList { get; set; }


        /// <summary>
        /// addressOverridenFlag is a string and isOverridenAddrFlag a bool; both are kept, and
        /// nothing here derives one from the other.
        /// </summary>
        public string addressOverridenFlag { get; set; }
        public bool isOverridenAddrFlag { get; set; }



    }
}
