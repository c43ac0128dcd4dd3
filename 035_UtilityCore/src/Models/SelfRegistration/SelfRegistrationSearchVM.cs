/*
 * Collects the criteria entered on a self-registration search form: TIN, USDOT number, e-mail with
 * its re-entry, and a service provider id and flag. Each input carries display, length and filter
 * attributes.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Newtonsoft.Json;
using System.ServiceModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Utility.Core.Models.SelfRegistration
{
    public class SelfRegistrationSearchVM : BaseViewModel
    {
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string Tin { get; set; }


        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public string UsdotNbr { get; set; }

        [Display(Name = "lblEmailIDColon", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string EmailAddr { get; set; }

        /// <summary>
        /// CompareAttribute fails with the given message whenever this value differs from
        /// EmailAddr, including when only one of the two is empty.
        /// </summary>
        [Display(Name = "lblReEnterEmailAddress", ResourceType = typeof(AppResources))]
        [Compare("EmailAddr", ErrorMessage = "E-mail Address does not match with Re-enter E-mail Address.")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string ReEnterEmailAddr { get; set; }

        /// <summary>
        /// Besides the numeric filter and length cap, this id is checked against the AccountNo
        /// range; it shares its display label with IsServiceProvider below.
        /// </summary>
        [Display(Name = "lblSelfRegBehalfOfCarrier", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string SrvcPrvdrId { get; set; }

        [Display(Name = "lblSelfRegBehalfOfCarrier", ResourceType = typeof(AppResources))]
        public bool IsServiceProvider { get; set; }


    }
}
