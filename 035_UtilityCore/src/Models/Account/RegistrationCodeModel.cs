/*
 * Binds a single registration code field whose length limit and character filter both use the
 * RegistrationCode presets of the custom attributes.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Account
{
    public class RegistrationCodeModel : BaseViewModel
    {
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.RegistrationCode)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.RegistrationCode)]
        [Display(Name = "lbSSOlRegistrationCodeNotification", ResourceType = typeof(AppResources))]
        public string RegistrationCode { get; set; }

    }
}
