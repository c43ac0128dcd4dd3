/*
 * Edits a miscellaneous fee and turns it into a MiscellaneousFeeVo. ToMiscellaneousFeeVo copies
 * the customer, date, delivery and display fields one by one, converts the comments through
 * ToCommentsVo when present, the delivery options through ToSelectListItemVos and the fee rows
 * through ToVOs. The nested FeeDetailRow keeps the service fee, adjustment and quantity as strings
 * so they carry input attributes, and ToMiscellaneousFeeDetailRow maps one row to the value-object
 * row. Dates here are non-nullable, so unset ones are DateTime.MinValue.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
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
    public class MiscellaneousFeeVM : BaseViewModel
    {
        /// <summary>
        /// Builds a new value object on each call and assigns property by property; every property
        /// of this model is copied, so a property added later reaches the value object only if an
        /// assignment is added here.
        /// </summary>
        public MiscellaneousFeeVo ToMiscellaneousFeeVo()
        {
            MiscellaneousFeeVo miscellaneousFeeVo = new MiscellaneousFeeVo();
            // A null commentsVM1 leaves the value object's comments null instead of calling
            // ToCommentsVo on it.
            miscellaneousFeeVo.commentsVM1 = commentsVM1 == null ? null : commentsVM1.ToCommentsVo();
            miscellaneousFeeVo.CustomerNbr = CustomerNbr;
            miscellaneousFeeVo.DBA = DBA;
            // The option list and the fee rows go through extension conversions, so the value
            // object gets converted items rather than these view-model lists.
            miscellaneousFeeVo.ElectronicDelieveryType = ElectronicDelieveryType.ToSelectListItemVos();
            miscellaneousFeeVo.EmailId = EmailId;
            miscellaneousFeeVo.FeeDetailRows = FeeDetailRows.ToVOs();
            miscellaneousFeeVo.invoicedate = invoicedate;
            miscellaneousFeeVo.IsDisplayGrid = IsDisplayGrid;
            miscellaneousFeeVo.LegalName = LegalName;
            miscellaneousFeeVo.Printer = Printer;
            // All three dates are non-nullable on this model, so a date never set is passed on as
            // DateTime.MinValue.
            miscellaneousFeeVo.receiptdate = receiptdate;
            miscellaneousFeeVo.SelectedElectronicDelieveryType = SelectedElectronicDelieveryType;
            miscellaneousFeeVo.TransactionDate = TransactionDate;
            return miscellaneousFeeVo;
        }
        #region Properties
        [System.ComponentModel.DataAnnotations.Display(Name = "lblCustomerName", ResourceType = typeof(AppResources))]
        public string LegalName { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBA { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "lblCustomerNo", ResourceType = typeof(AppResources))]
        public int? CustomerNbr { get; set; }
        public bool IsDisplayGrid { get; set; }
        /// <summary>
        /// Non-nullable, unlike the inquiry model's invoicedate, so an unset value is
        /// default(DateTime) rather than null.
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
        /// <summary>
        /// Not initialized in this class, so it is null until a caller assigns a list.
        /// </summary>
        public List<FeeDetailRow> FeeDetailRows { get; set; }
        public CommentsVM commentsVM1 { get; set; }
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string? EmailId { get; set; }
        public string Printer { get; set; }
        #endregion
        #region internal class
        /// <summary>
        /// Editable fee row; amounts entered by hand are strings with input attributes, and
        /// computed ones are decimals.
        /// </summary>
        public class FeeDetailRow
        {
            public FeeDetailRow()
            {
            }
            /// <summary>
            /// Copies all eight row fields into a new value-object row, one assignment each.
            /// </summary>
            public MiscellaneousFeeVo.FeeDetailRow ToMiscellaneousFeeDetailRow()
            {
                MiscellaneousFeeVo.FeeDetailRow feeDetailRow = new MiscellaneousFeeVo.FeeDetailRow();
                feeDetailRow.Adjustment = Adjustment;
                feeDetailRow.FeeAmount = FeeAmount;
                feeDetailRow.FeeCode = FeeCode;
                feeDetailRow.FeeDescription = FeeDescription;
                feeDetailRow.GlCode = GlCode;
                feeDetailRow.Quntity = Quntity;
                feeDetailRow.SrvfeeAmt = SrvfeeAmt;
                feeDetailRow.TotalDue = TotalDue;
                return feeDetailRow;
            }
            /// <summary>
            /// Text rather than decimal, so the entry is kept exactly as typed, including any sign
            /// or decimal point.
            /// </summary>
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
            public string SrvfeeAmt { get; set; }
            /// <summary>
            /// Ten characters fit an entry such as -123456.78, which uses exactly ten.
            /// </summary>
            [cTextBoxMaxlength(10), cIsAmount]
            public string Adjustment { get; set; }
            /// <summary>
            /// FeeAmount and TotalDue are decimals with no input attributes, unlike the three
            /// string fields.
            /// </summary>
            public decimal FeeAmount { get; set; }
            public string FeeCode { get; set; }
            public string FeeDescription { get; set; }
            public string GlCode { get; set; }
            public decimal TotalDue { get; set; }
            /// <summary>
            /// Three characters allow quantities up to 999.
            /// </summary>
            [cTextBoxMaxlength(3), cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            public string Quntity { get; set; }
        }
        #endregion
    }
}
