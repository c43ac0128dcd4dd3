/*
 * Holds the filters for a transaction inquiry: a business-date range, drawer id, user, application
 * type, cart id and invoice number. It also has option lists for user and type and a flag that
 * controls showing the grid. Every filter is either nullable or a string, so each can be left
 * blank and binds to null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;

namespace Utility.Core.Models.CashDrawer
{
    public class TransactionInquiryVM : BaseViewModel
    {
        /// <summary>
        /// The display names here are literal text, not AppResources keys as in the other
        /// cash-drawer models.
        /// </summary>
        [Display(Name = "Business Date From")]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cIsDateInFormatValidator()]
        public DateTime? FromBusDt { get; set; }
        [Display(Name = "Business Date To")]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cIsDateInFormatValidator()]
        public DateTime? ToBusDt { get; set; }
        /// <summary>
        /// If the cap holds input to nine digits, the value always fits in an int. For example,
        /// 999,999,999 is below int.MaxValue, 2,147,483,647, which has ten digits.
        /// </summary>
        [cTextBoxMaxlength(9)] [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? CashDrawerId { get; set; }
        public string CashDrawerUserId { get; set; }
        public string AppType { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> CashDrawerUserIdList { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> AppTypeList { get; set; }
        public bool isDisplayGrid { get; set; }
        [cTextBoxMaxlength(9)] [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? CartId { get; set; }
        [cTextBoxMaxlength(9)] [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? InvoiceNbr { get; set; }
    }
}
