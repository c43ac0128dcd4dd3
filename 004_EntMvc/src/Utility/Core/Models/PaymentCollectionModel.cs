using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Core.Models.Payment;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Util;
using GenDataLayer.Standard;
using Microsoft.AspNetCore.Http.Extensions;
using Utility.Standard.Resources;
using Microsoft.Extensions.Configuration.UserSecrets;
using static Utility.Standard.Util.Constants;

namespace Utility.Core.Models {
    /// <inheritdoc />
    public class PaymentCollectionModel : BaseViewModel {
        #region Properties
        /// <inheritdoc />
        public override List<ValidationError> Errors { get; set; }

        /// <inheritdoc />
        public List<InvoiceReportVM> invoiceVOs { get; set; }

        /// <inheritdoc />
        public List<PaymentVM> paymentVos { get; set; }

        /// <inheritdoc />
        public List<PaymentVM> paymentVosCAD { get; set; }

        /// <inheritdoc />
        public string IsCCOrECheckClicked { get; set; }

        /// <inheritdoc />
        public string getPayTypeRowsCount { get; set; }

        /// <inheritdoc />
        public string getPayTypeGridRows { get; set; }

        /// <inheritdoc />
        public string hdfProgramArea { get; set; }

        /// <inheritdoc />
        public bool isNegativeEscrow { get; set; }

        /// <summary>
        /// Open Card swipe modal
        /// </summary>
        [UndoTrim]
		public bool OpenCardSwipStringModal { get; set; }

        /// <inheritdoc />
        public string openPopUpString { get; set; } // For spool button check

        /// <summary>Gets or sets the fleet fax number</summary>
        public string fleetFaxNo { get; set; }

        /// <summary>Gets or sets the cart id</summary>
        public int CartId { get; set; }

