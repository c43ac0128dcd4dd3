/*
 * Data access for MvFinPayDto payment records keyed by financial transaction id, plus amount
 * queries scoped to a reconciliation id. Several methods return a decimal total narrowed by a pay
 * type or currency type string. Others return untyped DataSets for invoice details, or DTO lists
 * by payment reference, expiry year, cash drawer and mobile account number.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using System.Data;

namespace EntDataLayer.Standard.Dao
{
    public interface MvFinPayDao
    {
        void insertMvFinPayDto(MvFinPayDto mvFinPayDto);
        MvFinPayDto getMvFinPayDto(int finTransId);
        void updateMvFinPayDto(MvFinPayDto mvFinPayDto);
        void deleteMvFinPayDto(int finTransId);
        decimal getFloatAmt(int reconId, String pay_type);
        decimal getPayRecAmt(int reconId, String currencyType);
        /// <summary>
        /// Takes only the reconciliation id, with no pay type or currency filter.
        /// </summary>
        decimal getPayRecAmtForTransOnly(int reconId);
        decimal getFinPayAmt(int reconId, String PayType);
        int getMaxFinTransIdByRecId(int reconId);
        decimal getPayRecAmtUsdForTransOnly(int reconId);
        MvFinPayDto getFinPayDtosByRecIdCartId(int reconId, int cartId);
        /// <summary>
        /// Both invoice-detail queries take the invoice number as an int and return an untyped
        /// DataSet, so callers read columns by name.
        /// </summary>
        DataSet getDetailFromMcsIrSup(int invoiceNbr);
        DataSet getDetailFromMcsInvoice(int invoiceNbr);
        MvFinPayDto getMvFinPayDtoByPayRefId(int payRefId);
        /// <summary>
        /// The fleet expiry year is passed as a String, not an int.
        /// </summary>
        List<MvFinPayDto> getMvFinPayDtoByExpDt(String fleetExpyear);
        List<MPaymentHistDto> getPaymentHistoryForMobile(int accountNbr);
        List<MvFinPayDto> getFinPayDtosUsingCashDrId(int CashDrId);
    }
}
