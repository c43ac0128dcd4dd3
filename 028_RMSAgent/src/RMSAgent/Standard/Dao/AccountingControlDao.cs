/*
 * Declares data access for accounting control records: insert, update, a list lookup by scan
 * number, and a delete that takes no arguments.
 */
using System.Collections.Generic;
using RMSAgent.Standard.Dto;

namespace RMSAgent.Standard.Dao
{
    public interface AccountingControlDao
    {
        void insertAccountingControlDto(AccountingControlDto accountingControlDto);

        List<AccountingControlDto> getAccountingControlDtoList(int scanNo);

        void updateAccountingControlDto(AccountingControlDto accountingControlDto);

        void deleteAccountingControlDto();
    }
}
