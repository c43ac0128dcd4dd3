/*
 * Declares lookups of carts, cart-invoice payment links and invoice payments. They are keyed by
 * cart, invoice or user id, client number, cash drawer and reconciliation ids, financial
 * transaction or payment reference. Single-record methods return one DTO and the rest return
 * lists. Several of them select an open, non-expired or maximum cart for a user or filter by date.
 */
using System;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICartQueryService
    {
        /// <summary>
        /// Returns only an int cart id, which a caller can pass to getMvCartDto to load the cart
        /// itself.
        /// </summary>
        int getOpenNotExpCartIdByCanUserId(int can, string userId);
        MvCartDto getMvCartDto(int cartId);
        List<MvCartDto> searchOpenSavedCartByCartIdUserId(int cartId, string userId);
        MvCartDto getOpenNotExpMaxCartByUserId(string userId);
        /// <summary>
        /// programeArea defaults to an empty string, so callers may omit it.
        /// </summary>
        List<MvCartDto> getByCashDrIdReconId(int cashDrId, int reconID, string programeArea = "");
        MvCartDto getMaxOpenNotExpCartByUserId(string userId);
        MvCartInvPayDto getMvCartInvPayDtobyInvId(int invId);
        List<MvCartInvPayDto> getMvCartInvPayDtobyInvIdNotInStatus(int invId, string[] status);
        MvCartInvPayDto getMvCartInvPayDtobyInvIdAndMaxCartId(int invId);
        List<MvCartInvPayDto> getMvCartInvPayDtosbyCartIdOrInvId(int cartId, int invoiceId);
        MvCartInvPayDto getMvCartInvPayDtobyInvIdUserIdcartDt(int invId, string userId, DateTime cartDt);
        MvCartDto getMvCartDtoForPaymentReceipt(int cartId);
        List<MvCartDto> getCancelledCartDtoList(DateTime finPayDt);
        MvCartDto getCancelledCartDto(int cartId);
        MvInvPayDto getMvInvPayDtoByInvId(int InvId);
        MvInvPayDto getMvInvPayByInvoiceIDForMaxFinID(int InvId);
        MvInvPayDto getMvInvPayDtoByCartIdInvId(int cartId, int invId);
        int getCartIdbyFinTran(int finTransId);
        List<MvInvPayDto> getInvPayDtosGivenCartId(int CartId);
        MvCartInvPayDto getMvCartInvPayDtobyInvIdforCurrentDt(int invId, DateTime currentDt);
        List<MvInvPayDto> getInvPayDtosListByInvId(int InvId);
        int getAddedOrSavedCartCountGivenUserId(string userId, int cartId);
        List<MvInvPayDto> getInvPayDtosGivenPayRefId(int payRefId);
        MvCartInvPayDto getMvCartInvPayDto(int cartId, int invId);
        MvCartDto getMvCartDtoByInvoiceId(int invoiceId);
    }
}
