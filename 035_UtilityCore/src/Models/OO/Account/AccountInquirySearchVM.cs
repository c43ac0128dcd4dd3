/*
 * Holds the criteria for an account inquiry search: account, USDOT and TIN numbers, legal and DBA
 * names, and an account status chosen from OOAccountStatusList. The three numeric criteria each
 * take a numbers-only filter, a maximum length and a range check, while the names take only a
 * maximum length. IsDisplayGrid is a flag carried along with the criteria.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OO.Account
{
    public class AccountInquirySearchVM : OOBaseViewModel
    {
        /// <summary>
        /// Every criterion is a string, so an unfilled number is blank or null text rather than
        /// zero.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [Util.cRange(Util.cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { set; get; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [Util.cRange(Util.cRangeAttribute.RangeType.UsdotNo)]
        public string UsdotNo { set; get; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cRange(Util.cRangeAttribute.RangeType.TIN)]
        public string Tin { set; get; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { set; get; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DBAName { set; get; }

        /// <summary>
        /// Has no initialiser, so it is null until a caller sets it.
        /// </summary>
        public List<SelectListItem> OOAccountStatusList { set; get; }

        [Display(Name = "lblOOAccountStatus", ResourceType = typeof(AppResources))]
        public string OOAccountStatus { set; get; }
        public string OOAccountStatusDesc { set; get; }
        public bool IsDisplayGrid { set; get; }
    }
}
