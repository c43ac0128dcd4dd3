/*
 * Data-access contract for invoice payment rows keyed by invoice id and payment reference id. It
 * has lookups by cart, invoice and financial transaction, and an int sequence fetch for new
 * reference ids.
 */
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;

namespace GenDataLayer.Standard.Dao
{
    public interface MvInvPayDao
    {
        void insertMvInvPayDto(MvInvPayDto mvInvPayDto);
        MvInvPayDto getMvInvPayDto(int invId, int payRefId);
        void updateMvInvPayDto(MvInvPayDto mvInvPayDto);
        void deleteMvInvPayDto(int invId, int payRefId);
        /// <summary>
        /// statuschk is optional and defaults to true. That default comes from this interface
        /// declaration whenever the call goes through it.
        /// </summary>
        List<MvInvPayDto> getInvPayDtosGivenCartId(int cartId, bool statuschk = true);
        /// <summary>
        /// Returns a bare int with no arguments.
        /// </summary>
        int getInvPayRefIdSeq();
        int getPayRefIdGivenCartId(int cartId);
        List<MvInvPayDto> getInvPayDtosGivenPayRefId(int payRefId);
        /// <summary>
        /// Takes a financial transaction id and returns an int cart id, not a DTO.
        /// </summary>
        int getCartIdbyFinTran(int finTransId);
        MvInvPayDto getMvInvPayByInvoiceID(int invID);

        /// <summary>
        /// Picks a row by invoice id and cart id instead of the payment reference id used by
        /// getMvInvPayDto.
        /// </summary>
        MvInvPayDto getMvInvPayDtoByInvAndCartI(int invId, int cartId);
        List<MvInvPayDto> getInvPayDtosListByInvId(int InvId);
        MvInvPayDto getPaymentDetailForForeignFeesReport(int invID);
        MvInvPayDto getMvInvPayByInvoiceIDForMaxFinID(int invID);
        List<MvInvPayDto> getInvPayDtosByFinancialTransIdPaidorCancel(int financialTransId);
    }
}
