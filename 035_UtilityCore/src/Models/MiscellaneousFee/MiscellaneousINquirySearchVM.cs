/*
 * Holds the customer number and three dates used to search miscellaneous fee inquiries, a flag for
 * the customer grid, and hfAccountNo as a separate string. The customer number is labelled with
 * the lblAccountNo resource key, while the property is named CustomerNbr.
 */
using System;
using Utility.Core.Util;
using Utility.Standard.Resources;
namespace Utility.Core.Models.MiscellaneousFee
{
    public class MiscellaneousINquirySearchVM : BaseViewModel
    {
        #region Properties
        [System.ComponentModel.DataAnnotations.Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        public int? CustomerNbr { get; set; }
        /// <summary>
        /// All three dates are non-nullable, so one never set holds DateTime.MinValue instead of
        /// null; each carries the same five date attributes used in the other fee models.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblInvoiceDate", ResourceType = typeof(AppResources))]
        public DateTime invoicedate { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblReceiptDate", ResourceType = typeof(AppResources))]
        public DateTime receiptdate { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblTransactionDate", ResourceType = typeof(AppResources))]
        public DateTime TransactionDate { get; set; }
        public bool isDisplayCustGrid { get; set; }
        /// <summary>
        /// A string apart from the int? CustomerNbr; this class keeps no link between them.
        /// </summary>
        public string hfAccountNo { get; set; }
        #endregion
    }
}
