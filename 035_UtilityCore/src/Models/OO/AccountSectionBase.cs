/*
 * Holds the account identity fields of a permit page section and fills them from a client DTO and
 * a supplement DTO. Labels come from AppResources keys through Display, and the c-prefixed
 * attributes attach input rules chosen by enum type. FillPermitAccountDetails loads six fields.
 * getRoutingAccountSectionBase then copies those same six fields into a new instance, so it is
 * only meaningful after they have been set.
 */
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Core.Util;

namespace Utility.Core.Models.OO
{
    public class AccountSectionBase: OOBaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.NscNumber)]
        public string Tin { get; set; }
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        public string UsdotNo { get; set; }
        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { get; set; }
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DbaName { get; set; }
        [Display(Name = "lblAppNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.ApplicationNo)]
        public string ApplicationNo { get; set; }
        /// <summary>
        /// FillPermitAccountDetails never sets this field, and getRoutingAccountSectionBase does
        /// not copy it, so it keeps whatever the form or caller put there.
        /// </summary>
        [Display(Name = "lblNoOfActiveVehiclesw", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string NoOfActiveVehicles { get; set; }
        public bool IsVehPage { get; set; }

        /// <summary>
        /// Both DTOs and entClientDto.bussClient must be non-null, or a NullReferenceException is
        /// thrown partway through, leaving the earlier fields already overwritten.
        /// </summary>
        public void FillPermitAccountDetails(EntClientDto entClientDto, ODSupplementDto odSupplementDto)
        {
            // Unlike Tin and UsdotNo below, the account number gets no zero check and no padding.
            AccountNo = entClientDto.can.ToString();
            // A zero TIN becomes an empty string, so an unset value is not shown as padded zeros.
            // Any other value goes through StringUtil.leftPad with width 9 and '0'. UsdotNo on the
            // next line follows the same rule.
            Tin = entClientDto.tin == 0 ? string.Empty : StringUtil.leftPad(entClientDto.tin.ToString(), 9, '0');
            UsdotNo = entClientDto.usdotNo == 0 ? string.Empty : StringUtil.leftPad(entClientDto.usdotNo.ToString(), 9, '0');
            LegalName = StringUtil.trimToEmpty(entClientDto.bussClient.BussName);
            DbaName = StringUtil.trimToEmpty(entClientDto.bussClient.dbaName);
            ApplicationNo = odSupplementDto.ApplicationNbr.ToString();
        }
        /// <summary>
        /// Returns a fresh instance carrying only the six identity fields. NoOfActiveVehicles,
        /// IsVehPage and the inherited override reason stay at their defaults in the copy.
        /// </summary>
        public AccountSectionBase getRoutingAccountSectionBase()
        {
            AccountSectionBase accountSectionBase = new AccountSectionBase();
            accountSectionBase.AccountNo = AccountNo;
            accountSectionBase.Tin = Tin;
            accountSectionBase.UsdotNo = UsdotNo;
            accountSectionBase.LegalName = LegalName;
            accountSectionBase.DbaName = DbaName;
            accountSectionBase.ApplicationNo = ApplicationNo;
            return accountSectionBase;
        }
    }
}
