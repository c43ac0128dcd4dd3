/*
 * Holds the state of a payment-collection screen for MVC views and converts it to and from
 * PaymentCollectionVo, the object passed to other layers. Data comes in through the VO constructor
 * or setModelFromVo. Each copies every mapped field one to one and turns VO lists into
 * SelectListItem or view-model lists through extension methods. ToPaymentCollectionVo runs the
 * same mapping the other way. All three mappings list the same 79 fields, so a property added here
 * must be added to all three or it is dropped on one leg of the round trip. Attributes on the
 * properties supply labels, length limits, masks and filters for the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models
{
    /// <summary>
    /// None of the three mappings assigns a member inherited from BaseViewModel, so base-class
    /// state never travels through PaymentCollectionVo.
    /// </summary>
    public class PaymentCollectionModel : BaseViewModel
    {
        /// <summary>
        /// Leaves every property at its default: null for lists and strings, false for the bools
        /// and 0 for CartId. MVC model binding needs this constructor to create the instance before
        /// filling it from the request.
        /// </summary>
        public PaymentCollectionModel()
        {
        }

        /// <summary>
        /// Builds the model by copying each mapped field from the VO in the same order as
        /// setModelFromVo and ToPaymentCollectionVo. paymentCollectionVo must not be null, because
        /// every line dereferences it. The four hf card fields at the end of the class are not set
        /// here.
        /// </summary>
        public PaymentCollectionModel(PaymentCollectionVo paymentCollectionVo)
        {
            this.accountCreditAmount = paymentCollectionVo.accountCreditAmount;
            this.addToCartInvoiceNbr = paymentCollectionVo.addToCartInvoiceNbr;
            this.addToCartInvoiceNbrFromView = paymentCollectionVo.addToCartInvoiceNbrFromView;
            // Pay-type options are converted to SelectListItem so the view's dropdown helpers can
            // render them, and the US and CAD option lists are kept apart.
            this.AllPayTypes = paymentCollectionVo.AllPayTypes.ToSelectListItems();
            this.AllPayTypesCAD = paymentCollectionVo.AllPayTypesCAD.ToSelectListItems();
            this.CardPaymentAmount = paymentCollectionVo.CardPaymentAmount;
            this.CardSwipeString = paymentCollectionVo.CardSwipeString;
            this.cartIdFromWebPending = paymentCollectionVo.cartIdFromWebPending;
            this.changeAmount = paymentCollectionVo.changeAmount;
            this.changeAmountCAD = paymentCollectionVo.changeAmountCAD;
            this.CngEsc = paymentCollectionVo.CngEsc;
            this.CngEscCad = paymentCollectionVo.CngEscCad;
            this.CreditCardInterfaceType = paymentCollectionVo.CreditCardInterfaceType;
            this.DBAName = paymentCollectionVo.DBAName;
            this.emailId = paymentCollectionVo.emailId;
            this.EntEsc = paymentCollectionVo.EntEsc;
            this.EntEscCad = paymentCollectionVo.EntEscCad;
            this.CadStoredCredit = paymentCollectionVo.CadStoredCredit;
            this.UsdStoredCredit = paymentCollectionVo.UsdStoredCredit;
            this.CadPrePaidAmount = paymentCollectionVo.CadPrePaidAmount;
            this.UsdPrePaidAmount = paymentCollectionVo.UsdPrePaidAmount;
            this.CreditCardPaymentCurrencyType = paymentCollectionVo.CreditCardPaymentCurrencyType;
            this.faxNo = paymentCollectionVo.faxNo;
            this.fleetFaxNo = paymentCollectionVo.fleetFaxNo;
            this.forOverPayment = paymentCollectionVo.forOverPayment;
            this.forOverPaymentCAD = paymentCollectionVo.forOverPaymentCAD;
            this.getPayTypeGridRows = paymentCollectionVo.getPayTypeGridRows;
            this.getPayTypeRowsCount = paymentCollectionVo.getPayTypeRowsCount;
            this.hdfProgramArea = paymentCollectionVo.hdfProgramArea;
            this.hdnChangeUS = paymentCollectionVo.hdnChangeUS;
            this.hdnTAFaxVisisble = paymentCollectionVo.hdnTAFaxVisisble;
            this.hfCApayTypeCash = paymentCollectionVo.hfCApayTypeCash;
            this.hftxtTotalAmountDueFooter = paymentCollectionVo.hftxtTotalAmountDueFooter;
            this.hftxtTotalAmountDueFooterCA = paymentCollectionVo.hftxtTotalAmountDueFooterCA;
            this.hftxtTotalAmtDueCAFooter = paymentCollectionVo.hftxtTotalAmtDueCAFooter;
            this.hftxtTotalAmtDueUsFooter = paymentCollectionVo.hftxtTotalAmtDueUsFooter;
            this.hftxtTotalAmtDueUsFooterCA = paymentCollectionVo.hftxtTotalAmtDueUsFooterCA;
            this.hftxtTotalAmtDueUsRound = paymentCollectionVo.hftxtTotalAmtDueUsRound;
            this.hfUSpayTypeCash = paymentCollectionVo.hfUSpayTypeCash;
            this.IftaEsc = paymentCollectionVo.IftaEsc;
            this.IftaEscCad = paymentCollectionVo.IftaEscCad;
            this.invoiceAmount = paymentCollectionVo.invoiceAmount;
            // Invoices and both payment lists become view models through ToVMs, and each
            // currency's payments are converted on its own line.
            this.invoiceVOs = paymentCollectionVo.invoiceVOs.ToVMs();
            this.IrpEsc = paymentCollectionVo.IrpEsc;
            this.OPAEsc = paymentCollectionVo.OPAEsc;
            this.IrpEscCad = paymentCollectionVo.IrpEscCad;
            this.IsCashOnly = paymentCollectionVo.IsCashOnly;
            this.IsCCOrECheckClicked = paymentCollectionVo.IsCCOrECheckClicked;
            this.isNegativeEscrow = paymentCollectionVo.isNegativeEscrow;
            this.JQMessage = paymentCollectionVo.JQMessage;
            this.legalName = paymentCollectionVo.legalName;
            this.LpgEsc = paymentCollectionVo.LpgEsc;
            this.LpgEscCad = paymentCollectionVo.LpgEscCad;
            this.maxoverpayment = paymentCollectionVo.maxoverpayment;
            this.MIWebPayStaus = paymentCollectionVo.MIWebPayStaus;
            this.netAmountPaid = paymentCollectionVo.netAmountPaid;
            this.netAmountPaidCAD = paymentCollectionVo.netAmountPaidCAD;
            this.OpenCardSwipStringModal = paymentCollectionVo.OpenCardSwipStringModal;
            this.openPopUpString = paymentCollectionVo.openPopUpString;
            // Output-mode and print options go through the same SelectListItem conversion as the
            // pay types, while their selected values are copied as plain strings.
            this.OutputModeddl = paymentCollectionVo.OutputModeddl.ToSelectListItems();
            this.outPutModelSelect = paymentCollectionVo.outPutModelSelect;
            this.overPayment = paymentCollectionVo.overPayment;
            this.overPaymentAmount = paymentCollectionVo.overPaymentAmount;
            this.overPaymentCAD = paymentCollectionVo.overPaymentCAD;
            this.payerCustAccountNo = paymentCollectionVo.payerCustAccountNo;
            this.paymentVos = paymentCollectionVo.paymentVos.ToVMs();
            this.paymentVosCAD = paymentCollectionVo.paymentVosCAD.ToVMs();
            this.payRecieptElecDlvType = paymentCollectionVo.payRecieptElecDlvType;
            this.PMTEsc = paymentCollectionVo.PMTEsc;
            this.PMTEscCad = paymentCollectionVo.PMTEscCad;
            this.prepaidAmount = paymentCollectionVo.prepaidAmount;
            this.printddl = paymentCollectionVo.printddl.ToSelectListItems();
            this.printSelectedValue = paymentCollectionVo.printSelectedValue;
            this.remainingBalance = paymentCollectionVo.remainingBalance;
            this.remainingBalanceCAD = paymentCollectionVo.remainingBalanceCAD;
            this.TAFaxNo = paymentCollectionVo.TAFaxNo;
            this.totalAmount = paymentCollectionVo.totalAmount;
            this.totalAmountCAD = paymentCollectionVo.totalAmountCAD;
            this.CartId = paymentCollectionVo.CartId;
        }

        /// <summary>
        /// Copies the VO into the model passed as the first argument, not into this instance, so
        /// this changes only when a caller passes itself as model. Both arguments must be non-null.
        /// The field list and conversions match the constructor line for line, so the two must be
        /// edited together.
        /// </summary>
        public void setModelFromVo(PaymentCollectionModel model, PaymentCollectionVo paymentCollectionVo)
        {
            model.accountCreditAmount = paymentCollectionVo.accountCreditAmount;
            model.addToCartInvoiceNbr = paymentCollectionVo.addToCartInvoiceNbr;
            model.addToCartInvoiceNbrFromView = paymentCollectionVo.addToCartInvoiceNbrFromView;
            model.AllPayTypes = paymentCollectionVo.AllPayTypes.ToSelectListItems();
            model.AllPayTypesCAD = paymentCollectionVo.AllPayTypesCAD.ToSelectListItems();
            model.CardPaymentAmount = paymentCollectionVo.CardPaymentAmount;
            model.CardSwipeString = paymentCollectionVo.CardSwipeString;
            model.cartIdFromWebPending = paymentCollectionVo.cartIdFromWebPending;
            model.changeAmount = paymentCollectionVo.changeAmount;
            model.changeAmountCAD = paymentCollectionVo.changeAmountCAD;
            model.CngEsc = paymentCollectionVo.CngEsc;
            model.CngEscCad = paymentCollectionVo.CngEscCad;
            model.CreditCardInterfaceType = paymentCollectionVo.CreditCardInterfaceType;
            model.DBAName = paymentCollectionVo.DBAName;
            model.emailId = paymentCollectionVo.emailId;
            model.EntEsc = paymentCollectionVo.EntEsc;
            model.EntEscCad = paymentCollectionVo.EntEscCad;
            model.CadStoredCredit = paymentCollectionVo.CadStoredCredit;
            model.UsdStoredCredit = paymentCollectionVo.UsdStoredCredit;
            model.CadPrePaidAmount = paymentCollectionVo.CadPrePaidAmount;
            model.UsdPrePaidAmount = paymentCollectionVo.UsdPrePaidAmount;
            model.CreditCardPaymentCurrencyType = paymentCollectionVo.CreditCardPaymentCurrencyType;
            model.faxNo = paymentCollectionVo.faxNo;
            model.fleetFaxNo = paymentCollectionVo.fleetFaxNo;
            model.forOverPayment = paymentCollectionVo.forOverPayment;
            model.forOverPaymentCAD = paymentCollectionVo.forOverPaymentCAD;
            model.getPayTypeGridRows = paymentCollectionVo.getPayTypeGridRows;
            model.getPayTypeRowsCount = paymentCollectionVo.getPayTypeRowsCount;
            model.hdfProgramArea = paymentCollectionVo.hdfProgramArea;
            model.hdnChangeUS = paymentCollectionVo.hdnChangeUS;
            model.hdnTAFaxVisisble = paymentCollectionVo.hdnTAFaxVisisble;
            model.hfCApayTypeCash = paymentCollectionVo.hfCApayTypeCash;
            model.hftxtTotalAmountDueFooter = paymentCollectionVo.hftxtTotalAmountDueFooter;
            model.hftxtTotalAmountDueFooterCA = paymentCollectionVo.hftxtTotalAmountDueFooterCA;
            model.hftxtTotalAmtDueCAFooter = paymentCollectionVo.hftxtTotalAmtDueCAFooter;
            model.hftxtTotalAmtDueUsFooter = paymentCollectionVo.hftxtTotalAmtDueUsFooter;
            model.hftxtTotalAmtDueUsFooterCA = paymentCollectionVo.hftxtTotalAmtDueUsFooterCA;
            model.hftxtTotalAmtDueUsRound = paymentCollectionVo.hftxtTotalAmtDueUsRound;
            model.hfUSpayTypeCash = paymentCollectionVo.hfUSpayTypeCash;
            model.IftaEsc = paymentCollectionVo.IftaEsc;
            model.IftaEscCad = paymentCollectionVo.IftaEscCad;
            model.invoiceAmount = paymentCollectionVo.invoiceAmount;
            model.invoiceVOs = paymentCollectionVo.invoiceVOs.ToVMs();
            model.IrpEsc = paymentCollectionVo.IrpEsc;
            model.OPAEsc = paymentCollectionVo.OPAEsc;
            model.IrpEscCad = paymentCollectionVo.IrpEscCad;
            model.IsCashOnly = paymentCollectionVo.IsCashOnly;
            model.IsCCOrECheckClicked = paymentCollectionVo.IsCCOrECheckClicked;
            model.isNegativeEscrow = paymentCollectionVo.isNegativeEscrow;
            model.JQMessage = paymentCollectionVo.JQMessage;
            model.legalName = paymentCollectionVo.legalName;
            model.LpgEsc = paymentCollectionVo.LpgEsc;
            model.LpgEscCad = paymentCollectionVo.LpgEscCad;
            model.maxoverpayment = paymentCollectionVo.maxoverpayment;
            model.MIWebPayStaus = paymentCollectionVo.MIWebPayStaus;
            model.netAmountPaid = paymentCollectionVo.netAmountPaid;
            model.netAmountPaidCAD = paymentCollectionVo.netAmountPaidCAD;
            model.OpenCardSwipStringModal = paymentCollectionVo.OpenCardSwipStringModal;
            model.openPopUpString = paymentCollectionVo.openPopUpString;
            model.OutputModeddl = paymentCollectionVo.OutputModeddl.ToSelectListItems();
            model.outPutModelSelect = paymentCollectionVo.outPutModelSelect;
            model.overPayment = paymentCollectionVo.overPayment;
            model.overPaymentAmount = paymentCollectionVo.overPaymentAmount;
            model.overPaymentCAD = paymentCollectionVo.overPaymentCAD;
            model.payerCustAccountNo = paymentCollectionVo.payerCustAccountNo;
            model.paymentVos = paymentCollectionVo.paymentVos.ToVMs();
            model.paymentVosCAD = paymentCollectionVo.paymentVosCAD.ToVMs();
            model.payRecieptElecDlvType = paymentCollectionVo.payRecieptElecDlvType;
            model.PMTEsc = paymentCollectionVo.PMTEsc;
            model.PMTEscCad = paymentCollectionVo.PMTEscCad;
            model.prepaidAmount = paymentCollectionVo.prepaidAmount;
            model.printddl = paymentCollectionVo.printddl.ToSelectListItems();
            model.printSelectedValue = paymentCollectionVo.printSelectedValue;
            model.remainingBalance = paymentCollectionVo.remainingBalance;
            model.remainingBalanceCAD = paymentCollectionVo.remainingBalanceCAD;
            model.TAFaxNo = paymentCollectionVo.TAFaxNo;
            model.totalAmount = paymentCollectionVo.totalAmount;
            model.totalAmountCAD = paymentCollectionVo.totalAmountCAD;
            model.CartId = paymentCollectionVo.CartId;
        }

        /// <summary>
        /// Builds a new VO from this model by reversing each constructor assignment. Dropdown lists
        /// go back through ToSelectListItemVos, and view-model lists go through item-level or
        /// list-level conversions.
        /// </summary>
        public PaymentCollectionVo ToPaymentCollectionVo()
        {
            PaymentCollectionVo paymentCollectionVo = new PaymentCollectionVo();
            paymentCollectionVo.accountCreditAmount = this.accountCreditAmount;
            paymentCollectionVo.addToCartInvoiceNbr = this.addToCartInvoiceNbr;
            paymentCollectionVo.addToCartInvoiceNbrFromView = this.addToCartInvoiceNbrFromView;
            paymentCollectionVo.AllPayTypes = this.AllPayTypes.ToSelectListItemVos();
            paymentCollectionVo.AllPayTypesCAD = this.AllPayTypesCAD.ToSelectListItemVos();
            paymentCollectionVo.CardPaymentAmount = this.CardPaymentAmount;
            paymentCollectionVo.CardSwipeString = this.CardSwipeString;
            paymentCollectionVo.cartIdFromWebPending = this.cartIdFromWebPending;
            paymentCollectionVo.changeAmount = this.changeAmount;
            paymentCollectionVo.changeAmountCAD = this.changeAmountCAD;
            paymentCollectionVo.CngEsc = this.CngEsc;
            paymentCollectionVo.CngEscCad = this.CngEscCad;
            paymentCollectionVo.CreditCardInterfaceType = this.CreditCardInterfaceType;
            paymentCollectionVo.DBAName = this.DBAName;
            paymentCollectionVo.emailId = this.emailId;
            paymentCollectionVo.EntEsc = this.EntEsc;
            paymentCollectionVo.EntEscCad = this.EntEscCad;
            paymentCollectionVo.CadStoredCredit = this.CadStoredCredit;
            paymentCollectionVo.UsdStoredCredit = this.UsdStoredCredit;
            paymentCollectionVo.CadPrePaidAmount = this.CadPrePaidAmount;
            paymentCollectionVo.UsdPrePaidAmount = this.UsdPrePaidAmount;
            paymentCollectionVo.CreditCardPaymentCurrencyType = this.CreditCardPaymentCurrencyType;
            paymentCollectionVo.faxNo = this.faxNo;
            paymentCollectionVo.fleetFaxNo = this.fleetFaxNo;
            paymentCollectionVo.forOverPayment = this.forOverPayment;
            paymentCollectionVo.forOverPaymentCAD = this.forOverPaymentCAD;
            paymentCollectionVo.getPayTypeGridRows = this.getPayTypeGridRows;
            paymentCollectionVo.getPayTypeRowsCount = this.getPayTypeRowsCount;
            paymentCollectionVo.hdfProgramArea = this.hdfProgramArea;
            paymentCollectionVo.hdnChangeUS = this.hdnChangeUS;
            paymentCollectionVo.hdnTAFaxVisisble = this.hdnTAFaxVisisble;
            paymentCollectionVo.hfCApayTypeCash = this.hfCApayTypeCash;
            paymentCollectionVo.hftxtTotalAmountDueFooter = this.hftxtTotalAmountDueFooter;
            paymentCollectionVo.hftxtTotalAmountDueFooterCA = this.hftxtTotalAmountDueFooterCA;
            paymentCollectionVo.hftxtTotalAmtDueCAFooter = this.hftxtTotalAmtDueCAFooter;
            paymentCollectionVo.hftxtTotalAmtDueUsFooter = this.hftxtTotalAmtDueUsFooter;
            paymentCollectionVo.hftxtTotalAmtDueUsFooterCA = this.hftxtTotalAmtDueUsFooterCA;
            paymentCollectionVo.hftxtTotalAmtDueUsRound = this.hftxtTotalAmtDueUsRound;
            paymentCollectionVo.hfUSpayTypeCash = this.hfUSpayTypeCash;
            paymentCollectionVo.IftaEsc = this.IftaEsc;
            paymentCollectionVo.IftaEscCad = this.IftaEscCad;
            paymentCollectionVo.invoiceAmount = this.invoiceAmount;
            // The null-conditional makes a null invoice list yield a null VO list instead of
            // throwing. A non-null list is mapped item by item with ToInvoiceReportVO into a new
            // List.
            paymentCollectionVo.invoiceVOs = this.invoiceVOs?.Select(a => a.ToInvoiceReportVO()).ToList();
            paymentCollectionVo.IrpEsc = this.IrpEsc;
            paymentCollectionVo.OPAEsc = this.OPAEsc;
            paymentCollectionVo.IrpEscCad = this.IrpEscCad;
            paymentCollectionVo.IsCashOnly = this.IsCashOnly;
            paymentCollectionVo.IsCCOrECheckClicked = this.IsCCOrECheckClicked;
            paymentCollectionVo.isNegativeEscrow = this.isNegativeEscrow;
            paymentCollectionVo.JQMessage = this.JQMessage;
            paymentCollectionVo.legalName = this.legalName;
            paymentCollectionVo.LpgEsc = this.LpgEsc;
            paymentCollectionVo.LpgEscCad = this.LpgEscCad;
            paymentCollectionVo.maxoverpayment = this.maxoverpayment;
            paymentCollectionVo.MIWebPayStaus = this.MIWebPayStaus;
            paymentCollectionVo.netAmountPaid = this.netAmountPaid;
            paymentCollectionVo.netAmountPaidCAD = this.netAmountPaidCAD;
            paymentCollectionVo.OpenCardSwipStringModal = this.OpenCardSwipStringModal;
            paymentCollectionVo.openPopUpString = this.openPopUpString;
            paymentCollectionVo.OutputModeddl = this.OutputModeddl.ToSelectListItemVos();
            paymentCollectionVo.outPutModelSelect = this.outPutModelSelect;
            paymentCollectionVo.overPayment = this.overPayment;
            paymentCollectionVo.overPaymentAmount = this.overPaymentAmount;
            paymentCollectionVo.overPaymentCAD = this.overPaymentCAD;
            paymentCollectionVo.payerCustAccountNo = this.payerCustAccountNo;
            // US payments get the same null handling, with each PaymentVM converted by
            // ToPaymentVo.
            paymentCollectionVo.paymentVos = this.paymentVos?.Select(a => a.ToPaymentVo()).ToList();
            // Unlike the two lists above, the CAD payments are passed directly to the ToVOs
            // extension, with no null-conditional in front.
            paymentCollectionVo.paymentVosCAD = this.paymentVosCAD.ToVOs();
            paymentCollectionVo.payRecieptElecDlvType = this.payRecieptElecDlvType;
            paymentCollectionVo.PMTEsc = this.PMTEsc;
            paymentCollectionVo.PMTEscCad = this.PMTEscCad;
            paymentCollectionVo.prepaidAmount = this.prepaidAmount;
            paymentCollectionVo.printddl = this.printddl.ToSelectListItemVos();
            paymentCollectionVo.printSelectedValue = this.printSelectedValue;
            paymentCollectionVo.remainingBalance = this.remainingBalance;
            paymentCollectionVo.remainingBalanceCAD = this.remainingBalanceCAD;
            paymentCollectionVo.TAFaxNo = this.TAFaxNo;
            paymentCollectionVo.totalAmount = this.totalAmount;
            paymentCollectionVo.totalAmountCAD = this.totalAmountCAD;
            paymentCollectionVo.CartId = this.CartId;
            return paymentCollectionVo;
        }

        #region Properties

        /// <summary>
        /// Display looks up the label in the AppResources entry named by nameof, so removing or
        /// renaming that resource member fails at compile time, not at run time.
        /// cTextBoxMaxlength(72) sets this field's limit.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblAccountName), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(72)]
        public string? legalName { get; set; }

        /// <summary>
        /// The Int32? type lets an empty field bind to null. Nine digits always fit, since
        /// 999,999,999 is below Int32.MaxValue of 2,147,483,647.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblPayerCustomer), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public Int32? payerCustAccountNo { get; set; }

        /// <summary>
        /// This is held as a string, unlike the decimal? prepaid and invoice amounts, so binding
        /// never fails on its text and the value is copied to the VO as-is.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblAccountCreditUS), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string? accountCreditAmount { get; set; }

        /// <summary>
        /// cIsAmount takes false here, on invoiceAmount and on overPayment, while the totals,
        /// change, net paid and balances use it with no argument.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblPrepaidAmountUsd), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount(false)]
        public decimal? prepaidAmount { get; set; }

        /// <summary>
        /// overPayment is a string even though it carries cIsAmount. The related overPaymentAmount
        /// and forOverPayment fields are also strings, and each is mapped on its own.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.forOverPayment), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount(false)]
        public string? overPayment { get; set; }

        [Display(Name = nameof(Standard.Resources.AppResources.lblDlvryTypePayRec), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string? payRecieptElecDlvType { get; set; }

        /// <summary>
        /// The length limit comes from the UserId member of
        /// cTextBoxMaxlengthAttribute.MaxLengthType instead of a number.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblEmail), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string? emailId { get; set; }

        /// <summary>
        /// Display has no ResourceType here, so the literal text "Fax No." is shown as the label
        /// and is not localized. fleetFaxNo repeats the same four attributes.
        /// </summary>
        [cTextBoxMaxlength(12)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "Fax No.")]
        public string? faxNo { get; set; }

        [Display(Name = nameof(Standard.Resources.AppResources.lblInvoiceAmtUs), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount(false)]
        public decimal? invoiceAmount { get; set; }

        /// <summary>
        /// Totals, net paid and balances are decimal?, so an empty posted value binds to null, not
        /// 0. A value that cannot be parsed also leaves null and adds a model-state error.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblTotal), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount]
        public decimal? totalAmount { get; set; }

        /// <summary>
        /// Change is text limited to 9 characters with the DecimalNumbers filter. As a string, it
        /// never fails numeric binding and is copied to the VO unparsed.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblChange), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(9)]
        [cIsAmount]
        public string? changeAmount { get; set; }

        [Display(Name = nameof(Standard.Resources.AppResources.lblOverPayment), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount]
        public string? overPaymentAmount { get; set; }

        [Display(Name = nameof(Standard.Resources.AppResources.lblNetAmountPaid), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount]
        public decimal? netAmountPaid { get; set; }

        [Display(Name = nameof(Standard.Resources.AppResources.lblRemainingBalance), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount]
        public decimal? remainingBalance { get; set; }

        /// <summary>
        /// This Display has no ResourceType, so Name is used as-is and the label shows the nameof
        /// text, hiddenAddToCartInvoiceNbr, with no resource lookup.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.hiddenAddToCartInvoiceNbr))]
        public string? addToCartInvoiceNbr { get; set; }

        /// <summary>
        /// The label is a literal string, like the fax fields, not a resource entry.
        /// </summary>
        [Display(Name = "Cart From Web Pending")]
        public string? cartIdFromWebPending { get; set; }

        public string? addToCartInvoiceNbrFromView { get; set; }

        public string? CreditCardPaymentCurrencyType { get; set; }

        public string? hdfProgramArea { get; set; }

        /// <summary>
        /// The hf- and hdn-prefixed strings hold footer totals and flags as raw text. Nothing in
        /// this class parses them, and each is copied as a string in both directions.
        /// </summary>
        public string? hftxtTotalAmountDueFooter { get; set; }

        public string? hftxtTotalAmtDueUsRound { get; set; }

        public string? hftxtTotalAmtDueUsFooter { get; set; }

        public string? hftxtTotalAmountDueFooterCA { get; set; }

        public string? hftxtTotalAmtDueUsFooterCA { get; set; }

        public string? maxoverpayment { get; set; }

        public string? hdnChangeUS { get; set; }

        public string? hfUSpayTypeCash { get; set; }

        public string? hfCApayTypeCash { get; set; }

        /// <summary>
        /// paymentVos and paymentVosCAD keep payment rows for the two currencies apart, and every
        /// conversion handles each list on its own line.
        /// </summary>
        public List<PaymentVM>? paymentVos { get; set; }

        public List<InvoiceReportVM>? invoiceVOs { get; set; }

        /// <summary>
        /// The dropdown lists are declared non-nullable but have no initializer, so a model made by
        /// the parameterless constructor holds null here until a mapping or the binder assigns
        /// them.
        /// </summary>
        public List<SelectListItem> OutputModeddl { get; set; }

        public string? outPutModelSelect { get; set; }

        public List<SelectListItem> printddl { get; set; }

        public string? printSelectedValue { get; set; }

        /// <summary>
        /// If nullable annotations are enabled, as the string? declarations imply, ASP.NET Core
        /// validation treats non-nullable string properties like this one as required by default.
        /// </summary>
        public string hdnTAFaxVisisble { get; set; }

        /// <summary>
        /// TAFaxNo takes its limit from MaxLengthType.Fax, while faxNo and fleetFaxNo pass 12
        /// directly. All three use the same Fax mask and the mask-length validator.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = nameof(Standard.Resources.AppResources.lblFaxNo), ResourceType = typeof(Standard.Resources.AppResources))]
        public string? TAFaxNo { get; set; }

        public string forOverPayment { get; set; }

        public string getPayTypeGridRows { get; set; }

        public string getPayTypeRowsCount { get; set; }

        /// <summary>
        /// IsCashOnly, isNegativeEscrow and OpenCardSwipStringModal are plain bools, so they are
        /// false on a new model and are copied as-is in both directions.
        /// </summary>
        public bool IsCashOnly { get; set; }

        public List<SelectListItem> AllPayTypes { get; set; }

        public List<SelectListItem> AllPayTypesCAD { get; set; }

        public string openPopUpString { get; set; }

        [cTextBoxMaxlength(12)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "Fax No.")]
        public string? fleetFaxNo { get; set; }

        [Display(Name = nameof(Standard.Resources.AppResources.lblDbaName), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string? DBAName { get; set; }

        /// <summary>
        /// IsCCOrECheckClicked is a string, not a bool, so it holds whatever text is assigned or
        /// posted, and any test on it is a string comparison.
        /// </summary>
        public string IsCCOrECheckClicked { get; set; }

        public string MIWebPayStaus { get; set; }

        public string JQMessage { get; set; }

        /// <summary>
        /// The Esc strings come in pairs with a Cad-suffixed twin: Ent, Irp, Ifta, PMT, Lpg and
        /// Cng. OPAEsc is the only one without a Cad counterpart.
        /// </summary>
        public string EntEsc { get; set; }

        public string IrpEsc { get; set; }

        public string IftaEsc { get; set; }

        public string PMTEsc { get; set; }

        public string LpgEsc { get; set; }

        public string CngEsc { get; set; }

        public string OPAEsc { get; set; }

        public string EntEscCad { get; set; }

        /// <summary>
        /// Stored credit and prepaid amounts per currency are strings, separate from the decimal?
        /// prepaidAmount above, and each is mapped independently.
        /// </summary>
        public string CadStoredCredit { get; set; }

        public string UsdStoredCredit { get; set; }

        public string CadPrePaidAmount { get; set; }

        public string UsdPrePaidAmount { get; set; }

        public string IrpEscCad { get; set; }

        public string IftaEscCad { get; set; }

        public string PMTEscCad { get; set; }

        public string LpgEscCad { get; set; }

        public string CngEscCad { get; set; }

        public bool isNegativeEscrow { get; set; }

        public bool OpenCardSwipStringModal { get; set; }

        [Display(Name = nameof(Standard.Resources.AppResources.CardSwipeString), ResourceType = typeof(Standard.Resources.AppResources))]
        public string? CardSwipeString { get; set; }

        /// <summary>
        /// The label resource is lblAmountUsd, but nothing here ties the value to a currency.
        /// CreditCardPaymentCurrencyType is a separate string that travels alongside it.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblAmountUsd), ResourceType = typeof(Standard.Resources.AppResources))]
        public string? CardPaymentAmount { get; set; }

        public string CreditCardInterfaceType { get; set; }

        public List<PaymentVM>? paymentVosCAD { get; set; }

        /// <summary>
        /// CAD change uses the same label resource, filter, 9-character limit and cIsAmount as
        /// changeAmount.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblChange), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(9)]
        [cIsAmount]
        public string? changeAmountCAD { get; set; }

        [Display(Name = nameof(Standard.Resources.AppResources.lblRemainingBalance), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount]
        public decimal? remainingBalanceCAD { get; set; }

        [Display(Name = nameof(Standard.Resources.AppResources.lblTotal), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount]
        public decimal? totalAmountCAD { get; set; }

        public string hftxtTotalAmtDueCAFooter { get; set; }

        /// <summary>
        /// overPaymentCAD uses cIsAmount with no argument, whereas overPayment passes false, and it
        /// is a non-nullable string.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.forOverPayment), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount]
        public string overPaymentCAD { get; set; }

        public string forOverPaymentCAD { get; set; }

        [Display(Name = nameof(Standard.Resources.AppResources.lblNetAmountPaid), ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount]
        public decimal? netAmountPaidCAD { get; set; }

        /// <summary>
        /// CartId is a non-nullable int, so a new model holds 0, and a missing posted value leaves
        /// it at 0 rather than null.
        /// </summary>
        public int CartId { get; set; }

        /// <summary>
        /// hfAuthCode, hfCreditCardNo, hfCardType and hfTrnCardType are not assigned by the VO
        /// constructor, setModelFromVo or ToPaymentCollectionVo. Their values stay on this model
        /// and are not carried into the VO.
        /// </summary>
        public string hfAuthCode { get; set; }

        public string hfCreditCardNo { get; set; }

        public string hfCardType { get; set; }

        public string hfTrnCardType { get; set; }

        #endregion Properties
    }
}
