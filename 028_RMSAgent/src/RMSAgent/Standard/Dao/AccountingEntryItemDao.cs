/*
 * Declares create, read, update and delete operations for accounting entry items, with reads and
 * deletes keyed by an integer id.
 */
using RMSAgent.Standard.Dto;


namespace RMSAgent.Standard.Dao
{
    public interface AccountingEntryItemDao
    {
        void insertAccountingEntryItemDto(AccountingEntryItemDto accountingEntryItemDto);
        AccountingEntryItemDto getAccountingEntryItemDto(int id);
        void updateAccountingEntryItemDto(AccountingEntryItemDto accountingEntryItemDto);
        void deleteAccountingEntryItemDto(int id);
    }
}
