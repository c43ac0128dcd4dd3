/*
 * Holds a miscellaneous fee inquiry: customer identity, invoice details kept as nullable strings,
 * a transaction date range, the fee rows found and the delivery choice for output by email or
 * printer. Unlike the editable fee model in the same namespace, its nested FeeDetailRow stores
 * every amount as a decimal and the quantity as an int, with no input attributes on the row.
 * Labels come from AppResources keys given in the Display attributes, and no property is
 * initialized, so lists and objects stay null until assigned.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using Utility.Core.Extensions;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
namespace Utility.Core.Models.MiscellaneousFee
{
    public class MiscellaneousFeeInquiryVM : BaseViewModel
    {
        #region Properties
        [System.ComponentModel.DataAnnotations.Display(Name = "lblCustomerName", ResourceType = typeof(AppResources))]
        public string? LegalName { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string? DBA { get; set; }
        /// <summary>
        /// Nullable, so an empty field stays null instead of 0.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblCustomerNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? CustomerNbr { get; set; }
        public bool IsDisplayGrid { get; set; }
        /// <summary>
        /// A string kept apart from the int? CustomerNbr; nothing in this class keeps the two in
        /// step.
        /// </summary>
        public string hfAccountNo { get; set; }
        public bool isDisplayCustGrid { get; set; }
        /// <summary>
        /// Invoice number, amount and the audit-style fields below are nullable strings, so this
        /// model parses and formats none of them.
        /// </summary>
        public string? Invoiceno { get; set; }
        public string? InvoiceAmt { get; set; }
        public string? officeid { get; set; }
        public string? lastupfateuserid { get; set; }
        public string? lastupdatets { get; set; }
        public string? Sessionno { get; set; }
        public CommentsVM commentsVM1 { get; set; }
        /// <summary>
        /// Nullable, so an unset date stays null; it carries the same five date attributes as the
        /// range ends below.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblInvoiceDate", ResourceType = typeof(AppResources))]
        public DateTime? invoicedate { get; set; }
        /// <summary>
        /// Not nullable, so an unset value is default(DateTime), that is DateTime.MinValue, not
        /// null.
        /// </summary>
        public DateTime receiptdate { get; set; }
        /// <summary>
        /// Nullable and without input attributes, unlike the two range ends that follow.
        /// </summary>
        public DateTime? TransactionDate { get; set; }
        /// <summary>
        /// Lower end of the transaction date range whose upper end is TransactionToDate; each end
        /// is checked on its own by its attributes.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lbltransactionfromdate", ResourceType = typeof(AppResources))]
        public DateTime? TransactionFromDate { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lbltransactiontodate", ResourceType = typeof(AppResources))]
        public DateTime? TransactionToDate { get; set; }
        /// <summary>
        /// Not created by this class, so it is null until a caller assigns a list.
        /// </summary>
        public List<FeeDetailRow> FeeDetailRows { get; set; }
        /// <summary>
        /// Supplies the delivery options; SelectedElectronicDelieveryType holds the choice made
        /// from them.
        /// </summary>
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string? EmailId { get; set; }
        public string Printer { get; set; }
        #endregion
        #region internal class
        /// <summary>
        /// Empty constructor: the decimals start at 0, Quntity at 0 and the strings at null.
        /// </summary>
        public class FeeDetailRow
        {
            public FeeDetailRow()
            {
            }
            public decimal SrvfeeAmt { get; set; }
            public decimal Adjustment { get; set; }
            public decimal FeeAmount { get; set; }
            public string? FeeCode { get; set; }
            public string? FeeDescription { get; set; }
            public string? GlCode { get; set; }
            public decimal TotalDue { get; set; }
            public int Quntity { get; set; }
        }
        #endregion
    }
}
