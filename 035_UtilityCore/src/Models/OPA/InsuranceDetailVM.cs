/*
 * Holds one insurance record for an insurance detail screen: the policy's form, coverage, company,
 * dates, liability limit, agent and owner details, the customer's identity, dropdown option lists
 * and audit values. Input rules come from Display attributes keyed into AppResources and from
 * Utility.Core.Util attributes for filters, lengths, masks and ranges. A block of Previous
 * properties keeps a second copy of thirteen of the editable values, each with the same type as
 * its current counterpart, so old and new values can travel together through a post and be
 * compared. The class has no logic beyond storing values.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Address;
using Utility.Standard.Resources;
using Utility.Core.Util;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.OPA
{
    public class InsuranceDetailVM : BaseViewModel
    {
        #region Properties
        /// <summary>
        /// Non-nullable, so it reads 0 when no id is bound.
        /// </summary>
        public int InsuranceId { get; set; }

        /// <summary>
        /// As in HouseMoversLicenseDetailVM, a nullable int lets an empty box bind to null, and a
        /// nine-digit entry stays below int's maximum.
        /// </summary>
        [Display(Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Utility.Core.Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? Can { get; set; }

        public string FormTypeInd { get; set; }
        public List<SelectListItem> FormTypeIndList { get; set; }

        public string CoverageTypeInd { get; set; }
        public List<SelectListItem> CoverageTypeIndList { get; set; }

        /// <summary>
        /// Nullable, so a missing company selection binds to null rather than to 0.
        /// </summary>
        public int? InsuranceCompanyId { get; set; }

        [Display(Name = nameof(AppResources.lblPolicyNumber), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cTextBoxMaxlength(50)]
        public string InsurancePolicyNbr { get; set; }

        /// <summary>
        /// All three dates share one attribute set: a format check, a date range, a 10-character
        /// cap, the date mask and the display format. They remain strings, so the text is kept as
        /// entered.
        /// </summary>
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = nameof(AppResources.lblInsuranceEffectiveDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public string InsuranceEffDt { get; set; }

        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = nameof(AppResources.lblReceivedDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public string InsuranceReceivedDt { get; set; }

        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = nameof(AppResources.lblInsuranceCancellationDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public string InsuranceCancelDt { get; set; }

        /// <summary>
        /// The 10-character cap matches the upper bound: 9999999.99 is seven digits, a point and
        /// two decimals, exactly 10 characters. The (double)0 cast makes both bounds doubles.
        /// </summary>
        [Display(Name = nameof(AppResources.lblCoverageLiabilityLimit), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cRange((double)0, 9999999.99)]
        [cTextBoxMaxlength(10)]
        [cIsAmount(false)]
        public string InsuranceCoverageLiability { get; set; }

        public string InsuranceAgentName { get; set; }

        [Display(Name = nameof(AppResources.lblPhoneNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(Utility.Core.Util.cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        public string InsuranceAgentPhone { get; set; }

        [Display(Name = nameof(AppResources.lblFaxNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextboxFilter(Utility.Core.Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMask(Utility.Core.Util.cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string InsuranceAgentFax { get; set; }

        public string InsuranceAgentEmail { get; set; }

        public string PolicyOwnerName { get; set; }

        public string PolicyOwnerAddrLine1 { get; set; }

        public string PolicyOwnerAddrLine2 { get; set; }

        public string PolicyOwnerCity { get; set; }

        public string PolicyOwnerJur { get; set; }

        public string PolicyOwnerZip { get; set; }

        public string PolicyOwnerCounty { get; set; }

        public string InsuranceCompanyName { get; set; }

        public List<SelectListItem> InsuranceCompanyNameList { get; set; }

        public List<SelectListItem> InsuranceIdList { get; set; }

        /// <summary>
        /// Unlike their counterparts in HouseMoversLicenseDetailVM, these customer fields have no
        /// attributes here, so this model attaches no length, filter or range rules to them.
        /// </summary>
        public string LegalName { get; set; }

        public string DbaName { get; set; }

        public string USDOTNo { get; set; }

        public List<AddressVM> Addressess { get; set; }

        [Display(Name = nameof(AppResources.lblIsPrimary), ResourceType = typeof(AppResources))]
        public bool IsPrimary { get; set; }

        [Display(Name = nameof(AppResources.lblInsuranceCancellationType), ResourceType = typeof(AppResources))]
        public string CancellationFormTypeInd { get; set; }

        public List<SelectListItem> CanFormTypeList { get; set; }

        public string LastUpdatedUserId { get; set; }

        public string LastUpdTs { get; set; }

        public string OfficeId { get; set; }

        public string CreateUserId { get; set; }

        public string CreateTs { get; set; }

        public bool IsInsuranceInquiry { get; set; }

        /// <summary>
        /// Each Previous property matches the current property of the same name and type; model
        /// binding fills them after a post only if the view sends them along with the current
        /// values.
        /// </summary>
        public int PreviousInsuranceId { get; set; }

        public string PreviousFormTypeInd { get; set; }

        public string PreviousCoverageTypeInd { get; set; }

        public int? PreviousInsuranceCompanyId { get; set; }

        public string PreviousInsuranceCompanyName { get; set; }

        public string PreviousInsurancePolicyNbr { get; set; }

        public string PreviousInsuranceEffDt { get; set; }

        public string PreviousInsuranceReceivedDt { get; set; }

        public string PreviousInsuranceCancelDt { get; set; }

        public string PreviousPolicyOwnerName { get; set; }

        public string PreviousInsuranceCoverageLiability { get; set; }

        public bool PreviousInsuranceIsPrimary { get; set; }

        public string PreviousInsuranceCancellationFormTypeInd { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor sets nothing, so every list, including Addressess and the option lists,
        /// starts null.
        /// </summary>
        public InsuranceDetailVM()
        {
        }
        #endregion
    }
}
