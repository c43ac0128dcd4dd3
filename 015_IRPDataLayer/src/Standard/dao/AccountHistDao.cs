/*
 * Declares reads, writes and removals of AccountHistDto entries for an account, addressed by
 * account number together with a uid or a last-update timestamp. The inquiry-tree pair returns a
 * count and a paged DataSet.
 */
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public interface AccountHistDao
    {
        void setHistAccount(AccountHistDto accountHistDto);
        AccountHistDto[] getHistAccounts(int acctNbr);
        AccountHistDto fetchHistAccounts(int acctNbr, int uid);
        AccountHistDto fetchAccountHistDtoByAccountNoAndLastUpdTs(int acctNbr, DateTime LastUpdTs);
        /// <summary>
        /// Returns an int, as does removeHistAllAccounts.
        /// </summary>
        int removeHistAccounts(int acctNbr, int uid);
        int getMaxUID(int accountNbr);
        int fetchHistAccountsCountForInquiryTree(int acctNbr);
        /// <summary>
        /// startIndex and count select the page of rows.
        /// </summary>
        DataSet fetchHistAccountsForInquiryTree(int acctNbr, int startIndex, int count);
        int removeHistAllAccounts(int acctNbr);
    }
}
