/*
 * Declares account lookup, search, paging and maintenance operations over AccountDto and
 * SearchAccountDto. Accounts are reached by several identifiers: account number, TIN, Usdot, CAN
 * and parent RIN. Some searches return a DataSet rather than typed DTOs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{

    public interface AccountDao
    {
        SearchAccountDto[] searchAccount(SearchAccountDto query);
        /// <summary>
        /// Takes a long here, while deleteAccount, getCan and isCanExist take int.
        /// </summary>
        AccountDto fetchAccount(long accountNbr);
        void updateAccount(AccountDto account);
        void deleteAccount(int accountNbr);
        AccountDto getTINAccount(int TINNbr);
        AccountDto getUsdotAccount(int UsdotNbr);
        /// <summary>
        /// Returns long, wider than the int account numbers most other members accept.
        /// </summary>
        long getAccountNo();
        void saveAccount(AccountDto accountDto);
        /// <summary>
        /// Overload taking both a Usdot and a TIN value.
        /// </summary>
        AccountDto getUsdotAccount(int usdotInt, int tinNoInt);
        AccountDto getCANAccount(int CANNbr);
        AccountDto getAccountDtoByParentRIN(int parentRin);
        int getCan(int accountNbr);
        SearchAccountDto[] AccInquiry(int can, int tin, int usdot);
        DataSet getDsAccountDtosFor(int can, int tin, int usdot);
        /// <summary>
        /// currentindex and count select the page, and sortExpression and SortDirection the order.
        /// totalCount is ref, so the implementation can write the full match count back into the
        /// caller's variable.
        /// </summary>
        DataSet getDsAccountDtosForInquiry(int can, int parentRin, int tin, int usdot, string LegalName, string FirstName, string LastName, string dbaName, 
                                                    int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        /// <summary>
        /// Count counterpart that takes only can, tin and usdot, without the name filters of the
        /// DataSet search above.
        /// </summary>
        int getAccountDtosCountForInquiry(int can, int tin, int usdot);
        bool isCanExist(int accountNbr);
        DataSet getChkNotification(DateTime currDate);
        DateTime getBadCheckDateByAccountNo(int accountNo);
    	/// <summary>
    	/// Returns a list for one account number and takes a long, like fetchAccount.
    	/// </summary>
    	List<AccountDto> fetchAccounts(long accountNbr);
        List<AccountDto> getInactiveClientDto();
        bool getAccountLockFlag(int accNo);
        int getIrClientAccountNo();
    }
}
