using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models;
using Utility.Core.Util;
namespace Utility.Core.Models.CartPayment
{
    /// <summary>
    /// Search criteria for cart payments. The account, invoice and cart filters are nullable so an
    /// empty field binds as no filter. The invoice dates are plain DateTime and bind to
    /// DateTime.MinValue when left blank. The allTransaction flag carries its own "All Transactions"
    /// label, distinct from the one on legalName.
    /// </summary>
    public class CartPaymentModel : BaseViewModel
    {
        #region Model Properties
        /// <summary> 
        /// This property gets or sets the value for 'CartId'. 
        /// </summary>
        [Display(Name = "Cart Id")]
        public int? CartId { get; set; }
        /// <summary> 
        /// This property gets or sets the value for 'AccountNo'. 
        /// </summary>
        [Display(Name = "Account No.")]
        public int? accountNo { get; set; }
        /// <summary> 
        /// This property gets or sets the value for 'InvoiceNo'. 
        /// </summary>
        [Display(Name = "Invoice No.")]
        public int? invoiceNo { get; set; }

        /// <summary> 
        /// This property gets or sets the value for 'FromDate'. 
        /// </summary>
        [Display(Name = "Invoice Date From"), DataType(DataType.Date), cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public DateTime fromDate { get; set; }
        /// <summary> 
        /// This property gets or sets the value for 'ToDate'. 
        /// </summary>
        [Display(Name = "Invoice Date To"), DataType(DataType.Date), cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public DateTime toDate { get; set; }
        /// <summary> 
        /// This property gets or sets the value for 'legalName'. 
        /// </summary>
        [Display(Name = "Legal Name")]
        public string legalName { get; set; }

        /// <summary> 
        /// This property gets or sets the value for 'allTransaction'. 
        /// </summary>
        [Display(Name = "All Transactions")]
        public bool allTransaction { get; set; }
        #endregion
    }
}
