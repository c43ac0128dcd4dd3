/*
 * Holds the account section of a routing view model: account number, TIN, USDOT number, legal and
 * DBA names and application number, each carrying text-box attributes. FillPermitAccountDetails
 * loads these values from an EntClientDto and an ODSupplementDto. It blanks a zero TIN or USDOT
 * number and passes the others through StringUtil.leftPad. getOOAccountSectionBase returns a new
 * instance carrying just those six values.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using Utility.Core.Util;
using Utility.Standard.Dto.OO;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Core.Models.Routing
{
    public class AccountSectionBase : RoutingBaseViewModel
    {
        #region variables declaration                       
        #region Account_Section   
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string AccountNo { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.NscNumber)]
        public string Tin { get; set; }

        [Display(Name = "lblUsdot", ResourceType = typeof(AppResources))]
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
        #endregion


        /// <summary>
        /// Both arguments and entClientDto.bussClient must be non-null, because members of each are
        /// read without checks. Tin and UsdotNo are blanked when their text is "0" and otherwise
        /// passed to StringUtil.leftPad with width 9 and fill '0'. For example, a tin of 0 gives an
        /// empty Tin, while 12345 is sent as "12345" with 9 and '0'. AccountNo and ApplicationNo
        /// take their plain ToString text with no blanking or padding.
        /// </summary>
        public void FillPermitAccountDetails(EntClientDto entClientDto, ODSupplementDto odSupplementDto) {
            AccountNo = entClientDto.can.ToString();
            Tin = entClientDto.tin.ToString() == "0" ? string.Empty : StringUtil.leftPad(entClientDto.tin.ToString(),9,'0');
            UsdotNo = entClientDto.usdotNo.ToString()=="0"?string.Empty: StringUtil.leftPad(entClientDto.usdotNo.ToString(),9,'0');
            LegalName = StringUtil.trimToEmpty(entClientDto.bussClient.BussName);
            DbaName = StringUtil.trimToEmpty(entClientDto.bussClient.dbaName);
            ApplicationNo = odSupplementDto.ApplicationNbr.ToString();
        }
        /// <summary>
        /// Copies only the six account properties into a fresh AccountSectionBase, so anything
        /// inherited from RoutingBaseViewModel keeps the new object's defaults. Strings are
        /// immutable, so later changes to this instance do not reach the copy.
        /// </summary>
        public AccountSectionBase getOOAccountSectionBase()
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
        #endregion
    }
}
