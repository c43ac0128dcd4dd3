/*
 * Holds one check record for a customer: account and customer ids, check number, amount and date.
 * Input attributes appear only on the check fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
namespace Utility.Core.Models.Customer
{
    public class NsfClientVM:BaseViewModel
    {
        public int AccountNo { get; set; }
        public int custUid { get; set; }

        [cTextBoxMaxlength(20)]
        public string CheckNbr { get; set; }

        /// <summary>
        /// The character list passed holds only digits and a period, and ten characters allow
        /// values such as 1234567.89.
        /// </summary>
        [cIsAmount]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "0123456789.")]
        public Decimal? CheckAmt { get; set; }

        [Display(Name = "lblDate", ResourceType = typeof(AppResources))]        
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? CheckDate { get; set; }
    }
}
