/*
 * Data-access contract for rows linking a cart to an invoice, keyed by the cart id and invoice id
 * pair. Many lookups start from the invoice id alone and narrow it with a status array, max cart,
 * user and date, or the current date. Other members search by account, payment date or run date.
 */
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;
using System;

namespace GenDataLayer.Standard.Dao
{
    public interface MvCartInvPayDao
    {
        void insertMvCartInvPayDto(MvCartInvPayDto mvCartInvPayDto);
        /// <summary>
        /// Both ids are needed to pick one row. getMvCartInvPayDtobyInvId takes only the invoice id
        /// and still returns a single DTO.
        /// </summary>
        MvCartInvPayDto getMvCartInvPayDto(int cartId, int invId);
        void updateMvCartInvPayDto(MvCartInvPayDto mvCartInvPayDto);
        void deleteMvCartInvPayDto(int cartId, int invId);
        MvCartInvPayDto getMvCartInvPayDtobyInvId(int invId);
        /// <summary>
        /// Takes an array of status strings alongside the invoice id and returns a list.
        /// </summary>
        List<MvCartInvPayDto> getMvCartInvPayDtobyInvIdNotInStatus(int invId, String[] Status);
        MvCartInvPayDto getMvCartInvPayDtobyInvIdAndMaxCartId(int invId);
        /// <summary>
        /// Deletes by invoice id alone. deleteMvCartInvPayDto instead needs both the cart and
        /// invoice ids.
        /// </summary>
        void deleteCartInvPayForInvId(int invId);
        /// <summary>
        /// Takes both a cart id and an invoice id and returns a list.
        /// </summary>
        List<MvCartInvPayDto> getMvCartInvPayDtosbyCartIdOrInvId(int cartId, int invoiceId);
        List<MvCartInvPayDto> getMvCartInvPayDtosByAccountNo(int accountNo);
        List<MvCartInvPayDto> getDtoByPaymentDate(DateTime paymentDate);
        MvCartInvPayDto getDtoIvoicIdDepINVID(int invoiceId);
        MvCartInvPayDto getMvCartInvPayDtobyInvIdUserIdcartDt(int invId, string userId, System.DateTime cartDt);
        /// <summary>
        /// Filters on a run date, an office id and an invoice status string.
        /// </summary>
        List<MvCartInvPayDto> fetchAllCartsBeforeRunDt(DateTime runDate, string officeId, string invoiceStat);
        MvCartInvPayDto getMvCartInvPayDtobyInvIdforCurrentDt(int invId, DateTime currentDt);
        /// <summary>
        /// Returns an int count, not rows.
        /// </summary>
        int getAddedOrSavedCartCountGivenUserId(string userId, int cartId);
    }
}
