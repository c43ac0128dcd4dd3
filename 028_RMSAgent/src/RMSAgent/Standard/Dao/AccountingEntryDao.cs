/*
 * Declares create, read, update and delete operations for accounting entries; read and delete take
 * an integer id.
 */
using RMSAgent.Standard.Dto;


namespace RMSAgent.Standard.Dao
{
    public interface AccountingEntryDao
    {
        void insertAccountingEntryDto(AccountingEntryDto accountingEntryDto);
        AccountingEntryDto getAccountingEntryDto(int id);
        void updateAccountingEntryDto(AccountingEntryDto accountingEntryDto);
        void deleteAccountingEntryDto(int id);
    }
}
