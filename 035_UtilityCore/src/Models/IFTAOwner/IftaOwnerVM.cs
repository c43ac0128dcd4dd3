/*
 * Holds the inputs for one owner entry on an MVC form: Title, Name, DL_NBR with its jurisdiction,
 * two address lines, county, city, zip and country, phone, extension and email. It also holds
 * independent flags for read-only and view-only display and for an overridden address. Each
 * input's label is fetched from AppResources through its Display attribute. Util attributes carry
 * each field's limits, mostly as literal numbers such as 10 or 55. Each option list sits beside
 * the string it goes with: JurList beside Jur and DL_JurList beside DL_Jur.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
namespace Utility.Core.Models.IFTAOwner
{
    public class IftaOwnerVM
    {
        /// <summary>
        /// index and ParentPropertyName carry no attributes and are plain values; index is 0 and
        /// ParentPropertyName null unless something sets them.
        /// </summary>
        public int index { get; set; }
        public string ParentPropertyName { get; set; }
        public string VALID_ADDRESS_IND_IN { get; set; }
        public string OwnerType { get; set; }
        public string OwnerTypeDesc { get; set; }
        /// <summary>
        /// Only JurList is created here, as an empty list, so a view can enumerate it without a
        /// null check; DL_JurList is not created and stays null until assigned.
        /// </summary>
        public IftaOwnerVM()
        {
            JurList = new List<SelectListItem>();
        }
        public int ownerid { get; set; }


        /// <summary>
        /// ReadOnlyMode and ViewMode are separate booleans, both false by default, and nothing in
        /// this class keeps them consistent with each other.
        /// </summary>
        public bool ReadOnlyMode { get; set; }
        public bool ViewMode { get; set; }

        /// <summary>
        /// Because ResourceType is set, Name is not the label itself but the name of a static
        /// property on AppResources, here lblTitle. Renaming the key therefore needs a matching
        /// resource entry.
        /// </summary>
        [Display(Name = "lblTitle", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(10)]
        public string Title { get; set; }

        [Display(Name = "lblDriverLicenseNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(20)]
        public string DL_NBR { get; set; }

        [Display(Name = "lblName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(55)]
        public string Name { get; set; }

        [Display(Name = "lblStreet1", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(50)]
        public string AddrLine1 { get; set; }

        [Display(Name = "lblStreet2", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(50)]
        public string AddrLine2 { get; set; }

        /// <summary>
        /// Four Util attributes sit on PrimaryPhone; C# gives attribute order no meaning, so
        /// reordering them changes nothing by itself.
        /// </summary>
        [Display(Name = "lblBusinessPhone", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Phone)]
        [Util.cTextBoxMaxlength(12)]
        [Util.cTextBoxMaskLengthValidator]
        public string PrimaryPhone { get; set; }

        [Display(Name = "lblBusinessPhone", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(5)]
        public string PrimaryPhoneExt { get; set; }

        /// <summary>
        /// EmailAddress takes its length from the MaxLengthType.Email value rather than a literal,
        /// so its limit is defined inside cTextBoxMaxlengthAttribute.
        /// </summary>
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(Name = "lblEmail", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string EmailAddress { get; set; }

        [Display(Name = "lblCountry", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(2)]
        public string Country { get; set; }

        /// <summary>
        /// Jur has only a Display attribute and no length or filter attribute; the options offered
        /// for it are held in JurList.
        /// </summary>
        [Display(Name = "lblJur", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string Jur { get; set; }

        public List<SelectListItem> JurList
        {
            get;
            set;
        }

        [Display(Name = "lblCounty", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(40)]
        public string County { get; set; }

        [Display(Name = "lblCity", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(40)]
        public string City { get; set; }

        /// <summary>
        /// Zip uses the AlphaNumeric filter, unlike the Numbers filter on the phone fields, with a
        /// cTextBoxMaxlength argument of 9.
        /// </summary>
        [Display(Name = "lblZipCode", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [Util.cTextBoxMaxlength(9)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string Zip { get; set; }

        /// <summary>
        /// DL_Jur is paired with DL_JurList the same way Jur is paired with JurList, but its list
        /// is not created by the constructor.
        /// </summary>
        [Display(Name = "lblDLJurisdiction", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string DL_Jur { get; set; }

        public List<SelectListItem> DL_JurList
        {
            get;
            set;
        }

        /// <summary>
        /// addressOverridenFlag is a string and isOverridenAddrFlag a bool; they are separate
        /// properties, and setting one does not change the other.
        /// </summary>
        public string addressOverridenFlag { get; set; }
        public bool isOverridenAddrFlag { get; set; }
    }
}
