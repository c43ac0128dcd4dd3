using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery
{
    /// <summary>
    /// Checks and prepares invoice payments, works out late penalties and adds paid or unpaid
    /// transactions to the payment cart.
    /// </summary>
    public interface IEntPaymentQueryService
    {
        /// <summary>
        /// To validate the Invoice
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="appTypeInd"></param>
        /// <param name="depinvid"></param>
        /// <param name="InvoiceIds"></param>
        /// <param name="checkDocumentStatus"></param>
        /// <returns></returns>
        AppErrors validate(SessionContext irpSessionContext, string appTypeInd, ref int depinvid, int[] InvoiceIds, bool checkDocumentStatus = false);
        /// <summary>
        /// To validate quarter payment transactions
        /// </summary>
        /// <param name="context">irp session context</param>
        /// <returns></returns>
        AppErrors validateForQuarterPayment(SessionContext context);
        /// <summary>
        /// To convert java object to EntPayDataDto Object
        /// </summary>
        /// <param name="entPayData"></param>
        /// <returns>EntPayDataDto</returns>
        EntPayDataDto convertEntPayDataToEntPayDataDto(string entPayData);
        /// <summary>
        /// Reverses convertEntPayDataToEntPayDataDto; the two must use the same string layout or a
        /// round trip will lose data.
        /// </summary>
        string convertEntPayDataDtoToEntPayData(EntPayDataDto entPayDataDto);

        /// <summary>
        /// Derives the program area from the invoice number alone, so the numbering scheme and this
        /// lookup have to stay in step.
        /// </summary>
        string ProgAreaFromInvoiceNo(int invoiceNo);
        /// <summary>
		/// This method Calculates Late Payment Penalty / Credit for Vehicles
		/// </summary>
		/// <param name="supplementDto"></param>
		/// <param name="latePaymentPnlty"></param>
		/// <param name="aavtLatePnlty"></param>
		/// <param name="registrationFee"></param>
		/// <param name="creditApplied"></param>
		/// <param name="aavtFee"></param>
		/// <param name="aavtCreditApplied"></param>
		/// <param name="receiptDt"></param>
        void calculatePenalty(SupplementDto supplementDto, ref decimal latePaymentPnlty,
                ref decimal aavtLatePnlty, decimal registrationFee, decimal creditApplied,
                decimal aavtFee, decimal aavtCreditApplied, DateTime receiptDt);
        /// <summary>
        /// To Set all required Supplement Fees From SuppFeeDto[] to SupplementDto
        /// </summary>
        /// <param name="suppFeeDtos"></param>
        /// <param name="suppDto"></param>
        void setAllFeesFromSuppFeeDtos(SuppFeeDto[] suppFeeDtos, SupplementDto suppDto, ref InitPaymentVo model);
        /// <summary>
        /// The int returned is the caller's cart result; depInvId and invoiceNumber identify the
        /// invoice being added and isTransactionPaid says whether it is settled.
        /// </summary>
        int addToCart(bool isTransactionPaid, PayButton payButton, int depInvId, int invoiceNumber, SessionContext context);
    }
}
