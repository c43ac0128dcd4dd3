/*
 * Carries the state of a payment screen between controller and view as a plain property bag with
 * no methods, so model binding and the controller fill it in no fixed order. Amounts appear both
 * as decimal? fields, which bind only numeric text, and as string fields that keep the raw posted
 * text. Several amounts come in pairs: a base field and a CAD twin with the same label key and
 * attributes. Select lists for output mode and printing each sit next to a string field, and pay
 * types come as two lists, one with a CAD suffix.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models
{
    /// <summary>
    /// Inherits BaseViewModel, so members declared there bind alongside these. Every list here
    /// starts null because no property has an initializer, and every bool starts false.
    /// </summary>
    public class PaymentCollectionVM : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// The Display name is a key looked up on AppResources, not the label text itself;
        /// legalName is capped at 72 characters by the text box attribute.
        /// </summary>
        [Display(Name = "lblAccountName", ResourceType = typeof(AppResources))]
		[cTextBoxMaxlengthAttribute(72)]
		public string legalName { get; set; }

		/// <summary>
		/// Nine digits always fit in int?: the largest, 999999999, is below int.MaxValue
		/// 2147483647, so a full-length entry does not overflow on binding, and an empty box binds
		/// null.
		/// </summary>
		[Display(Name = "lblPayerCustomer", ResourceType = typeof(AppResources))]
		[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlengthAttribute(9)]
        public int? payerCustAccountNo { get; set; }

		/// <summary>
		/// Held as a string, so whatever text is posted is kept as is; unlike prepaidAmount below,
		/// no amount attribute is applied.
		/// </summary>
		[Display(Name = "lblAccountCreditUS", ResourceType = typeof(AppResources))]
		public string accountCreditAmount { get; set; }

		[Display(Name = "lblPrepaidAmountUsd", ResourceType = typeof(AppResources))]
		[cIsAmount(false)]
		public decimal? prepaidAmount { get; set; }

        /// <summary>
        /// overPayment and overPaymentAmount are strings while most totals are decimal?, so code
        /// doing arithmetic on them has to parse the text first.
        /// </summary>
        [Display(Name = "forOverPayment", ResourceType = typeof(AppResources))]
        [cIsAmount(false)]
        public string overPayment { get; set; }

        [Display(Name = "lblDlvryTypePayRec", ResourceType = typeof(AppResources))]
		public string payRecieptElecDlvType { get; set; }

        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
		[Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
		public string emailId { get; set; }

		/// <summary>
		/// Uses a literal label rather than a resource key, and a literal length of 12; TAFaxNo
		/// below takes its limit from MaxLengthType.Fax instead.
		/// </summary>
		[cTextBoxMaxlength(12)]
		[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
		[cTextBoxMaskLengthValidator]
		[Display(Name ="Fax No.")]
		public string faxNo { get; set; }

		[Display(Name = "lblInvoiceAmtUs", ResourceType = typeof(AppResources))]
		[cIsAmount(false)]
        public decimal? invoiceAmount { get; set; }

        [Display(Name = "lblTotal", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal? totalAmount { get; set; }

        /// <summary>
        /// The three attributes in one bracket act the same as three separate brackets: the
        /// DecimalNumbers filter, a 9-character cap and the amount check.
        /// </summary>
        [Display(Name = "lblChange", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers), cTextBoxMaxlength(9), cIsAmount]
        public string changeAmount { get; set; }

        [Display(Name = "lblOverPayment", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public string overPaymentAmount { get; set; }

        [Display(Name = "lblNetAmountPaid", ResourceType = typeof(AppResources))]
        [cIsAmount]
		public decimal? netAmountPaid { get; set; }

        [Display(Name = "lblRemainingBalance", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal? remainingBalance { get; set; }

        [Display(Name = "hiddenAddToCartInvoiceNbr")]
        public string addToCartInvoiceNbr { get; set; }

        [Display(Name = "Cart From Web Pending")]
        public string cartIdFromWebPending { get; set; }

		public string addToCartInvoiceNbrFromView { get; set; }

        public string CreditCardPaymentCurrencyType { get; set; }

        public string hdfProgramArea { get; set; }

        public string hftxtTotalAmountDueFooter { get; set; }

        public string hftxtTotalAmtDueUsRound { get; set; }

        public string hftxtTotalAmtDueUsFooter { get; set; }

        public string hftxtTotalAmountDueFooterCA { get; set; }

        public string hftxtTotalAmtDueUsFooterCA { get; set; }


        public string maxoverpayment { get; set; }

        public string hdnChangeUS { get; set; }

        public string hfUSpayTypeCash { get; set; }



        public string hfCApayTypeCash { get; set; }

        /// <summary>
        /// paymentVos holds PaymentVM items, while paymentVosCAD further down holds PaymentVo
        /// items, so code that fills or reads both lists deals with two element types.
        /// </summary>
        public List<PaymentVM> paymentVos { get; set; }

        public List<InvoiceReportVO> invoiceVOs { get; set; }

        public List<SelectListItem> OutputModeddl { get; set; }

        public string outPutModelSelect { get; set; }

        public List<SelectListItem> printddl { get; set; }

        public string printSelectedValue { get; set; }

        public string hdnTAFaxVisisble { get; set; }

		[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
		[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
		[cTextBoxMaskLengthValidator]
		[Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
		public string TAFaxNo { get; set; }

        public string forOverPayment { get; set; }

        public string getPayTypeGridRows { get; set; }

        public string getPayTypeRowsCount { get; set; }

        public bool IsCashOnly { get; set; }

        public List<SelectListItem> AllPayTypes { get; set; }

        public List<SelectListItem> AllPayTypesCAD { get; set; }

        public string openPopUpString { get; set; }

		[cTextBoxMaxlength(12)]
		[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
		[cTextBoxMaskLengthValidator]
		[Display(Name = "Fax No.")]
		public string fleetFaxNo { get; set; }

        [Display(Name="lblDbaName", ResourceType = typeof(AppResources))]
		public string DBAName { get; set; }

		public string IsCCOrECheckClicked { get; set; }

        public string MIWebPayStaus { get; set; }

        public string JQMessage { get; set; }

        /// <summary>
        /// Each of these six Esc strings has a Cad twin below. All twelve start null and are set
        /// independently, and isNegativeEscrow is a separate flag that no code here derives from
        /// them.
        /// </summary>
        public string EntEsc { get; set; }

        public string IrpEsc { get; set; }

        public string IftaEsc { get; set; }

        public string PMTEsc { get; set; }

        public string LpgEsc { get; set; }

        public string CngEsc { get; set; }

        public string EntEscCad { get; set; }

        public string IrpEscCad { get; set; }

        public string IftaEscCad { get; set; }

        public string PMTEscCad { get; set; }

        public string LpgEscCad { get; set; }

        public string CngEscCad { get; set; }

        public bool isNegativeEscrow { get; set; }

        public bool OpenCardSwipStringModal { get; set; }

        [Display(Name = "CardSwipeString", ResourceType = typeof(AppResources))]
        public string CardSwipeString { get; set; }

        [Display(Name = "lblAmountUsd", ResourceType = typeof(AppResources))]
        public string CardPaymentAmount { get; set; }

        public string CreditCardInterfaceType { get; set; }

        public List<PaymentVo> paymentVosCAD { get; set; }

        /// <summary>
        /// From here each CAD field repeats the Display key and attributes of its base counterpart
        /// (changeAmount, remainingBalance, totalAmount, overPayment, netAmountPaid), so both
        /// members of a pair render with the same label text.
        /// </summary>
        [Display(Name = "lblChange", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers), cTextBoxMaxlength(9), cIsAmount]
        public string changeAmountCAD { get; set; }

        [Display(Name = "lblRemainingBalance", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal? remainingBalanceCAD { get; set; }

        [Display(Name = "lblTotal", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal? totalAmountCAD { get; set; }

        public string hftxtTotalAmtDueCAFooter { get; set; }


        [Display(Name = "forOverPayment", ResourceType = typeof(AppResources))]
        [cIsAmount(false)]
        public string overPaymentCAD { get; set; }


        public string forOverPaymentCAD { get; set; }

        [Display(Name = "lblNetAmountPaid", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal? netAmountPaidCAD { get; set; }




        #endregion
    }
}
