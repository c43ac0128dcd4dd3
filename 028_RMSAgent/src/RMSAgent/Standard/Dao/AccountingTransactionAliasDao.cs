/*
 * Declares create, read, update and delete operations for accounting transaction alias records;
 * lookup and removal both take a single integer id as the key.
 */
using RMSAgent.Standard.Dto;

namespace RMSAgent.Standard.Dao
{
    public interface AccountingTransactionAliasDao
    {
        void insertAccountingTransactionAliasDto(AccountingTransactionAliasDto accountingTransactionAliasDto);
        AccountingTransactionAliasDto getAccountingTransactionAliasDto(int id);
        void updateAccountingTransactionAliasDto(AccountingTransactionAliasDto accountingTransactionAliasDto);
        void deleteAccountingTransactionAliasDto(int id);
    }
}
