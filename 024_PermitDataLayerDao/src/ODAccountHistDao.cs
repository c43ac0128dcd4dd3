/*
 * Declares storage and tree-inquiry reads for account history as ODAccountHistDto, where one
 * history row is found by account number together with a uid or account uid.
 */
using System.Data;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface ODAccountHistDao
    {
        int getMaxUID();
       /// <summary>
       /// Returns an int from the insert, unlike the void inserts elsewhere in these contracts.
       /// </summary>
       int insertClientHist(ODAccountHistDto accountHistDto);
       /// <summary>
       /// The count and DataSet members pair up: the DataSet one adds a start index and a row count
       /// for one slice.
       /// </summary>
       int fetchHistAccountsCountForInquiryTree(int acctNbr);
       DataSet fetchHistAccountsForInquiryTree(int acctNbr, int startIndex, int count);
       ODAccountHistDto fetchHistAccounts(int acctNbr, int uid);
       ODAccountHistDto fetchHistAccountsByAccUid(int acctNbr,int accUid);
    }
}
