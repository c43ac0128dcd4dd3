/*
 * Holds customer search criteria and result rows. Some fields are labelled with literal Display
 * names and others through AppResources keys. TIN and USDOTNo are nullable ints here, so a leading
 * zero typed into either is lost on binding.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Util;
using Utility.Standard.Resources;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
namespace Utility.Core.Models.Customer
{
    public class CustomerSearchModel1 : BaseViewModel
    {
        [Display(Name = "TIN")]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? TIN { get; set; }

        [Display(Name = "USDOT NO.")]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? USDOTNo { get; set; }

        [Display(Name = "CVIEW")]
        public bool cviewCheck { get; set; }

        /// <summary>
        /// Has no Display attribute, so its label falls back to the property name Can.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]

        public int? Can { get; set; }

        [Display(Name = "Legal Name")]
        [cTextBoxMaxlength(55)]
        public string LegalName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string DBA { get; set; }

        public List<EntClientDto> Customerlist { get; set; }

        public bool isDisplayCustGrid { get; set; }
    }
}
