/*
 * Holds search criteria: account, USDOT and TIN numbers and legal and DBA names. These carry the
 * same labels, filters, maximum lengths and range checks as AccountInquirySearchVM, but there is
 * no status choice. isDisplayGrid is carried alongside as a flag.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using static Utility.Core.Util.cBaseTextboxFilterAttribute;

namespace Utility.Core.Models.OO.Account
{
    public class NewAccountSearchVM:OOBaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [Util.cTextboxFilter(FilterType.Numbers)]
        [Util.cRange(Util.cRangeAttribute.RangeType.AccountNo)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string AccountNo { set; get; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [Util.cTextboxFilter(FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [Util.cRange(Util.cRangeAttribute.RangeType.UsdotNo)]
        public string UsdotNo { set; get; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [Util.cTextboxFilter(FilterType.Numbers)]
        [Util.cRange(Util.cRangeAttribute.RangeType.TIN)]
        public string Tin { set; get; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { set; get; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DBAName { set; get; }

        /// <summary>
        /// This is spelled isDisplayGrid, while AccountInquirySearchVM uses IsDisplayGrid, so views
        /// bind to a different property name on each model.
        /// </summary>
        public bool isDisplayGrid { set; get; }
    }
}
