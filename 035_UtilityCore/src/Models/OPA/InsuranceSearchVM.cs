/*
 * Carries the criteria and the result-grid flag for an insurance search screen: customer
 * identifiers and names, form and coverage types, insurance company and policy number, with each
 * dropdown's option list kept beside its selected value.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Resources;
using Utility.Core.Util;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.OPA
{
    public class InsuranceSearchVM : BaseViewModel
    {
        #region Properties
        /// <summary>
        /// AccountNo is a string here, while the detail models use an int? Can, so a search keeps
        /// the account text exactly as typed.
        /// </summary>
        [Display(Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(Utility.Core.Util.cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        /// <summary>
        /// TIN reuses the AccountNo length type but has no range attribute, so only its length and
        /// its digit filter are set.
        /// </summary>
        [Display(Name = nameof(AppResources.lblTin), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }

        [Display(Name = nameof(AppResources.lblUSDotNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(Utility.Core.Util.cRangeAttribute.RangeType.UsdotNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string USDOTNo { get; set; }
        [Display(Name = nameof(AppResources.lblCustomerName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string LegalName { get; set; }

        [Display(Name = nameof(AppResources.lblDbaName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string DBAName { get; set; }

        /// <summary>
        /// Non-nullable, so it is false until set.
        /// </summary>
        public bool isDisplayGrid { get; set; }

        [Display(Name = nameof(AppResources.lblFormType), ResourceType = typeof(AppResources))]
        public string FormTypeInd { get; set; }

        public List<SelectListItem> FormTypeIndList { get; set; }

        [Display(Name = nameof(AppResources.lblCoverageType), ResourceType = typeof(AppResources))]
        public string CoverageTypeInd { get; set; }

        public List<SelectListItem> CoverageTypeIndList { get; set; }

        /// <summary>
        /// Held as a string, unlike the int? InsuranceCompanyId in InsuranceDetailVM, so the chosen
        /// dropdown value binds as text and must be converted before it is matched against that id.
        /// </summary>
        [Display(Name = nameof(AppResources.lblInsuranceCompanyName), ResourceType = typeof(AppResources))]
        public string InsuranceCompanyId { get; set; }

        /// <summary>
        /// No constructor assigns the option lists, so each starts null and must be filled before a
        /// view renders its dropdown.
        /// </summary>
        public List<SelectListItem> InsuranceCompanyNameList { get; set; }

        [Display(Name = nameof(AppResources.lblInsurancePolicyNo), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cTextBoxMaxlength(50)]
        public string InsurancePolicyNbr { get; set; }
        #endregion
    }
}
