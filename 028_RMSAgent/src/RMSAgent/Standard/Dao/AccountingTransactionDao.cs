/*
 * Declares data access for accounting transactions: create, read, update and delete by integer id,
 * scan-number lookups keyed by payment date, and cart retrieval by cart id, by payment date, or
 * both.
 */
using System;
using System.Collections.Generic;
using RMSAgent.Standard.Dto;
using Utility.Standard.Dto.Enterprise;

namespace RMSAgent.Standard.Dao
{
    public interface AccountingTransactionDao
    {
        void insertAccountingTransactionDto(AccountingTransactionDto accountingTransactionDto);

        AccountingTransactionDto getAccountingTransactionDto(int id);

        void updateAccountingTransactionDto(AccountingTransactionDto accountingTransactionDto);

        void deleteAccountingTransactionDto(int id);

        int getNextScanNbr(DateTime paymentDate);

        int fetchScanNoifExist(DateTime paymentDate);

        MvCartDto getMvCartDto(int cartId, DateTime paymentDate);

        List<MvCartDto> getCartDtoList(DateTime paymentDate);

        /// <summary>
        /// Overload of the two-argument getMvCartDto that takes only a cart id and no payment date.
        /// </summary>
        MvCartDto getMvCartDto(int cartId);
    }
}
