/*
 * Declares create, read, update and delete operations for accounting entry alias records, with
 * reads and deletes keyed by an integer id.
 */
using RMSAgent.Standard.Dto;


namespace RMSAgent.Standard.Dao
{
    public interface AccountingEntryAliasDao
    {
        void insertAccountingEntryAliasDto(AccountingEntryAliasDto accountingEntryAliasDto);
        AccountingEntryAliasDto getAccountingEntryAliasDto(int id);
        void updateAccountingEntryAliasDto(AccountingEntryAliasDto accountingEntryAliasDto);
        void deleteAccountingEntryAliasDto(int id);
    }
}
