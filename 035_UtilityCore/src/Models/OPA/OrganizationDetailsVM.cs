/*
 * Holds one organization's formation details and the contact, age and experience fields of a
 * single member, for a form that edits them. JurList and OrgMemberValidCommercialDLList hold
 * dropdown options that pair with the plain string fields Jur and OrgMemberValidCommercialDL.
 * Labels resolve from AppResources keys, and mask and length attributes shape the phone, fax and
 * date inputs.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Primitives;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OPA
{
    public class OrganizationDetailsVM : BaseViewModel
    {
        public List<SelectListItem> JurList { get; set; }
        public string Jur { get; set; }

        /// <summary>
        /// Kept as a string with a 10-character cap, so any text binds without a conversion error
        /// and format checking is left to the date attributes. Code that needs a real date has to
        /// parse it.
        /// </summary>
        [cTextBoxMaxlength(10)]
        [Display(Name = "lbDateofOrganized", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public String DateofOrganized { get; set; }

        /// <summary>
        /// Stored as a string so leading zeros survive, even though the field uses the Numbers
        /// filter.
        /// </summary>
        [Display(Name = "lblCharterNumber", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(15)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public String CharterNumber { get; set; }

        /// <summary>
        /// This property and the next three carry no attributes, so they get no resource label,
        /// length cap or input rule. For labels, Display falls back to the property name.
        /// </summary>
        public String NameofCompanyOfficers { get; set; }
        public String Title { get; set; }
        /// <summary>
        /// Non-nullable, so it stays 0 when the field is not posted, and a posted empty value adds
        /// a model state error instead of binding null.
        /// </summary>
        public int SeqNumber { get; set; }
        public String OrgMemberDepartment { get; set; }

        [Display(Name = "lblOrgMemberPhone", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        public String OrgMemberPhoneNo { get; set; }

        /// <summary>
        /// The extension is a separate 5-character string, kept outside the masked phone number, so
        /// its cap does not interact with the 13 allowed for OrgMemberPhoneNo.
        /// </summary>
        [Display(Name = "lblOrgMemberExt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public String OrgMemberPhoneExt { get; set; }

        /// <summary>
        /// The cell number shares the phone mask and allows 13 like the office phone, so a fully
        /// masked value fits the cap. Keep this in mind before changing either attribute.
        /// </summary>
        [Display(Name = "lblOrgMemberCell", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        public String OrgMemberCell { get; set; }

        [Display(Name = "lblOrgMemberEmail", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public String OrgMemberEmail { get; set; }

        [Display(Name = "lblOrgMemberFax", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public String OrgMemberFax { get; set; }

        /// <summary>
        /// Nullable and unlabeled, so it stays null when not posted.
        /// </summary>
        public int? OrgMemberCan { get; set; }
        public List<SelectListItem> OrgMemberValidCommercialDLList { get; set; }
        public String OrgMemberValidCommercialDL { get; set; }

        /// <summary>
        /// A three-digit cap keeps the age within 0 to 999, and int? binds a blank box to null, so
        /// an unanswered age can be told apart from 0.
        /// </summary>
        [Display(Name = "lblOrgMemberAge", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public Int32? OrgMemberAge { get; set; }

        /// <summary>
        /// Has the same three-digit cap as the age. Views and posted field names must use this
        /// exact spelling for binding to fill it, so a rename has to reach them too.
        /// </summary>
        [Display(Name = "lblOrgMemberExperienceMonth", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public Int32? OrgMemberValidExperianceMonth { get; set; }
    }
}
