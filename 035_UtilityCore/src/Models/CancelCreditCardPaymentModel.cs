/*
 * Form model for cancelling a credit card payment. It carries the web pay id (digits only), the
 * card authorization number, the amount as filtered decimal text, and a field for the cancel
 * response.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Extensions;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models
{
    public class CancelCreditCardPaymentModel : BaseViewModel
    {

        [Display(Name = "Web Pay Id")]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(15)]
        public int webPayId { get; set; }

        [Display(Name = "C. C. Authn. No.")]
        [cTextBoxMaxlength(20)]
        public string PayRefNo { get; set; }

        /// <summary>
        /// Amount is kept as text; the decimal filter limits what can be typed, up to 12
        /// characters.
        /// </summary>
        [Display(Name = "Amount")]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(12)]
        [cIsAmount(false)]
        public string Amount { get; set; }

        /// <summary>
        /// Has no display or input attributes, unlike the other fields of this form.
        /// </summary>
        public string hfCancelResponse { get; set; }

    }
}
