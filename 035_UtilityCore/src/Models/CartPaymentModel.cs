/*
 * Search and payment form model for carts. Numeric and date criteria are nullable, so empty inputs
 * bind to null. Labels come from AppResources keys. Several string fields carry invoice, cart and
 * payment values between the view and the controller.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Utility.Core.Util;

using Utility.Standard.Resources;

namespace Utility.Core.Models
{
    public class CartPaymentModel : BaseViewModel
    {
        /// <summary>
        /// A 9-digit limit always fits an int, whose maximum of 2,147,483,647 has 10 digits.
        /// </summary>
        [Display(Name = "lblCartId", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public int? cartId { get; set; }

        /// <summary>
        /// The account number length comes from the shared AccountNo max-length type;
        /// payerAccountNo below uses the same limit.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public int? AccountNo { get; set; }


        [Display(Name = "lblInvoiceNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.InvoiceNo)]
        public int? invoiceNbr { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string legalName { get; set; }

        /// <summary>
        /// Together with invDateTo, this forms an invoice date range; the model itself does not
        /// check that the start date comes before the end date.
        /// </summary>
        [Display(Name = "lblInvoiceFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]

        public DateTime? invDateFrom { get; set; }


        [Display(Name = "lblInvoiceToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        public DateTime? invDateTo { get; set; }

        public bool isDisplayCustGrid { get; set; }

        [Display(Name = "lblPayerName", ResourceType = typeof(AppResources))]
        public string payerName { get; set; }

        /// <summary>
        /// Unlike AccountNo, which binds as int?, this field binds as text while using the same
        /// filter and length limit.
        /// </summary>
        [Display(Name = "lblPayerCustomer", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string payerAccountNo { get; set; }

        /// <summary>
        /// Only the receipt date adds the date-format validator; the invoice dates have the mask
        /// and length checks only.
        /// </summary>
        [Display(Name = "lblReceiptDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public DateTime? recieptDate { get; set; }

        [Display(Name = "lblAllTransaction", ResourceType = typeof(AppResources))]
        public bool allTransaction { get; set; }

        /// <summary>
        /// Holds invoice numbers as a string; its Display name is a literal, not a resource key.
        /// </summary>
        [Display(Name = "hiddenAddToCartInvoiceNbr")]
        public string addToCartInvoiceNbr { get; set; }

        [Display(Name = "Cart From Web Pending")]
        public string cartIdFromWebPending { get; set; }

        /// <summary>
        /// Kept apart from addToCartInvoiceNbr, so the two can hold different values.
        /// </summary>
        public string addToCartInvoiceNbrFromView { get; set; }

        [cTextBoxMaxlength(20)]
        public string FirstName { get; set; }

        [cTextBoxMaxlength(25)]
        public string LastName { get; set; }

        /// <summary>
        /// Stored as text, not as a bool.
        /// </summary>
        public string IsDirectPayment { get; set; }

        /// <summary>
        /// SelectListItem lists are not posted back with a form, so the controller must refill this
        /// list before the view is rendered again.
        /// </summary>
        public List<SelectListItem> PayerAccountList { get; set; }
    }
}