        #region DropdownList
        /// <inheritdoc />
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_DROPDOWNLIST)]
        public SelectList AllPayTypes { get; set; }

        /// <inheritdoc />
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_DROPDOWNLIST)]
        public SelectList AllPayTypesCAD { get; set; }

        /// <summary>Gets or sets the receipt delivery types</summary>
        public SelectList OutputModeddl { get; set; }

        /// <summary>Gets or sets the printers</summary>
        public SelectList printddl { get; set; }
        #endregion DropdownList

        #region LABELS

        /// <summary»Gets or sets total amountCAD</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public decimal? totalAmountCAD { get; set; }

        /// <summary»Gets or sets remaining balanceCAD</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public decimal? remainingBalanceCAD { get; set; }

        /// <summary»Gets or sets card payment currency type</summary»
        public string CreditCardPaymentCurrencyType { get; set; }

        /// <summary»Gets or sets change amountCAD</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        [DecimalPrecision(11, 2, ErrorMessageResourceName = "invalidamount", ErrorMessageResourceType = typeof(AppResources))]
        [Range(0, double.MaxValue, ErrorMessageResourceName = "valuegreater", ErrorMessageResourceType = typeof(AppResources))]
        [RegularExpression("^[0-9.,]*$", ErrorMessageResourceName = "InvalidChange", ErrorMessageResourceType = typeof(AppResources))]
        public string changeAmountCAD { get; set; }

        /// <summary»Gets or sets over paymentCAD</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        [StringLength(15, ErrorMessageResourceName = "overPaymentAmountInvalid", ErrorMessageResourceType = typeof(AppResources))]
        [RegularExpression("^(?!.*[FI])[0-9.-]{0,}$", ErrorMessageResourceName = "overPaymentAmountInvalid", ErrorMessageResourceType = typeof(AppResources))]
        [ValidPayment(ErrorMessageResourceName = "validPayment", ErrorMessageResourceType = typeof(AppResources))]
        public string overPaymentCAD { get; set; }

        /// <summary>Gets or sets the CAD overpayment handling</summary>
        public string forOverPaymentCAD { get; set; }

        /// <summary>Gets or sets the USD overpayment handling</summary>
        public string forOverPayment { get; set; }

        /// <summary»Gets or sets 5 digit credit score</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        [RegularExpression("^[\x20-\x7F]+$", ErrorMessageResourceName = "mimAlphaNumFiveDigit", ErrorMessageResourceType = typeof(AppResources))]
        [StringLength(5, MinimumLength = 5, ErrorMessageResourceName = "mimAlphaNumFiveDigit", ErrorMessageResourceType = typeof(AppResources))]
        public string CreditScore { get; set; }

        /// <summary»Gets or sets net amount paidCAD</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public decimal? netAmountPaidCAD { get; set; }

        /// <summary»Gets or sets payer customer account number</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public int? payerCustAccountNo { get; set; }
        /// <summary»Gets or sets legal name</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string legalName { get; set; }
        /// <summary»Gets or sets db name</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string DBAName { get; set; }
        /// <summary»Gets or sets cad stored credit</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string CadStoredCredit { get; set; }
        /// <summary»Gets or sets usd stored credit</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string UsdStoredCredit { get; set; }
        /// <summary»Gets or sets usd pre paid amount</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string UsdPrePaidAmount { get; set; }
        /// <summary»Gets or sets prepaid amount cad</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string CadPrePaidAmount { get; set; }
        /// <summary»Gets or sets enterprise escrow cad</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string EntEscCad { get; set; }
        /// <summary>Gets or sets enterprise escrow</summary>
        public string EntEsc { get; set; }
        /// <summary>Gets or sets IRP escrow</summary>
        public string IrpEsc { get; set; }
        /// <summary>Gets or sets IFTA escrow</summary>
        public string IftaEsc { get; set; }
        /// <summary>Gets or sets OPA escrow</summary>
        public string OPAEsc { get; set; }
        /// <summary»Gets or sets transaction detail gridview 1 row count</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string TransactionDetailGridview1RowCount { get; set; }
        /// <summary»Gets or sets total amount</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public decimal? totalAmount { get; set; }
        /// <summary»Gets or sets remaining balance</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public decimal? remainingBalance { get; set; }
        /// <summary»Gets or sets change amount</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        [DecimalPrecision(11, 2, ErrorMessageResourceName = "invalidamount", ErrorMessageResourceType = typeof(AppResources))]
        [Range(0, double.MaxValue, ErrorMessageResourceName = "valuegreater", ErrorMessageResourceType = typeof(AppResources))]
        [RegularExpression("^[0-9.,]*$", ErrorMessageResourceName = "InvalidChange", ErrorMessageResourceType = typeof(AppResources))]
        public string changeAmount { get; set; }
        /// <summary»Gets or sets over paymen tamount</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        [StringLength(15, ErrorMessageResourceName = "overPaymentAmountInvalid", ErrorMessageResourceType = typeof(AppResources))]
        [RegularExpression("^(?!.*[FI])[0-9.-]{0,}$", ErrorMessageResourceName = "overPaymentAmountInvalid", ErrorMessageResourceType = typeof(AppResources))]
        [ValidPayment(ErrorMessageResourceName = "validPayment", ErrorMessageResourceType = typeof(AppResources))]
        public string overPaymentAmount { get; set; }
        /// <summary»Gets or sets net amount paid</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public decimal? netAmountPaid { get; set; }

        /// <summary»Gets or sets usd prepayment amount</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string UsdPrePaymentAmount { get; set; }

        /// <summary»Gets or sets CAD prepayment amount</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string CadPrePaymentAmount { get; set; }

        /// <summary»Gets or sets hfAuthCode</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string hfAuthCode { get; set; }

        /// <summary»Gets or sets hfCreditCardNo</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string hfCreditCardNo { get; set; }

        /// <summary»Gets or sets hfCardType</summary»
        [EntityField(LangMstIdConst.PAYMENTPAYMENTCOLLECTIONMODEL_LABELS)]
        public string hfCardType { get; set; }

        /// <summary»Gets or sets hfTrnCardType</summary»
        public string hfTrnCardType { get; set; }

        #endregion LABELS

        #region Delivery

        /// <summary>Gets or sets the selected receipt delivery type</summary>
        public string outPutModelSelect { get; set; }

        /// <summary>Gets or sets the selected printer</summary>
        public string printSelectedValue { get; set; }

        /// <summary>Gets or sets the receipt fax number</summary>
        public string TAFaxNo { get; set; }

        /// <summary>Gets or sets the receipt e-mail address</summary>
        public string emailId { get; set; }

        /// <summary>Gets or sets whether the fax field is visible</summary>
        public string hdnTAFaxVisisble { get; set; }

        #endregion

        #region Buttons        
        /// <summary>
        /// Gets or sets the current button clicked
        /// </summary>
        public Buttons CurrentButtonClicked
        {
            // The clicked button is kept in the ViewState() store under "CurrentButtonClicked",
            // not in a backing field. ProcessRequest passes it to DoButtonAction to choose what
            // the post does.
            set { ViewState()["CurrentButtonClicked"] = value; }
            // The getter reads the same key the setter writes, so the key string must stay
            // identical in both.
            get { return IfNotNullCastItTo<Buttons>(ViewState()["CurrentButtonClicked"]); }
        }
        #endregion

        #region javascriptInitFunctionsProperties      

        /// <summary»Gets or sets total InvoiceAmount Gird footer Text box</summary»
        public string hftxtTotalAmountDueFooter { get; set; }

        /// <summary»Gets or sets over payment Text box</summary»
        public string overPaymentTextBox { get; set; }

        /// <summary»Gets or sets change amount Text box</summary»
        public string changeAmountTextBox { get; set; }

        /// <summary»Gets or sets net amount paid Text box</summary»
        public string netAmountPaidTextBox { get; set; }

        /// <summary»Gets or sets remaining balance Text box</summary»
        public string remainingBalanceTextBox { get; set; }

        /// <summary»Gets or sets total amount Text box</summary»
        public string totalAmountTextBox { get; set; }

        /// <summary»Gets or sets hayment textbox for canada</summary»
        public string hftxtTotalAmtDueUsFooterCA { get; set; }

        /// <summary>Gets or sets total amount due footer for USD</summary>
        public string hftxtTotalAmtDueUsFooter { get; set; }

        /// <summary»Gets or sets hftxtTotalAmtDueUsRound</summary»
        public string hftxtTotalAmtDueUsRound { get; set; }

        /// <summary»Gets or sets hftxtTotalAmountDueFooterUs</summary»
        public string hftxtTotalAmountDueFooterUs { get; set; }

        /// <summary»Gets or sets total InvoiceAmount Gird footer Text box for CA</summary»
        public string hftxtTotalAmountDueFooterCA { get; set; }

        ///<remarks>
        /// POPM-2718 maxoverpayment used in OP Chng Final
        ///</remarks>
        public string maxoverpayment { get; set; }

        /// <summary»Gets or sets hfUSpayTypeCash</summary»
        public string hfUSpayTypeCash { get; set; }

        /// <summary»Gets or sets hfCApayTypeCash</summary»
        public string hfCApayTypeCash { get; set; }

        /// <summary»Gets or sets hdnChangeUS</summary»
        public string hdnChangeUS { get; set; }

        #endregion

        /// <summary>
        /// gets or sets JQMessage
        /// </summary>
        public string JQMessage { get; set; }

        #endregion

        #region  Methods

        /// <summary>
        /// set world pay status
        /// </summary>
        public string MIWebPayStaus { get; set; }

        #endregion
    }
}
