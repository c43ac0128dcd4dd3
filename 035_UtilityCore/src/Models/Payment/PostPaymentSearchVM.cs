/*
 * Carries the criteria of a search form, which are cart, account and invoice numbers, legal and
 * operating names and a payment date, along with status text, an invoice date and the
 * isGridDisplay flag. Its labels are literal Display names rather than AppResources keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;

namespace Utility.Core.Models.Payment
{
    public class PostPaymentSearchVM : BaseViewModel
    {
        /// <summary>
        /// The criteria are nullable, so blank inputs bind to null. cartId and InvoiceNbr take a
        /// literal length of 9, while AccountNo uses the AccountNo length and range members.
        /// </summary>
        [Display(Name = "Cart Id")]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public int? cartId { get; set; }

        [Display(Name = "Account No.")]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [Display(Name = "Invoice No.")]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public int? InvoiceNbr { get; set; }

        [Display(Name = "Legal Name")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { get; set; }

        [Display(Name = "Operating As")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DBAName { get; set; }

        [Display(Name = "Payment Date")]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public DateTime? PaymentDate { get; set; }

        public string CartStatus { get; set; }
        public string TransactionType { get; set; }
        public string ApplicationType { get; set; }
        public string TransactionStatus { get; set; }
        /// <summary>
        /// Unlike the criteria, InvoiceDt is a non-nullable DateTime, so an unset value reads as
        /// DateTime.MinValue. isGridDisplay starts false.
        /// </summary>
        public DateTime InvoiceDt { get; set; }

        public bool isGridDisplay { get; set; }
    }
}
