/*
 * Data-access contract for carts. A cart is read by an int cart id or found by user, invoice,
 * financial transaction, cash drawer and recon ids, or by payment search value objects. Some
 * members return lists, one a dictionary and one a bool.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvCartDao
    {
        void insertMvCartDto(MvCartDto mvCartDto);
        /// <summary>
        /// getByKey takes the same single cart id and also returns one DTO.
        /// </summary>
        MvCartDto getMvCartDto(int cartId);
        void updateMvCartDto(MvCartDto mvCartDto);
        void deleteMvCartDto(int cartId);
        /// <summary>
        /// Returns a bare int cart id rather than a DTO.
        /// </summary>
        int getOpenNotExpCartIdByCanUserId(int can, string userId);
        MvCartDto getByKey(int cartId);
        List<MvCartDto> searchOpenSavedCartByCartIdUserId(int cartId, string userId);
        /// <summary>
        /// programeArea is optional, so callers can pass only the two ids.
        /// </summary>
        List<MvCartDto> getByCashDrIdReconId(int cashDrId, int reconId, string programeArea = "");
        MvCartDto getOpenNotExpMaxCartByUserId(string userId);
        /// <summary>
        /// Takes the same PaymentSearchVo type as searchPayment. Both return lists.
        /// </summary>
        List<MvCartDto> searchPostPayment(PaymentSearchVo paySearchVO);
        List<MvCartDto> searchPayment(PaymentSearchVo paySearchVO);
        MvCartDto getMvCartDtoForPaymentReceipt(int cartId);
        List<MvCartDto> getCancelledCartDtoList(DateTime finPayDt);
        MvCartDto getCancelledcartDto(int cartId);
        /// <summary>
        /// Returns a Dictionary, so each int key occurs at most once in the result.
        /// </summary>
        Dictionary<int,int> getDistictCartsFiancialTransByReconID(int reconId);
        MvCartDto getMaxOpenNotExpCartByUserId(string userId);
        MvCartDto getMvCartDtoByInvoiceId(int invoiceId);
        MvCartDto getMvCartDtoByFinTransId(int finTransId);
        /// <summary>
        /// Takes a request type string alongside the cart id and returns a Boolean.
        /// </summary>
        Boolean IsCartInsertedIntoRMS(int cartId, string requestType);
    }
}
