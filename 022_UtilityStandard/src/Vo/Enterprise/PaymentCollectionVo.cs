/*
 * Holds the state of a payment collection screen as flat properties with no logic. Many values
 * come in US and CAD pairs: payment lists, totals, remaining balances, change, overpayment and
 * per-program escrow strings. Amounts mix decimal? and string types, and none of the lists is
 * initialized, so each reads null until assigned.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class PaymentCollectionVo
    {
        public string legalName { get; set; }
        public int? payerCustAccountNo { get; set; }
        /// <summary>
        /// Several amounts are strings rather than decimals, including this one, overPayment,
        /// changeAmount and overPaymentAmount. Any arithmetic on them needs a parse first, and a
        /// blank or non-numeric value has to be handled by the caller.
        /// </summary>
        public string accountCreditAmount { get; set; }
        /// <summary>
        /// Nullable decimals such as prepaidAmount, invoiceAmount, totalAmount, netAmountPaid and
        /// remainingBalance let "not set" (null) be told apart from an actual 0.
        /// </summary>
        public decimal? prepaidAmount { get; set; }
        public string overPayment { get; set; }
        public string payRecieptElecDlvType { get; set; }
        public string emailId { get; set; }
        public string faxNo { get; set; }
        public decimal? invoiceAmount { get; set; }
        public  decimal? totalAmount { get; set; }
        public string changeAmount { get; set; }
        public string overPaymentAmount { get; set; }
        public decimal? netAmountPaid { get; set; }
        public decimal? remainingBalance { get; set; }
        public string addToCartInvoiceNbr { get; set; }
        public string cartIdFromWebPending { get; set; }
        public string addToCartInvoiceNbrFromView { get; set; }
        public string CreditCardPaymentCurrencyType { get; set; }
        public string hdfProgramArea { get; set; }
        public string hftxtTotalAmountDueFooter { get; set; }
        public string hftxtTotalAmtDueUsRound { get; set; }
        public string hftxtTotalAmtDueUsFooter { get; set; }
        public string hftxtTotalAmountDueFooterCA { get; set; }
        public string hftxtTotalAmtDueUsFooterCA { get; set; }
        // OverPayment
        public string maxoverpayment { get; set; }
        public string hdnChangeUS { get; set; }
        public string hfUSpayTypeCash { get; set; }
        public string hfCApayTypeCash { get; set; }
        /// <summary>
        /// paymentVos, invoiceVOs and the dropdown lists have no initializer, so code that adds to
        /// them must assign a list first.
        /// </summary>
        public List<PaymentVo> paymentVos { get; set; }
        public List<InvoiceReportVO> invoiceVOs { get; set; }
        public List<SelectListItemVo> OutputModeddl { get; set; }
        public string outPutModelSelect { get; set; }
        public List<SelectListItemVo> printddl { get; set; }
        public string printSelectedValue { get; set; }
        public string hdnTAFaxVisisble { get; set; }
        public string TAFaxNo { get; set; }
        public string forOverPayment { get; set; }
        public string getPayTypeGridRows { get; set; }
        public string getPayTypeRowsCount { get; set; }
        /// <summary>
        /// Unset bool flags such as IsCashOnly, isNegativeEscrow and OpenCardSwipStringModal read
        /// false.
        /// </summary>
        public bool IsCashOnly { get; set; }
        public List<SelectListItemVo> AllPayTypes { get; set; }
        public List<SelectListItemVo> AllPayTypesCAD { get; set; }
        public string openPopUpString { get; set; }
        //escrow
        public string fleetFaxNo { get; set; }
        public string DBAName { get; set; }

        public string IsCCOrECheckClicked { get; set; }
        public string MIWebPayStaus { get; set; }
        public string JQMessage { get; set; }

        /// <summary>
        /// Each program's escrow value is a string, and from EntEscCad onward each has a CAD
        /// counterpart. Code that handles one currency usually has to touch the matching field too.
        /// </summary>
        public string EntEsc { get; set; }
        public string IrpEsc { get; set; }
        public string OPAEsc { get; set; }
        public string IftaEsc { get; set; }
        public string PMTEsc { get; set; }
        public string LpgEsc { get; set; }
        public string CngEsc { get; set; }

        public string EntEscCad { get; set; }
        /// <summary>
        /// Stored credit and prepaid amounts are kept per currency as strings, separate from the
        /// nullable decimal prepaidAmount above.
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

        //////////////CardSwipMessages/////////////
        public bool OpenCardSwipStringModal { get; set; }
        public string CardSwipeString { get; set; }
        public string CardPaymentAmount { get; set; }
        public string CreditCardInterfaceType { get; set; }

        //Multi currency
        public List<PaymentVo> paymentVosCAD { get; set; }
        public string changeAmountCAD { get; set; }
        public decimal? remainingBalanceCAD { get; set; }
        public decimal? totalAmountCAD { get; set; }
        public string hftxtTotalAmtDueCAFooter { get; set; }
        public string overPaymentCAD { get; set; }
        public string forOverPaymentCAD { get; set; }
        public decimal? netAmountPaidCAD { get; set; }

        //Add to cart post
        public int CartId { get; set; }
    }
}
