using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;

namespace Utility.Core.Models.CancelCreditCardPayment
{
    /// <summary>
    /// Model class having properties for CancelCreditCardPaymentModel.
    /// </summary>
    public class CancelCreditCardPaymentModel : BaseViewModel
    {
        #region Model Properties

        /// <summary> 
        /// This property gets or sets the value for 'WebPayId'. 
        /// </summary>
        [Display(Name = "Web Pay Id")
        , cTextBoxMaxlength(15)
        , cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int webPayId { get; set; }
        /// <summary> 
        /// This property gets or sets the value for 'PayRefNo'. 
        /// </summary>
        [Display(Name = "C. C. Authn. No.")
            , cTextBoxMaxlength(20)
            , cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int PayRefNo { get; set; }
        /// <summary> 
        /// This property gets or sets the value for 'Amount'. 
        /// </summary>
        [Display(Name = "Amount"),
        cTextBoxMaxlength(12),
        cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)
        ,cIsAmount(false)
       ]
        public string Amount { get; set; }
        #endregion
    }
}
