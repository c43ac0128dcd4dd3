/*
 * View model for the refund screen: it carries the account, invoice and date search fields plus
 * the dropdown lists, grid-visibility flags and refund rows the view renders. It only holds data
 * and does not fill or check any of it itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models.Refund
{
    public class RefundModel : BaseViewModel
    {
        /// <summary>
        /// The account and invoice numbers are nullable, so an empty box binds to null rather than
        /// zero. The numbers-only filter and the nine-character limit keep any entry at or below
        /// 999,999,999, which fits in an int.
        /// </summary>
        [Display(Name = "Account No.")]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public int? AccountNo { get; set; }
        [Display(Name = "Invoice No.")]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public int? InvoiceNbr { get; set; }
        /// <summary>
        /// Date is not nullable, so when no value is bound it stays at DateTime.MinValue rather
        /// than null.
        /// </summary>
        [Display(Name = "Date")]
        [DataType(DataType.Date)]
        public DateTime Date { get; set; }
        public string applicationType { get;  set; }
        public List<SelectListItem> appTypeDDl { get;  set; }
        public string refundStatus { get;  set; }
        public List<SelectListItem> refundStatusDDl { get;  set; }
        public bool shouldGridDisplay { get;  set; }
        public bool shouldVehicleGridDisplay { get; set; } 
        public List<SelectListItem> reasonCodeDDl { get;  set; }
        public List<SelectListItem> denReasoncodeDDL { get;  set; }
        public List<UpdateRefundDto> UpdateRefundDtos { get; set; }
    }
}
